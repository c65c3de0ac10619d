// Stand-in for the DockPanelSuite library: a form that is shown as a tab of a DockPane.
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	public enum DockState { Unknown, Document }
	public enum DockAlignment { Left, Right, Top, Bottom }
	public enum DocumentStyle { DockingMdi, DockingWindow, DockingSdi, SystemMdi }

	public delegate IDockContent DeserializeDockContent(string persistString);

	public interface IDockContent
	{
		DockContentHandler DockHandler { get; }
	}

	public class DockContentHandler
	{
		private readonly DockContent content;
		internal DockContentHandler(DockContent content) { this.content = content; }
		public string TabText { get { return content.TabText; } }
	}

	public class DockContent : Form, IDockContent
	{
		private string tabText;
		internal TabPage Page;

		public DockContent() { DockHandler = new DockContentHandler(this); }

		public DockContentHandler DockHandler { get; private set; }

		/// <summary>The pane that holds the content, also while it is hidden; null before it is shown.</summary>
		public DockPane Pane { get; internal set; }

		public string TabText
		{
			get { return tabText ?? Text; }
			set
			{
				tabText = value;
				if (Page != null) Page.Text = TabText;
			}
		}

		/// <summary>Identifies the content in the saved layout (SaveAsXml / LoadFromXml).</summary>
		protected virtual string GetPersistString() { return GetType().ToString(); }
		internal string PersistString { get { return GetPersistString(); } }

		/// <summary>Shows the content again where it was, or as a document if it has no place yet.</summary>
		public void Show(DockPanel dockPanel)
		{
			if (Pane == null) Show(dockPanel, DockState.Document); else Show();
		}

		public void Show(DockPanel dockPanel, DockState dockState)
		{
			dockPanel.DocumentPane.Add(this, null);
		}

		/// <summary>Adds the content as a tab of previousPane, before beforeContent (null: last).</summary>
		public void Show(DockPane previousPane, IDockContent beforeContent)
		{
			previousPane.Add(this, beforeContent as DockContent);
		}

		/// <summary>Splits previousPane and shows the content in the new pane on the given side,
		/// which takes the proportion (0..1) of the old pane's place.</summary>
		public void Show(DockPane previousPane, DockAlignment alignment, double proportion)
		{
			previousPane.Split(alignment, proportion).Add(this, null);
		}

		/// <summary>Shows a hidden content again in its pane and makes it the selected tab.</summary>
		public new void Show()
		{
			if (Pane == null) base.Show(); else Pane.Add(this, null);
		}
	}
}
