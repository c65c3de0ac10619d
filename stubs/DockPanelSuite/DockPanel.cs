// Stand-in for the DockPanelSuite library: a docking panel made of plain WinForms controls.
// Each pane is a TabControl whose tabs hold the contents; Show(pane, alignment, proportion)
// puts a SplitContainer where the pane was. A closed (hidden) content keeps its place in its
// pane, and a pane with no shown content folds away until one is shown again.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class DockPanel : Panel
	{
		private DockPane documentPane;

		public IDockContent ActiveAutoHideContent { get; set; }
		public Color DockBackColor { get { return BackColor; } set { BackColor = value; } }
		public DockPanelSkin Skin { get; set; }
		public DocumentStyle DocumentStyle { get { return DocumentStyle.DockingMdi; } }
		public IEnumerable<IDockContent> Documents
		{
			get { return documentPane == null ? new List<DockContent>() : documentPane.Contents; }
		}

		/// <summary>The pane of the documents: the first pane shown, or the first of a loaded layout
		/// that has none.</summary>
		internal DockPane DocumentPane
		{
			get
			{
				if (documentPane != null) return documentPane;
				if (Controls.Count > 0) return documentPane = (DockPane)FirstPane(Controls[0]);
				documentPane = new DockPane(this);
				Controls.Add(documentPane);
				return documentPane;
			}
		}

		private static Control FirstPane(Control node)
		{
			DockSplit split = node as DockSplit;
			return split == null ? node : FirstPane(split.Panel1.Controls[0]);
		}

		/// <summary>Folds away the panes with no shown content and the splits with nothing shown
		/// on one side. Returns true when nothing is shown under node.</summary>
		internal bool Arrange(Control node = null)
		{
			if (node == null)
			{
				if (Controls.Count == 0) return true;
				node = Controls[0];
			}
			DockSplit split = node as DockSplit;
			if (split == null) return ((DockPane)node).TabPages.Count == 0;
			bool empty1 = Arrange(split.Panel1.Controls[0]);
			bool empty2 = Arrange(split.Panel2.Controls[0]);
			// Set only on a change: each set lays the split out again.
			bool collapse1 = empty1 && !empty2, collapse2 = empty2 && !empty1;
			if (split.Panel1Collapsed != collapse1) split.Panel1Collapsed = collapse1;
			if (split.Panel2Collapsed != collapse2) split.Panel2Collapsed = collapse2;
			return empty1 && empty2;
		}

		public void SaveAsXml(string fileName, Encoding encoding)
		{
			using (XmlTextWriter w = new XmlTextWriter(fileName, encoding))
			{
				w.Formatting = Formatting.Indented;
				w.WriteStartDocument();
				w.WriteStartElement("DockPanel");
				if (Controls.Count > 0) Write(w, Controls[0]);
				w.WriteEndElement();
				w.WriteEndDocument();
			}
		}

		private void Write(XmlWriter w, Control node)
		{
			DockSplit split = node as DockSplit;
			if (split != null)
			{
				w.WriteStartElement("Split");
				w.WriteAttributeString("Orientation", split.Orientation.ToString());
				w.WriteAttributeString("Share", split.Share.ToString(CultureInfo.InvariantCulture));
				Write(w, split.Panel1.Controls[0]);
				Write(w, split.Panel2.Controls[0]);
				w.WriteEndElement();
				return;
			}
			DockPane pane = (DockPane)node;
			w.WriteStartElement("Pane");
			w.WriteAttributeString("Document", (pane == documentPane).ToString());
			foreach (DockContent content in pane.Contents)
			{
				w.WriteStartElement("Content");
				w.WriteAttributeString("PersistString", content.PersistString);
				w.WriteAttributeString("Hidden", (!pane.TabPages.Contains(content.Page)).ToString());
				w.WriteAttributeString("Active", (pane.SelectedTab == content.Page).ToString());
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		/// <summary>Rebuilds the layout saved by SaveAsXml. deserializeContent turns each persist
		/// string back into its content; a null answer leaves that content out.</summary>
		public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			Controls.Clear();
			documentPane = null;
			XmlElement root = doc.DocumentElement["Split"] ?? doc.DocumentElement["Pane"];
			if (root == null) return;
			// The contents go in after the splits have their sizes, so no content is squeezed.
			List<KeyValuePair<DockPane, XmlElement>> panes = new List<KeyValuePair<DockPane, XmlElement>>();
			Controls.Add(Read(root, panes));
			foreach (KeyValuePair<DockPane, XmlElement> pane in panes)
				Fill(pane.Key, pane.Value, deserializeContent);
			Arrange();
		}

		private Control Read(XmlElement e, List<KeyValuePair<DockPane, XmlElement>> panes)
		{
			if (e.Name == "Split")
			{
				DockSplit split = new DockSplit((Orientation)Enum.Parse(typeof(Orientation), e.GetAttribute("Orientation")),
					double.Parse(e.GetAttribute("Share"), CultureInfo.InvariantCulture));
				XmlNodeList children = e.SelectNodes("Split|Pane");
				split.Panel1.Controls.Add(Read((XmlElement)children[0], panes));
				split.Panel2.Controls.Add(Read((XmlElement)children[1], panes));
				return split;
			}
			DockPane pane = new DockPane(this);
			if (e.GetAttribute("Document") == "True") documentPane = pane;
			panes.Add(new KeyValuePair<DockPane, XmlElement>(pane, e));
			return pane;
		}

		private void Fill(DockPane pane, XmlElement e, DeserializeDockContent deserializeContent)
		{
			DockContent active = null;
			foreach (XmlElement c in e.SelectNodes("Content"))
			{
				DockContent content = deserializeContent(c.GetAttribute("PersistString")) as DockContent;
				if (content == null) continue;
				pane.Add(content, null);
				if (c.GetAttribute("Hidden") == "True") pane.HideContent(content);
				else if (c.GetAttribute("Active") == "True") active = content;
			}
			if (active != null) pane.SelectedTab = active.Page;
		}
	}

	/// <summary>A pane: one tab for each shown content. Right-clicking a tab offers to close it,
	/// which hides the content.</summary>
	public class DockPane : TabControl
	{
		private readonly DockPanel dockPanel;
		internal readonly List<DockContent> Contents = new List<DockContent>();

		internal DockPane(DockPanel dockPanel)
		{
			this.dockPanel = dockPanel;
			Dock = DockStyle.Fill;
			DockContent target = null;
			ContextMenuStrip = new ContextMenuStrip();
			ContextMenuStrip.Items.Add("閉じる(&C)", null, delegate { HideContent(target); });
			ContextMenuStrip.Opening += delegate(object sender, System.ComponentModel.CancelEventArgs e)
			{
				Point p = PointToClient(Cursor.Position);
				target = null;
				for (int i = 0; i < TabCount; i++)
					if (GetTabRect(i).Contains(p)) target = (DockContent)TabPages[i].Controls[0];
				e.Cancel = target == null;
			};
		}

		/// <summary>Adds the content (moving it from another pane) or shows it again, and selects it.</summary>
		internal void Add(DockContent content, DockContent before)
		{
			if (content.Pane != this)
			{
				if (content.Pane != null) content.Pane.Remove(content);
				int at = before == null ? -1 : Contents.IndexOf(before);
				Contents.Insert(at < 0 ? Contents.Count : at, content);
				content.Pane = this;
				content.Page = new TabPage(content.TabText);
				content.TopLevel = false;
				content.FormBorderStyle = FormBorderStyle.None;
				content.Dock = DockStyle.Fill;
			}
			if (!TabPages.Contains(content.Page))
			{
				int index = 0;
				foreach (DockContent c in Contents)
				{
					if (c == content) break;
					if (TabPages.Contains(c.Page)) index++;
				}
				TabPages.Insert(index, content.Page);
			}
			// The page has the pane's size now, so the content is not squeezed on the way.
			if (content.Parent != content.Page) content.Page.Controls.Add(content);
			content.Visible = true;
			SelectedTab = content.Page;
			dockPanel.Arrange();
		}

		internal void HideContent(DockContent content)
		{
			TabPages.Remove(content.Page);
			dockPanel.Arrange();
		}

		private void Remove(DockContent content)
		{
			TabPages.Remove(content.Page);
			content.Page.Controls.Remove(content);
			Contents.Remove(content);
			content.Pane = null;
			dockPanel.Arrange();
		}

		/// <summary>Puts a split where this pane is and returns the new pane on the aligned side.</summary>
		internal DockPane Split(DockAlignment alignment, double proportion)
		{
			DockPane pane = new DockPane(dockPanel);
			bool newFirst = alignment == DockAlignment.Left || alignment == DockAlignment.Top;
			bool vertical = alignment == DockAlignment.Left || alignment == DockAlignment.Right;
			DockSplit split = new DockSplit(vertical ? Orientation.Vertical : Orientation.Horizontal,
				newFirst ? proportion : 1 - proportion);
			split.Size = Size;
			Control parent = Parent;
			parent.Controls.Remove(this);
			split.Panel1.Controls.Add(newFirst ? pane : this);
			split.Panel2.Controls.Add(newFirst ? this : pane);
			parent.Controls.Add(split);
			return pane;
		}
	}

	/// <summary>A split that keeps its first panel's share of the size when it is resized.</summary>
	internal class DockSplit : SplitContainer
	{
		internal double Share { get; set; }
		private bool applying;

		internal DockSplit(Orientation orientation, double share)
		{
			Orientation = orientation;
			Share = share;
			Dock = DockStyle.Fill;
			SplitterMoved += delegate
			{
				if (!applying && Length > 0 && !Panel1Collapsed && !Panel2Collapsed)
					Share = (double)SplitterDistance / Length;
			};
		}

		private int Length { get { return Orientation == Orientation.Vertical ? Width : Height; } }

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			int distance = (int)(Length * Share);
			if (distance <= Panel1MinSize || distance >= Length - Panel2MinSize - SplitterWidth) return;
			applying = true;
			SplitterDistance = distance;
			applying = false;
		}
	}
}
