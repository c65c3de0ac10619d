/*
 * Turns list and toolbar actions into jumps in the main view. Each handler works out a circle id
 * and, when it is not negative, passes it to DockParent.MainView.SelectItem. Day, page, area,
 * block and genre lookups all go to the active catalog's circle table; area and block jumps also
 * need a day from GetDay. A negative id from any lookup ends the handler without a jump.
 */
using System;
using System.Windows.Forms;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
	partial class FormListView : FormBase
	{
		#region Select

		/// <summary>
		/// チェックリストを選択する
		/// </summary>
		/// <param name="chklist"></param>
		public void SelectListViewCheckList(CheckList chklist)
		{
			listView.CheckList = chklist;
		}
		private void SelectedIndexChangedEvent(object sender, EventArgs e)
		{
			ListViewCatrom listview = (ListViewCatrom)sender;
			if (listview == null) return;

			ListView.SelectedIndexCollection cols = listview.SelectedIndices;
			if (cols == null) return;

			// Only a single selected row is passed on; none or several are ignored.
			if (cols.Count != 1) return;
			int listRow = cols[0];
			int id = listview.ListRowToId(listRow);
			DockParent.MainView.SelectItem(id, sender);
		}
		/// <summary>
		/// Runs the selection handler again, so the main view follows even when a click does not
		/// change the selection.
		/// </summary>
		private void listView_Click(object sender, EventArgs e)
		{
			ListViewCatrom listview = (ListViewCatrom)sender;
			if (listview == null) return;

			ListView.SelectedIndexCollection cols = listview.SelectedIndices;
			if (cols == null) return;

			if (cols.Count != 1) return;
			int listRow = cols[0];
			listview.ListRowToId(listRow);

			this.SelectedIndexChangedEvent(sender, e);
		}
		/// <summary>
		/// 開催日によるジャンプ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripDay_Click(object sender, EventArgs e)
		{
			ToolStripButton button = (ToolStripButton)sender;
			// Tags 0, 1 and 2 are the three days and -1 is the last button; an id below 0 means no
			// jump.
			int day = System.Convert.ToInt32(button.Tag);
			int id = catrom.ActiveRom.Circle.Day2ID(day);
			if (id >= 0) DockParent.MainView.SelectItem(id, sender);
		}
		/// <summary>
		/// 開催日
		/// </summary>
		/// <returns></returns>
		private int GetDay()
		{
			if (toolStripDay1.Checked) return 0;
			if (toolStripDay2.Checked) return 1;
			if (toolStripDay3.Checked) return 2;
			return -1;
		}
		/// <summary>
		/// ページによるジャンプ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripPage_Leave(object sender, EventArgs e)
		{
			int page = 0;
			// Non-numeric text is cleared; a number jumps to cut 1 of that page.
			if (int.TryParse(toolStripPage.Text, out page) == false)
			{
				toolStripPage.Text = "";
				return;
			}
			int id = catrom.ActiveRom.Circle.PageCut2Id(page, 1);
			if (id < 0) return;
			DockParent.MainView.SelectItem(id, sender);
		}
		private void toolStripPage_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Enter) return;
			// Enter gives the same jump as leaving the box.
			this.toolStripPage_Leave(sender, null);
		}

		/// <summary>
		/// ページインクリメント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripPage_Click(object sender, EventArgs e)
		{
			ToolStripButton button = (ToolStripButton)sender;
			int direction = System.Convert.ToInt32(button.Tag);

			int page = 0;
			if (int.TryParse(toolStripPage.Text, out page) == false)
			{
				toolStripPage.Text = "";
				return;
			}

			// Tags give -1 or +1; with page 10 and +1 the first try is cut 1 of page 11.
			int id = catrom.ActiveRom.Circle.PageCut2Id(page + direction, 1);
			// When that page has no cut 1, ids are walked from cut 1 of the current page in the
			// chosen direction until the page number changes.
			if (id < 0)
			{
				int add = direction < 0 ? -1 : 1;
				//現在のCUTの先頭までを見つける
				int id0 = catrom.ActiveRom.Circle.PageCut2Id(page, 1), id1 = id0;
				if (id0 < 0) return;
				// At most 36 steps; if all share the page, or the walk leaves the table, nothing
				// is selected.
				for (int i = 0; i < 36; i++)
				{
					id1 += add;
					if ((id1 < 0) || (id1 >= catrom.ActiveRom.Circle.Count)) return;
					if (catrom.ActiveRom.Circle[id0].PageNo != catrom.ActiveRom.Circle[id1].PageNo)
					{
						id = id1; break;
					}
				}

				if (id < 0) return;
			}

			DockParent.MainView.SelectItem(id, sender);
		}

		/// <summary>
		/// 場所
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripArea_SelectedIndexChanged(object sender, EventArgs e)
		{
			ToolStripComboBox combo = (ToolStripComboBox)sender;
			string blocks = catrom.ActiveRom.Info.Area.GetBlock(combo.Text);
			if (string.IsNullOrEmpty(blocks)) return;

			// The first block of the area is used, e.g. a block string "ABC" gives block A.
			int blockid = catrom.ActiveRom.Info.Area.GetBlockId(blocks.Substring(0, 1));
			if (blockid < 0) return;
			int day = GetDay();
			if (day < 0) return;
			int id = catrom.ActiveRom.Circle.Block2Id(day, blockid);
			if (id < 0) return;
			DockParent.MainView.SelectItem(id, sender);
		}
		/// <summary>
		/// ブロック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripBlock_SelectedIndexChanged(object sender, EventArgs e)
		{
			ToolStripComboBox combo = (ToolStripComboBox)sender;
			int blockid = catrom.ActiveRom.Info.Area.GetBlockId(combo.Text);
			if (blockid < 0) return;
			int day = GetDay();
			if (day < 0) return;
			int id = catrom.ActiveRom.Circle.Block2Id(day, blockid);
			if (id < 0) return;
			DockParent.MainView.SelectItem(id, sender);
		}
		/// <summary>
		/// ジャンル
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripGenre_SelectedIndexChanged(object sender, EventArgs e)
		{
			ToolStripComboBox combo = (ToolStripComboBox)sender;
			int genreIndex = combo.SelectedIndex;
			int genre = catrom.ActiveRom.Info.Genre.GetGenreCode(genreIndex);

			int startId;
			// With no focused row the search starts at circle 0.
			if (listView.FocusedItem == null)
				startId = 0;
			else 
				startId = listView.ListRowToId(listView.FocusedItem.Index);

			// The search starts from the focused circle's day, or circle 0's when nothing is
			// focused.
			int id = catrom.ActiveRom.Circle.GenreId2ID(genreIndex, startId);
			if (id < 0) return;
			DockParent.MainView.SelectItem(id, sender);

			// Focus goes back to the list only when the main view is not in the middle of an
			// event.
			if (DockParent.MainView.EventRunning == false) this.ActiveControl = listView;
		}

		#endregion
	}
}
