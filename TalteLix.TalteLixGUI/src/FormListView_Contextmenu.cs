/*
 * Drives the list's context menu for the focused row. Opening ticks the colour item matching the
 * circle's CheckColor and enables link and search items only when the circle has the data they
 * need. A click is dispatched by the item's Name, and every link goes through ExecBrowser, which
 * opens only absolute http or https addresses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
	partial class FormListView : FormBase
	{
		#region ContextMenu

		/// <summary>
		/// コンテキストメニュー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void contextMenuItem_Click(object sender, EventArgs e)
		{
			// Only the focused row is used here, unlike ListCheck, which handles every selected
			// row.
			if (listView.FocusedItem == null) return;
			int id = listView.ListRowToId(listView.FocusedItem.Index);

			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			if (item.Name == "menuItemUncheck")
			{
				//チェックを外す
				DockParent.CheckView.CheckCircle(id, 0);
				DockParent.MainView.SelectItem(id, sender);
				//チェック情報の一括更新
				DockParent.CheckView.ListViewRefresh();
				DockParent.MainView.ListViewRefresh();
				DockParent.MapView.RefreshMap();
				return;
			}
			if (item.Name == "menuItemBrowser")
			{
				//Webで開く
				ExecBrowser(catrom.ActiveRom.Circle[id].Url);
				return;
			}
			if (item.Name == "menuItemCirclems")
			{
				//Circle.msで開く
				ExecBrowser(catrom.ActiveRom.Circle[id].CirclemsUrl);
				return;
			}
			// The remaining items are told apart by the last character of their name, e.g.
			// menuItemSearch2 gives "2"; any other ending does nothing.
			switch (item.Name.Substring(item.Name.Length - 1, 1))
			{
				case "1":
					//ブラウザでサークル名を検索
					ExecBrowser(makeSearchUrl(catrom.ActiveRom.Circle[id].CircleName, ""));
					break;
				case "2":
					//ブラウザでペンネームを検索
					if (string.IsNullOrEmpty(catrom.ActiveRom.Circle[id].PenName)) break;
					ExecBrowser(makeSearchUrl(catrom.ActiveRom.Circle[id].PenName, ""));
					break;
				case "3":
					//ブラウザでサークル名＋ペンネームを検索
					ExecBrowser(makeSearchUrl(catrom.ActiveRom.Circle[id].CircleName,
						catrom.ActiveRom.Circle[id].PenName));
					break;
			}

		}
		/// <summary>
		/// Each term is escaped and the two are joined with "+", then put into the {0} slot of the
		/// parent's SearchUrl; "A B" and "C" give "A%20B+C", and two empty terms give an empty
		/// query.
		/// </summary>
		private string makeSearchUrl(string request1, string request2)
		{
			string request = "";
			if (!string.IsNullOrEmpty(request1)) request = Uri.EscapeDataString(request1);
			if (!string.IsNullOrEmpty(request2))
			{
				if (!string.IsNullOrEmpty(request)) request += "+";
				request += Uri.EscapeDataString(request2);
			}

			return string.Format(DockParent.SearchUrl, request);
		}
		/// <summary>
		/// ブラウザを起動する
		/// </summary>
		/// <param name="url"></param>
		public static void ExecBrowser(string url)
		{
			if (string.IsNullOrEmpty(url)) return;
			Uri uri;
			// Relative addresses and any scheme other than http or https are dropped without a
			// message.
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return;
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) return;
			try
			{
				//ブラウザを起動する
				CatRomSetup.ShellOpen(uri.AbsoluteUri);
			}
			catch (System.ComponentModel.Win32Exception exp)
			{
				// A failed launch is reported to the user rather than thrown.
				MessageBox.Show(exp.Message, "SubProcess Error");
			}
		}

		private void contextMenu_Opening(object sender, CancelEventArgs e)
		{
			// With no focused row the menu still opens, with the states left from the last time.
			if (listView.FocusedItem == null) return;
			int id = listView.ListRowToId(listView.FocusedItem.Index);

			ToolStripMenuItem colorItem;
			// Looks up contextMenuColor1, contextMenuColor2 and so on, stopping at the first
			// missing one; with CheckColor 3 only contextMenuColor3 is ticked, and with 0 none is.
			for (int i = 0; i < this.ColorStrip.Items.Count; i++)
			{
				colorItem = (ToolStripMenuItem)contextMenu.Items["contextMenuColor" + (i + 1).ToString()];
				if (colorItem == null) break;
				if ((i + 1) == catrom.ActiveRom.Circle[id].CheckColor) colorItem.Checked = true;
				else colorItem.Checked = false;
			}
			if (string.IsNullOrEmpty(catrom.ActiveRom.Circle[id].Url))
				contextMenu.Items["menuItemBrowser"].Enabled = false;
			else
				contextMenu.Items["menuItemBrowser"].Enabled = true;
			if (string.IsNullOrEmpty(catrom.ActiveRom.Circle[id].CirclemsUrl))
				contextMenu.Items["menuItemCirclems"].Enabled = false;
			else
				contextMenu.Items["menuItemCirclems"].Enabled = true;
			// Both pen-name searches need a pen name; the circle-name search stays enabled.
			if (string.IsNullOrEmpty(catrom.ActiveRom.Circle[id].PenName))
			{
				contextMenu.Items["menuItemSearch2"].Enabled = false;
				contextMenu.Items["menuItemSearch3"].Enabled = false;
			}
			else
			{
				contextMenu.Items["menuItemSearch2"].Enabled = true;
				contextMenu.Items["menuItemSearch3"].Enabled = true;
			}
		}
	
		#endregion
	}
}
