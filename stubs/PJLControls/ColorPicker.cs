// Stand-in for the PJLControls ColorPicker control, which no package registry serves.
// A drop-down list of colours (CustomColors where set, else the named web colours) that shows
// a swatch and, with DisplayColorName, the colour's name; only the members the forms use are here.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PJLControls
{
	/// <summary>
	/// The sets of colours a picker can offer
	/// </summary>
	public enum ColorSet
	{
		Palette256
	}
	/// <summary>
	/// Sent when the picked colour changes
	/// </summary>
	public class ColorChangedEventArgs : EventArgs
	{
	}
	public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
	/// <summary>
	/// A drop-down from which the user picks a colour
	/// </summary>
	public class ColorPicker : ComboBox
	{
		public string _Text;
		public ColorSet ColorSet;
		public int Columns;
		public bool DisplayColorName;
		public event ColorChangedEventHandler ColorChanged;
		Color color = Color.Black;

		/// <summary>
		/// Constructs a picker that lists the named web colours
		/// </summary>
		public ColorPicker()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
			foreach (KnownColor k in Enum.GetValues(typeof(KnownColor)))
			{
				Color c = Color.FromKnownColor(k);
				if (!c.IsSystemColor && c.A == 255)
				{
					Items.Add(c);
				}
			}
			Color = color;
		}
		/// <summary>
		/// The colours offered instead of the web colours
		/// </summary>
		public Color[] CustomColors
		{
			set
			{
				Items.Clear();
				foreach (Color c in value)
				{
					Items.Add(c);
				}
				Color = color;
			}
		}
		/// <summary>
		/// The picked colour. A colour set from outside selects the entry with the same ARGB value,
		/// and is added to the list when there is none.
		/// </summary>
		public Color Color
		{
			get{return color;}
			set
			{
				for (int i=0;i<Items.Count;i++)
				{
					if (((Color)Items[i]).ToArgb() == value.ToArgb())
					{
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = Items.Add(value);
			}
		}
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectedIndex < 0)
			{
				return;
			}
			Color picked = (Color)SelectedItem;
			if (picked != color)
			{
				color = picked;
				if (ColorChanged != null) ColorChanged(this, new ColorChangedEventArgs());
			}
		}
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0)
			{
				return;
			}
			Color c = (Color)Items[e.Index];
			Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 4);
			using (SolidBrush b = new SolidBrush(c))
			{
				e.Graphics.FillRectangle(b, swatch);
			}
			e.Graphics.DrawRectangle(Pens.Gray, swatch);
			if (DisplayColorName)
			{
				TextRenderer.DrawText(e.Graphics, c.Name, e.Font, new Point(swatch.Right + 4, e.Bounds.Y), e.ForeColor);
			}
		}
	}
}
