using System;
using System.Windows.Forms;

namespace fblock.manager {
	/// <summary>
	/// This class extends <see cref="TextBox"/> providing functionality to show information of 
	/// a <see cref="FBlockInvoker"/>.
	/// </summary>
	public class FBlockTextBox : TextBox {

		/// <summary>
		/// Default constructor.
		/// </summary>
		public FBlockTextBox() {
		}

		/// <summary>
		/// Sets a new <see cref="FBlockInvoker"/>.
		/// Passing null clears the content of the textfield.
		/// </summary>
		public void SetFBlock(FBlockInvoker fblock) {
			// Cleared first, so a null fblock leaves the box empty instead of showing the previous
			// module.
			Text									= "";
			if(fblock != null) {
				// FBlockID is passed twice, once shown in decimal and once as four-digit hex, e.g.
				// "18 (0x0012)".
				Text								= string.Format(
					"Name:         {0}\r\n" +
					"Category:     {1}\r\n" +
					"Description:  {2}\r\n" +
					"Version:      {3}\r\n" +
					"Catalog:      {4}\r\n" +
					"FBlockID:     {5} (0x{6:X4})\r\n" +
					"InstanceID:   {7}\r\n" +
					"Connected:    {8}\r\n" +
					"ShowUI:       {9}\r\n" +
					"Binary:       {10}\r\n",
					fblock.Name,
					fblock.Category,
					fblock.Description,
					fblock.Version,
					fblock.Catalog,
					fblock.FBlockID,
					fblock.FBlockID,
					fblock.InstanceID,
					fblock.IsConnected,
					fblock.ShowUI,
					ApplicationSettings.RelativePath(fblock.AssemblyName)
				);
			}
		}
	}
}
