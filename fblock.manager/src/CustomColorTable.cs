using System.Drawing;
using System.Windows.Forms;

namespace fblock.manager {
	/// <summary>
	/// Extends the default <see cref="ProfessionalColorTable"/>.
	/// </summary>
	public class CustomColorTable : ProfessionalColorTable {

		/// <summary>
		/// Four colours drive every override. normal covers margins, strips, borders and pressed
		/// menu items. highlight covers selected menu items and pressed buttons. focus covers
		/// hovered buttons and the hovered check background. check covers checked buttons and the
		/// check background.
		/// </summary>
		Color normal, highlight, focus, check;
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CustomColorTable() {
			// Only normal follows the system control colour. The other three are fixed, fully
			// opaque light blues.
			normal									= SystemColors.Control;
			// Darkness runs highlight, focus, check: the RGB sums are 640, 688 and 715. This keeps
			// pressed states darker than hovered ones, and hovered darker than checked.
			highlight								= Color.FromArgb(188, 209, 243);
			focus									= Color.FromArgb(214, 226, 248);
			check									= Color.FromArgb(228, 237, 250);
		}

		//
		// new definitions
		//
		#region Custom color definitions
		/// <summary>
		/// Gets the background of the image margin as overwritten.
		/// </summary>
		public override Color ImageMarginGradientBegin {
			// Begin, Middle and End return the same colour, so the margin renders as one solid
			// fill. Changing only one of them brings a gradient back.
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the end of the image margin as overwritten.
		/// </summary>
		public override Color ImageMarginGradientEnd {
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the middle color of the image margin as overwritten.
		/// </summary>
		public override Color ImageMarginGradientMiddle {
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the selected menu Item as overwritten.
		/// </summary>
		public override Color MenuItemSelectedGradientBegin {
			get {
				return highlight;
			}
		}

		/// <summary>
		/// Gets the selected menu Item as overwritten.
		/// </summary>
		public override Color MenuItemSelectedGradientEnd {
			get {
				return highlight;
			}
		}

		/// <summary>
		/// Gets the strip of the menu as overwritten.
		/// </summary>
		public override Color MenuStripGradientBegin {
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the strip of the menu as overwritten.
		/// </summary>
		public override Color MenuStripGradientEnd {
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the pressed menu item as overwritten.
		/// </summary>
		public override Color MenuItemPressedGradientBegin {
			// A pressed or opened top-level menu item uses the strip colour rather than highlight,
			// so it blends into the menu bar.
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the pressed menu item as overwritten.
		/// </summary>
		public override Color MenuItemPressedGradientEnd {
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the pressed menu item as overwritten.
		/// </summary>
		public override Color MenuItemPressedGradientMiddle {
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the selected menu item as overwritten.
		/// </summary>
		public override Color MenuItemSelected {
			get {
				return highlight;
			}
		}

		/// <summary>
		/// Gets the border of the tool strip as overwritten.
		/// </summary>
		public override Color ToolStripBorder {
			// A border equal to the strip background makes the border invisible.
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the gradient begin of the tool strip as overwritten.
		/// </summary>
		public override Color ToolStripGradientBegin {
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the gradient middle of the tool strip as overwritten.
		/// </summary>
		public override Color ToolStripGradientMiddle {
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the gradient end of the tool strip as overwritten.
		/// </summary>
		public override Color ToolStripGradientEnd {
			get {
				return normal;
			}
		}

		/// <summary>
		/// Gets the gradient begin of a checked button as overwritten.
		/// </summary>
		public override Color ButtonCheckedGradientBegin {
			// Checked buttons take the lightest shade, so hovering (focus) and pressing
			// (highlight) still look different.
			get {
				return check;
			}
		}

		/// <summary>
		/// Gets the gradient middle of a checked button as overwritten.
		/// </summary>
		public override Color ButtonCheckedGradientMiddle {
			get {
				return check;
			}
		}

		/// <summary>
		/// Gets the gradient end of a checked button as overwritten.
		/// </summary>
		public override Color ButtonCheckedGradientEnd {
			get {
				return check;
			}
		}

		/// <summary>
		/// Gets the gradient begin of a selected button as overwritten.
		/// </summary>
		public override Color ButtonSelectedGradientBegin {
			get {
				return focus;
			}
		}

		/// <summary>
		/// Gets the gradient middle of a selected button as overwritten.
		/// </summary>
		public override Color ButtonSelectedGradientMiddle {
			get {
				return focus;
			}
		}

		/// <summary>
		/// Gets the gradient end of a selected button as overwritten.
		/// </summary>
		public override Color ButtonSelectedGradientEnd {
			get {
				return focus;
			}
		}

		/// <summary>
		/// Gets the gradient begin of a pressed button as overwritten.
		/// </summary>
		public override Color ButtonPressedGradientBegin {
			get {
				return highlight;
			}
		}

		/// <summary>
		/// Gets the gradient middle of a pressed button as overwritten.
		/// </summary>
		public override Color ButtonPressedGradientMiddle {
			get {
				return highlight;
			}
		}

		/// <summary>
		/// Gets the gradient end of a pressed button as overwritten.
		/// </summary>
		public override Color ButtonPressedGradientEnd {
			get {
				return highlight;
			}
		}

		/// <summary>
		/// Gets the differently behaved gradient colors.
		/// Returns the backgroundcolor of the selector which is arround an image as overwritten.
		/// </summary>
		public override Color CheckBackground {
			// A checked menu item's image area uses check, and focus while hovered, matching the
			// checked-button colours.
			get {
				return check;
			}
		}

		/// <summary>
		/// Differently behaved gradient colors.
		/// Returns the background color of the selector which is arround an image as overwritten.
		/// </summary>
		public override Color CheckSelectedBackground {
			get {
				return focus;
			}
		}
		#endregion
	}
}
