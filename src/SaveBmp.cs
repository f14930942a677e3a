using System;
using System.Drawing;
using System.Windows.Forms;
using XCtrls;

namespace LSATF
{
	/// <summary>
	/// Image browser: a preview of a picture before it is saved
	/// </summary>
	public class SaveBmp : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates the preview of a picture
		/// </summary>
		/// <param name="bmp">Picture to show</param>
		/// <param name="back">Background colour behind the picture</param>
		public SaveBmp(Bitmap bmp, Color back)
		{
			this.ClientSize = new Size(480, 408);
			PictureBox pic = new PictureBox();
			pic.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pic.BackColor = back;
			pic.Image = bmp;
			pic.Location = new Point(8, 8);
			pic.Size = new Size(464, 352);
			pic.SizeMode = PictureBoxSizeMode.Zoom;
			this.Controls.Add(pic);
			this.AcceptButton = addButton("OK", DialogResult.OK, 304);
			this.CancelButton = addButton("Cancel", DialogResult.Cancel, 392);
			this.BackColor = Color.Black;
			this.ForeColor = Color.White;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Save Image";
		}
		private BitmapButton addButton(string text, DialogResult res, int x)
		{
			BitmapButton b = new BitmapButton();
			b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			b.DialogResult = res;
			b.Location = new Point(x, 372);
			b.Text = text;
			this.Controls.Add(b);
			return b;
		}
		/// <summary>
		/// Shows the preview until OK or Cancel
		/// </summary>
		/// <param name="bmp">Picture to save</param>
		/// <param name="back">Background colour behind the picture</param>
		/// <returns>The picture on OK, null on Cancel or close</returns>
		public static Bitmap showSave(Bitmap bmp, Color back)
		{
			SaveBmp s = new SaveBmp(bmp, back);
			if (s.ShowDialog() == DialogResult.OK)
			{
				return bmp;
			}
			return null;
		}
	}
}
