/*
 * Edits the equipment list kept in XConfig.FConfig.LineaEquipos, one comma-separated line per
 * device. Cargar turns the stored lines into rows of a two-column list view, where the function
 * column holds CAL, R2, R3 or an X10 address such as "C12". Selecting a row copies it into the
 * name box and the three combo boxes, and the M, + and - buttons modify, insert or remove rows at
 * the focused row. Grabar writes the rows back in display order, saves through XConfig.Salvar and
 * sets RecargaEquipos, so edits reach the configuration only when it is pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Conecta3VNET
{
	public partial class CPEQ : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public container for the screen; InitializeComponent adds every other control to it.
		/// </summary>
		public System.Windows.Forms.Panel P1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Unit number 1 to 16; its index is the number minus one.
		/// </summary>
		private System.Windows.Forms.ComboBox CB1;
		/// <summary>
		/// House letter A to P; its index is the letter's distance from 'A'.
		/// </summary>
		private System.Windows.Forms.ComboBox CB2;
		/// <summary>
		/// Device type in the order Caldera, Rele 2, Rele 3, X10, which the handlers map to CAL,
		/// R2, R3 and an address.
		/// </summary>
		private System.Windows.Forms.ComboBox CB0;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox TB1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button1;


		public CPEQ() { InitializeComponent(); }

		public void Cargar()
		{
			this.CB0.SelectedIndex=0;
			this.CB1.SelectedIndex=0;
			this.CB2.SelectedIndex=0;

			listView1.Items.Clear();
			int maxLineas=XConfig.FConfig.LineaEquipos.Length;
			for(int num=0;num<maxLineas;num++)
			{
				listView1.Items.Add(new ListViewItem());
				// Creates the second column's cell so SubItems[1] can be written below.
				listView1.Items[num].SubItems.Add(new ListViewItem.ListViewSubItem()); 
				string lineaEquipo=XConfig.FConfig.LineaEquipos[num];
				string [] temp=lineaEquipo.Split(',');
				listView1.Items[num].Text=temp[0];
				if(temp[1][0]=='C') listView1.Items[num].SubItems[1].Text="CAL";
				else if(temp[1][0]=='R') listView1.Items[num].SubItems[1].Text="R2";
				else if(temp[1][0]=='I') listView1.Items[num].SubItems[1].Text="R3";
				else if(temp[1][0]=='X') listView1.Items[num].SubItems[1].Text=temp[2];
			}

			// Selects and focuses the first row so the buttons have a FocusedItem; on an empty
			// list Items[0] throws and the exception is ignored.
			try  { listView1.Update();  listView1.Focus();  listView1.Items[0].Selected=true;  listView1.Items[0].Focused=true; }
			catch(Exception) { }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.P1 = new System.Windows.Forms.Panel();
			this.button4 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.button3 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.TB1 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.CB0 = new System.Windows.Forms.ComboBox();
			this.CB2 = new System.Windows.Forms.ComboBox();
			this.CB1 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			// 
			// P1
			// 
			this.P1.Controls.Add(this.button4);
			this.P1.Controls.Add(this.listView1);
			this.P1.Controls.Add(this.button3);
			this.P1.Controls.Add(this.button2);
			this.P1.Controls.Add(this.TB1);
			this.P1.Controls.Add(this.label5);
			this.P1.Controls.Add(this.CB0);
			this.P1.Controls.Add(this.CB2);
			this.P1.Controls.Add(this.CB1);
			this.P1.Controls.Add(this.label4);
			this.P1.Controls.Add(this.label3);
			this.P1.Controls.Add(this.label2);
			this.P1.Controls.Add(this.button1);
			this.P1.Controls.Add(this.label1);
			this.P1.Size = new System.Drawing.Size(240, 280);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(188, 60);
			this.button4.Size = new System.Drawing.Size(16, 20);
			this.button4.Text = "M";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// listView1
			// 
			this.listView1.Columns.Add(this.columnHeader1);
			this.listView1.Columns.Add(this.columnHeader2);
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new System.Drawing.Point(0, 88);
			this.listView1.Size = new System.Drawing.Size(240, 184);
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Nombre";
			this.columnHeader1.Width = 175;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Función";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 60;
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(220, 60);
			this.button3.Size = new System.Drawing.Size(16, 20);
			this.button3.Text = "-";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(204, 60);
			this.button2.Size = new System.Drawing.Size(16, 20);
			this.button2.Text = "+";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// TB1
			// 
			this.TB1.Location = new System.Drawing.Point(52, 60);
			this.TB1.MaxLength = 30;
			this.TB1.Size = new System.Drawing.Size(128, 20);
			this.TB1.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(4, 64);
			this.label5.Size = new System.Drawing.Size(52, 15);
			this.label5.Text = "Nombre :";
			// 
			// CB0
			// 
			this.CB0.Items.Add("Caldera");
			this.CB0.Items.Add("Rele 2");
			this.CB0.Items.Add("Rele 3");
			this.CB0.Items.Add("X10");
			this.CB0.Location = new System.Drawing.Point(40, 36);
			this.CB0.Size = new System.Drawing.Size(64, 21);
			// 
			// CB2
			// 
			this.CB2.Items.Add("A");
			this.CB2.Items.Add("B");
			this.CB2.Items.Add("C");
			this.CB2.Items.Add("D");
			this.CB2.Items.Add("E");
			this.CB2.Items.Add("F");
			this.CB2.Items.Add("G");
			this.CB2.Items.Add("H");
			this.CB2.Items.Add("I");
			this.CB2.Items.Add("J");
			this.CB2.Items.Add("K");
			this.CB2.Items.Add("L");
			this.CB2.Items.Add("M");
			this.CB2.Items.Add("N");
			this.CB2.Items.Add("O");
			this.CB2.Items.Add("P");
			this.CB2.Location = new System.Drawing.Point(136, 36);
			this.CB2.Size = new System.Drawing.Size(36, 21);
			// 
			// CB1
			// 
			this.CB1.Items.Add("1");
			this.CB1.Items.Add("2");
			this.CB1.Items.Add("3");
			this.CB1.Items.Add("4");
			this.CB1.Items.Add("5");
			this.CB1.Items.Add("6");
			this.CB1.Items.Add("7");
			this.CB1.Items.Add("8");
			this.CB1.Items.Add("9");
			this.CB1.Items.Add("10");
			this.CB1.Items.Add("11");
			this.CB1.Items.Add("12");
			this.CB1.Items.Add("13");
			this.CB1.Items.Add("14");
			this.CB1.Items.Add("15");
			this.CB1.Items.Add("16");
			this.CB1.Location = new System.Drawing.Point(200, 36);
			this.CB1.Size = new System.Drawing.Size(36, 21);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(112, 40);
			this.label4.Size = new System.Drawing.Size(20, 15);
			this.label4.Text = "C :";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(184, 40);
			this.label3.Size = new System.Drawing.Size(16, 15);
			this.label3.Text = "D :";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 40);
			this.label2.Size = new System.Drawing.Size(32, 15);
			this.label2.Text = "Tipo :";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(164, 4);
			this.button1.Size = new System.Drawing.Size(72, 24);
			this.button1.Text = "Grabar";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Underline);
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.label1.Location = new System.Drawing.Point(8, 4);
			this.label1.Size = new System.Drawing.Size(152, 24);
			this.label1.Text = "Config. Equipos";
			// 
			// CPEQ
			// 
			this.Text = "CPEQ";

		}
		#endregion

		/// <summary>
		/// Inserts a row built from the edit controls before the focused row. With no focused row
		/// FocusedItem is null, reading its index throws, and the catch appends the same row at the
		/// end instead. For X10 the function is house letter plus unit, e.g. "C" and "12" give
		/// "C12".
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			try
			{
				int selectedIndex=listView1.FocusedItem.Index;
				ListViewItem item=new ListViewItem();
				item.SubItems.Add(new ListViewItem.ListViewSubItem()); 
				item.SubItems[0].Text=TB1.Text;
				if(CB0.SelectedIndex==0) item.SubItems[1].Text="CAL";
				else if(CB0.SelectedIndex==1) item.SubItems[1].Text="R2";
				else if(CB0.SelectedIndex==2) item.SubItems[1].Text="R3";
				else if(CB0.SelectedIndex==3) item.SubItems[1].Text=CB2.Text+CB1.Text;
				listView1.Items.Insert(selectedIndex,item);
			}
			catch(Exception)
			{
				ListViewItem item=new ListViewItem();
				item.SubItems.Add(new ListViewItem.ListViewSubItem()); 
				item.SubItems[0].Text=TB1.Text;
				if(CB0.SelectedIndex==0) item.SubItems[1].Text="CAL";
				else if(CB0.SelectedIndex==1) item.SubItems[1].Text="R2";
				else if(CB0.SelectedIndex==2) item.SubItems[1].Text="R3";
				else if(CB0.SelectedIndex==3) item.SubItems[1].Text=CB2.Text+CB1.Text;
				listView1.Items.Add(item);
			}
		}

		/// <summary>
		/// Removes the focused row, or the last row when none is focused; with no rows both
		/// attempts fail and nothing changes.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			try
			{
				int selectedIndex=listView1.FocusedItem.Index;
				listView1.Items.RemoveAt(selectedIndex);
			}	
			catch(Exception)
			{
				try
				{
					listView1.Items.RemoveAt(listView1.Items.Count-1);
				}
				catch(Exception) { }
			}
		}

		/// <summary>
		/// Overwrites the focused row's name and function from the edit controls; with no focused
		/// row the exception is swallowed and nothing changes.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			try
			{
				int selectedIndex=listView1.FocusedItem.Index;
				listView1.Items[selectedIndex].SubItems[0].Text=TB1.Text;
				if(CB0.SelectedIndex==0) listView1.Items[selectedIndex].SubItems[1].Text="CAL";
				else if(CB0.SelectedIndex==1) listView1.Items[selectedIndex].SubItems[1].Text="R2";
				else if(CB0.SelectedIndex==2) listView1.Items[selectedIndex].SubItems[1].Text="R3";
				else if(CB0.SelectedIndex==3) listView1.Items[selectedIndex].SubItems[1].Text=CB2.Text+CB1.Text;
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Reverses the mapping used by the add and modify buttons, so pressing M right after a
		/// selection writes back the same values. Any function text other than CAL, R2 or R3 is
		/// read as an X10 address.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				int selectedIndex=listView1.FocusedItem.Index;
			
				TB1.Text=listView1.Items[selectedIndex].SubItems[0].Text;
				if(listView1.Items[selectedIndex].SubItems[1].Text.CompareTo("CAL")==0) CB0.SelectedIndex=0;
				else if(listView1.Items[selectedIndex].SubItems[1].Text.CompareTo("R2")==0) CB0.SelectedIndex=1;
				else if(listView1.Items[selectedIndex].SubItems[1].Text.CompareTo("R3")==0) CB0.SelectedIndex=2;
				else
				{
					CB0.SelectedIndex=3;
					// Turns the house letter back into its index: 'C' - 'A' = 2.
					CB2.SelectedIndex=listView1.Items[selectedIndex].SubItems[1].Text[0]-'A';
					// Parses the digits after the letter: "C12" gives 12, index 11. A parse
					// failure or out-of-range index is caught, leaving TB1 and CB0 already
					// updated.
					CB1.SelectedIndex=int.Parse(listView1.Items[selectedIndex].SubItems[1].Text.Substring(1))-1;
				}
			}
			catch(Exception) { }
		}

		/// <summary>
		/// Graba la lista en el orden en que se ve, en el formato que lee Cargar: "nombre,C" para
		/// CAL, "nombre,R" para R2, "nombre,I" para R3 y "nombre,X,C12" para X10.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			int i;
			int maxLineas=listView1.Items.Count;
			// Replaces the stored array with exactly one line per row, so removed rows drop out of
			// the configuration.
			XConfig.FConfig.LineaEquipos=new string[maxLineas];
			for(i=0;i<maxLineas;i++)
			{
				// Inverse of the mapping in Cargar; any text other than CAL, R2 or R3 becomes "X,"
				// plus the address.
				string funcion=listView1.Items[i].SubItems[1].Text;
				if(funcion.CompareTo("CAL")==0) funcion="C";
				else if(funcion.CompareTo("R2")==0) funcion="R";
				else if(funcion.CompareTo("R3")==0) funcion="I";
				else funcion="X,"+funcion;
				XConfig.FConfig.LineaEquipos[i]=""+listView1.Items[i].SubItems[0].Text+","+funcion;
			}
			XConfig.Salvar();
			// Not reached if Salvar throws, so the flag is set only after a save completes.
			XConfig.RecargaEquipos=true;
		}

	}
}
