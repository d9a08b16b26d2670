using System;
using System.Drawing;
using System.Windows.Forms;

namespace Conecta3VNET
{
	/// <summary>
	/// Ventana principal: contiene los paneles de envío y de configuración y muestra uno cada vez,
	/// elegido en el menú.
	/// </summary>
	public class Principal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.Timer timer1;
		private PES  pes;
		private CPEQ cpeq;
		private CPES cpes;

		/// <summary>
		/// Constructor: carga los paneles y muestra el de escenas.
		/// </summary>
		public Principal()
		{
			InitializeComponent();
			pes.Cargar();
			cpeq.Cargar();
			cpes.Cargar();
			Mostrar(pes.P1);
		}

		/// <summary>
		/// Punto de entrada: lee la configuración y abre la ventana principal.
		/// </summary>
		[STAThread]
		static void Main()
		{
			XConfig.Cargar();
			Application.Run(new Principal());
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.timer1 = new System.Windows.Forms.Timer();
			this.pes  = new PES();
			this.cpeq = new CPEQ();
			this.cpes = new CPES();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			this.mainMenu1.MenuItems.Add(this.menuItem3);
			this.mainMenu1.MenuItems.Add(this.menuItem4);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Escenas";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Temporizar";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "Config. Equipos";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "Config. Escenas";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Principal
			// 
			this.ClientSize = new System.Drawing.Size(244, 280);
			this.Controls.Add(this.pes.P1);
			this.Controls.Add(this.cpeq.P1);
			this.Controls.Add(this.cpes.P1);
			this.Menu = this.mainMenu1;
			this.Text = "Conecta3";

		}

		/// <summary>
		/// Deja visible sólo el panel P.
		/// </summary>
		private void Mostrar(System.Windows.Forms.Panel P)
		{
			pes.P1.Visible  = P==pes.P1;
			cpeq.P1.Visible = P==cpeq.P1;
			cpes.P1.Visible = P==cpes.P1;
		}

		/// <summary>
		/// Escenas: recarga las escenas si se grabaron en Config. Escenas.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			if(XConfig.RecargaEscenas)
			{
				pes.Cargar();
				XConfig.RecargaEscenas=false;
			}
			Mostrar(pes.P1);
		}

		/// <summary>
		/// Temporizar: con OK envía las escenas marcadas pasados los minutos elegidos.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Retardo R = new Retardo();
			R.ShowDialog();
			if(R.bOK)
			{
				timer1.Interval = (int)R.ND1.Value*60000;
				timer1.Start();
			}
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			Mostrar(cpeq.P1);
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			Mostrar(cpes.P1);
		}

		/// <summary>
		/// El temporizador salta una sola vez y envía como el botón Enviar de PES.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			pes.button1_Click(sender, e);
		}
	}
}
