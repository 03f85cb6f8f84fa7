/*
 * Lets the user edit the author, remark, division and description of a ProjectSettings object,
 * with its save time shown read-only. The constructor stores the settings before building the
 * controls because PostInitializeComponent copies them into the text boxes. Save writes the texts
 * back and marks the parent form dirty; Cancel writes nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace fblock.manager {
	/// <summary>
	/// This dialog is used to show settings for the current project.
	/// </summary>
	public class ProjectSettingsDialog : Form {
		private MainForm parent;
		private ProjectSettings settings;

		/// <summary>
		/// This dialog is used to show settings for the current project.
		/// </summary>
		public ProjectSettingsDialog(MainForm parent, ProjectSettings settings) {
			this.parent = parent;
			this.settings = settings;
			// Must follow the settings assignment: PostInitializeComponent reads settings, so null
			// settings would throw there.
			InitializeComponent();
			PostInitializeComponent();
		}

		/// <summary>
		/// Gets the current project settings.
		/// </summary>
		public ProjectSettings Settings {
			get {
				return settings;
			}
		}

		// perform initialization after generated code
		private void PostInitializeComponent() {
			txtSaved.Text		= settings.Saved.ToShortDateString() + ", " + settings.Saved.ToShortTimeString();
			txtAuthor.Text		= settings.Author;
			txtRemark.Text		= settings.Remark;
			txtDivision.Text	= settings.Division;
			txtDescription.Text	= settings.Description;
		}

		// save info
		private void btnSave_Click(object sender, EventArgs args) {
			// Writes into the same object passed to the constructor, so the caller sees the edits
			// through its own reference or Settings.
			settings.Author			= txtAuthor.Text;
			settings.Remark			= txtRemark.Text;
			settings.Division		= txtDivision.Text;
			settings.Description	= txtDescription.Text;
			// Flags the parent's project as changed; Cancel has no handler, so nothing is flagged.
			parent.Dirty			= true;
		}

		/// <summary>
		/// Overridden dispose implementation.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// generated code
		private Button btnSave;
		private Button btnCancel;
		private Label lblSaved;
		private Label txtSaved;
		private Label lblAuthor;
		private TextBox txtAuthor;
		private TextBox txtRemark;
		private Label lblRemark;
		private TextBox txtDivision;
		private Label lblDivision;
		private TextBox txtDescription;
		private Label lblDescription;

		// generated code
		private System.ComponentModel.IContainer components;

		// generated code
		private void InitializeComponent() {
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblSaved = new System.Windows.Forms.Label();
			this.txtSaved = new System.Windows.Forms.Label();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.lblRemark = new System.Windows.Forms.Label();
			this.txtDivision = new System.Windows.Forms.TextBox();
			this.lblDivision = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(201, 242);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(282, 242);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblSaved
			// 
			this.lblSaved.Location = new System.Drawing.Point(12, 9);
			this.lblSaved.Name = "lblSaved";
			this.lblSaved.Size = new System.Drawing.Size(61, 20);
			this.lblSaved.TabIndex = 5;
			this.lblSaved.Text = "Saved";
			this.lblSaved.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSaved
			// 
			this.txtSaved.Location = new System.Drawing.Point(83, 9);
			this.txtSaved.Name = "txtSaved";
			this.txtSaved.Size = new System.Drawing.Size(274, 20);
			this.txtSaved.TabIndex = 5;
			this.txtSaved.Text = "???";
			this.txtSaved.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAuthor
			// 
			this.lblAuthor.Location = new System.Drawing.Point(12, 32);
			this.lblAuthor.Name = "lblAuthor";
			this.lblAuthor.Size = new System.Drawing.Size(61, 20);
			this.lblAuthor.TabIndex = 5;
			this.lblAuthor.Text = "&Author";
			this.lblAuthor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtAuthor
			// 
			this.txtAuthor.Location = new System.Drawing.Point(83, 32);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(274, 20);
			this.txtAuthor.TabIndex = 6;
			// 
			// txtRemark
			// 
			this.txtRemark.Location = new System.Drawing.Point(83, 58);
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(274, 20);
			this.txtRemark.TabIndex = 8;
			// 
			// lblRemark
			// 
			this.lblRemark.Location = new System.Drawing.Point(12, 58);
			this.lblRemark.Name = "lblRemark";
			this.lblRemark.Size = new System.Drawing.Size(61, 20);
			this.lblRemark.TabIndex = 7;
			this.lblRemark.Text = "&Remark";
			this.lblRemark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDivision
			// 
			this.txtDivision.Location = new System.Drawing.Point(83, 84);
			this.txtDivision.Name = "txtDivision";
			this.txtDivision.Size = new System.Drawing.Size(274, 20);
			this.txtDivision.TabIndex = 10;
			// 
			// lblDivision
			// 
			this.lblDivision.Location = new System.Drawing.Point(12, 84);
			this.lblDivision.Name = "lblDivision";
			this.lblDivision.Size = new System.Drawing.Size(61, 20);
			this.lblDivision.TabIndex = 9;
			this.lblDivision.Text = "Di&vision";
			this.lblDivision.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(83, 110);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(274, 117);
			this.txtDescription.TabIndex = 12;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 110);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(61, 20);
			this.lblDescription.TabIndex = 11;
			this.lblDescription.Text = "&Description";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ProjectSettingsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(369, 279);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDivision);
			this.Controls.Add(this.lblDivision);
			this.Controls.Add(this.txtRemark);
			this.Controls.Add(this.lblRemark);
			this.Controls.Add(this.txtAuthor);
			this.Controls.Add(this.txtSaved);
			this.Controls.Add(this.lblAuthor);
			this.Controls.Add(this.lblSaved);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectSettingsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project Settings";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
