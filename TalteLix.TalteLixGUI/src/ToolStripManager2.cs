/*
 * Keeps the screen positions of tool strips that sit directly in a ToolStripPanel anywhere under a
 * form, with every form sharing the one CustomToolStripSetting string of "type name/strip
 * name=X,Y" lines. LoadSettings moves each of the form's strips that has a line. SaveSettings
 * rewrites only this form's lines and keeps the rest.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TalteLix.TalteLixGUI.Properties;

namespace TalteLix.TalteLixGUI
{
	/// <summary>
	/// ツールバーの位置を CustomToolStripSetting に保存・復元する。
	/// 1行に1つ "フォームの型名/ツールバー名=X,Y"
	/// </summary>
	static class ToolStripManager2
	{
		public static void LoadSettings(Form form)
		{
			string prefix = form.GetType().Name + "/";
			Dictionary<string, ToolStrip> strips = new Dictionary<string, ToolStrip>();
			foreach (ToolStrip strip in PanelStrips(form))
			{
				strips[strip.Name] = strip;
			}
			foreach (string line in Settings.Default.CustomToolStripSetting.Split('\n'))
			{
				// Splitting on both '=' and ',' gives exactly three parts for a well-formed line,
				// e.g. "MainForm/toolStrip1=3,25" gives the name, "3" and "25"; any other line, or
				// a name holding either character, is skipped.
				string[] v = line.Split('=', ',');
				int x, y;
				if (v.Length == 3 && v[0].StartsWith(prefix) && strips.ContainsKey(v[0].Substring(prefix.Length))
					&& int.TryParse(v[1], out x) && int.TryParse(v[2], out y))
				{
					strips[v[0].Substring(prefix.Length)].Location = new Point(x, y);
				}
			}
		}

		public static void SaveSettings(Form form)
		{
			string prefix = form.GetType().Name + "/";
			StringBuilder setting = new StringBuilder();
			foreach (string line in Settings.Default.CustomToolStripSetting.Split('\n'))
			{
				// This also drops the empty piece after the final newline.
				if (line != "" && !line.StartsWith(prefix))
				{
					setting.Append(line).Append('\n');
				}
			}
			foreach (ToolStrip strip in PanelStrips(form))
			{
				setting.Append(prefix + strip.Name + "=" + strip.Location.X + "," + strip.Location.Y + "\n");
			}
			Settings.Default.CustomToolStripSetting = setting.ToString();
		}

		/// <summary>
		/// ToolStripPanelに置かれたツールバー
		/// </summary>
		private static IEnumerable<ToolStrip> PanelStrips(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is ToolStrip && parent is ToolStripPanel)
				{
					yield return (ToolStrip)c;
				}
				foreach (ToolStrip strip in PanelStrips(c))
				{
					yield return strip;
				}
			}
		}
	}
}
