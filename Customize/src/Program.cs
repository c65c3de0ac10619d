/*
 * Entry point that turns on visual styles and runs the customize form until that window closes.
 */
using System;
using System.Windows.Forms;

namespace Customize
{
	static class Program
	{
		// 設定ファイル名はフォームがコマンドラインから読む
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormCustomize());
		}
	}
}
