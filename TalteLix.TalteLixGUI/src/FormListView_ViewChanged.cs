/*
 * Enables the zoom label and track bar only in icon views and sets the bar to the icon width as a
 * percent of the cut width, e.g. 64 over 128 gives 50.
 */
using System;
using System.Windows.Forms;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
	partial class FormListView : FormBase
	{
		private void listView_ViewChanged(object sender, EventArgs e) 
		{
			if(listView.View == View.LargeIcon || listView.View == View.SmallIcon)
			{
				// Items 0 and 1 are the size label and the track bar added in Constructor.
				toolStrip4.Items[0].Enabled = true;
				toolStrip4.Items[1].Enabled = true;
				float cut;
				if (listView.View == View.LargeIcon)
				{
					cut = this.DockParent.ImageListLarge.ImageSize.Width;
				}
				else
				{
					cut = this.DockParent.ImageListSmall.ImageSize.Width;
				}
				cut /= catrom.ActiveRom.Info.Cut.CutSize.Width;
				cut *= 100f;
				trackBar.TrackBarControl.Value = Convert.ToInt32(cut);
			}
			else
			{
				toolStrip4.Items[0].Enabled = false;
				toolStrip4.Items[1].Enabled = false;
			}
		}
	}
}
