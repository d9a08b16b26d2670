using System;
using System.Drawing;
using System.Windows.Forms;
 
namespace Conecta3VNET
{
	/// <summary>
	/// Clase para la Definición de la ventana de diálogo de tiempo para el temporizador
	/// </summary>
	public class Retardo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.NumericUpDown ND1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Tells the caller whether OK was pressed. Closing the window any other way leaves it
		/// false.
		/// </summary>
		public bool bOK=false;
		
		/// <summary>
		/// Constructor 
		/// </summary>
		public Retardo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Libera los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Método necesario para admitir el Diseñador. 
		/// No se puede modificar el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.ND1 = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(24, 88);
			this.button1.Size = new System.Drawing.Size(72, 32);
			this.button1.Text = "Cancelar";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(136, 88);
			this.button2.Size = new System.Drawing.Size(72, 32);
			this.button2.Text = "OK";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// ND1
			// 
			this.ND1.Location = new System.Drawing.Point(152, 48);
			this.ND1.Maximum = new System.Decimal(new int[] {
															1440,
															0,
															0,
															0});
			this.ND1.Minimum = new System.Decimal(new int[] {
															1,
															0,
															0,
															0});
			this.ND1.Size = new System.Drawing.Size(64, 20);
			this.ND1.Value = new System.Decimal(new int[] {
															1,
															0,
															0,
															0});
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 48);
			this.label1.Size = new System.Drawing.Size(120, 24);
			this.label1.Text = "Tiempo (Minutos) :";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Underline);
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.label2.Location = new System.Drawing.Point(40, 0);
			this.label2.Size = new System.Drawing.Size(148, 24);
			this.label2.Text = "Temporizar";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Retardo
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ND1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Text = "Temporizar";

		}

		/// <summary>
		/// Acción sobre el evento de pulsado el botón 2 - OK
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			bOK = true;
			Close();
		}
		
		/// <summary>
		/// Acción sobre el evento de pulsado el botón 1 - Cancelar
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			bOK = false;
			Close();	
		}
	}
}
