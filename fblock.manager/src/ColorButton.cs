using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace fblock.manager {

	/// <summary>
	/// This class extends the default <see cref="Button"/> class providing functionality to set
	/// a particular <see cref="Color"/> for the button.
	/// </summary>
	public class ColorButton : Button {

		private Color							color;
		private bool							border;

		/// <summary>
		/// Default constructor: this extends the default button.
		/// </summary>
		public ColorButton() : base() {
			this.Padding						= new Padding(5);
			// base.Text is set directly because the new Text property below discards writes. When
			// Color is empty nothing is filled, so this text stays visible.
			base.Text							= "<empty>";
			Color								= Color.White;
			Border								= true;
		}

		/// <summary>
		/// Extended constructor: including a default color of the button.
		/// </summary>
		public ColorButton(Color color) : this() {
			// this() has already set White and a border; this line and the next override those
			// defaults.
			this.color							= color;
		}

		/// <summary>
		/// Extended constructor: including a default color of the button including a border.
		/// </summary>
		public ColorButton(Color color, bool border) : this(color) {
			this.border							= border;
		}

		#region Atributes

		/// <summary>
		/// Read-Write, gets or sets the button color which should be presented on the button.
		/// </summary>
		public Color Color {
			get {
				return color;
			}
			// The button repaints at once with the new colour.
			set {
				color							= value;
				Invalidate();
			}
		}

		/// <summary>
		/// Read-Write, gets or sets the presentation of a border around the card.
		/// </summary>
		public bool Border {
			get {
				return border;
			}
			set {
				border							= value;
			}
		}

		/// <summary>
		/// ATTENTION: overridden as useless!
		/// Sets an empty string for this. Getting always will return an empty string.
		/// </summary>
		public new String Text {
			// new hides Text only through a ColorButton reference. Through a Button or Control
			// reference the base Text is still read and written.
			get {
				return "";
			}
			set {
			}
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Paints the button providing a color value.
		/// </summary>
		protected override void OnPaint(PaintEventArgs args) {
			// The base face is painted first, so the swatch covers it and its text.
			base.OnPaint(args);

			// Color.Empty draws no swatch and no border.
			if(!color.IsEmpty) {
				Rectangle rect					= this.ClientRectangle;
				rect.X							+= Padding.Left;
				rect.Y							+= Padding.Top;
				// The extra 1 keeps the outline inside, since DrawRectangle covers width+1 pixels.
				// For example, 75x23 with padding 5 gives 64x12 at 5,5, with the outline ending at
				// 69,17.
				rect.Width						-= Padding.Left + Padding.Right +1;
				rect.Height						-= Padding.Top + Padding.Bottom + 1;

				SolidBrush brush				= new SolidBrush(color);
				args.Graphics.FillRectangle(brush, rect);
				brush.Dispose();

				if(border) {
					args.Graphics.DrawRectangle(Pens.Black, rect);
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Enumeration for the double click action of a node in the tree view.
	/// </summary>
	public enum DoubleClickAction {

		/// <summary>
		/// Each value carries its display text in a Description attribute.
		/// </summary>
		[Description("Nothing")]
		Nothing			= 0,

		[Description("Show/Hide UI")]
		ToggleUIVisibility = 1,

		[Description("Connect/Disconnect")]
		ToggleConnectState = 2
	}
}
