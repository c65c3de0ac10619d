using System;
using System.Drawing;
using System.Windows.Forms;
using TalteLix.Catrom;
using TalteLix.TalteLixGUI.Properties;

namespace TalteLix.TalteLixGUI
{
	partial class FormListView : FormBase
	{
		#region マイカタログ

		private void listView_KeyUp(object sender, KeyEventArgs e)
		{
			int colorIdx = -1;
			switch (e.KeyCode)
			{
				case Keys.D0:
				case Keys.NumPad0:
				// Delete clears the check like 0; unlisted keys leave the check untouched.
				case Keys.Delete:
					colorIdx = 0; break;
				case Keys.D1:
				case Keys.NumPad1:
					colorIdx = 1; break;
				case Keys.D2:
				case Keys.NumPad2:
					colorIdx = 2; break;
				case Keys.D3:
				case Keys.NumPad3:
					colorIdx = 3; break;
				case Keys.D4:
				case Keys.NumPad4:
					colorIdx = 4; break;
				case Keys.D5:
				case Keys.NumPad5:
					colorIdx = 5; break;
				case Keys.D6:
				case Keys.NumPad6:
					colorIdx = 6; break;
				case Keys.D7:
				case Keys.NumPad7:
					colorIdx = 7; break;
				case Keys.D8:
				case Keys.NumPad8:
					colorIdx = 8; break;
				case Keys.D9:
				case Keys.NumPad9:
					colorIdx = 9; break;
				case Keys.Help:
				default:
					return;
			}
			if (colorIdx >= 0) this.ListCheck(sender, colorIdx);
		}
		private void toolStripOpen_Click(object sender, EventArgs e)
		{
			DockParent.OpenCheckList();
		}
		private void toolStripSave_Click(object sender, EventArgs e)
		{
			DockParent.SaveCheckList(
				false,
				true,
				DockParent.CheckView.checkList.Filename,
				2,
				null);
		}
		/// <summary>
		/// チェックマークの入った再描画
		/// </summary>
		public void ListViewRefresh()
		{
			listView.Refresh();
		}
		private void listView_DoubleClick(object sender, EventArgs e)
		{
			// The default colour index is zero-based while check colours start at 1, as 0 means
			// unchecked.
			this.ListCheck(sender, DockParent.DefaultCheckColorIndex + 1);
		}
		private void ListCheck(object sender, int colorIndex)
		{
			if (listView.FocusedItem == null) return;
			// The focused id is kept so focus can be restored after the other views refresh.
			int id = listView.ListRowToId(listView.FocusedItem.Index);
			int[] ids = new int[listView.SelectedIndices.Count];
			int idx = 0;
			foreach (int i in listView.SelectedIndices)
			{
				ids[idx++] = listView.ListRowToId(i);
			}
			// Ids are collected before checking, since rows may map to other ids once the views
			// refresh.
			foreach (int i in ids) DockParent.CheckView.CheckCircle(i, colorIndex);
			DockParent.MainView.RefreshListView();
			DockParent.SearchView.RefreshListView();
			DockParent.CircleView.RefreshCircle();
			DockParent.MapView.RefreshMap();
			// The focused row may be gone after refresh; in that case the selection is not
			// restored.
			int r = listView.IdToListRow(id);
			if (r >= 0)
			{
				listView.FocusedItem = listView.Items[r];
				listView.SelectedIndices.Clear();
				foreach (int i in ids)
				{
					listView.SelectedIndices.Add(listView.IdToListRow(i));
				}
			}
		}

		/// <summary>
		/// ツールバーの制御設置
		/// </summary>
		/// <param name="e"></param>
		protected override void OnShown(EventArgs e)
		{
			// Mono's panel puts the strips in rows of its own (Join does nothing there) but takes its
			// height from a flow of the visible strips, which hides the lower rows: there it is sized
			// to its rows, and saved positions are not used, as the rows replace them and a strip
			// not moved here stays where its window was made.
			bool mono = Type.GetType("Mono.Runtime") != null;
			if (mono) toolStripContainer.TopToolStripPanel.AutoSize = false;
			// With no saved layout the strips are placed by hand, because a layout pass would
			// reset these positions.
			if (mono || string.IsNullOrEmpty(Settings.Default.CustomToolStripSetting))
			{
				//ツールバー調整
				//PerformLayoutをすると以下の位置がリセットされるため、PerformLayoutができない
				//なので、ここで強制設置
				toolStrip1.Location = new Point(3, 0);
				toolStrip2.Location = new Point(99, 0);
				toolStrip3.Location = new Point(400, 0);
				toolStrip4.Location = new Point(619, 0);
			}
			else
			{
				ToolStripManager2.LoadSettings(this);
			}
		}
		/// <summary>
		/// Takes hidden toolbars out of the toolbar panel, where Mono still gives them a row, and
		/// keeps them on the form.
		/// </summary>
		protected void HideToolStrips(params ToolStrip[] strips)
		{
			foreach (ToolStrip strip in strips)
			{
				toolStripContainer.TopToolStripPanel.Controls.Remove(strip);
				Controls.Add(strip);
			}
			// Mono lays the panel out before the emptied rows shrink: it is laid out again.
			toolStripContainer.TopToolStripPanel.PerformLayout();
		}
		public void RefreshListView()
		{
			listView.Refresh();
		}
		private void FormListView_FormClosing(object sender, FormClosingEventArgs e)
		{
			//カラムのソートキー保存
			int i;
			string sortStr = "";
			// Sort keys are saved comma-joined, e.g. {1,0,0} becomes "1,0,0".
			for (i = 0; i < listView.ColumnSortkey.Length - 1; i++)
			{
				sortStr += listView.ColumnSortkey[i] + ",";
			}
			sortStr += listView.ColumnSortkey[i];
			//カラムの幅を保存
			string columnStr = "";
			for (i = 0; i < listView.Columns.Count - 1; i++)
			{
				// Column 1's width is left out of the saved list.
				if (i != 1) columnStr += listView.Columns[i].Width + ",";
			}
			// After the loop i is the last column, whose value is appended without a trailing
			// comma.
			columnStr += listView.Columns[i].Width;
			//カラムの位置を保存
			string orderStr = "";
			for (i = 0; i < listView.Columns.Count - 1; i++)
			{
				orderStr += listView.Columns[i].DisplayIndex + ",";
			}
			orderStr += listView.Columns[i].DisplayIndex;
			//データ全体
			switch (listView.ViewType)
			{
				case TalteLix.TalteLixGUI.ListViewCatrom.DataType.CATALOG:
					Settings.Default.MainColumnSortKey = sortStr;
					Settings.Default.MainColumnWidth = columnStr;
					Settings.Default.MainColumnOrder = orderStr;
					break;
				case TalteLix.TalteLixGUI.ListViewCatrom.DataType.CHECKLIST:
					Settings.Default.CheckColumnSortKey = sortStr;
					Settings.Default.CheckColumnWidth = columnStr;
					Settings.Default.CheckColumnOrder = orderStr;
					break;
				case TalteLix.TalteLixGUI.ListViewCatrom.DataType.SEARCH:
					Settings.Default.SearchColumnSortKey = sortStr;
					Settings.Default.SearchColumnWidth = columnStr;
					Settings.Default.SearchColumnOrder = orderStr;
					break;
			}
		}
		private void listView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
		{
			if ((listView.Columns[listView.ActiveColumnNo].Text == "URL") ||
				(listView.Columns[listView.ActiveColumnNo].Text == "Circle.ms") ||
				(listView.Columns[listView.ActiveColumnNo].Text == "RSS"))
			{
			}
		}
		#endregion
	}
}
