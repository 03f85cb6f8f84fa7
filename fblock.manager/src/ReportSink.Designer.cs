using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace fblock.manager
{
	partial class ReportSink
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ToolStrip reportToolbar;
		private System.Windows.Forms.ListView  reportListView;

		private System.Windows.Forms.ToolStripButton  btnShowErrors;
		private System.Windows.Forms.ToolStripButton  btnShowWarnings;
		private System.Windows.Forms.ToolStripButton  btnShowMessages;
		private System.Windows.Forms.ToolStripLabel   txtFilterSource;
		private System.Windows.Forms.ToolStripComboBox cmbFilterSource;
		private System.Windows.Forms.ToolStripLabel   txtFilterCategory;
		private System.Windows.Forms.ToolStripComboBox cmbFilterCategory;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem menuItemClear;
		private System.Windows.Forms.ToolStripMenuItem menuItemExport;
		private System.Windows.Forms.ToolStripMenuItem menuItemAutoscroll;

		private System.Windows.Forms.ToolStripButton btnClear;
		private System.Windows.Forms.ToolStripButton btnExport;
		private System.Windows.Forms.ToolStripButton btnAutoscroll;
		private System.Windows.Forms.ToolStripButton btnLogging;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components			= new System.ComponentModel.Container();

			ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportSink));

			this.reportToolbar		= new System.Windows.Forms.ToolStrip();
			this.btnShowErrors		= new System.Windows.Forms.ToolStripButton();
			this.btnShowWarnings	= new System.Windows.Forms.ToolStripButton();
			this.btnShowMessages	= new System.Windows.Forms.ToolStripButton();
			this.txtFilterSource	= new System.Windows.Forms.ToolStripLabel();
			this.cmbFilterSource	= new System.Windows.Forms.ToolStripComboBox();
			this.txtFilterCategory	= new System.Windows.Forms.ToolStripLabel();
			this.cmbFilterCategory	= new System.Windows.Forms.ToolStripComboBox();
			this.btnClear			= new System.Windows.Forms.ToolStripButton();
			this.btnExport			= new System.Windows.Forms.ToolStripButton();
			this.btnAutoscroll		= new System.Windows.Forms.ToolStripButton();
			this.btnLogging			= new System.Windows.Forms.ToolStripButton();
			this.reportListView		= new System.Windows.Forms.ListView();
			this.contextMenu		= new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemClear		= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemExport		= new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemAutoscroll	= new System.Windows.Forms.ToolStripMenuItem();
			this.reportToolbar.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// reportToolbar
			// 
			this.reportToolbar.Dock			= System.Windows.Forms.DockStyle.Fill;
			this.reportToolbar.GripStyle	= System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.reportToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{
																						  this.btnShowErrors,
																						  this.btnShowWarnings,
																						  this.btnShowMessages,
																						  this.txtFilterSource,
																						  this.cmbFilterSource,
																						  this.txtFilterCategory,
																						  this.cmbFilterCategory,
																						  this.btnClear,
																						  this.btnExport,
																						  this.btnAutoscroll,
																						  this.btnLogging});
			this.reportToolbar.Location		= new System.Drawing.Point(0, 0);
			this.reportToolbar.Name			= "reportToolbar";
			this.reportToolbar.Size			= new System.Drawing.Size(658, 25);
			this.reportToolbar.TabIndex		= 9;
			// 
			// btnShowErrors
			// 
			this.btnShowErrors.Name			= "btnShowErrors";
			this.btnShowErrors.Image		= Properties.Resources.Error;
			this.btnShowErrors.Checked		= true;
			this.btnShowErrors.CheckState	= System.Windows.Forms.CheckState.Checked;
			this.btnShowErrors.Size			= new System.Drawing.Size(56, 22);
			this.btnShowErrors.Text			= "&Errors";
			this.btnShowErrors.ToolTipText	= "Show or hide errors";
			this.btnShowErrors.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnShowErrors.Click += new EventHandler(this.FilterError_Click);
			// 
			// btnShowWarnings
			// 
			this.btnShowWarnings.Name		= "btnShowWarnings";
			this.btnShowWarnings.Image		= Properties.Resources.Warning;
			this.btnShowWarnings.Checked	= true;
			this.btnShowWarnings.CheckState	= System.Windows.Forms.CheckState.Checked;
			this.btnShowWarnings.Margin		= new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnShowWarnings.Size		= new System.Drawing.Size(72, 22);
			this.btnShowWarnings.Text		= "&Warnings";
			this.btnShowWarnings.ToolTipText= "Show or hide warnings";
			this.btnShowWarnings.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnShowWarnings.Click += new EventHandler(this.FilterWarning_Click);
			// 
			// btnShowMessages
			// 
			this.btnShowMessages.Name		= "btnShowMessages";
			this.btnShowMessages.Image		= Properties.Resources.Message;
			this.btnShowMessages.Checked	= true;
			this.btnShowMessages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnShowMessages.Margin		= new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnShowMessages.Size		= new System.Drawing.Size(74, 22);
			this.btnShowMessages.Text		= "&Messages";
			this.btnShowMessages.ToolTipText= "Show or hide messages";
			this.btnShowMessages.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnShowMessages.Click += new EventHandler(this.FilterMessage_Click);
			// 
			// txtFilterSource
			// 
			this.txtFilterSource.Name		= "txtFilterSource";
			this.txtFilterSource.Margin		= new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.txtFilterSource.Size		= new System.Drawing.Size(40, 22);
			this.txtFilterSource.Text		= "&Source";
			// 
			// cmbFilterSource
			// 
			this.cmbFilterSource.AutoSize	= false;
			this.cmbFilterSource.Name		= "cmbFilterSource";
			this.cmbFilterSource.DropDownStyle	= System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFilterSource.Margin		= new System.Windows.Forms.Padding(2, 1, 0, 2);
			this.cmbFilterSource.Size		= new System.Drawing.Size(100, 21);
			this.cmbFilterSource.ToolTipText= "Filter list by source qualifier";
			this.cmbFilterSource.SelectedIndexChanged += new EventHandler(this.FilterSource_SelectedIndexChanged);
			// 
			// txtFilterCategory
			// 
			this.txtFilterCategory.Name		= "txtFilterCategory";
			this.txtFilterCategory.Margin	= new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.txtFilterCategory.Size		= new System.Drawing.Size(52, 22);
			this.txtFilterCategory.Text		= "&Category";
			// 
			// cmbFilterCategory
			// 
			this.cmbFilterCategory.AutoSize	= false;
			this.cmbFilterCategory.Name		= "cmbFilterCategory";
			this.cmbFilterCategory.DropDownStyle    = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFilterCategory.Margin			= new System.Windows.Forms.Padding(2, 1, 0, 2);
			this.cmbFilterCategory.Size				= new System.Drawing.Size(100, 21);
			this.cmbFilterCategory.ToolTipText		= "Filter list by category qualifier";
			this.cmbFilterCategory.SelectedIndexChanged += new EventHandler(this.FilterCategory_SelectedIndexChanged);
			// 
			// btnClear
			// 
			this.btnClear.Name					= "btnClear";
			this.btnClear.Image					= Properties.Resources.Delete;
			this.btnClear.DisplayStyle			= System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnClear.Size					= new System.Drawing.Size(23, 22);
			this.btnClear.ToolTipText			= "Clear report";
			this.btnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClear.Click += new EventHandler(this.ButtonClear_Click);
			// 
			// btnExport
			// 
			this.btnExport.Name					= "btnExport";
			this.btnExport.Image				= Properties.Resources.Save;
			this.btnExport.DisplayStyle			= System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExport.Size					= new System.Drawing.Size(23, 22);
			this.btnExport.ToolTipText			= "Export report";
			this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExport.Click += new EventHandler(this.ButtonExport_Click);
			// 
			// btnAutoscroll
			// 
			this.btnAutoscroll.Name				= "btnAutoscroll";
			this.btnAutoscroll.Image			= Properties.Resources.ScrollOff;
			this.btnAutoscroll.DisplayStyle		= System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAutoscroll.Size				= new System.Drawing.Size(23, 22);
			this.btnAutoscroll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAutoscroll.Click += new EventHandler(this.ButtonAutoscroll_Click);
			// 
			// btnLogging
			// 
			this.btnLogging.Name					= "btnLogging";
			this.btnLogging.Image					= Properties.Resources.LoggingOn;
			this.btnLogging.DisplayStyle			= System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnLogging.Size					= new System.Drawing.Size(23, 22);
			this.btnLogging.ToolTipText				= "Change logging options";
			this.btnLogging.ImageTransparentColor	= System.Drawing.Color.Magenta;
			this.btnLogging.Click += new EventHandler(this.ButtonLogging_Click);
			// 
			// reportListView
			// 
			this.reportListView.Dock			= System.Windows.Forms.DockStyle.Fill;
			this.reportListView.FullRowSelect	= true;
			this.reportListView.GridLines		= true;
			this.reportListView.HeaderStyle     = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.reportListView.HideSelection	= false;
			this.reportListView.Location		= new System.Drawing.Point(0, 25);
			this.reportListView.Margin			= new System.Windows.Forms.Padding(0);
			this.reportListView.MultiSelect		= false;
			this.reportListView.Name			= "reportListView";
			this.reportListView.ShowGroups		= false;
			this.reportListView.Size			= new System.Drawing.Size(658, 181);
			this.reportListView.TabIndex		= 10;
			this.reportListView.UseCompatibleStateImageBehavior = false;
			this.reportListView.View			= System.Windows.Forms.View.Details;
			this.reportListView.ContextMenuStrip= this.contextMenu;
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{
																						 this.menuItemClear,
																						 this.menuItemExport,
																						 this.menuItemAutoscroll});
			this.contextMenu.Name				= "contextMenu";
			this.contextMenu.Size				= new System.Drawing.Size(137, 70);
			this.contextMenu.Opening += new CancelEventHandler(this.ContextMenu_Opening);
			// 
			// menuItemClear
			// 
			this.menuItemClear.Name				= "menuItemClear";
			this.menuItemClear.Image			= Properties.Resources.Delete;
			this.menuItemClear.Size				= new System.Drawing.Size(136, 22);
			this.menuItemClear.Text				= "&Clear";
			this.menuItemClear.Click += new EventHandler(this.MenuItemClear_Click);
			// 
			// menuItemExport
			// 
			this.menuItemExport.Name			= "menuItemExport";
			this.menuItemExport.Image			= Properties.Resources.Save;
			this.menuItemExport.Size			= new System.Drawing.Size(136, 22);
			this.menuItemExport.Text			= "E&xport";
			this.menuItemExport.Click += new EventHandler(this.MenuItemExport_Click);
			// 
			// menuItemAutoscroll
			// 
			this.menuItemAutoscroll.Name		= "menuItemAutoscroll";
			this.menuItemAutoscroll.Size		= new System.Drawing.Size(136, 22);
			this.menuItemAutoscroll.Text		= "&Auto Scroll";
			this.menuItemAutoscroll.Click += new EventHandler(this.MenuItemAutoscroll_Click);
			// 
			// reportLayoutPanel
			// 
			this.Name			= "reportLayoutPanel";
			this.ColumnCount	= 1;
			this.RowCount		= 2;
			this.Dock			= DockStyle.Fill;
			this.Margin			= new System.Windows.Forms.Padding(0);
			this.Controls.Add(this.reportToolbar, 0, 0);
			this.Controls.Add(this.reportListView, 0, 1);
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.Size			= new System.Drawing.Size(658, 206);
			this.reportToolbar.ResumeLayout(false);
			this.reportToolbar.PerformLayout();
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
