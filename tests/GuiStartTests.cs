using System;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TalteLix.Catrom;
using TalteLix.TalteLixGUI;
using Xunit;

namespace TalteLix.Tests
{
	[Collection("catalog")]
	public class GuiStartTests
	{
		[Fact]
		public void StartShowsTheCatalogueInTheDockedViewsAndRestartKeepsTheLayout()
		{
			CDRom rom = Sample.Load().ActiveRom;
			string[] names = Enumerable.Range(0, rom.Circle.Count).Select(i => rom.Circle[i].CircleName).OrderBy(n => n).ToArray();
			ApplicationSettingsBase settings = Gui.SampleSettings();

			Assert.Equal(names, Start());	// default layout
			Assert.Contains("FormMap,マップ", (string)settings["DockSetting"]);
			Assert.Equal(names, Start());	// layout read back from DockSetting
			// A narrow list pane squeezes the search view's genre list (Mono's list box threw on that).
			settings["DockSetting"] = new Regex("Share=\"[0-9.]*\"").Replace((string)settings["DockSetting"], "Share=\"0.1\"", 1);
			Assert.Equal(names, Start());
		}

		// Starts the program, checks the views once it is shown, and returns the circle names in
		// the main list, sorted.
		static string[] Start()
		{
			string[] shown = null;
			Gui.Run(main =>
			{
				FormBase[] views = { main.MainView, main.CheckView, main.SearchView, main.CircleView, main.MapView };
				foreach (FormBase view in views)
				{
					Assert.Same(main, view.Pane.FindForm());
					Assert.Contains(view.Parent, view.Pane.TabPages.Cast<Control>());
				}
				Assert.Same(main.MainView.Pane, main.SearchView.Pane);
				Assert.NotSame(main.CircleView.Pane, main.MapView.Pane);

				ToolStripMenuItem viewMenu = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text.StartsWith("表示"));
				Assert.Equal(new[] { "マップ", "新規チェックリスト", "検索", "サークル情報", "一覧" },
					viewMenu.DropDownItems.Cast<ToolStripItem>().Where(m => m.Name.EndsWith("MenuItem")).Select(m => m.Text.Split('(')[0]));

				// The circle view's page comes from the built-in XSLT template.
				Circle circle = main.catrom.ActiveRom.Circle[0];
				Assert.Contains("<td>" + circle.PenName + "</td>", main.CircleView.FormatCircle(circle));

				ListViewCatrom list = (ListViewCatrom)main.MainView.Controls.Find("listView", true).Single();
				shown = Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text).OrderBy(n => n).ToArray();
			});
			return shown;
		}
	}
}
