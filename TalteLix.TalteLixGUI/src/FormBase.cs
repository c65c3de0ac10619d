/*
 * Base for the docking views. InitializeData gives each view the catalog and registers it in the
 * parent's view menu. Closing saves its tool strip layout unless SaveToolStripSettings is false,
 * and the dock layout stores it as its type name plus title.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
	/// <summary>
	/// ドッキングWindowの基底クラス（一覧、チェックリスト、検索、サークル情報、マップ）
	/// </summary>
	public class FormBase : DockContent
	{
		protected CatRom catrom;
		protected FormMain DockParent { get; set; }
		/// <summary>表示メニューのアクセスキー</summary>
		public string DefaultCommandKey;
		/// <summary>表示メニューのショートカットキー</summary>
		public Keys ShortCutKey = Keys.None;
		public NetCheckTime NetCheckTimes;
		/// <summary>false の時、閉じる時にツールバーの位置を保存しない</summary>
		public bool SaveToolStripSettings = true;

		public FormBase()
		{
			FormClosing += delegate
			{
				if (SaveToolStripSettings)
				{
					ToolStripManager2.SaveSettings(this);
				}
			};
		}

		/// <summary>
		/// 表示データ初期化。表示メニューにこのビューを加える（FormMainから一度だけ呼ばれる）
		/// </summary>
		public virtual void InitializeData(CatRom ctrm)
		{
			catrom = ctrm;
			// A view without a DockParent still gets the catalog but no menu entry.
			if (DockParent != null)
			{
				DockParent.AddViewMenuItem(Text, DefaultCommandKey, ShortCutKey, Icon);
			}
		}

		/// <summary>
		/// レイアウト保存用の文字列 "型名,表題"（FormMain.GetContentFromPersistString が読む）
		/// </summary>
		protected override string GetPersistString()
		{
			return GetType().ToString() + "," + Text;
		}

		/// <summary>
		/// 半角・全角スペースで区切った語の一覧
		/// </summary>
		protected string[] splitWords(string words)
		{
			// Runs of mixed spaces yield no empty words, so a string of only spaces gives an empty
			// array.
			return words.Split(new char[] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
