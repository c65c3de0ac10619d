// Stand-in for the DockPanelSuite library: the skin and gradient classes the GUI's designer code
// fills in. They only hold the values; the stand-in draws with the plain system look.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class DockPanelSkin
	{
		public AutoHideStripSkin AutoHideStripSkin { get; set; }
		public DockPaneStripSkin DockPaneStripSkin { get; set; }
	}

	public class AutoHideStripSkin
	{
		public DockPanelGradient DockStripGradient { get; set; }
		public TabGradient TabGradient { get; set; }
	}

	public class DockPaneStripSkin
	{
		public DockPaneStripGradient DocumentGradient { get; set; }
		public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; }
	}

	public class DockPanelGradient
	{
		public Color StartColor { get; set; }
		public Color EndColor { get; set; }
	}

	public class TabGradient : DockPanelGradient
	{
		public Color TextColor { get; set; }
		public LinearGradientMode LinearGradientMode { get; set; }
	}

	public class DockPaneStripGradient
	{
		public TabGradient ActiveTabGradient { get; set; }
		public TabGradient InactiveTabGradient { get; set; }
		public DockPanelGradient DockStripGradient { get; set; }
	}

	public class DockPaneStripToolWindowGradient : DockPaneStripGradient
	{
		public TabGradient ActiveCaptionGradient { get; set; }
		public TabGradient InactiveCaptionGradient { get; set; }
	}
}
