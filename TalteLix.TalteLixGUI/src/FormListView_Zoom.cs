/*
 * Resizes cut images from the track bar: the value over 100 scales the catalog's cut size, e.g. 75
 * with 200×280 gives 150×210. Large icon view changes the large image list and every other view
 * the small one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
	partial class FormListView : FormBase
	{
		#region Zoom

		private void trackBar_ValueChanged(object sender, EventArgs e)
		{
			ToolStripTrackBar bar = (ToolStripTrackBar)sender;
			toolStripCutSize.Text = bar.TrackBarControl.Value.ToString("0") + "%";
			float ratio = bar.TrackBarControl.Value; ratio /= 100f;

			// EndUpdate lays the icons out again at the new size (Mono's list does not on its own).
			listView.BeginUpdate();
			if (listView.View == View.LargeIcon)
			{
				DockParent.ImageListLarge.ImageSize = new Size(
					Convert.ToInt32(ratio * catrom.ActiveRom.Info.Cut.CutSize.Width),
					Convert.ToInt32(ratio * catrom.ActiveRom.Info.Cut.CutSize.Height));
			}
			else
			{
				DockParent.ImageListSmall.ImageSize = new Size(
					Convert.ToInt32(ratio * catrom.ActiveRom.Info.Cut.CutSize.Width),
					Convert.ToInt32(ratio * catrom.ActiveRom.Info.Cut.CutSize.Height));
			}
			listView.EndUpdate();
		}

		#endregion
	}
}
