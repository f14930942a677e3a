using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using XCtrls;
using PJLControls;

namespace LSATF
{
	/// <summary>
	/// Dialog in which the user makes an ordered list of colours for the fixed sequence IFS algorithms
	/// </summary>
	public class ColorList : System.Windows.Forms.Form
	{
		private ColorPicker colorPicker;
		private ListBox listColors;
		private ArrayList colors = new ArrayList();

		/// <summary>
		/// Creates the colour list dialog
		/// </summary>
		public ColorList()
		{
			colorPicker = new ColorPicker();
			colorPicker.DisplayColorName = true;
			colorPicker.Location = new Point(16, 16);
			colorPicker.Size = new Size(160, 19);
			listColors = new ListBox();
			listColors.Location = new Point(16, 48);
			listColors.Size = new Size(160, 200);
			this.Controls.Add(colorPicker);
			this.Controls.Add(listColors);
			addButton("Add", DialogResult.None, 16).Click += new EventHandler(btnAdd_Click);
			addButton("Remove", DialogResult.None, 56).Click += new EventHandler(btnRemove_Click);
			this.AcceptButton = addButton("OK", DialogResult.OK, 184);
			this.CancelButton = addButton("Cancel", DialogResult.Cancel, 224);
			this.BackColor = Color.Black;
			this.ClientSize = new Size(280, 264);
			this.ForeColor = Color.White;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Colour List";
		}
		private BitmapButton addButton(string text, DialogResult res, int y)
		{
			BitmapButton b = new BitmapButton();
			b.DialogResult = res;
			b.Location = new Point(192, y);
			b.Text = text;
			this.Controls.Add(b);
			return b;
		}
		private void btnAdd_Click(object sender, EventArgs e)
		{
			colors.Add(colorPicker.Color.ToArgb());
			listColors.Items.Add(colorPicker.Color.Name);
		}
		private void btnRemove_Click(object sender, EventArgs e)
		{
			int ind = listColors.SelectedIndex;
			if (ind >= 0)
			{
				colors.RemoveAt(ind);
				listColors.Items.RemoveAt(ind);
			}
		}
		/// <summary>
		/// Shows the dialog until OK or Cancel
		/// </summary>
		/// <returns>ArrayList of the colours' ARGB values in list order; empty on Cancel or close</returns>
		public static ArrayList showColorList()
		{
			ColorList cl = new ColorList();
			if (cl.ShowDialog() == DialogResult.OK)
			{
				return cl.colors;
			}
			return new ArrayList();
		}
	}
}
