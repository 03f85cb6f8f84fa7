/*
 * Collects error, warning and message reports into a filterable list view and also writes each
 * report to the application log. Each report call ends up in AppendList, which moves onto the UI
 * thread, trims the oldest entries to the configured limit, builds a six-column row into
 * reportItems and then rebuilds the filtered reportCache. The list view runs in virtual mode and
 * reads its rows from reportCache on demand, so FilterListItems must run after any change to
 * reportItems, the type toggles or the source and category selections. Filter toggles and the
 * autoscroll state are stored back into ApplicationSettings whenever they change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using fblock.library;

namespace fblock.manager
{
	public partial class ReportSink : TableLayoutPanel, IReportSink
	{
		/// <summary>
		/// Matches AppendList's signature so that AppendList can hand itself to Control.Invoke when
		/// called off the UI thread.
		/// </summary>
		private delegate void AppendListDelegate(Nature nature, string description, string source, string category, object additional);
		/// <summary>
		/// The name of each value is used both as the image list key and as the bracketed type in
		/// exported lines, and each row stores its value in Tag.
		/// </summary>
		private enum Nature
		{
			MESSAGE	= 1,
			WARNING	= 2,
			ERROR	= 3,
			DEBUG	= 4
		}

		/// <summary>
		/// Every retained report in arrival order, oldest first; FitMessageLimits trims from the
		/// front.
		/// </summary>
		private List<ListViewItem>	reportItems	= new List<ListViewItem>();
		/// <summary>
		/// The subset of reportItems that passes the current filters; it backs the virtual list, so
		/// its order and count are what the view shows.
		/// </summary>
		private List<ListViewItem>	reportCache	= new List<ListViewItem>();
		/// <summary>
		/// Button captions as set by the designer, captured before FilterListItems prefixes them
		/// with counts.
		/// </summary>
		private string				errorButtonLabel   = "";
		private string				warningButtonLabel = "";
		private string				messageButtonLabel = "";

		public ReportSink() : base()
		{
			InitializeComponent();
			PostInitializeComponent();
		}

		/// <summary>
		/// Returns the list view's menu rather than one belonging to the panel itself.
		/// </summary>
		public ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return reportListView.ContextMenuStrip;
			}
		}

		public ListView ReportListView
		{
			get
			{
				return reportListView;
			}
		}

		/// <summary>
		/// The limit is raised by one here because no entry is being added: with a limit of 50 and
		/// 100 entries, FitMessageLimits(51) removes until 50 remain, whereas AppendList passes the
		/// plain limit and then adds one. A limit of 0 skips trimming.
		/// </summary>
		public void ApplicationSettingsChanged()
		{
			// refit message limits on changing value for report max entries
			if(ApplicationSettings.Instance.ReportMaxEntries == 0)
				FitMessageLimits(0);
			else
				FitMessageLimits(ApplicationSettings.Instance.ReportMaxEntries + 1);
				
			FilterListItems();
			Program.Instance.MainForm.Redraw();
		}

		public void Message (string description)
		{
			Message(description, null, null, null);
		}

		public void Message (string description, string source)
		{
			Message(description, source, null, null);
		}

		public void Message (string description, string source, string category)
		{
			Message(description, source, category, null);
		}

		public void Message (string description, object additional)
		{
			Message(description, null, null, additional);
		}

		public void Message (string description, string source, object additional)
		{
			Message(description, source, null, additional);
		}

		/// <summary>
		/// Any exception from appending is discarded, so a report call does not throw back into its
		/// caller.
		/// </summary>
		public void Message (
			string description,
			string source,
			string category,
			object additional)
		{
			try
			{
				AppendList(Nature.MESSAGE, description, source, category, additional);
			}
			catch(Exception) 
			{}
		}

		public void Warning (string description)
		{
			Warning(description, null, null, null);
		}

		public void Warning (string description, string source)
		{
			Warning(description, source, null, null);
		}

		public void Warning (string description, string source, string category)
		{
			Warning(description, source, category, null);
		}

		public void Warning (string description, object additional)
		{
			Warning(description, null, null, additional);
		}

		public void Warning (string description, string source, object additional)
		{
			Warning(description, source, null, additional);
		}

		public void Warning (string description, string source, string category, object additional)
		{
			try
			{
				AppendList(Nature.WARNING, description, source, category, additional);
			}
			catch(Exception) 
			{}
		}

		public void Error (string description)
		{
			Error(description, null, null, null);
		}

		public void Error (string description, string source)
		{
			Error(description, source, null, null);
		}

		public void Error (string description, string source, string category)
		{
			Error(description, source, category, null);
		}

		public void Error (string description, object additional)
		{
			Error(description, null, null, additional);
		}

		public void Error (string description, string source, object additional)
		{
			Error(description, source, null, additional);
		}

		public void Error (string description, string source, string category, object additional)
		{
			try
			{
				AppendList(Nature.ERROR, description, source, category, additional);
			}
			catch(Exception) 
			{}
		}

		/// <summary>
		/// The Debug overloads discard their input; nothing is listed or logged through them.
		/// </summary>
		public void Debug (string description)
		{
			// ommit debug messages
		}
		
		public void Debug (string description, string source)
		{
			// ommit debug messages
		}

		public void Debug (string description, string source, string category)
		{
			// ommit debug messages
		}

		public void Debug (string description, object additional)
		{
			// ommit debug messages
		}

		public void Debug (string description, string source, object additional)
		{
			// ommit debug messages
		}

		public void Debug (string description, string source, string category, object additional)
		{
			// ommit debug messages
		}

		// Methods

		private void ContextMenu_Opening (object sender, CancelEventArgs args)
		{
			// Clear and Export are disabled whenever there are no entries, even if the filters
			// would hide all of them anyway.
			menuItemClear.Enabled	= (reportItems.Count != 0);
			menuItemExport.Enabled	= (reportItems.Count != 0);
		}

		private void MenuItemClear_Click (object sender, EventArgs args)
		{
			// clear filter items
			cmbFilterSource.Items.Clear();
			// The empty entry at index 0 means no filter; selecting it raises
			// SelectedIndexChanged, which already refilters while the old entries are still
			// present.
			cmbFilterSource.Items.Add("");
			cmbFilterSource.SelectedIndex = 0;
			cmbFilterCategory.Items.Clear();
			cmbFilterCategory.Items.Add("");
			cmbFilterCategory.SelectedIndex = 0;

			// clear all items in list
			reportItems.Clear();

			// refill list - correct counterinformations - etc.
			FilterListItems();
		}

		private void MenuItemExport_Click (object sender, EventArgs args)
		{
			SaveFileDialog fileDialog = new SaveFileDialog();
			fileDialog.Filter = "Protocol files (*.txt,*.log)|*.txt;*.log|All files (*.*)|*.*";

			if(fileDialog.ShowDialog(this) == DialogResult.OK)
			{
				FileStream file = null;
				StreamWriter stream = null;

				try
				{
					// Exports every retained entry in reportItems, regardless of the active
					// filters.
					file	= File.Create(fileDialog.FileName);
    				stream	= new StreamWriter(file);

					foreach(ListViewItem item in reportItems)
					{
						string line = "";
						line += item.SubItems[1].Text;
						// The type is written left-aligned in nine characters, so "[ERROR]" gains
						// two trailing spaces and lines up with "[WARNING]". A typical line reads
						// timestamp, type, "source, category, description (additional)", with
						// empty parts left out.
						line += String.Format(" {0,-9} ", "[" + item.Tag.ToString() + "]");
						if(!String.IsNullOrEmpty(item.SubItems[2].Text))
							line += item.SubItems[2].Text + ", ";
						if(!String.IsNullOrEmpty(item.SubItems[3].Text))
							line += item.SubItems[3].Text + ", ";
						if(!String.IsNullOrEmpty(item.SubItems[4].Text))
							line += item.SubItems[4].Text;
						if(!String.IsNullOrEmpty(item.SubItems[5].Text))
							line += " (" + item.SubItems[5].Text + ")";

						stream.WriteLine(line);
					}

					stream.Flush(); 
				}
				catch(Exception ex)
				{
					// The failure is reported through this same sink, so it appears as a new error
					// row and in the log.
					Error("Export to \"" + fileDialog.FileName + "\" failed!", "FBlockManager", "Export", ex);
				}
				finally
				{
					// The writer is closed before the stream it wraps.
					if(stream != null) stream.Close();
					if(file != null) file.Close();
				}
			} 

			Program.Instance.MainForm.Redraw();
		}

		private void MenuItemAutoscroll_Click (object sender, EventArgs args)
		{
			// The menu item's Checked flag holds the autoscroll state; the toolbar button only
			// mirrors it through UpdateAutoscrollButton.
			menuItemAutoscroll.Checked = !menuItemAutoscroll.Checked;

			ApplicationSettings.Instance.AutoScroll = menuItemAutoscroll.Checked;

			UpdateAutoscrollButton();

			// In virtual mode Items.Count equals VirtualListSize, so this is the last visible
			// filtered row.
			int itemIndex = reportListView.Items.Count - 1;

			if(itemIndex >= 0 && menuItemAutoscroll.Checked)
				reportListView.Items[itemIndex].EnsureVisible();
		}

		private void FilterError_Click (object sender, EventArgs args)
		{
			// invert filter switch
			this.btnShowErrors.Checked = !this.btnShowErrors.Checked;

			// The new state is saved to settings before refiltering, so it is restored by
			// PostInitializeComponent on the next start.
			ApplicationSettings.Instance.ReportShowErrors = this.btnShowErrors.Checked;

			// list filtering etc.
			FilterListItems();
			UpdateShowErrorsButton();
		}

		private void FilterWarning_Click (object sender, EventArgs args)
		{
			// invert filter switch
			this.btnShowWarnings.Checked = !this.btnShowWarnings.Checked;

			ApplicationSettings.Instance.ReportShowWarnings = this.btnShowWarnings.Checked;

			// list filtering etc.
			FilterListItems();
			UpdateShowWarningsButton();
		}

		private void FilterMessage_Click (object sender, EventArgs args)
		{
			// invert filter switch
			this.btnShowMessages.Checked = !this.btnShowMessages.Checked;

			ApplicationSettings.Instance.ReportShowMessages = this.btnShowMessages.Checked;

			// list filtering etc.
			FilterListItems();
			UpdateShowMessagesButton();
		}

		private void FilterSource_SelectedIndexChanged (object sender, EventArgs args)
		{
			FilterListItems();
		}

		private void FilterCategory_SelectedIndexChanged (object sender, EventArgs args)
		{
			FilterListItems();
		}

		private void ButtonClear_Click (object sender, EventArgs args)
		{
			// The toolbar buttons reuse the context menu handlers so that both paths behave the
			// same.
			MenuItemClear_Click(this.btnClear, new EventArgs());
		}

		private void ButtonExport_Click (object sender, EventArgs args)
		{
			MenuItemExport_Click(this.btnExport, new EventArgs());
		}

		private void ButtonAutoscroll_Click (object sender, EventArgs args)
		{
			MenuItemAutoscroll_Click(this.btnAutoscroll, new EventArgs());
		}

		private void ButtonLogging_Click (object sender, EventArgs args)
		{	
			// The dialog edits a copy of the settings it is given; they are copied back only when
			// confirmed with OK.
			LoggingDialog settingsForm = new LoggingDialog(ApplicationSettings.Instance.Logging);

			if(settingsForm.ShowDialog(this) == DialogResult.OK)
				ApplicationSettings.Instance.Logging.Copy(settingsForm.Settings);
			settingsForm.Dispose();
		}

		private void AppendList (
			Nature	nature,
			string	description,
			string	source,
			string	category,
			object	additional)
		{
			// Reports may come from worker threads; Invoke runs this method again on the main
			// form's thread and blocks until it finishes, and the return stops the calling thread
			// from touching the controls.
			if(Program.Instance.MainForm.InvokeRequired)
			{
				Program.Instance.MainForm.Invoke(new AppendListDelegate(AppendList),
					new object[] {
						nature,
						description,
						source,
						category,
						additional
					});

				return;
			}

			// fit message limits before adding new message
			FitMessageLimits(ApplicationSettings.Instance.ReportMaxEntries);

			// Trimming first with the plain limit leaves room for this row, so after adding the
			// count is at most ReportMaxEntries; with a limit of 100 and 100 entries, one is
			// removed and the new one makes 100 again.
			ListViewItem	item = BuildOutput(nature, description, source, category, additional);

			reportItems.Add(item);

			// list filtering etc.
			FilterListItems();

			// fill comboboxes
			AddToCombobox(cmbFilterSource, source);
			// Null values are skipped by AddToCombobox; empty ones match the existing empty entry,
			// so no duplicate appears.
			AddToCombobox(cmbFilterCategory, category);

			Program.Instance.MainForm.Redraw();

			// write into logfile
			WriteLogMessage(nature, description, source, category, additional);
		}

		private ListViewItem BuildOutput (
			Nature	nature,
			string	description,
			string	source,
			string	category,
			object	additional)
		{
			ListViewItem item = new ListViewItem();

			switch(nature)
			{
				case Nature.MESSAGE:
					// The icon is looked up by the key registered in PostInitializeComponent, so
					// the enum names and those keys must stay in step.
					item.ImageIndex		= this.reportListView.SmallImageList.Images.IndexOfKey(Nature.MESSAGE.ToString());
					item.Tag			= Nature.MESSAGE;
					break;

				case Nature.WARNING:
					item.ImageIndex		= this.reportListView.SmallImageList.Images.IndexOfKey(Nature.WARNING.ToString());
					item.Tag			= Nature.WARNING;
					break;

				case Nature.ERROR:
					item.ImageIndex		= this.reportListView.SmallImageList.Images.IndexOfKey(Nature.ERROR.ToString());
					item.Tag			= Nature.ERROR;
					break;

				case Nature.DEBUG:
					item.ImageIndex		= this.reportListView.SmallImageList.Images.IndexOfKey(Nature.DEBUG.ToString());
					item.Tag			= Nature.DEBUG;
					break;
			}

			// create string out of timestamp
			item.SubItems.Add(DateTime.Now.ToString());

			// create string out of source
			if(!String.IsNullOrEmpty(source))
				item.SubItems.Add(source);
			else
				item.SubItems.Add("");

			// create string out of category
			if(!String.IsNullOrEmpty(category))
				item.SubItems.Add(category);
			else
				item.SubItems.Add("");

			// create string out of description
			if(!String.IsNullOrEmpty(description))
				item.SubItems.Add(description);
			else
				item.SubItems.Add("");

			// create string out of additional information
			if(additional != null)
				item.SubItems.Add(additional.ToString());
			else
				item.SubItems.Add("");

			return item;
		}

		private void WriteLogMessage (
			Nature	nature,
			string	description,
			string	source,
			string	category,
			object	additional)
		{
			// Parts are joined only when present; with description "Load failed", source "Net" and
			// additional 42 the line is "Load failed (Net) => 42", while additional alone gives
			// just "42".
			string line = "";

			// create description
			if(!String.IsNullOrEmpty(description))
				line += description;

			// append "(source)"
			if(!String.IsNullOrEmpty(source))
				line += (line.Length == 0 ? "" : " ") + "(" + source + ")";

			// append "(category)"
			if(!String.IsNullOrEmpty(category))
				line += (line.Length == 0 ? "" : " ") + "(" + category + ")";

			// append "=> additional"
			if(additional != null)
				line += (line.Length == 0 ? "" : " => ") + additional.ToString();

			// write protocoll lines
			switch(nature)
			{
				case Nature.MESSAGE:
					Logging.Instance.Message(line);
					break;

				case Nature.WARNING:
					Logging.Instance.Warning(line);
					break;

				case Nature.ERROR:
					Logging.Instance.Error(line);
					break;

				case Nature.DEBUG:
					Logging.Instance.Debug(line);
					break;
			}
		}

		private void AddToCombobox (ToolStripComboBox combo, string data)
		{
			// Keeps each value once, compared by exact, case-sensitive string equality.
			if(data == null)
				return;

			foreach(object item in combo.Items)
				if(item.ToString().Equals(data))
					return;

			combo.Items.Add(data);
		}

		private void AddToCache (
			ListViewItem	item,
			bool			check,
			string			source,
			string			category)
		{
			// An empty filter value matches any row; a non-empty one must equal the row's source
			// (sub-item 2) or category (sub-item 3) exactly, and when both are set both must
			// match.
			if(check)
			{
				if(String.IsNullOrEmpty(source) && String.IsNullOrEmpty(category))
				{
					reportCache.Add(item);
				}
				else if(!String.IsNullOrEmpty(source) && String.IsNullOrEmpty(category))
				{
					if(source.Equals(item.SubItems[2].Text))
						reportCache.Add(item);
				}
				else if(String.IsNullOrEmpty(source) && !String.IsNullOrEmpty(category))
				{
					if(category.Equals(item.SubItems[3].Text))
						reportCache.Add(item);
				}
				else if(source.Equals(item.SubItems[2].Text) && category.Equals(item.SubItems[3].Text))
					reportCache.Add(item);
			}
		}

		private void FilterListItems()
		{
			reportListView.BeginUpdate();
			reportCache.Clear();

			// get required data
			string source	= ""; if(this.cmbFilterSource.Items.Count > 0) source = this.cmbFilterSource.SelectedItem.ToString();
			string category	= ""; if(this.cmbFilterCategory.Items.Count > 0) category = this.cmbFilterCategory.SelectedItem.ToString();

			int countError		= 0;
			int countWarning	= 0;
			int countMessage	= 0;

			// Counters include every retained entry of that type, hidden or not, so a button can
			// read "3 Errors" while errors are switched off.
			foreach(ListViewItem item in reportItems)
			{
				switch((Nature)item.Tag)
				{
					case Nature.ERROR:
						countError++;
						AddToCache(item, this.btnShowErrors.Checked, source, category);
						break;

					case Nature.WARNING:
						countWarning++;
						AddToCache(item, this.btnShowWarnings.Checked, source, category);
						break;

					case Nature.MESSAGE:
						countMessage++;
						AddToCache(item, this.btnShowMessages.Checked, source, category);
						break;

					case Nature.DEBUG:
						// Debug rows bypass both the type toggles and the source and category
						// filters.
						AddToCache(item, true, "", "");
						break;
				}
			}

			// set list count
			reportListView.VirtualListSize = reportCache.Count;

			reportListView.EndUpdate();

			// autoscroll; it must follow EndUpdate, as Mono's ListView drops a scroll inside the update
			int itemIndex = reportListView.Items.Count - 1;

			// Mono keeps the old scroll offset when the list shrinks; bring the rows back into view
			if(itemIndex >= 0 && menuItemAutoscroll.Checked)
			{
				// Scrolling to the first row before the last resets the stale offset left by a
				// shrinking list before jumping to the end.
				reportListView.Items[0].EnsureVisible();
				reportListView.Items[itemIndex].EnsureVisible();
			}
			else if(itemIndex >= 0 && reportListView.TopItem == null)
				reportListView.Items[0].EnsureVisible();

			// refresh error, warning and message counters
			btnShowErrors.Text   = String.Format("{0} {1}", countError, errorButtonLabel);
			btnShowWarnings.Text = String.Format("{0} {1}", countWarning, warningButtonLabel);
			btnShowMessages.Text = String.Format("{0} {1}", countMessage, messageButtonLabel);

			btnClear.Enabled	= (reportItems.Count != 0);
			btnExport.Enabled	= (reportItems.Count != 0);
		}

		/// <summary>
		/// A limit of 0 means unlimited. The oldest entries are removed until the count is one
		/// below the limit, leaving space for the caller's next row.
		/// </summary>
		private void FitMessageLimits (ulong limit)
		{
			try
			{
				// refit message limits before adding new message or changing the message limit
				if(limit != 0 && reportItems.Count >= (int)limit)
				{
					while(reportItems.Count >= (int)limit)
						reportItems.RemoveAt(0);
				}
			}
			catch(Exception)
			{
			}
		}

		private void ReportListView_RetrieveVirtualItem (object sender, RetrieveVirtualItemEventArgs args)
		{
			// The bounds check guards against a request arriving for an index beyond the current
			// cache.
			if(args.ItemIndex < reportCache.Count)
				args.Item = reportCache[args.ItemIndex];
		}

		/// <summary>
		/// Must run after InitializeComponent; the labels are read first because FilterListItems
		/// later overwrites the button texts with counts.
		/// </summary>
		private void PostInitializeComponent()
		{
			this.errorButtonLabel   = btnShowErrors.Text;
			this.warningButtonLabel = btnShowWarnings.Text;
			this.messageButtonLabel = btnShowMessages.Text;

			this.reportListView.SmallImageList		= new ImageList();
			this.reportListView.SmallImageList.Images.Add(Nature.MESSAGE.ToString(), Properties.Resources.Message);
			this.reportListView.SmallImageList.Images.Add(Nature.WARNING.ToString(), Properties.Resources.Warning);
			this.reportListView.SmallImageList.Images.Add(Nature.ERROR.ToString(), Properties.Resources.Error);
			this.reportListView.SmallImageList.Images.Add(Nature.DEBUG.ToString(), Properties.Resources.Debug);
			this.reportListView.Columns.Add("",            22);
			this.reportListView.Columns.Add("Timestamp",  120);
			this.reportListView.Columns.Add("Source",      60);
			this.reportListView.Columns.Add("Category",    60);
			this.reportListView.Columns.Add("Description", 300);
			this.reportListView.Columns.Add("Additional",  70);

			this.contextMenu.RenderMode 	= ToolStripRenderMode.System;
			this.contextMenu.Renderer		= new System.Windows.Forms.ToolStripProfessionalRenderer(new CustomColorTable());

			this.reportToolbar.RenderMode 	= ToolStripRenderMode.System;
			this.reportToolbar.Renderer		= new System.Windows.Forms.ToolStripProfessionalRenderer(new CustomColorTable());

			this.cmbFilterSource.Items.Add("");
			this.cmbFilterSource.SelectedIndex = 0;
			this.cmbFilterCategory.Items.Add("");
			this.cmbFilterCategory.SelectedIndex = 0;

			this.btnShowErrors.Checked		= ApplicationSettings.Instance.ReportShowErrors;
			this.btnShowWarnings.Checked	= ApplicationSettings.Instance.ReportShowWarnings;
			this.btnShowMessages.Checked	= ApplicationSettings.Instance.ReportShowMessages;
			this.menuItemAutoscroll.Checked	= ApplicationSettings.Instance.AutoScroll;

			this.reportListView.VirtualMode				= true;
			this.reportListView.VirtualListSize			= 0;
			this.reportListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.ReportListView_RetrieveVirtualItem);

			PropertyInfo propertyInfo = typeof(ListView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
			propertyInfo.SetValue(reportListView, true, null);

			UpdateAutoscrollButton();
			UpdateShowErrorsButton();
			UpdateShowWarningsButton();
			UpdateShowMessagesButton();
		}

		/// <summary>
		/// The image and tooltip describe the state the next click will switch to.
		/// </summary>
		private void UpdateAutoscrollButton()
		{
			if(menuItemAutoscroll.Checked)
			{
				this.btnAutoscroll.Image        = Properties.Resources.ScrollOn;
				this.btnAutoscroll.ToolTipText	= "Disable auto scroll";
			}
			else
			{
				this.btnAutoscroll.Image        = Properties.Resources.ScrollOff;
				this.btnAutoscroll.ToolTipText 	= "Enable auto scroll";
			}
		}

		private void UpdateShowErrorsButton()
		{
			if(this.btnShowErrors.Checked)
			{
				this.btnShowErrors.ToolTipText = "Hide errors";
			}
			else
			{
				this.btnShowErrors.ToolTipText = "Show errors";
			}
		}

		private void UpdateShowWarningsButton()
		{
			if(this.btnShowWarnings.Checked)
			{
				this.btnShowWarnings.ToolTipText = "Hide warnings";
			}
			else
			{
				this.btnShowWarnings.ToolTipText = "Show warnings";
			}
		}

		private void UpdateShowMessagesButton()
		{
			if(this.btnShowMessages.Checked)
			{
				this.btnShowMessages.ToolTipText = "Hide messages";
			}
			else
			{
				this.btnShowMessages.ToolTipText = "Show messages";
			}
		}
	}
}
