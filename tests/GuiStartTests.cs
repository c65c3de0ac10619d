using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TalteLix.Catrom;
using TalteLix.TalteLixGUI;
using Xunit;

namespace TalteLix.Tests
{
	[Collection("catalog")]
	public class GuiStartTests
	{
		// The GUI's settings at their defaults, in memory only: saving them is cancelled, so the
		// user's own settings file is neither read for the test nor written.
		static ApplicationSettingsBase DefaultSettings()
		{
			ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(FormMain).Assembly
				.GetType("TalteLix.TalteLixGUI.Properties.Settings").GetProperty("Default").GetValue(null);
			foreach (SettingsProperty p in settings.Properties)
			{
				if (p.Attributes[typeof(UserScopedSettingAttribute)] != null)
					settings[p.Name] = TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString((string)p.DefaultValue);
			}
			settings.SettingsSaving += (sender, e) => e.Cancel = true;
			return settings;
		}

		[Fact]
		public void StartShowsTheCatalogueInTheDockedViewsAndRestartKeepsTheLayout()
		{
			CDRom rom = Sample.Load().ActiveRom;
			string[] names = Enumerable.Range(0, rom.Circle.Count).Select(i => rom.Circle[i].CircleName).OrderBy(n => n).ToArray();
			ApplicationSettingsBase settings = DefaultSettings();
			settings["DataFolder"] = Sample.Catalog + "/";
			settings["CatArcErrDisp"] = 3;	// the sample has no cut archive: no warning box

			Assert.Equal(names, Start());	// default layout
			Assert.Contains("FormMap,マップ", (string)settings["DockSetting"]);
			Assert.Equal(names, Start());	// layout read back from DockSetting
			// A narrow list pane squeezes the search view's genre list (Mono's list box threw on that).
			settings["DockSetting"] = new Regex("Share=\"[0-9.]*\"").Replace((string)settings["DockSetting"], "Share=\"0.1\"", 1);
			Assert.Equal(names, Start());
		}

		// Starts the program as Program.Main does, checks the views once it is shown, closes it,
		// and returns the circle names in the main list, sorted.
		static string[] Start()
		{
			FormSplash splash = new FormSplash();
			Assert.True(splash.Enabled);
			splash.Show();
			FormMain main = new FormMain(splash);
			string[] shown = null;
			Exception failure = null;
			ThreadExceptionEventHandler thrown = (sender, e) => failure = failure ?? e.Exception;
			Application.ThreadException += thrown;
			main.Shown += delegate
			{
				main.BeginInvoke((MethodInvoker)delegate
				{
					try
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
					}
					catch (Exception e)
					{
						failure = e;
					}
					main.Close();
				});
			};
			Application.Run(main);
			Application.ThreadException -= thrown;
			splash.Dispose();
			if (failure != null) throw failure;
			return shown;
		}
	}
}
