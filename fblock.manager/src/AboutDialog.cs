using System;
using System.Reflection;
using System.Windows.Forms;

namespace fblock.manager
{
	/// <summary>
	/// The about box; it shows the product, version and copyright of the assembly's attributes.
	/// </summary>
	public class AboutDialog : Form
	{
		private Label lblProduct;
		private Label lblVersion;
		private Label lblCopyright;
		private Button btnOK;

		public AboutDialog()
		{
			InitializeComponent();

			// If the product attribute is missing, AssemblyProduct returns an empty string, and
			// the title is just "About ".
			Text = "About " + AssemblyProduct;
			lblProduct.Text = AssemblyProduct;
			lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
			lblCopyright.Text = AssemblyCopyright;
		}

		/// <summary>
		/// Product name; also the name of the shortcuts to the application.
		/// </summary>
		public static string AssemblyProduct
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				return (attributes.Length > 0) ? ((AssemblyProductAttribute)attributes[0]).Product : "";
			}
		}

		private static string AssemblyCopyright
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				return (attributes.Length > 0) ? ((AssemblyCopyrightAttribute)attributes[0]).Copyright : "";
			}
		}

		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Location = new System.Drawing.Point(12, 12);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(270, 17);
			this.lblProduct.TabIndex = 0;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(12, 35);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(270, 17);
			this.lblVersion.TabIndex = 1;
			// 
			// lblCopyright
			// 
			this.lblCopyright.Location = new System.Drawing.Point(12, 58);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(270, 17);
			this.lblCopyright.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(207, 88);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// AboutDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(294, 123);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
