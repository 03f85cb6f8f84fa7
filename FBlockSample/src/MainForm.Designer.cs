namespace fblock.manager
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grpMaintain = new System.Windows.Forms.GroupBox();
            this.numInstanceID = new System.Windows.Forms.NumericUpDown();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnReportApply = new System.Windows.Forms.Button();
            this.grpReport = new System.Windows.Forms.GroupBox();
            this.cmbReportAdditional = new System.Windows.Forms.ComboBox();
            this.radReportTypeDebug = new System.Windows.Forms.RadioButton();
            this.radReportTypeMessage = new System.Windows.Forms.RadioButton();
            this.radReportTypeWarning = new System.Windows.Forms.RadioButton();
            this.radReportTypeError = new System.Windows.Forms.RadioButton();
            this.txtReportCategory = new System.Windows.Forms.TextBox();
            this.lblReportAdditional = new System.Windows.Forms.Label();
            this.lblReportCategory = new System.Windows.Forms.Label();
            this.txtReportSource = new System.Windows.Forms.TextBox();
            this.lblReportSource = new System.Windows.Forms.Label();
            this.txtReportDescription = new System.Windows.Forms.TextBox();
            this.lblReportType = new System.Windows.Forms.Label();
            this.lblReportDescription = new System.Windows.Forms.Label();
            this.btnBoundsMove = new System.Windows.Forms.Button();
            this.grpBounds = new System.Windows.Forms.GroupBox();
            this.lblBoundsMove = new System.Windows.Forms.Label();
            this.grpMaintain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInstanceID)).BeginInit();
            this.grpReport.SuspendLayout();
            this.grpBounds.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMaintain
            // 
            this.grpMaintain.Controls.Add(this.numInstanceID);
            this.grpMaintain.Controls.Add(this.btnConnect);
            this.grpMaintain.Location = new System.Drawing.Point(12, 12);
            this.grpMaintain.Name = "grpMaintain";
            this.grpMaintain.Size = new System.Drawing.Size(114, 77);
            this.grpMaintain.TabIndex = 0;
            this.grpMaintain.TabStop = false;
            this.grpMaintain.Text = "FBlock";
            // 
            // numInstanceID
            // 
            this.numInstanceID.Location = new System.Drawing.Point(6, 19);
            this.numInstanceID.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numInstanceID.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInstanceID.Name = "numInstanceID";
            this.numInstanceID.Size = new System.Drawing.Size(100, 20);
            this.numInstanceID.TabIndex = 0;
            this.numInstanceID.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInstanceID.ValueChanged += new System.EventHandler(this.numInstanceID_ValueChanged);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(6, 45);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 23);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "&Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnReportApply
            // 
            this.btnReportApply.Location = new System.Drawing.Point(167, 170);
            this.btnReportApply.Name = "btnReportApply";
            this.btnReportApply.Size = new System.Drawing.Size(75, 23);
            this.btnReportApply.TabIndex = 13;
            this.btnReportApply.Text = "Apply";
            this.btnReportApply.UseVisualStyleBackColor = true;
            this.btnReportApply.Click += new System.EventHandler(this.btnReportApply_Click);
            // 
            // grpReport
            // 
            this.grpReport.Controls.Add(this.cmbReportAdditional);
            this.grpReport.Controls.Add(this.radReportTypeDebug);
            this.grpReport.Controls.Add(this.radReportTypeMessage);
            this.grpReport.Controls.Add(this.radReportTypeWarning);
            this.grpReport.Controls.Add(this.radReportTypeError);
            this.grpReport.Controls.Add(this.txtReportCategory);
            this.grpReport.Controls.Add(this.lblReportAdditional);
            this.grpReport.Controls.Add(this.lblReportCategory);
            this.grpReport.Controls.Add(this.txtReportSource);
            this.grpReport.Controls.Add(this.lblReportSource);
            this.grpReport.Controls.Add(this.txtReportDescription);
            this.grpReport.Controls.Add(this.lblReportType);
            this.grpReport.Controls.Add(this.lblReportDescription);
            this.grpReport.Controls.Add(this.btnReportApply);
            this.grpReport.Location = new System.Drawing.Point(132, 12);
            this.grpReport.Name = "grpReport";
            this.grpReport.Size = new System.Drawing.Size(248, 199);
            this.grpReport.TabIndex = 0;
            this.grpReport.TabStop = false;
            this.grpReport.Text = "Report";
            // 
            // cmbReportAdditional
            // 
            this.cmbReportAdditional.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportAdditional.FormattingEnabled = true;
            this.cmbReportAdditional.Location = new System.Drawing.Point(80, 143);
            this.cmbReportAdditional.Name = "cmbReportAdditional";
            this.cmbReportAdditional.Size = new System.Drawing.Size(162, 21);
            this.cmbReportAdditional.TabIndex = 12;
            // 
            // radReportTypeDebug
            // 
            this.radReportTypeDebug.AutoSize = true;
            this.radReportTypeDebug.Location = new System.Drawing.Point(160, 42);
            this.radReportTypeDebug.Name = "radReportTypeDebug";
            this.radReportTypeDebug.Size = new System.Drawing.Size(57, 17);
            this.radReportTypeDebug.TabIndex = 4;
            this.radReportTypeDebug.Text = "Debug";
            this.radReportTypeDebug.UseVisualStyleBackColor = true;
            // 
            // radReportTypeMessage
            // 
            this.radReportTypeMessage.AutoSize = true;
            this.radReportTypeMessage.Checked = true;
            this.radReportTypeMessage.Location = new System.Drawing.Point(80, 19);
            this.radReportTypeMessage.Name = "radReportTypeMessage";
            this.radReportTypeMessage.Size = new System.Drawing.Size(68, 17);
            this.radReportTypeMessage.TabIndex = 1;
            this.radReportTypeMessage.TabStop = true;
            this.radReportTypeMessage.Text = "Message";
            this.radReportTypeMessage.UseVisualStyleBackColor = true;
            // 
            // radReportTypeWarning
            // 
            this.radReportTypeWarning.AutoSize = true;
            this.radReportTypeWarning.Location = new System.Drawing.Point(160, 19);
            this.radReportTypeWarning.Name = "radReportTypeWarning";
            this.radReportTypeWarning.Size = new System.Drawing.Size(65, 17);
            this.radReportTypeWarning.TabIndex = 2;
            this.radReportTypeWarning.Text = "Warning";
            this.radReportTypeWarning.UseVisualStyleBackColor = true;
            // 
            // radReportTypeError
            // 
            this.radReportTypeError.AutoSize = true;
            this.radReportTypeError.Location = new System.Drawing.Point(80, 42);
            this.radReportTypeError.Name = "radReportTypeError";
            this.radReportTypeError.Size = new System.Drawing.Size(47, 17);
            this.radReportTypeError.TabIndex = 3;
            this.radReportTypeError.Text = "Error";
            this.radReportTypeError.UseVisualStyleBackColor = true;
            // 
            // txtReportCategory
            // 
            this.txtReportCategory.Location = new System.Drawing.Point(80, 117);
            this.txtReportCategory.Name = "txtReportCategory";
            this.txtReportCategory.Size = new System.Drawing.Size(162, 20);
            this.txtReportCategory.TabIndex = 10;
            this.txtReportCategory.Text = "<Category>";
            // 
            // lblReportAdditional
            // 
            this.lblReportAdditional.AutoSize = true;
            this.lblReportAdditional.Location = new System.Drawing.Point(6, 146);
            this.lblReportAdditional.Name = "lblReportAdditional";
            this.lblReportAdditional.Size = new System.Drawing.Size(53, 13);
            this.lblReportAdditional.TabIndex = 11;
            this.lblReportAdditional.Text = "Additional";
            // 
            // lblReportCategory
            // 
            this.lblReportCategory.AutoSize = true;
            this.lblReportCategory.Location = new System.Drawing.Point(6, 120);
            this.lblReportCategory.Name = "lblReportCategory";
            this.lblReportCategory.Size = new System.Drawing.Size(49, 13);
            this.lblReportCategory.TabIndex = 9;
            this.lblReportCategory.Text = "Category";
            // 
            // txtReportSource
            // 
            this.txtReportSource.Location = new System.Drawing.Point(80, 91);
            this.txtReportSource.Name = "txtReportSource";
            this.txtReportSource.Size = new System.Drawing.Size(162, 20);
            this.txtReportSource.TabIndex = 8;
            this.txtReportSource.Text = "<Source>";
            // 
            // lblReportSource
            // 
            this.lblReportSource.AutoSize = true;
            this.lblReportSource.Location = new System.Drawing.Point(6, 94);
            this.lblReportSource.Name = "lblReportSource";
            this.lblReportSource.Size = new System.Drawing.Size(41, 13);
            this.lblReportSource.TabIndex = 7;
            this.lblReportSource.Text = "Source";
            // 
            // txtReportDescription
            // 
            this.txtReportDescription.Location = new System.Drawing.Point(80, 65);
            this.txtReportDescription.Name = "txtReportDescription";
            this.txtReportDescription.Size = new System.Drawing.Size(162, 20);
            this.txtReportDescription.TabIndex = 6;
            this.txtReportDescription.Text = "<Description>";
            // 
            // lblReportType
            // 
            this.lblReportType.AutoSize = true;
            this.lblReportType.Location = new System.Drawing.Point(6, 23);
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Size = new System.Drawing.Size(31, 13);
            this.lblReportType.TabIndex = 0;
            this.lblReportType.Text = "Type";
            // 
            // lblReportDescription
            // 
            this.lblReportDescription.AutoSize = true;
            this.lblReportDescription.Location = new System.Drawing.Point(6, 68);
            this.lblReportDescription.Name = "lblReportDescription";
            this.lblReportDescription.Size = new System.Drawing.Size(60, 13);
            this.lblReportDescription.TabIndex = 5;
            this.lblReportDescription.Text = "Description";
            // 
            // btnBoundsMove
            // 
            this.btnBoundsMove.Location = new System.Drawing.Point(167, 19);
            this.btnBoundsMove.Name = "btnBoundsMove";
            this.btnBoundsMove.Size = new System.Drawing.Size(75, 23);
            this.btnBoundsMove.TabIndex = 1;
            this.btnBoundsMove.Text = "Move";
            this.btnBoundsMove.UseVisualStyleBackColor = true;
            this.btnBoundsMove.Click += new System.EventHandler(this.btnBoundsMove_Click);
            // 
            // grpBounds
            // 
            this.grpBounds.Controls.Add(this.lblBoundsMove);
            this.grpBounds.Controls.Add(this.btnBoundsMove);
            this.grpBounds.Location = new System.Drawing.Point(132, 217);
            this.grpBounds.Name = "grpBounds";
            this.grpBounds.Size = new System.Drawing.Size(248, 48);
            this.grpBounds.TabIndex = 2;
            this.grpBounds.TabStop = false;
            this.grpBounds.Text = "Bounds";
            // 
            // lblBoundsMove
            // 
            this.lblBoundsMove.AutoSize = true;
            this.lblBoundsMove.Location = new System.Drawing.Point(6, 24);
            this.lblBoundsMove.Name = "lblBoundsMove";
            this.lblBoundsMove.Size = new System.Drawing.Size(125, 13);
            this.lblBoundsMove.TabIndex = 2;
            this.lblBoundsMove.Text = "Move Form out of screen";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 276);
            this.Controls.Add(this.grpBounds);
            this.Controls.Add(this.grpReport);
            this.Controls.Add(this.grpMaintain);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.grpMaintain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numInstanceID)).EndInit();
            this.grpReport.ResumeLayout(false);
            this.grpReport.PerformLayout();
            this.grpBounds.ResumeLayout(false);
            this.grpBounds.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpMaintain;
        private System.Windows.Forms.NumericUpDown numInstanceID;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnReportApply;
        private System.Windows.Forms.GroupBox grpReport;
        private System.Windows.Forms.TextBox txtReportDescription;
        private System.Windows.Forms.Label lblReportDescription;
        private System.Windows.Forms.TextBox txtReportSource;
        private System.Windows.Forms.Label lblReportSource;
        private System.Windows.Forms.TextBox txtReportCategory;
        private System.Windows.Forms.Label lblReportCategory;
        private System.Windows.Forms.RadioButton radReportTypeDebug;
        private System.Windows.Forms.RadioButton radReportTypeMessage;
        private System.Windows.Forms.RadioButton radReportTypeWarning;
        private System.Windows.Forms.RadioButton radReportTypeError;
        private System.Windows.Forms.Label lblReportType;
        private System.Windows.Forms.ComboBox cmbReportAdditional;
        private System.Windows.Forms.Label lblReportAdditional;
        private System.Windows.Forms.Button btnBoundsMove;
        private System.Windows.Forms.GroupBox grpBounds;
        private System.Windows.Forms.Label lblBoundsMove;
    }
}
