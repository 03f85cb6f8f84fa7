using System;
using System.Collections.Generic;
using System.Drawing;

namespace fblock.manager {
	/// <summary>
	/// Description of a project and the modules it holds; stored by <see cref="ProjectSerializer"/>.
	/// </summary>
	[Serializable]
	public class ProjectSettings {

		private DateTime saved;
		private string author							= "";
		private string remark							= "";
		private string division							= "";
		private string description						= "";
		private List<ProjectEntry> projectEntrys		= new List<ProjectEntry>();

		public DateTime Saved {
			get { return saved; }
			set { saved = value; }
		}

		public string Author {
			get { return author; }
			set { author = value; }
		}

		public string Remark {
			get { return remark; }
			set { remark = value; }
		}

		public string Division {
			get { return division; }
			set { division = value; }
		}

		public string Description {
			get { return description; }
			set { description = value; }
		}

		public List<ProjectEntry> ProjectEntrys {
			get { return projectEntrys; }
		}
	}

	/// <summary>
	/// One module of a project and the state it is restored to.
	/// </summary>
	[Serializable]
	public class ProjectEntry {

		private string name;
		private string assembly;
		private Point location;
		private bool showUI;
		private bool connected;
		private bool selected;

		public string Name {
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Full path of the module file.
		/// </summary>
		public string Assembly {
			get { return assembly; }
			set { assembly = value; }
		}

		/// <summary>
		/// Location of the module's form.
		/// </summary>
		public Point Location {
			get { return location; }
			set { location = value; }
		}

		public bool ShowUI {
			get { return showUI; }
			set { showUI = value; }
		}

		public bool Connected {
			get { return connected; }
			set { connected = value; }
		}

		public bool Selected {
			get { return selected; }
			set { selected = value; }
		}
	}
}
