/*
 * Searches the circles of the active catalog for typed keywords and lists the hits in the
 * inherited list view. InitializeData must run before any search: it binds a new CheckList to the
 * list view, fills the genre list, disables day boxes the schedule lacks and loads the keyword
 * history. A search filters each circle by day and, optionally, by genre bits, then joins the
 * chosen fields with tabs, converts the text and counts the keywords it contains, stopping at
 * 1,000 hits. The history lives in the combo box and is written back on closing as one NUL-joined
 * string, which InitializeData splits again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Microsoft.VisualBasic;

using TalteLix.Catrom;
using TalteLix.TalteLixGUI.Properties;

namespace TalteLix.TalteLixGUI
{
    public partial class FormSearch : FormListView
    {
        /// <summary>
        /// Holds the hits of the latest search. InitializeData creates it and also hands it to
        /// listView, so btnSearch_Click can clear it, add circles to it and then have the list view
        /// re-sort and redraw.
        /// </summary>
        public CheckList searchList;

        public FormSearch(FormMain dockParent)
            : base(dockParent) /* Main画面をパラメータに渡す（Dockingの設定） */
        {
            InitializeComponent();
            // Mono's multi-column list box throws once anchoring shrinks it to no width (a narrow pane).
            listGenre.MinimumSize = new Size(20, 20);
        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <param name="ctrm"></param>
        public override void InitializeData(CatRom ctrm)
        {
            /* 検索結果にちか〜ん */
            this.searchList = new CheckList(ctrm.ActiveRom.Info);

            /* 検索結果をＦＯＲＭ２聞と書に載せる。つまり表示する */
            this.listView.CheckList = this.searchList;

            /* 親の初期化メソッドを呼ぶ */
            base.InitializeData(ctrm);

            /* そしてＦＯＲＭ３のListViewコントロールの初期化 */
            this.listView.InitializeData(this.catrom.ActiveNo, ListViewCatrom.DataType.SEARCH);

            /* ツールバーは残したいので、検索にはToolStripはいらないからおふ。 */
            toolStrip1.Visible = true;
            // Only the open button, its separator and the save button are hidden on toolStrip1;
            // the search form has nothing to open or save.
            toolStripOpen.Visible = false;
            toolStripSep1.Visible = false;
            toolStripSave.Visible = false;
            toolStrip2.Visible = false;
            toolStrip4.Visible = false;
            HideToolStrips(toolStrip2, toolStrip4);

            /* ジャンル項目をリストに読み込む */
            this.listGenre.Items.Clear();

            // Genres are added in list order, so the search treats checked index i as genre id i
            // when it compares index bits with each circle's GenreId.
            for (int i = 0; i < this.catrom.ActiveRom.Info.Genre.Genre.Count; i++)
                this.listGenre.Items.Add(this.catrom.ActiveRom.Info.Genre.Genre[i].Name);

            /* 日付に３日目が無いなら、３日目を無効にする。 */
            if (this.catrom.ActiveRom.Info.Schedule.Week.Length < 3)
                this.cBoxDay3.Enabled = false;

            /* ２日目がないなら、２日目を無効にする */
            if (this.catrom.ActiveRom.Info.Schedule.Week.Length < 2)
                this.cBoxDay2.Enabled = false;

            InitializeCatromNo();

            // The history setting stores one entry per NUL-separated piece. An empty setting
            // splits into one empty string, which then appears as an empty entry.
            string history = Settings.Default.SearchHistory;

            string[] items = history.Split( new char[] { '\0' } );

            this.cBoxStrings.Items.AddRange(items);
        }

        /// <summary>
        /// オプションボタンをクリックしたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            // The sender is btnOptions, a CheckBox drawn as a button. Clicking it toggles Checked
            // before Click is raised, so Checked already holds the new state.
            CheckBox btn = (CheckBox)sender;
            if (btn.Checked)
                this.SearchOptions(true);
            else
                this.SearchOptions(false);
        }

        /// <summary>
        /// オプションの設定、初期化
        /// guiMainから移動
        /// </summary>
        /// <param name="dispFlag"></param>
        private void SearchOptions(bool dispFlag)
        {
            // Layout is suspended on the panel and all four groups so that the visibility and size
            // changes below are laid out together when the groups resume at the end.
            this.panelSearch.SuspendLayout();
            this.grpString.SuspendLayout();
            this.grpGenre.SuspendLayout();
            this.grpColumn.SuspendLayout();
            this.grpDay.SuspendLayout();

            // Only the last two characters of the caption are replaced, so the caption must end in
            // a two-character marker. For example, "オプション(&O) >>" becomes "オプション(&O) <<" when the
            // options are shown.
            if (dispFlag)
                this.btnOptions.Text = btnOptions.Text.Substring(0, btnOptions.Text.Length - 2) + "<<";
            else
                this.btnOptions.Text = btnOptions.Text.Substring(0, btnOptions.Text.Length - 2) + ">>";

            this.btnOptions.Checked = dispFlag;
            this.grpDay.Visible = dispFlag;
            this.grpColumn.Visible = dispFlag;
            this.grpGenre.Visible = dispFlag;
            if (dispFlag)
            {
                // When shown, the group and the list get back the designer heights of 108 and 76
                // and regain bottom anchoring, so they grow with the panel again. When hidden, the
                // bottom anchor is dropped so that shrinking panelSearch does not also shrink them
                // while they are invisible.
                this.grpGenre.Height = 108;
                listGenre.Size = new Size(this.listGenre.Size.Width, 76);
                this.grpGenre.Anchor = this.grpGenre.Anchor | AnchorStyles.Bottom;
                listGenre.Anchor = this.listGenre.Anchor | AnchorStyles.Bottom;
            }
            else
            {
                this.grpGenre.Anchor = this.grpGenre.Anchor & ~AnchorStyles.Bottom;
                listGenre.Anchor = this.listGenre.Anchor & ~AnchorStyles.Bottom;
            }

            this.btnInitialize.Visible = dispFlag;

            this.splitter.Visible = dispFlag;
            // With the designer values, showing gives 119 + 108 + 8 = 235 and hiding gives 90 + 22
            // + 8 = 120, so the collapsed panel ends just below the options button.
            if (dispFlag)
                this.panelSearch.Height = grpDay.Location.Y + grpDay.Size.Height + 8;
            else
                this.panelSearch.Height = btnOptions.Location.Y + btnOptions.Size.Height + 8;

            this.panelSearch.ResumeLayout(false);
            this.grpString.ResumeLayout(false);
            this.grpString.PerformLayout();
            this.grpGenre.ResumeLayout(false);
            this.grpGenre.PerformLayout();
            this.grpColumn.ResumeLayout(false);
            this.grpColumn.PerformLayout();
            this.grpDay.ResumeLayout(false);
            this.grpDay.PerformLayout();
        }

        /// <summary>
        /// 初期化ボタンをクリックしたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInitialize_Click(object sender, EventArgs e)
        {
            // Restores the designer defaults: AND mode, every day box checked, URL and mail off,
            // the other fields on. Unchecking cBoxGenre raises CheckedChanged, which also disables
            // the genre list.
            this.cBoxStrings.Text = "";
            this.rdoAnd.Checked = true;
            this.rdoOr.Checked = false;
            this.cBoxDay1.Checked = true;
            this.cBoxDay2.Checked = true;
            this.cBoxDay3.Checked = true;
            this.cBoxDay0.Checked = true;
            this.cBoxCircleName.Checked = true;
            this.cBoxCircleKana.Checked = true;
            this.cBoxPenName.Checked = true;
            this.cBoxBookName.Checked = true;
            this.cBoxUrl.Checked = false;
            this.cBoxMail.Checked = false;
            this.cBoxDescription.Checked = true;
            this.cBoxMemo.Checked = true;
            this.cBoxGenre.Checked = false;
            this.GenreClear();
        }

        /// <summary>
        /// ジャンル選択解除イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGenreClear_Click(object sender, EventArgs e)
        {
            this.GenreClear();
        }
        private void GenreClear()
        {
            // The checked indices are first copied into a list, because unchecking items changes
            // CheckedIndices and it cannot be changed while it is being enumerated.
            foreach (int index in new List<int>(listGenre.CheckedIndices.Cast<int>()))
            {
                listGenre.SetItemChecked(index, false);
            }
        }

        /// <summary>
        /// 検索実行ボタンをクリックしたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The keyword, even an empty one, goes to the top of the history. An equal entry is
            // removed first so that it never appears twice. The break is needed because the Items
            // collection is being enumerated when the entry is removed.
            string keyword = this.cBoxStrings.Text;
            /* 今回、用いた検索語句を登録、
             * 同じものはリストから一度消して先頭に登録。 */
            foreach (string key in this.cBoxStrings.Items)
            {
                if (key == keyword)
                {
                    this.cBoxStrings.Items.Remove(key);
                    break;
                }
            }

            /* いちばん上に新しく検索した語句を入れる */
            this.cBoxStrings.Items.Insert(0, keyword);
            // The edit text is set back to the keyword after the item list has been changed.
            this.cBoxStrings.Text = keyword;

            /* 10個以上リストがあったら、リストの最後の１つは消す。
             * 個数を増やしたかったら、この番号の値を、増やしなさい。
             * */
            if (this.cBoxStrings.Items.Count > 10)
                this.cBoxStrings.Items.RemoveAt(10);

            /* 今回表示するやつだから、いままで検索で表示してた
             * ものは消しなさい */
            this.searchList.Circle.Clear();
            this.listView.ClearCheckList();

            // Days are bits: bit 16 marks unplaced circles (Day -1 or lower), and bits 0–2 match a
            // zero-based Day, where Day 0 is day 1. With every box checked the mask is 65536 + 1 +
            // 2 + 4 = 65543. The shift binds tighter than &, so the later tests check a single
            // bit.
            int dayMask = 0;

            /* ０日目にチェックマークの入っちょるけ、
             * ０日目も dayMask の変数に記憶しとくの(°ω°) */
            if (this.cBoxDay0.Checked)
                dayMask += 1 << 16;

            /* １日目にチェックマークの入っちょるけ、
             * １日目も dayMask の変数に記憶しとくの(°ω°) */
            if (this.cBoxDay1.Checked)
                dayMask += 1 << 0;

            /* ２日目(ry */
            if (this.cBoxDay2.Checked)
                dayMask += 1 << 1;

            /* ３日目(ry */
            if (this.cBoxDay3.Checked)
                dayMask += 1 << 2;

            /* カタカナ・ひらがな、大文字・小文字、全角・半角
             * 無視ツールが何だか分からないので、調べる */
            VbStrConv convFlags = VbStrConv.None;

            /* 「ひらがな」を無視ツールがオンにくるだのん！ */
            if (Settings.Default.FindSameHiragana)
                convFlags |= VbStrConv.Hiragana;

            /* 「大文字・小文字」を(ry */
            if (Settings.Default.FindSameCase)
                convFlags |= VbStrConv.Uppercase;

            /* 「全角・半角」を(ry */
            if (Settings.Default.FindSameWide)
                convFlags |= VbStrConv.Wide;

            /* 文字列の切片(sekihen)
             * いわゆるリストだのん！
             * 全角半角でキーワードを区切るでやんの
             * */
            string[] keywords = this.splitWords(keyword);

            int n;
            /* リストの個数*/
            for (n = 0; n < keywords.Length; n++)
            {
                // Keywords are converted the same way as the joined text below, so
                // both sides are compared in the same kana, case and width form.
                keywords[n] = CatRomSetup.StrConv(keywords[n], convFlags);
            }

            // The bits use the same values as the Tag strings set on the designer checkboxes. With
            // the default boxes (all except URL and mail) the mask is 1 + 2 + 4 + 8 + 64 + 128 =
            // 207.
            int fieldMask = 0;

            /* 検索対象にチェックがあるやつをビットで記憶する */
            if (this.cBoxCircleName.Checked) fieldMask += 1 << 0;	// サークル名
            if (this.cBoxCircleKana.Checked) fieldMask += 1 << 1;	// サークル名かな
            if (this.cBoxPenName.Checked) fieldMask += 1 << 2;	// 執筆者
            if (this.cBoxBookName.Checked) fieldMask += 1 << 3;	// 発行物
            if (this.cBoxUrl.Checked) fieldMask += 1 << 4;	// URL
            if (this.cBoxMail.Checked) fieldMask += 1 << 5;	// メール
            if (this.cBoxDescription.Checked) fieldMask += 1 << 6;	// 説明
            if (this.cBoxMemo.Checked) fieldMask += 1 << 7;	// メモ

            long genreMask = 0;
            /* 調べるジャンルの設定 */
            foreach (int c in listGenre.CheckedIndices)
            {
                // Each checked genre index sets one bit of genreMask. For example, checking genres 0 and 3
                // gives genreMask = 9.
                genreMask += 1L << c;
            }
            /* AND条件かどうか */
            bool andMode = this.rdoAnd.Checked;
            // One builder is reused for every circle; its Length is reset to zero before each
            // circle's fields are joined.
            StringBuilder fieldText = new StringBuilder(1024);

            // The status label is refreshed only when the clock's second value changes, which is
            // at most about once a second. It shows the 1-based position and the running hit
            // number.
            int oldSecond = -1;
            int hitcount = 0;
            int keywordIndex;
            /* 検索させましょね・・・コンルンルン・・・*/
            for (n = 0; n < catrom.ActiveRom.Circle.Count; n++)
            {
                if (System.DateTime.Now.Second != oldSecond)
                {
                    DockParent.StatusLabel =
                        (n + 1).ToString() + " / " +
                        catrom.ActiveRom.Circle.Count + " (" +
                        (hitcount + 1) + ")";

                    oldSecond = System.DateTime.Now.Second;
                }
                /* 配列から１つサークルを抜き出すのん＞ヮ＜ */
                Circle c = catrom.ActiveRom.Circle[n];

                /* 配置図に配置されていない＝０日目だのん */
                if (c.Day <= -1)
                {
                    /* ０日目のチェックマークがついていない時は次の更新へ */
                    if ((dayMask & 1 << 16) == 0) continue;
                }
                else
                {
                    /* １、２、３日目のチェクマークがついていない時は次の更新へ */
                    if ((dayMask & 1 << c.Day) == 0) continue;
                }

                /* ジャンルを調べるぅぅぅ * : */
                long genreBit;
                // The genre test applies only while genre selection is on. If no genre is checked,
                // genreMask is 0 and every circle is skipped.
                if (cBoxGenre.Checked)
                {
                    // 検索するジャンルを一個ずつに 調べて、検索自分がONの
                    // サークルのフラグが入っていたら、このサークルのジャンルは指定済み。
                    genreBit = 1L << c.GenreId;
                    if ((genreBit & genreMask) == 0) continue;
                }

                // Clears the text left from the previous circle.
                fieldText.Length = 0;

                /* 各こうもく毎に直結したほーがええやん！ */
                if ((fieldMask & 1) != 0)
                {
                    // Each field is preceded by a tab, so a keyword without a tab cannot match
                    // across the boundary between two fields.
                    fieldText.Append('\t');
                    fieldText.Append(c.CircleName);	// サークル名
                }
                if ((fieldMask & 2) != 0)
                {
                    fieldText.Append('\t');
                    fieldText.Append(c.CircleKana);	// サークルかな
                }
                if ((fieldMask & 4) != 0)
                {
                    fieldText.Append('\t');
                    fieldText.Append(c.PenName);		// 執筆者
                }
                if ((fieldMask & 8) != 0)
                {
                    fieldText.Append('\t');
                    fieldText.Append(c.BookName);	// 発行物
                }
                if ((fieldMask & 16) != 0)
                {
                    fieldText.Append('\t');
                    fieldText.Append(c.Url);			// URL
                }
                if ((fieldMask & 32) != 0)
                {
                    fieldText.Append('\t');
                    fieldText.Append(c.MailAddr);	// メール
                }
                if ((fieldMask & 64) != 0)
                {
                    // Description and Description2 are appended with no tab between them, so a
                    // keyword can match across their join.
                    fieldText.Append('\t');
                    fieldText.Append(c.Description);	// 説明
                    fieldText.Append(c.Description2);// 説明
                }
                if ((fieldMask & 128) != 0)
                {
                    fieldText.Append('\t');
                    fieldText.Append(c.CheckMemo);	// メモ
                }
                /* 連結した文字列を変換して、キーワードがいくつ含まれるか数える */
                string keyhaystack = CatRomSetup.StrConv(fieldText.ToString(), convFlags);
                // foundCount counts how many keywords occur somewhere in the joined fields. A circle is a
                // hit when at least one keyword is found and, in AND mode, all of them are. For
                // the keywords "a b" against a text holding only "a", foundCount is 1: that is a hit in OR
                // mode but not in AND mode.
                int foundCount = 0;
                // IndexOf(string) compares with the current culture's rules, and an empty keyword
                // always counts as found because IndexOf returns 0 for it. With no keywords
                // foundCount stays 0, so no circle is a hit.
                for (keywordIndex = 0; keywordIndex < keywords.Length; keywordIndex++)
                {
                    if (keyhaystack.IndexOf(keywords[keywordIndex]) >= 0)
                        foundCount++;
                }
                /* ヒットしたかどうかの判定 */
                if (foundCount > 0 && (andMode == false || foundCount >= keywords.Length))
                {
                    /* ヒット数、加算、＾－＾。 */
                    searchList.AddCircle(c);

                    /* 
                     * ・・・1000件でいいや＾－＾ */
                    if (++hitcount >= 1000)
                    {
                        // The scan stops at 1,000 hits. The status message after the loop reports
                        // that the search was cut short.
                        break;
                    }
                }
            }

            /* さっき加算したやつのソートとれんだー * : */
            this.listView.ResetCheckList();

            /* さらにれんだーと * : */
            this.listView.RedrawItems();

            /* おしまい・・ステータスバーにヒット数報告ンゴ * : */
            if (hitcount >= 1000)
            {
                // hitcount reaches 1,000 only when the loop broke at its 1,000th hit.
                this.DockParent.StatusLabel = "1,000件以上あります(強制中断)";
            }
            else
            {
                this.DockParent.StatusLabel = hitcount.ToString() + "件";
            }

            // Lets pending window messages, such as the repaint of the status label, be processed
            // before the handler returns.
            Application.DoEvents();
        }

        /// <summary>
        /// フォームを閉じる時のイベントハンドラ
        /// フォームの閉じるボタンと、
        ///　Main画面のタブから消すボタンの機能に割り当たる。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            /* 表示方法を保存する */
            Settings.Default.FormSearchViewStyle = this.listView.View;

            /* 検索履歴が１つ以上ありませんか？ */
            if (this.cBoxStrings.Items.Count > 0)
            {
                // Every entry is followed by a NUL, and the last one is cut off with Strings.Left.
                // For the items "a" and "b", the string "a\0b\0" becomes "a\0b", the format
                // InitializeData splits.
                string s = "";
                int i;
                for (i = 0; i < this.cBoxStrings.Items.Count; i++)
                {
                    s += this.cBoxStrings.Items[i] + "\0";
                }
                /* 最後の区切りは”捨てる” */
                Settings.Default.SearchHistory = Strings.Left(s, s.Length - 1);
            }
            else
                Settings.Default.SearchHistory = "";
        }

        /// <summary>
        /// ジャンル指定チェックボタンを
        /// チェックしたり、はずしたりした時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cBoxGenre_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling the list also switches its background between the window color and the
            // group's color, so the disabled list looks inactive. Checked genres stay checked but
            // are ignored while the box is off.
            CheckBox chk = (CheckBox)sender;
            if (chk.Checked)
            {
                listGenre.Enabled = true;
                listGenre.BackColor = SystemColors.Window;
            }
            else
            {
                listGenre.Enabled = false;
                listGenre.BackColor = grpGenre.BackColor;
            }
        }
    }
}
