using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TalteLix.Catrom;
using TalteLix.TalteLixGUI;
using Xunit;

namespace TalteLix.Tests
{
	// Browsing, the circle and map views, checking circles and checklist files, through the
	// program's own forms.
	[Collection("catalog")]
	public class GuiBrowseCheckTests
	{
		static ListViewCatrom List(FormBase view)
		{
			return (ListViewCatrom)view.Controls.Find("listView", true).Single();
		}

		static T Field<T>(object o, string name)
		{
			Type t = o.GetType();
			while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null) t = t.BaseType;
			return (T)t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		// Raises a control's event the way the user's action does (OnKeyUp, OnDoubleClick, ...).
		static void Raise(Control c, string on, EventArgs e)
		{
			c.GetType().GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		static ToolStripItem Item(FormBase view, string strip, string item)
		{
			return ((ToolStrip)view.Controls.Find(strip, true).Single()).Items[item];
		}

		static void Focus(ListViewCatrom list, int id)
		{
			int row = list.IdToListRow(id);
			list.FocusedItem = list.Items[row];
			list.SelectedIndices.Clear();
			list.SelectedIndices.Add(row);
		}

		static int[] Ids(ListViewCatrom list)
		{
			return Enumerable.Range(0, list.VirtualListSize).Select(list.ListRowToId).ToArray();
		}

		static int Selected(FormMain main)
		{
			ListViewCatrom list = List(main.MainView);
			Assert.Single(list.SelectedIndices);
			int id = list.ListRowToId(list.SelectedIndices[0]);
			Assert.Equal(id, Field<int>(main.CircleView, "ActiveId"));
			Assert.Equal(id, Field<int>(main.MapView, "ActiveCircleId"));
			return id;
		}

		// Every toolbar of the list views lies inside its panel, on no other, and the panel has no
		// empty rows (Mono's panel hid rows, and kept rows for hidden toolbars).
		static void ToolbarsShown(FormMain main)
		{
			foreach (FormListView view in new FormListView[] { main.MainView, main.CheckView, main.SearchView })
			{
				ToolStripPanel panel = Field<ToolStripContainer>(view, "toolStripContainer").TopToolStripPanel;
				Rectangle[] strips = panel.Controls.Cast<Control>().Select(c => c.Bounds).ToArray();
				Assert.All(strips, s => Assert.True(s.Right <= panel.Width && strips.Count(o => o.IntersectsWith(s)) == 1, view.Text + s));
				Assert.Equal(strips.Max(s => s.Bottom), panel.Height);
			}
		}

		[Fact]
		public void BrowseJumpsInTheSortedListAndTheCircleAndMapViewsFollow()
		{
			Gui.SampleSettings();
			Gui.Run(main =>
			{
				CDRom rom = main.catrom.ActiveRom;
				ListViewCatrom list = List(main.MainView);
				// Cut zoom: the icons are laid out at the new size.
				int width = list.GetItemRect(0).Width;
				TrackBar zoom = Field<ToolStripTrackBar>(main.MainView, "trackBar").TrackBarControl;
				zoom.Value = zoom.Maximum;	// 100%: the sample's cuts are 256 px high, the most an image list holds
				Assert.InRange(list.GetItemRect(0).Width - width, 80, 100);
				main.MainView.SplitButton.DropDownItems[3].PerformClick();
				Assert.Equal(View.Details, list.View);
				Assert.Equal(0, Selected(main));
				Raise(list, "OnColumnClick", new ColumnClickEventArgs(5));	// サークル名
				Assert.Equal(0, Selected(main));	// the selection stays on its circle
				Assert.Equal(Enumerable.Range(0, rom.Circle.Count).OrderBy(i => rom.Circle[i].CircleName).ToArray(), Ids(list));

				Item(main.MainView, "toolStrip2", "toolStripDay3").PerformClick();
				Assert.Equal("Circle Thirteen", rom.Circle[Selected(main)].CircleName);
				Item(main.MainView, "toolStrip2", "toolStripDay2").PerformClick();
				Assert.Equal("Circle Seven", rom.Circle[Selected(main)].CircleName);
				((ToolStripComboBox)Item(main.MainView, "toolStrip2", "toolStripBlock")).SelectedItem = "Ｆ";
				Assert.Equal("Circle Nine", rom.Circle[Selected(main)].CircleName);
				((ToolStripComboBox)Item(main.MainView, "toolStrip2", "toolStripGenre")).SelectedItem = "評論";
				Assert.Equal(1, rom.Circle[Selected(main)].Day);	// the genre on the selected circle's day
				Focus(list, 3);
				Assert.Equal(3, Selected(main));
				// A typed page with no cut 1, whose next page has none either, leaves the selection.
				Item(main.MainView, "toolStrip2", "toolStripPage").Text = "5";
				ToolStripItem next = Item(main.MainView, "toolStrip2", "toolStripPageAfter");
				next.Enabled = true;	// the sample is too short for it: it wants a circle 36 places on
				next.PerformClick();
				Assert.Equal(3, Selected(main));
			});
		}

		[Fact]
		public void CircleViewShowsTheCircleAndItsMemoReachesTheChecklist()
		{
			ApplicationSettingsBase settings = Gui.SampleSettings();
			settings["SyncMemo"] = true;
			Gui.Run(main =>
			{
				// Showing a circle's memo is no edit: the list stays saved.
				main.catrom.ActiveRom.Circle[3].CheckMemo = "メモ";
				main.MainView.SelectItem(3, main);
				Assert.Equal("メモ", Field<TextBox>(main.CircleView, "textBox").Text);
				Assert.Equal("新規チェックリスト", main.CheckView.Text);
				settings["SyncMemo"] = false;

				main.MainView.SelectItem(0, main);
				Assert.NotNull(Field<PictureBox>(main.CircleView, "pictureBox").Image);
				Clipboard.Clear();
				Assert.False(Clipboard.ContainsImage());
				Field<ToolStripMenuItem>(main.CircleView, "toolStripMenuItem1").PerformClick();
				Assert.True(Clipboard.ContainsImage());
				// Mono's browser keeps no page: the page it is given is checked.
				Circle circle = main.catrom.ActiveRom.Circle[Field<int>(main.CircleView, "ActiveId")];
				Assert.Contains("<td>Book {1}</td>", main.CircleView.FormatCircle(circle));

				main.CircleView.ColorStrip.Items[1].PerformClick();
				TextBox memo = Field<TextBox>(main.CircleView, "textBox");
				memo.Text = "メモ {2}";
				Raise(memo, "OnLeave", EventArgs.Empty);
				Assert.Equal(new[] { "メモ {2}" }, main.CheckView.checkList.Circle.Select(c => c.CheckMemo));
				Assert.EndsWith("*", main.CheckView.Text);
				Assert.Contains("<td>メモ {2}</td>", main.CircleView.FormatCircle(circle));
			});
		}

		[Fact]
		public void MapShowsTheSheetOfTheDayAndAreaWithCheckedDesksTintedAtAnyZoom()
		{
			Gui.SampleSettings();
			Gui.Run(main =>
			{
				CDRom rom = main.catrom.ActiveRom;
				main.MainView.SelectItem(7, main);
				Assert.Equal("2E456", Field<string>(main.MapView, "mapfile"));
				TrackBar zoom = Field<ToolStripTrackBar>(main.MapView, "trackBar").TrackBarControl;
				foreach (int percent in new[] { 100, 50 })
				{
					zoom.Value = percent;
					Focus(List(main.MainView), 3);
					main.MainView.ColorStrip.Items[2].PerformClick();	// 色3
					main.MainView.SelectItem(0, main);
					Assert.Equal("1E123", Field<string>(main.MapView, "mapfile"));
					Bitmap map = (Bitmap)Field<PictureBox>(main.MapView, "pictureBox").Image;
					Func<int, int, Color> at = (id, quarters) =>
					{
						Rectangle desk = rom.GetMapRectangle(id);
						return map.GetPixel((desk.X + desk.Width * quarters / 4) * percent / 100, (desk.Y + desk.Height * quarters / 4) * percent / 100);
					};
					Assert.Equal(main.CheckView.checkList.Color[2].Color, at(3, 3).ToArgb() & 0xFFFFFF);
					Color marked = at(0, 2);	// the selected desk, tinted blue
					Assert.True(marked.B > marked.R + 100, marked.ToString());
					Assert.False(Field<Label>(main.MapView, "lblNoMap").Visible);
				}
				// A checked desk with no place on the map sheet is left untinted.
				rom.MapDefine.MapItem.RemoveAt(rom.MapDefine.GetItemIndex(rom, 2));
				Focus(List(main.MainView), 2);
				main.MainView.ColorStrip.Items[2].PerformClick();
				Assert.Equal(new[] { 2, 3 }, Ids(List(main.CheckView)).OrderBy(i => i));
				// A map that has shown no desk yet takes a zoom.
				using (FormMap map = new FormMap(main))
				{
					map.InitializeData(main.catrom);
					Field<ToolStripTrackBar>(map, "trackBar").TrackBarControl.Value = 150;
				}
			});
		}

		[Fact]
		public void CirclesAreCheckedByButtonMenuKeysAndDoubleClickAndTheChecklistViewListsThem()
		{
			Gui.SampleSettings();
			Gui.Run(main =>
			{
				CDRom rom = main.catrom.ActiveRom;
				ListViewCatrom list = List(main.MainView);
				Focus(list, 2);
				main.MainView.ColorStrip.Items[2].PerformClick();	// 色3
				Focus(list, 3);
				main.MainView.ColorContextMenu.Items["contextMenuColor5"].PerformClick();
				Focus(list, 4);
				Raise(list, "OnKeyUp", new KeyEventArgs(Keys.D7));
				Focus(list, 2);
				Raise(list, "OnKeyUp", new KeyEventArgs(Keys.Delete));
				Focus(list, 5);
				Raise(list, "OnDoubleClick", EventArgs.Empty);	// the colour used last, 7

				Assert.Equal(new[] { 3, 4, 5 }, Ids(List(main.CheckView)).OrderBy(i => i));
				Assert.Equal(new[] { 5, 7, 7 }, main.CheckView.checkList.Circle.OrderBy(c => c.Id).Select(c => (int)c.CheckColor));
				Assert.Equal(new[] { 0, 5, 7, 7 }, new[] { 2, 3, 4, 5 }.Select(i => (int)rom.Circle[i].CheckColor));
				Assert.EndsWith("*", main.CheckView.Text);
				ToolbarsShown(main);

				// A black check colour still draws its mark.
				main.CheckView.checkList.Color[0].Color = 0;
				main.CheckMarkUpdate(main.CheckView.checkList);
				Assert.Equal(Color.Black.ToArgb(), ((Bitmap)main.ImageListState.Images[1]).GetPixel(8, 8).ToArgb());
			});
		}

		[Fact]
		public void ChecklistFilesKeepTheCirclesAndMemosAndAnUnsavedListComesBackOnTheNextStart()
		{
			ApplicationSettingsBase settings = Gui.SampleSettings();
			// Not the temp folder itself: a list read from there counts as an autosave.
			string dir = Path.Combine(Path.GetTempPath(), "taltelix-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string[] files = new[] { "sjis", "unicode", "ver1" }.Select(n => Path.Combine(dir, n + ".csv")).ToArray();
			Func<FormMain, ToolStripItem[]> history = main => main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First().DropDownItems
				.Cast<ToolStripItem>().Where(m => m.Name.StartsWith("openFile")).ToArray();
			try
			{
				Gui.Run(main =>
				{
					CDRom rom = main.catrom.ActiveRom;
					Focus(List(main.MainView), 3);	// "Circle, Four"
					main.MainView.ColorStrip.Items[1].PerformClick();
					Field<TextBox>(main.CircleView, "textBox").Text = "メモ, \"引用\"";
					// The menus' save as Shift_JIS, as Unicode and as version 1, below their dialog.
					Assert.True(main.SaveCheckList(false, true, files[0], 2, Encoding.GetEncoding("Shift_JIS")));
					Assert.True(main.SaveCheckList(false, true, files[1], 2, Encoding.GetEncoding((string)settings["SaveEncoding"])));
					Assert.True(main.SaveCheckList(false, true, files[2], 1, null));
					Assert.Equal("ver1", main.CheckView.Text);
					Assert.Contains("メモ", File.ReadAllText(files[0], Encoding.GetEncoding("Shift_JIS")));
					Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(files[1]).Take(3));
					Assert.EndsWith(" 1", File.ReadLines(files[2], Encoding.GetEncoding("Shift_JIS")).First());

					foreach (string file in files)
					{
						main.NewCheckList();
						Assert.Equal(0, List(main.CheckView).VirtualListSize);
						Assert.True(rom.Circle[3].CheckColor <= 0);
						main.CheckView.ReadCheckList(file);
						Assert.Equal(new[] { 3 }, Ids(List(main.CheckView)));
						Assert.Equal(2, rom.Circle[3].CheckColor);
						Assert.Equal("メモ, \"引用\"", rom.Circle[3].CheckMemo);
					}
					Assert.Equal(Enumerable.Reverse(files), main.ChecklistHistorys.Cast<string>());
					// 上書き保存 keeps a Unicode list in Unicode (Shift_JIS has no ♡).
					main.CheckView.ReadCheckList(files[1]);
					Field<TextBox>(main.CircleView, "textBox").Text = "♡";
					Field<ToolStripMenuItem>(main, "ToolStripMenuItemSave").PerformClick();
					Assert.Contains(",♡,", File.ReadAllText(files[1]));
					history(main)[2].PerformClick();
					Assert.Equal("sjis", main.CheckView.Text);

					// A file that is no checklist leaves an empty new list (its message box is closed).
					File.WriteAllText(files[2], "no checklist");
					main.BeginInvoke((MethodInvoker)delegate { Application.OpenForms.Cast<Form>().Last().Close(); });
					main.CheckView.ReadCheckList(files[2]);
					Assert.Equal(0, List(main.CheckView).VirtualListSize);
					Assert.True(rom.Circle[3].CheckColor <= 0);
					Assert.Equal("新規チェックリスト", main.CheckView.Text);
					main.CheckView.ReadCheckList(files[0]);
				});
				Gui.Run(main =>
				{
					// The last list is opened again, and the history is in the File menu.
					Assert.Equal(new[] { 3 }, Ids(List(main.CheckView)));
					Assert.Equal(new[] { "sjis.csv(&1)", "unicode.csv(&2)", "ver1.csv(&3)" }, history(main).Select(m => m.Text));
					// A memo alone marks the list unsaved, with no Leave (Mono raises none towards another view).
					Focus(List(main.MainView), 3);
					Field<TextBox>(main.CircleView, "textBox").Text = "メモ2";
				});
				Assert.NotEqual("", settings["CheckList"]);
				settings["LastSelect"] = "LastSelect,2,-1";	// a catalogue without update ids keeps the page
				Gui.Run(main =>
				{
					// The unsaved list is brought back, still unsaved, and the last selection.
					Assert.Equal(new[] { 3 }, Ids(List(main.CheckView)));
					Assert.Equal("メモ2", main.catrom.ActiveRom.Circle[3].CheckMemo);
					Assert.Equal("sjis*", main.CheckView.Text);
					ToolbarsShown(main);	// with the toolbar positions saved on close
					Assert.Equal("Circle Seven", main.catrom.ActiveRom.Circle[Selected(main)].CircleName);
				});
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
