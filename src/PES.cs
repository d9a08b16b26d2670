using System;
using System.Drawing;
using System.Windows.Forms;

namespace Conecta3VNET
{
	/// <summary>
	/// Clase para la Definción de la ventana para el envio de SMS de escenas
	/// </summary>
	public class PES : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		
		/// <summary>
		/// Panel para contener el grid de escenas
		/// </summary>
		public System.Windows.Forms.Panel P1;
		
		/// <summary>
		/// Constructor del formulario
		/// </summary>
		public PES()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Carga las escenas en el grid de escenas
		/// </summary>
		public void Cargar()
		{
			// Items are added in the same order as LineaEscenas, because button1_Click maps
			// checked items back to scenes by index.
			listView1.Items.Clear();  
			int D = XConfig.FConfig.LineaEscenas.Length;
			for(int B=0;B<D;B++)
			{
				listView1.Items.Add(new ListViewItem());
				string A = XConfig.FConfig.LineaEscenas[B];
				// Each scene line is "name,commands". The name is shown here, and what follows
				// the first comma is what gets sent.
				string[]V = A.Split(',');	
				listView1.Items[B].Text = V[0];
			}
			// With no scenes, selecting item 0 throws, and the exception is ignored.
			try
			{						
				listView1.Update();
				listView1.Focus();
				listView1.Items[0].Selected = true;
				listView1.Items[0].Focused  = true;
			}
			catch(Exception){}			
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
			this.P1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			// 
			// P1
			// 
			this.P1.Controls.Add(this.listView1);
			this.P1.Controls.Add(this.button1);
			this.P1.Controls.Add(this.label1);
			this.P1.Size = new System.Drawing.Size(244, 272);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Underline);
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Size = new System.Drawing.Size(148, 24);
			this.label1.Text = "Escenas";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(168, 4);
			this.button1.Size = new System.Drawing.Size(64, 24);
			this.button1.Text = "Enviar";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// listView1
			// 
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.Add(this.columnHeader1);
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new System.Drawing.Point(0, 32);
			this.listView1.Size = new System.Drawing.Size(240, 236);
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Escenas";
			this.columnHeader1.Width = 200;
			// 
			// PES
			// 
			this.Text = "PES";

		}

		/// <summary>
		/// Función que se lanza al apretar el botón Enviar
		/// </summary>
		public void button1_Click(object sender, System.EventArgs e)
		{
			string S="";
			int i,D=listView1.Items.Count;

			for(i=0;i<D;i++)
			{
				// This assumes LineaEscenas has not changed since Cargar filled the list.
				string A = XConfig.FConfig.LineaEscenas[i];
				string[]V = A.Split(new char[] {','},2);
				// Codes are joined with a trailing space. For example, checking the scenes with
				// codes "E1" and "E3" sends "E1 E3 ".
				if(listView1.Items[i].Checked)S = S + V[1] + " ";
			}
			// Nothing is sent when no scene is checked.
			if(S.Length>0)SMS.EnviaTexto(S,false);
		}
	}
}
