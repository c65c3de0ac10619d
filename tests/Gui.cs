using System;
using System.ComponentModel;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;
using TalteLix.TalteLixGUI;

namespace TalteLix.Tests
{
	// Starts the GUI the way Program.Main does, for the GUI tests.
	static class Gui
	{
		// The GUI's own settings object (Properties.Settings.Default).
		public static ApplicationSettingsBase Settings
		{
			get { return (ApplicationSettingsBase)typeof(FormMain).Assembly.GetType("TalteLix.TalteLixGUI.Properties.Settings").GetProperty("Default").GetValue(null); }
		}

		// The GUI's settings at their defaults, in memory only: saving them is cancelled, so the
		// user's own settings file is neither read for the test nor written.
		public static ApplicationSettingsBase DefaultSettings()
		{
			ApplicationSettingsBase settings = Settings;
			foreach (SettingsProperty p in settings.Properties)
			{
				if (p.Attributes[typeof(UserScopedSettingAttribute)] != null)
					settings[p.Name] = TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString((string)p.DefaultValue);
			}
			settings.SettingsSaving -= CancelSaving;
			settings.SettingsSaving += CancelSaving;
			return settings;
		}

		static void CancelSaving(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
		}

		// Settings at their defaults with the sample catalogue as the data folder.
		public static ApplicationSettingsBase SampleSettings()
		{
			ApplicationSettingsBase settings = DefaultSettings();
			settings["DataFolder"] = Sample.Catalog + "/";
			settings["CatArcErrDisp"] = 3;	// the sample has no cut archive: no warning box
			return settings;
		}

		// Starts the program as Program.Main does, runs check on the UI thread once the main
		// window is shown, then closes it. An exception in check or in the program fails the test.
		public static void Run(Action<FormMain> check)
		{
			FormSplash splash = new FormSplash();
			if (splash.Enabled) splash.Show();
			FormMain main = new FormMain(splash);
			Exception failure = null;
			ThreadExceptionEventHandler thrown = (sender, e) => failure = failure ?? e.Exception;
			Application.ThreadException += thrown;
			main.Shown += delegate
			{
				main.BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						check(main);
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
		}
	}
}
