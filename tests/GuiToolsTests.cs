using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalteLix.Catrom;
using TalteLix.TalteLixGUI;
using Xunit;

namespace TalteLix.Tests
{
	// The GUI's search, settings, exports, update, help and other programs, from their menus and views.
	[Collection("catalog")]
	public class GuiToolsTests
	{
		static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		static void Menu(FormMain main, string text)
		{
			Func<ToolStripItemCollection, ToolStripItem[]> all = null;
			all = items => items.OfType<ToolStripMenuItem>().SelectMany(m => new[] { m }.Concat(all(m.DropDownItems))).ToArray();
			all(main.MainMenuStrip.Items).Single(m => m.Text.StartsWith(text)).PerformClick();
		}

		// Works the modal dialogs that the next menu opens, from a timer: each tick hands the top
		// dialog not yet answered to the current step, which says whether it is done.
		static void Dialogs(params Func<Form, bool>[] steps)
		{
			int step = 0;
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
				if (dialog != null && steps[step](dialog) && ++step == steps.Length) timer.Dispose();
			};
			timer.Start();
		}

		static Func<Form, bool> Answer(DialogResult result)
		{
			return dialog => { dialog.DialogResult = result; return true; };
		}

		// The circle names in a list view's rows.
		static string[] Rows(FormMain main, ListViewCatrom list)
		{
			return Enumerable.Range(0, list.VirtualListSize).Select(i => main.catrom.ActiveRom.Circle[list.ListRowToId(i)].CircleName).ToArray();
		}

		[Fact]
		public void SearchFindsTheLastCircleWithFoldingAndItsResultCanBeChecked()
		{
			Sample.Load();
			Gui.SampleSettings();
			Gui.Run(main =>
			{
				FormSearch search = main.SearchView;
				search.Show();	// its tab comes to the front, as the buttons work only when shown
				ListViewCatrom list = Find<ListViewCatrom>(search, "listView");
				ComboBox words = Find<ComboBox>(search, "cBoxStrings");
				// The last circle of the catalogue; case, width and kana folded (its kana name).
				words.Text = "TWELVE ｻｰｸﾙﾄｩｴﾙﾌﾞ";
				Find<Button>(search, "btnSearch").PerformClick();
				Assert.Equal(new[] { "Circle Twelve" }, Rows(main, list));
				Assert.Equal("1件", main.StatusLabel);

				Find<RadioButton>(search, "rdoOr").Checked = true;
				words.Text = "ｔｅｎｔｈ　twelve";
				Find<Button>(search, "btnSearch").PerformClick();
				Assert.Equal(new[] { "Circle Ten", "Circle Twelve" }, Rows(main, list).OrderBy(n => n));
				Assert.Equal(new[] { "ｔｅｎｔｈ　twelve", "TWELVE ｻｰｸﾙﾄｩｴﾙﾌﾞ" }, words.Items.Cast<string>().Take(2));

				// A hit checked with colour 3 from the search view's toolbar reaches the checklist.
				int row = Rows(main, list).ToList().IndexOf("Circle Twelve");
				list.FocusedItem = list.Items[row];
				list.SelectedIndices.Add(row);
				search.ColorStrip.Items["toolStripColor3"].PerformClick();
				Circle checkedCircle = main.CheckView.checkList.Circle.Cast<Circle>().Single();
				Assert.Equal("Circle Twelve", checkedCircle.CircleName);
				Assert.Equal(3, checkedCircle.CheckColor);
			});
		}

		[Fact]
		public void SettingsDialogColoursReachTheChecklistAndTheViews()
		{
			Sample.Load();
			Gui.SampleSettings();
			Gui.Run(main =>
			{
				Dialogs(dialog =>
				{
					Find<Button>(dialog, "btnDispColor2").BackColor = Color.FromArgb(0x33, 0x66, 0x99);
					Find<Button>(dialog, "btnPrintColor2").BackColor = Color.FromArgb(0x65, 0x43, 0x21);
					Find<TextBox>(dialog, "txtColor2").Text = "本命";
					Find<Button>(dialog, "btnOk").PerformClick();
					return true;
				});
				Color button = ((Bitmap)main.MainView.ColorStrip.Items[1].Image).GetPixel(8, 8);
				Menu(main, "設定");
				CheckList.c_Color colour = main.CheckView.checkList.Color[1];
				Assert.Equal(new object[] { 0x336699, 0x654321, "本命" }, new object[] { colour.Color, colour.PrintColor, colour.Comment });

				// The toolbars, the context menus and the check marks of every view follow.
				foreach (FormListView view in new FormListView[] { main.MainView, main.CheckView, main.SearchView })
				{
					Assert.Equal("本命", view.ColorStrip.Items[1].ToolTipText);
					Assert.Equal("本命でチェック(&2)", view.ColorContextMenu.Items[1].Text);
					Assert.NotEqual(button, ((Bitmap)view.ColorStrip.Items[1].Image).GetPixel(8, 8));
				}
				Assert.Equal(0x336699, ((Bitmap)main.ImageListState.Images[2]).GetPixel(8, 8).ToArgb() & 0xFFFFFF);
				Assert.EndsWith("*", main.CheckView.TabText);
			});
		}
	}
}
