/*
 * Runs a borderless modal dialog for editing a list of transformations, plus an iteration count
 * and two colors, and for saving them to or loading them from an XML file. Each row is seven
 * doubles: a 1-based index followed by a to f. The list view rows and the mat list are kept in the
 * same order, so every add, replace, remove or load changes both. ShowPref shows the dialog and
 * returns the edited values only when OK closed it.
 */
namespace LSATF
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;
	using System.Text;
	using XCtrls;
	using PJLControls;
	
	public class IfsPref : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ColumnHeader clHeadIndex;
		private System.Windows.Forms.ColumnHeader clHeadA;
		private System.Windows.Forms.ColumnHeader clHeadB;
		private System.Windows.Forms.ColumnHeader clHeadC;
		private System.Windows.Forms.ColumnHeader clHeadD;
		private System.Windows.Forms.ColumnHeader clHeadE;
		private System.Windows.Forms.ColumnHeader clHeadF;
		private System.Windows.Forms.TextBox txtBoxA;
		private System.Windows.Forms.TextBox txtBoxB;
		private System.Windows.Forms.TextBox txtBoxC;
		private System.Windows.Forms.TextBox txtBoxD;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private XCtrls.BitmapButton btnAdd;
		private XCtrls.BitmapButton btnLoad;
		private XCtrls.BitmapButton btnSave;
		private XCtrls.BitmapButton btnOK;
		private XCtrls.BitmapButton btnCancel;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.TextBox txtBoxF;
		private System.Windows.Forms.TextBox txtBoxE;
		private XCtrls.BitmapButton btnRemove;
		private System.Windows.Forms.TextBox txtBoxIter;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private PJLControls.ColorPicker colorPicker1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private PJLControls.ColorPicker colorPicker2;
		private System.Windows.Forms.Label lbFileName;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by the OK and Cancel handlers and read by ShowPref after ShowDialog returns; closing
		/// the form any other way leaves it empty, so ShowPref returns null.
		/// </summary>
		private string buttonClicked = "";
		/// <summary>
		/// Each entry is a double[7] of index, a, b, c, d, e, f, at the same position as its list
		/// view row.
		/// </summary>
		private ArrayList mat = new ArrayList();

		public IfsPref()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The background image is read from the working directory; if that fails, the form
			// keeps its plain black background.
			try
			{

				Bitmap b = new System.Drawing.Bitmap("tabback.gif");
				this.BackgroundImage = new Bitmap(b, this.Width, this.Height);
				b.Dispose();
			}
			catch(Exception){

			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IfsPref));
			this.listView = new System.Windows.Forms.ListView();
			this.clHeadIndex = new System.Windows.Forms.ColumnHeader();
			this.clHeadA = new System.Windows.Forms.ColumnHeader();
			this.clHeadB = new System.Windows.Forms.ColumnHeader();
			this.clHeadC = new System.Windows.Forms.ColumnHeader();
			this.clHeadD = new System.Windows.Forms.ColumnHeader();
			this.clHeadE = new System.Windows.Forms.ColumnHeader();
			this.clHeadF = new System.Windows.Forms.ColumnHeader();
			this.txtBoxA = new System.Windows.Forms.TextBox();
			this.txtBoxB = new System.Windows.Forms.TextBox();
			this.txtBoxC = new System.Windows.Forms.TextBox();
			this.txtBoxD = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtBoxF = new System.Windows.Forms.TextBox();
			this.txtBoxE = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnRemove = new XCtrls.BitmapButton();
			this.btnAdd = new XCtrls.BitmapButton();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.btnLoad = new XCtrls.BitmapButton();
			this.btnSave = new XCtrls.BitmapButton();
			this.btnOK = new XCtrls.BitmapButton();
			this.btnCancel = new XCtrls.BitmapButton();
			this.txtBoxIter = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.colorPicker1 = new PJLControls.ColorPicker();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.colorPicker2 = new PJLControls.ColorPicker();
			this.lbFileName = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
						this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.clHeadIndex, this.clHeadA, this.clHeadB, this.clHeadC, this.clHeadD, this.clHeadE, this.clHeadF});
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView.Location = new System.Drawing.Point(24, 64);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(336, 136);
			this.listView.TabIndex = 0;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
						this.clHeadIndex.Text = "Index";
			this.clHeadIndex.Width = 45;
						this.clHeadA.Text = "a";
			this.clHeadA.Width = 45;
						this.clHeadB.Text = "b";
			this.clHeadB.Width = 45;
						this.clHeadC.Text = "c";
			this.clHeadC.Width = 45;
						this.clHeadD.Text = "d";
			this.clHeadD.Width = 45;
						this.clHeadE.Text = "e";
			this.clHeadE.Width = 45;
						this.clHeadF.Text = "f";
			this.clHeadF.Width = 45;
						this.txtBoxA.Location = new System.Drawing.Point(48, 240);
			this.txtBoxA.Name = "txtBoxA";
			this.txtBoxA.Size = new System.Drawing.Size(64, 22);
			this.txtBoxA.TabIndex = 1;
			this.txtBoxA.Text = "";
						this.txtBoxB.Location = new System.Drawing.Point(152, 240);
			this.txtBoxB.Name = "txtBoxB";
			this.txtBoxB.Size = new System.Drawing.Size(64, 22);
			this.txtBoxB.TabIndex = 2;
			this.txtBoxB.Text = "";
						this.txtBoxC.Location = new System.Drawing.Point(48, 272);
			this.txtBoxC.Name = "txtBoxC";
			this.txtBoxC.Size = new System.Drawing.Size(64, 22);
			this.txtBoxC.TabIndex = 3;
			this.txtBoxC.Text = "";
						this.txtBoxD.Location = new System.Drawing.Point(152, 272);
			this.txtBoxD.Name = "txtBoxD";
			this.txtBoxD.Size = new System.Drawing.Size(64, 22);
			this.txtBoxD.TabIndex = 4;
			this.txtBoxD.Text = "";
						this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 240);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "a:";
						this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(136, 240);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 23);
			this.label2.TabIndex = 6;
			this.label2.Text = "b:";
						this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(32, 272);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "c:";
						this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(136, 272);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 23);
			this.label4.TabIndex = 8;
			this.label4.Text = "d:";
						this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(248, 272);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(16, 23);
			this.label5.TabIndex = 12;
			this.label5.Text = "f:";
						this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(248, 240);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(16, 23);
			this.label6.TabIndex = 11;
			this.label6.Text = "e:";
						this.txtBoxF.Location = new System.Drawing.Point(264, 272);
			this.txtBoxF.Name = "txtBoxF";
			this.txtBoxF.Size = new System.Drawing.Size(64, 22);
			this.txtBoxF.TabIndex = 6;
			this.txtBoxF.Text = "";
						this.txtBoxE.Location = new System.Drawing.Point(264, 240);
			this.txtBoxE.Name = "txtBoxE";
			this.txtBoxE.Size = new System.Drawing.Size(64, 22);
			this.txtBoxE.TabIndex = 5;
			this.txtBoxE.Text = "";
						this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.btnRemove,
			this.btnAdd});
			this.groupBox1.Location = new System.Drawing.Point(24, 224);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(320, 112);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Transformation";
						this.btnRemove.BackColor = System.Drawing.Color.Black;
			this.btnRemove.BorderColor = System.Drawing.Color.DarkBlue;
			this.btnRemove.FocusRectangleEnabled = true;
			this.btnRemove.ForeColor = System.Drawing.Color.White;
			this.btnRemove.Image = null;
			this.btnRemove.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnRemove.ImageBorderEnabled = true;
			this.btnRemove.ImageDropShadow = true;
			this.btnRemove.ImageFocused = null;
			this.btnRemove.ImageInactive = null;
			this.btnRemove.ImageMouseOver = null;
			this.btnRemove.ImageNormal = null;
			this.btnRemove.ImagePressed = null;
			this.btnRemove.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnRemove.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnRemove.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnRemove.Location = new System.Drawing.Point(136, 80);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.OffsetPressedContent = true;
			this.btnRemove.Padding = 5;
			this.btnRemove.StretchImage = false;
			this.btnRemove.TabIndex = 8;
			this.btnRemove.Text = "Remove";
			this.btnRemove.TextDropShadow = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
						this.btnAdd.BackColor = System.Drawing.Color.Black;
			this.btnAdd.BorderColor = System.Drawing.Color.DarkBlue;
			this.btnAdd.FocusRectangleEnabled = true;
			this.btnAdd.Image = null;
			this.btnAdd.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnAdd.ImageBorderEnabled = true;
			this.btnAdd.ImageDropShadow = true;
			this.btnAdd.ImageFocused = null;
			this.btnAdd.ImageInactive = null;
			this.btnAdd.ImageMouseOver = null;
			this.btnAdd.ImageNormal = null;
			this.btnAdd.ImagePressed = null;
			this.btnAdd.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnAdd.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnAdd.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnAdd.Location = new System.Drawing.Point(224, 80);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.OffsetPressedContent = true;
			this.btnAdd.Padding = 5;
			this.btnAdd.StretchImage = false;
			this.btnAdd.TabIndex = 7;
			this.btnAdd.Text = "ADD";
			this.btnAdd.TextDropShadow = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
						this.openFileDialog.DefaultExt = "ifs";
			this.openFileDialog.Filter = "IFS files|*.ifs|XML files|*.xml";
			this.openFileDialog.Title = "Open IFS";
						this.saveFileDialog.DefaultExt = "ifs";
			this.saveFileDialog.Filter = "IFS files|*.ifs|XML files|*.xml";
			this.saveFileDialog.Title = "Save IFS";
						this.btnLoad.BorderColor = System.Drawing.Color.DarkBlue;
			this.btnLoad.FocusRectangleEnabled = true;
			this.btnLoad.Image = null;
			this.btnLoad.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnLoad.ImageBorderEnabled = true;
			this.btnLoad.ImageDropShadow = true;
			this.btnLoad.ImageFocused = null;
			this.btnLoad.ImageInactive = null;
			this.btnLoad.ImageMouseOver = null;
			this.btnLoad.ImageNormal = null;
			this.btnLoad.ImagePressed = null;
			this.btnLoad.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnLoad.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnLoad.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnLoad.Location = new System.Drawing.Point(376, 96);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.OffsetPressedContent = true;
			this.btnLoad.Padding = 5;
			this.btnLoad.StretchImage = false;
			this.btnLoad.TabIndex = 10;
			this.btnLoad.Text = "Load";
			this.btnLoad.TextDropShadow = true;
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
						this.btnSave.BorderColor = System.Drawing.Color.DarkBlue;
			this.btnSave.FocusRectangleEnabled = true;
			this.btnSave.Image = null;
			this.btnSave.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnSave.ImageBorderEnabled = true;
			this.btnSave.ImageDropShadow = true;
			this.btnSave.ImageFocused = null;
			this.btnSave.ImageInactive = null;
			this.btnSave.ImageMouseOver = null;
			this.btnSave.ImageNormal = null;
			this.btnSave.ImagePressed = null;
			this.btnSave.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnSave.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnSave.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnSave.Location = new System.Drawing.Point(376, 128);
			this.btnSave.Name = "btnSave";
			this.btnSave.OffsetPressedContent = true;
			this.btnSave.Padding = 5;
			this.btnSave.StretchImage = false;
			this.btnSave.TabIndex = 11;
			this.btnSave.Text = "Save";
			this.btnSave.TextDropShadow = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
						this.btnOK.BorderColor = System.Drawing.Color.DarkBlue;
			this.btnOK.FocusRectangleEnabled = true;
			this.btnOK.Image = null;
			this.btnOK.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnOK.ImageBorderEnabled = true;
			this.btnOK.ImageDropShadow = true;
			this.btnOK.ImageFocused = null;
			this.btnOK.ImageInactive = null;
			this.btnOK.ImageMouseOver = null;
			this.btnOK.ImageNormal = null;
			this.btnOK.ImagePressed = null;
			this.btnOK.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnOK.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnOK.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnOK.Location = new System.Drawing.Point(296, 360);
			this.btnOK.Name = "btnOK";
			this.btnOK.OffsetPressedContent = true;
			this.btnOK.Padding = 5;
			this.btnOK.StretchImage = false;
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			this.btnOK.TextDropShadow = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
						this.btnCancel.BorderColor = System.Drawing.Color.DarkBlue;
			this.btnCancel.FocusRectangleEnabled = true;
			this.btnCancel.Image = null;
			this.btnCancel.ImageBorderColor = System.Drawing.Color.Chocolate;
			this.btnCancel.ImageBorderEnabled = true;
			this.btnCancel.ImageDropShadow = true;
			this.btnCancel.ImageFocused = null;
			this.btnCancel.ImageInactive = null;
			this.btnCancel.ImageMouseOver = null;
			this.btnCancel.ImageNormal = null;
			this.btnCancel.ImagePressed = null;
			this.btnCancel.InnerBorderColor = System.Drawing.Color.LightGray;
			this.btnCancel.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
			this.btnCancel.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
			this.btnCancel.Location = new System.Drawing.Point(384, 360);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.OffsetPressedContent = true;
			this.btnCancel.Padding = 5;
			this.btnCancel.StretchImage = false;
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextDropShadow = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
						this.txtBoxIter.Location = new System.Drawing.Point(80, 360);
			this.txtBoxIter.Name = "txtBoxIter";
			this.txtBoxIter.TabIndex = 9;
			this.txtBoxIter.Text = "";
			this.txtBoxIter.TextChanged += new System.EventHandler(this.txtBoxIter_TextChanged);
						this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(16, 360);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 23);
			this.label7.TabIndex = 19;
			this.label7.Text = "Iterations:";
						this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.LawnGreen;
			this.label8.Location = new System.Drawing.Point(32, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(280, 40);
			this.label8.TabIndex = 20;
			this.label8.Text = "IFS Preferences";
						this.colorPicker1.Color = System.Drawing.Color.Firebrick;
			this.colorPicker1.Columns = 7;
			this.colorPicker1.DisplayColorName = true;
			this.colorPicker1.Location = new System.Drawing.Point(352, 256);
			this.colorPicker1.Name = "colorPicker1";
			this.colorPicker1.Size = new System.Drawing.Size(120, 19);
			this.colorPicker1.TabIndex = 21;
						this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(352, 232);
			this.label9.Name = "label9";
			this.label9.TabIndex = 22;
			this.label9.Text = "Color 1:";
						this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(352, 288);
			this.label10.Name = "label10";
			this.label10.TabIndex = 24;
			this.label10.Text = "Color 2:";
						this.colorPicker2.Color = System.Drawing.Color.LimeGreen;
			this.colorPicker2.Columns = 7;
			this.colorPicker2.DisplayColorName = true;
			this.colorPicker2.Location = new System.Drawing.Point(352, 312);
			this.colorPicker2.Name = "colorPicker2";
			this.colorPicker2.Size = new System.Drawing.Size(120, 19);
			this.colorPicker2.TabIndex = 23;
						this.lbFileName.BackColor = System.Drawing.Color.Transparent;
			this.lbFileName.Location = new System.Drawing.Point(320, 24);
			this.lbFileName.Name = "lbFileName";
			this.lbFileName.Size = new System.Drawing.Size(144, 23);
			this.lbFileName.TabIndex = 25;
						this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(482, 408);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lbFileName,
			this.label10,
			this.colorPicker2,
			this.label9,
			this.colorPicker1,
			this.label8,
			this.label7,
			this.txtBoxIter,
			this.txtBoxF,
			this.txtBoxE,
			this.txtBoxD,
			this.txtBoxC,
			this.txtBoxB,
			this.txtBoxA,
			this.btnCancel,
			this.btnOK,
			this.btnSave,
			this.btnLoad,
			this.label5,
			this.label6,
			this.label4,
			this.label3,
			this.label2,
			this.label1,
			this.listView,
			this.groupBox1});
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IfsPref";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "IFS Preferences";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// OK needs at least one row and a non-empty iteration count. Setting the flag after Close
		/// still works, because the modal ShowDialog returns only once this handler has finished.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(listView.Items.Count==0)
			{
				MessageBox.Show("Please enter something");
				return;
			}

			if(txtBoxIter.Text=="")
			{
				MessageBox.Show("Missing Iteration Value");
				return;
			}
			this.Close();
			buttonClicked = "ok";
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
			buttonClicked = "cancel";
		}

		/// <summary>
		/// Reads the file first, so a read error shows a message and leaves the current list as it
		/// was. Only after a successful read are the rows and mat replaced.
		/// </summary>
		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			string f = openFileDialog.FileName;
			if(f == "")
			{
				return;
			}
			Application.DoEvents();
			Hashtable hash;
			try
			{
				hash = prefLoad(f);
			}
			catch
			{
				MessageBox.Show("Error reading Saved File");
				return;
			}
			listView.Items.Clear();
			mat.Clear();
			mat = (ArrayList)hash["matrix"];
			for(int i = 0; i < mat.Count;i++)
			{
				string[] s = new string[7];
				double[] d = ((double[])mat[i]);
				for(int j=0;j<s.Length;j++)
				{
					// Row text comes from the parsed doubles, so a saved "0.50" is shown as "0.5".
					s[j] = d[j].ToString();
				}
				ListViewItem lvi = new ListViewItem(s);
				listView.Items.Add(lvi);
			}
			txtBoxIter.Text = (string)hash["iterations"];
			colorPicker1.Color = Color.FromName((string)hash["color1"]);
			colorPicker2.Color = Color.FromName((string)hash["color2"]);
			// Shows only the part after the last backslash; for "C:\x\fern.ifs" that is
			// "fern.ifs". With no backslash, LastIndexOf gives -1 and the whole name is kept.
			lbFileName.Text = f.Substring(f.LastIndexOf(@"\")+1);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(listView.Items.Count==0)
			{
				return;
			}
			if(saveFileDialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			string f = saveFileDialog.FileName;
			if(f == "")
			{
				return;
			}
			prefSave(f);
			lbFileName.Text = f.Substring(f.LastIndexOf(@"\")+1);
		}

		/// <summary>
		/// Returns null unless OK was pressed. Otherwise it returns a table with the keys matrix
		/// (the mat list itself), iterations (as a long), color1 and color2 (color names).
		/// </summary>
		public static Hashtable ShowPref()
		{
			IfsPref if1 = new IfsPref();
			if1.ShowDialog();
			if(if1.buttonClicked != "ok")
			{
				if1.Dispose();
				return null;
			}
			else
			{
				Hashtable hash = new Hashtable();
				hash.Add("matrix",if1.mat);
				string s = if1.txtBoxIter.Text;
				if(s=="")
				{
					s= "1000000";
				}
				// The TextChanged handler clears any text that does not parse as a long, so this
				// conversion gets either such a text or the default.
				hash.Add("iterations",Convert.ToInt64(s));
				hash.Add("color1",if1.colorPicker1.Color.Name);
				hash.Add("color2",if1.colorPicker2.Color.Name);
				if1.Dispose();
				return hash;
			}
		}
		/// <summary>
		/// Compares only positions 1 to 6, skipping the index, with exact equality. It returns the
		/// first row whose six values all match, or -1. For example, row 0 holding
		/// [1,0.5,0,0,0.5,0,0] matches d = [3,0.5,0,0,0.5,0,0] and gives 0. With an empty mat, s
		/// stays 0 and the result is -1.
		/// </summary>
		public int checkDuplicates(double[] d)
		{
			int s = 0;
			int k = 0;
			for(int i = 0; i < mat.Count;i++)
			{
				double[] cd = ((double[])mat[i]);
				s = 0;
				for(int j=1;j<cd.Length;j++)
				{
					if(cd[j]==d[j])
					{
						s++;
					}
				}
				if(s==6)
				{
					k = i;
					break;
				}
			}
			if(s == 6)
			{
				return k;
			}
			else
			{
				return -1;
			}

		}

		/// <summary>
		/// Position 0 is the proposed 1-based index, which is the row count plus one. All seven
		/// texts are parsed, so an empty or non-numeric box stops the add. Each text is then
		/// rewritten in its parsed form.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string[] s = new string[7];
			s[0] = (listView.Items.Count+1).ToString();
			s[1] = txtBoxA.Text;
			s[2] = txtBoxB.Text;
			s[3] = txtBoxC.Text;
			s[4] = txtBoxD.Text;
			s[5] = txtBoxE.Text;
			s[6] = txtBoxF.Text;
			double[] d = new double[7];
			bool err = false;
			for(int i=0;i<s.Length;i++)
			{
				try
				{
					d[i] = Convert.ToDouble(s[i]);
					s[i] = d[i].ToString();
				}
				catch
				{
					err = true;
				}
			}
			if(err)
			{
				MessageBox.Show("Incorrect Numeric Value");
				return;
			}
			int ind = checkDuplicates(d);
			if(ind == -1)
			{
				mat.Add(d);
				ListViewItem lvi = new ListViewItem(s);
				listView.Items.Add(lvi);
			}
			else
			{
				// A duplicate replaces the matching row in place, and its index is reset to that
				// row's position plus one.
				d[0] = ind+1;
				mat[ind] = d;
				s[0] = d[0].ToString();
				ListViewItem lvi = new ListViewItem(s);
				listView.Items[ind]= lvi;
				MessageBox.Show("Duplicate Inserting at index position "+(ind+1));


			}
			

			txtBoxA.Text = "";
			txtBoxB.Text = "";
			txtBoxC.Text = "";
			txtBoxD.Text = "";
			txtBoxE.Text = "";
			txtBoxF.Text = "";
		}

		/// <summary>
		/// Copies the selected row's a to f into the boxes. Pressing Add then replaces that row
		/// only if the values are unchanged; changed values are appended as a new row.
		/// </summary>
		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection sel = listView.SelectedIndices;
			if(sel.Count>0)
			{
				int ind = sel[0];
				double[] d = ((double[])mat[ind]);
				txtBoxA.Text = d[1].ToString();
				txtBoxB.Text = d[2].ToString();
				txtBoxC.Text = d[3].ToString();
				txtBoxD.Text = d[4].ToString();
				txtBoxE.Text = d[5].ToString();
				txtBoxF.Text = d[6].ToString();
			}
		}



		/// <summary>
		/// Only the first selected row is removed, from both the list view and mat, so the two stay
		/// aligned.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection sel = listView.SelectedIndices;
			if(sel.Count==0)
			{
				MessageBox.Show("Please select something to remove");
				return;
			}
			int ind = sel[0];
			DialogResult r = MessageBox.Show("Sure To Remove?","Delete...",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if(r==DialogResult.Yes)
			{
				listView.Items.RemoveAt(ind);
				mat.RemoveAt(ind);
			}



		}



		/// <summary>
		/// Writes UTF-16 XML in the form ifs/matrix/t(i,a..f)*, then iterations, color1 and color2.
		/// prefLoad expects exactly this order.
		/// </summary>
		private void prefSave(string f)
		{
			XmlTextWriter xmlWrt = new XmlTextWriter(f,Encoding.Unicode);
			xmlWrt.WriteStartDocument(true);
			xmlWrt.WriteStartElement("ifs");
			xmlWrt.WriteStartElement("matrix");
			for(int i = 0; i < mat.Count;i++)
			{
				xmlWrt.WriteStartElement("t");
				double[] d = ((double[])mat[i]);
				xmlWrt.WriteElementString("i",d[0].ToString());
				for(int j=1;j<d.Length;j++)
				{
					// Element names come from the position: j=1 gives 'a' and j=6 gives 'f'.
					xmlWrt.WriteElementString(((char)('a'+j-1)).ToString(),d[j].ToString());
				}
				xmlWrt.WriteEndElement();
			}

			xmlWrt.WriteEndElement();
			xmlWrt.WriteElementString("iterations",txtBoxIter.Text);
			xmlWrt.WriteElementString("color1",colorPicker1.Color.Name);
			xmlWrt.WriteElementString("color2",colorPicker2.Color.Name);
			xmlWrt.WriteEndElement();
			xmlWrt.WriteEndDocument();
			xmlWrt.Close();

		}

		/// <summary>
		/// Reads the layout written by prefSave in strict order, and any mismatch throws. btnLoad
		/// catches that. Setting XmlResolver to null stops external references from being resolved.
		/// </summary>
		public Hashtable prefLoad(string f)
		{
			Hashtable hash = new Hashtable();
			XmlTextReader xmlReader = new XmlTextReader(f);
			xmlReader.XmlResolver = null;
			xmlReader.Read();
			xmlReader.ReadStartElement("ifs");
			xmlReader.MoveToContent();
			xmlReader.ReadStartElement("matrix");
			xmlReader.MoveToContent();
			ArrayList at = new ArrayList();
			bool flag = true;
			while(flag)
			{
				
				string[] s = new String[7];
				double[] d = new double[7];
				xmlReader.ReadStartElement("t");
				xmlReader.MoveToContent();
				s[0]  = xmlReader.ReadElementString("i");
				s[1]  = xmlReader.ReadElementString("a");
				s[2]  = xmlReader.ReadElementString("b");
				s[3]  = xmlReader.ReadElementString("c");
				s[4]  = xmlReader.ReadElementString("d");
				s[5]  = xmlReader.ReadElementString("e");
				s[6]  = xmlReader.ReadElementString("f");
				xmlReader.ReadEndElement();
				// This end-tag read succeeds only after the last t, when the reader is at the
				// matrix closing tag, and that ends the loop. After any other t it fails, the
				// failure is ignored and the next t is read. A matrix with no t elements throws at
				// ReadStartElement.
				try
				{
					xmlReader.ReadEndElement();
					flag = false;
				}
				catch
				{
				}
				for(int j=0;j<s.Length;j++)
				{
					d[j] = Convert.ToDouble(s[j]);
				}
				at.Add(d);


			}
			hash.Add("matrix",at);
			hash.Add("iterations",xmlReader.ReadElementString("iterations"));
			hash.Add("color1",xmlReader.ReadElementString("color1"));
			hash.Add("color2",xmlReader.ReadElementString("color2"));
			xmlReader.Close();
			return hash;
		}

		/// <summary>
		/// Any text that is not a valid long is cleared. Clearing fires this handler again, and the
		/// empty-text check stops a second message.
		/// </summary>
		private void txtBoxIter_TextChanged(object sender, System.EventArgs e)
		{
			if(txtBoxIter.Text!="")
			{
				try
				{
					Convert.ToInt64(txtBoxIter.Text);
				}
				catch
				{
					MessageBox.Show("Please enter correct numeric value for iterations...");
					txtBoxIter.Text = "";
				}

			}
		}
	}
}
