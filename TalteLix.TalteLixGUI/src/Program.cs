/*
 * Entry point of the main viewer: shows the splash form only when its Enabled flag allows it, then
 * passes it to FormMain, which runs as the main window.
 */
using System;
using System.Windows.Forms;

namespace TalteLix.TalteLixGUI
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイント
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// スプラッシュは表示できる場合だけ表示する（FormMainが閉じる）
			FormSplash splash = new FormSplash();
			if (splash.Enabled)
			{
				splash.Show();
			}
			Application.Run(new FormMain(splash));
		}
	}
}
