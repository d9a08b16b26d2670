/*
 * Edits the scene list kept in XConfig.FConfig.LineaEscenas, where each line is a name, a comma,
 * then the scene's command text. Cargar fills a two-column list view from those lines. Selecting a
 * row copies it into the name and command boxes, and the M, + and - buttons modify, insert or
 * remove rows at the focused row. Grabar writes the rows back in display order, saves through
 * XConfig.Salvar and sets RecargaEscenas.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Conecta3VNET
{
	public class CPES : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Panel P1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox TB1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button button4;
		/// <summary>
		/// Command text, up to 100 characters; add and modify do nothing while it is empty.
		/// </summary>
		private System.Windows.Forms.TextBox TB2;
		private System.Windows.Forms.Button button1;


		public CPES() { InitializeComponent(); }

		public void Cargar()
		{
			listView1.Items.Clear();
			int maxLineas=XConfig.FConfig.LineaEscenas.Length;
			for(int num=0;num<maxLineas;num++)
			{
				listView1.Items.Add(new ListViewItem());
				listView1.Items[num].SubItems.Add(new ListViewItem.ListViewSubItem()); 
				string lineaEscena=XConfig.FConfig.LineaEscenas[num];
				// Splits at the first comma only, so commands may contain commas: "Noche,A1,B2"
				// gives name "Noche" and commands "A1,B2".
				string [] temp=lineaEscena.Split(new char[] {','},2);
				listView1.Items[num].Text=temp[0];
				listView1.Items[num].SubItems[1].Text=temp[1];
			}

			// Selects and focuses the first row so the buttons have a FocusedItem; an empty list
			// throws here and the exception is ignored.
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
			this.TB2 = new System.Windows.Forms.TextBox();
			this.button4 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.button3 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.TB1 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			// 
			// P1
			// 
			this.P1.Controls.Add(this.TB2);
			this.P1.Controls.Add(this.button4);
			this.P1.Controls.Add(this.listView1);
			this.P1.Controls.Add(this.button3);
			this.P1.Controls.Add(this.button2);
			this.P1.Controls.Add(this.TB1);
			this.P1.Controls.Add(this.label5);
			this.P1.Controls.Add(this.label2);
			this.P1.Controls.Add(this.button1);
			this.P1.Controls.Add(this.label1);
			this.P1.Size = new System.Drawing.Size(240, 280);
			// 
			// TB2
			// 
			this.TB2.Location = new System.Drawing.Point(72, 36);
			this.TB2.MaxLength = 100;
			this.TB2.Size = new System.Drawing.Size(164, 20);
			this.TB2.Text = "";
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
			this.columnHeader2.Text = "Comandos";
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
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 40);
			this.label2.Size = new System.Drawing.Size(68, 15);
			this.label2.Text = "Comandos :";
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
			this.label1.Text = "Config. Escenas";
			// 
			// CPES
			// 
			this.Text = "CPES";

		}
		#endregion

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				int selectedIndex=listView1.FocusedItem.Index;
				TB1.Text=listView1.Items[selectedIndex].SubItems[0].Text;
				TB2.Text=listView1.Items[selectedIndex].SubItems[1].Text;
			}
			catch(Exception) { }
		}

		/// <summary>
		/// Removes the focused row, else the last row; an empty list is left unchanged.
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
		/// Inserts before the focused row, or appends when none is focused and reading FocusedItem
		/// throws. An empty name is stored as "NOMBRE".
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			if(TB2.Text.Length>0)
			{
				try
				{
					int selectedIndex=listView1.FocusedItem.Index;
					ListViewItem item=new ListViewItem();
					item.SubItems.Add(new ListViewItem.ListViewSubItem()); 
					if(TB1.Text.CompareTo("")==0) item.SubItems[0].Text="NOMBRE";
					else item.SubItems[0].Text=TB1.Text;
					item.SubItems[1].Text=TB2.Text;
					listView1.Items.Insert(selectedIndex,item);
				}
				catch(Exception)
				{
					ListViewItem item=new ListViewItem();
					item.SubItems.Add(new ListViewItem.ListViewSubItem()); 
					item.SubItems[1].Text=TB2.Text;
					if(TB1.Text.CompareTo("")==0) item.SubItems[0].Text="NOMBRE";
					else item.SubItems[0].Text=TB1.Text;
					listView1.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Unlike insertion, modify copies an empty name as it is.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			if(TB2.Text.Length>0)
			{
				try
				{
					int selectedIndex=listView1.FocusedItem.Index;
					listView1.Items[selectedIndex].SubItems[0].Text=TB1.Text;
					listView1.Items[selectedIndex].SubItems[1].Text=TB2.Text;
				}
				catch(Exception)
				{
				}
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			int i;
			int maxLineas=listView1.Items.Count;
			// Rebuilds the array with one "name,commands" line per row, the format Cargar splits.
			XConfig.FConfig.LineaEscenas=new string[maxLineas]; 
			for(i=0;i<maxLineas;i++)
				XConfig.FConfig.LineaEscenas[i]=""+listView1.Items[i].SubItems[0].Text+","+listView1.Items[i].SubItems[1].Text;
			XConfig.Salvar();
			// Not reached if Salvar throws.
			XConfig.RecargaEscenas=true;
		}

	}
}
