/*
 * Links the list to the catalog and fills the navigation toolbar from the active catalog.
 * InitializeData hands the list view the catalog, the parent's image lists, split button, cut
 * images and check list, and attaches the view-change handler. InitializeCatromNo rebuilds the day
 * buttons and the area, block and genre lists, and must run after a catalog is active, since the
 * jump handlers read these combo boxes back by text or index.
 */
using System;
using System.Windows.Forms;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
	partial class FormListView : FormBase
	{
		#region 初期化

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="ctrm"></param>
		public override void InitializeData(CatRom ctrm)
		{
			base.InitializeData(ctrm);
			listView.Catrom = catrom;
			listView.viewChanged += new EventHandler(this.listView_ViewChanged);
			toolStrip2.ImageList = SplitButtonImageList;

			// Without a dock parent only the catalog link, view handler and strip image list are
			// set.
			if (this.DockParent == null) return;

			listView.ImageListLarge = this.DockParent.ImageListLarge;
			listView.ImageListSmall = this.DockParent.ImageListSmall;
			listView.ImageListState = this.DockParent.ImageListState;
			listView.SplitButtonImageList = this.DockParent.SplitButtonImageList;
			listView.SplitButton = this.SplitButton;
			listView.CutImage = DockParent.Cutimage;
			// An existing check list, such as one given through SelectListViewCheckList, is kept.
			if (listView.CheckList == null) listView.CheckList = DockParent.CheckView.checkList;
			listView.NetCheckTimes = this.NetCheckTimes;
		}
		protected void InitializeCatromNo()
		{
			CDRom rom = catrom.ActiveRom;
			// Days 0 and 1 are read without a count check; the third day is shown only when the
			// schedule has three or more entries.
			toolStripDay1.Text = rom.Info.Schedule.GetDayString(0);
			toolStripDay1.ToolTipText = rom.Info.Schedule.Schedule[0].Date.ToString("M/d");
			toolStripDay2.Text = rom.Info.Schedule.GetDayString(1);
			toolStripDay2.ToolTipText = rom.Info.Schedule.Schedule[1].Date.ToString("M/d");
			if (rom.Info.Schedule.Schedule.Count >= 3)
			{
				toolStripDay3.Text = rom.Info.Schedule.GetDayString(2);
				toolStripDay3.ToolTipText = rom.Info.Schedule.Schedule[2].Date.ToString("M/d");
				toolStripDay3.Enabled = true;
			}
			else
			{
				toolStripDay3.Text = "×";
				toolStripDay3.ToolTipText = "未開催";
				toolStripDay3.Enabled = false;
			}

			toolStripArea.Items.Clear();
			for (int i = 0; i < rom.Info.Area.Area.Count; i++)
			{
				toolStripArea.Items.Add(rom.Info.Area.Area[i].Name);
			}
			// A final "×" entry follows the real areas and blocks; the genre list gets none.
			toolStripArea.Items.Add("×");

			toolStripBlock.Items.Clear();
			for (int i = 0; i < rom.Info.Area.Block.Length; i++)
			{
				// Each character of the block string becomes one item, e.g. "ABC" gives A, B, C
				// and ×.
				toolStripBlock.Items.Add(rom.Info.Area.Block.Substring(i, 1));
			}
			toolStripBlock.Items.Add("×");

			toolStripGenre.Items.Clear();
			for (int i = 0; i < rom.Info.Genre.Genre.Count; i++)
			{
				toolStripGenre.Items.Add(rom.Info.Genre.Genre[i].Name);
			}
		}

		#endregion

	}
}
