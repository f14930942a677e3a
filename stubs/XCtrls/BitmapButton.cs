// Stand-in for the XCtrls BitmapButton control, which no package registry serves.
// A plain System.Windows.Forms.Button that shows its Text (and Image when set) and keeps the
// look properties that the forms' designer code sets; only those members are here.
using System.Drawing;
using System.Windows.Forms;

namespace XCtrls
{
	/// <summary>
	/// A clickable button with the look properties of the XCtrls bitmap button
	/// </summary>
	public class BitmapButton : Button
	{
		public Color InnerBorderColor;
		public Color InnerBorderColor_Focus;
		public Color InnerBorderColor_MouseOver;
		public Color ImageBorderColor;
		public bool ImageBorderEnabled;
		public bool ImageDropShadow;
		public bool TextDropShadow;
		public bool FocusRectangleEnabled;
		public bool OffsetPressedContent;
		public bool StretchImage;
		public new int Padding;
		public Image ImageNormal;
		public Image ImageFocused;
		public Image ImageInactive;
		public Image ImageMouseOver;
		public Image ImagePressed;

		/// <summary>
		/// Constructs a flat button, so that its border colour shows
		/// </summary>
		public BitmapButton()
		{
			FlatStyle = FlatStyle.Flat;
		}
		/// <summary>
		/// Colour of the outer border
		/// </summary>
		public Color BorderColor
		{
			get{return FlatAppearance.BorderColor;}
			set{FlatAppearance.BorderColor = value;}
		}
	}
}
