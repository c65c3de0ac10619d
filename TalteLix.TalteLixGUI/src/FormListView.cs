/*
 * Sets up a list window whose toolbars and track bar steer a virtual list view of circles. Both
 * public constructors go through Constructor, which must run InitializeComponent before any
 * designer control is touched. With a dock parent, the parent fills the colour toolbar and the
 * context menu with buttons that call toolStripColor_Click. The zoom track bar takes its range
 * from settings before its value is set, and the class's other methods reach the bar through the
 * shared trackBar field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalteLix.Catrom;
using TalteLix.TalteLixGUI.Properties;

namespace TalteLix.TalteLixGUI
{
	public partial class FormListView : FormBase
	{
		public ToolStripSplitButton SplitButton
		{
			get
			{
				return toolStripViewStyle;
			}
		}
		public ToolStrip ColorStrip
		{
			get
			{
				return toolStrip3;
			}
		}
		/// <summary>
		/// ContextMenuStrip derives from ToolStrip, so the context menu can be handed out where
		/// colour buttons are added to any strip.
		/// </summary>
		public ToolStrip ColorContextMenu
		{
			get
			{
				return contextMenu;
			}
		}
		public ImageList SplitButtonImageList;			//スプリットボタンメニュー

		private ToolStripTrackBar trackBar;



		/// <summary>
		/// Constructor
		/// </summary>
		public FormListView() 
		{
			Constructor(null);
		}
		public FormListView(FormMain dockParent)
		{
			Constructor(dockParent);
		}
		/// <summary>
		/// Shared by both constructors; a null dockParent skips every call into the parent here.
		/// </summary>
		public void Constructor(FormMain dockParent)
		{
			this.DockParent = dockParent;
			this.InitializeComponent();

			if (DockParent != null)
			{
				DockParent.MakeColorToolbarButton(this.ColorStrip, this.contextMenu,
					new EventHandler(this.toolStripColor_Click));
			}

			// The bar must exist before setSettingsDefault, which writes its Minimum and Maximum.
			this.trackBar = new ToolStripTrackBar();
			trackBar.TrackBarControl.AutoSize = false;
			this.setSettingsDefault();

			// Set after the range is loaded; a WinForms TrackBar rejects a value outside
			// Minimum..Maximum, so 50 must lie inside the configured zoom range.
			trackBar.TrackBarControl.Value = 50;
			trackBar.TrackBarControl.LargeChange = 5;
			trackBar.TrackBarControl.SmallChange = 1;
			// Integer division: a strip 25 high gives 25 / 5 * 4 = 20.
			trackBar.TrackBarControl.Size = new Size(100, toolStrip4.Size.Height / 5 * 4);
			// Five ticks across the range, e.g. 10..200 gives (200 - 10) / 5 = 38.
			trackBar.TrackBarControl.TickFrequency = (trackBar.TrackBarControl.Maximum - trackBar.TrackBarControl.Minimum) / 5;
			this.toolStrip4.Items.AddRange(new ToolStripItem[] { this.trackBar });
			this.trackBar.ValueChanged += new EventHandler(this.trackBar_ValueChanged);
			// The ValueChanged handler was attached after the value was set, so the label is
			// filled here directly.
			this.toolStripCutSize.Text = trackBar.TrackBarControl.Value.ToString("0") + "%";
			listView.KeyUp += this.listView_KeyUp;
		}
		public void setSettingsDefault()
		{
			trackBar.TrackBarControl.Minimum = Settings.Default.ListViewZoomMin;
			trackBar.TrackBarControl.Maximum = Settings.Default.ListViewZoomMax;
		}
	}
}
