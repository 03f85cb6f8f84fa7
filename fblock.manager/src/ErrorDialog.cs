/*
 * Shows an exception's full ToString text, which includes the type, message and stack trace. The
 * text sits in a read-only, unwrapped box that grows with the resizable dialog, and Enter or
 * Escape closes it.
 */
using System;
using System.Windows.Forms;

namespace fblock.manager
{
	/// <summary>
	/// Shows an exception that the application could not handle.
	/// </summary>
	public class ErrorDialog : Form
	{
		private TextBox txtException;
		private Button btnClose;

		public ErrorDialog(Exception exception)
		{
			InitializeComponent();

			txtException.Text = exception.ToString();
		}

		/// <summary>
		/// The dialog's title; callers append where the error happened.
		/// </summary>
		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		private void InitializeComponent()
		{
			this.txtException = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtException
			// 
			this.txtException.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtException.Location = new System.Drawing.Point(12, 12);
			this.txtException.Multiline = true;
			this.txtException.Name = "txtException";
			this.txtException.ReadOnly = true;
			this.txtException.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtException.Size = new System.Drawing.Size(460, 208);
			this.txtException.TabIndex = 0;
			this.txtException.WordWrap = false;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(397, 226);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// ErrorDialog
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(484, 261);
			this.Controls.Add(this.txtException);
			this.Controls.Add(this.btnClose);
			this.MinimizeBox = false;
			this.Name = "ErrorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FBlock Manager Error";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
