/*
 * Keeps one check list of marked circles for the active catalog and mirrors it into the catalog's
 * circle records and the other views. CheckCircle marks or unmarks a single circle, while
 * ReadCheckList and NewCheckList replace the whole list and go through SyncCheckList, which also
 * refreshes the main, search, circle and map views. The Saved property tracks unsaved changes by
 * adding or removing a trailing "*" on the window and tab title. InitializeData must run before
 * the other methods, because it creates checkList and hands it to the list view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using TalteLix.TalteLixGUI.Properties;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
    public class FormCheckView : FormListView
    {
        // 保存済みでない時（新規に開いた時）の表題
        private const string AUTO_SAVE_CHECKLIST = "自動保存されたチェックリスト";
        // 新規チェックリスト作成時の表題
        private const string NEW_CHECKLIST = "新規チェックリスト";

        private IContainer components = null;

        public CheckList checkList; // チェックリスト本体
        /// <summary>
        /// Backs Saved and starts false, so the first assignment of true counts as a change.
        /// </summary>
        private bool saveCheckList;

        /// <summary>
        ///  使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing"> マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        ///  デザイナ サポートに必要なメソッドです。このメソッドの内容を
        ///  コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCheckView));
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Size = new Size(391, 273);
            // 
            // listView
            // 
            this.listView.MultiSelect = true;
            this.listView.Size = new Size(391, 273);
            // 
            // FormCheckView
            // 
            this.ClientSize = new Size(391, 273);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FormCheckView";
            this.FormClosing += new FormClosingEventHandler(this.FormCheckView_FormClosing);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only acts on a change: true to false appends "*" unless the title is the auto-save title
        /// or already ends in "*", and false to true strips a trailing "*". For example, "list"
        /// becomes "list*" and then "list" again, while repeating the same value does nothing.
        /// </summary>
        public bool Saved
        {
            get { return saveCheckList; }
            private set
            {
                if (saveCheckList && (value == false))
                {
                    if ((this.Text != AUTO_SAVE_CHECKLIST) && (Strings.Right(this.Text, 1) != "*"))
                    {
                        this.Text = this.Text + "*";
                        base.TabText = this.Text;
                    }
                }

                if (saveCheckList == false)
                {
                    if (value && (this.Text != AUTO_SAVE_CHECKLIST) && (Strings.Right(this.Text, 1) == "*"))
                    {
                        this.Text = Strings.Left(this.Text, this.Text.Length - 1);
                        base.TabText = this.Text;
                    }
                }

                saveCheckList = value;
            }
        }

        public FormCheckView(FormMain dockParent)
            : base(dockParent)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The check list is built from the active catalog's info and linked to the list view
        /// before the base initialization and the list view's own setup run.
        /// </summary>
        public override void InitializeData(CatRom ctrm)
        {
            checkList = new CheckList(ctrm.ActiveRom.Info);
            listView.CheckList = checkList;
            base.InitializeData(ctrm);

            listView.InitializeData(this.catrom.ActiveNo, ListViewCatrom.DataType.CHECKLIST);
            this.toolStrip2.Visible = false;
            this.toolStrip4.Visible = false;
            HideToolStrips(this.toolStrip2, this.toolStrip4);

            base.InitializeCatromNo();
        }

        /// <summary>
        /// Copies the check list into the catalog's circle records, drops unmarked entries from the
        /// list, then rebuilds, sorts and redraws this view and refreshes the other views.
        /// </summary>
        public void SyncCheckList()
        {
            // Every circle is first reset to -1 and an empty memo, so circles missing from the
            // list lose any earlier mark.
            for (int i = 0; i < this.catrom.ActiveRom.Circle.Count; i++)
            {
                this.catrom.ActiveRom.Circle[i].CheckColor = -1;
                this.catrom.ActiveRom.Circle[i].CheckMemo = "";
            }
            // Walks from the end so that, if RemoveCircle shrinks the list, the indices not yet
            // visited stay valid.
            for (int i = this.checkList.Circle.Count - 1; i >= 0; i--)
            {
                // Each entry's Id is used directly as an index into the catalog's circle list.
                this.catrom.ActiveRom.Circle[this.checkList.Circle[i].Id].CheckColor = this.checkList.Circle[i].CheckColor;
                this.catrom.ActiveRom.Circle[this.checkList.Circle[i].Id].CheckMemo = this.checkList.Circle[i].CheckMemo;
                // The catalog record still takes the color, but entries below 1 leave the list.
                if (this.checkList.Circle[i].CheckColor < 1)
                {
                    this.checkList.RemoveCircle(this.checkList.Circle[i].Id);
                }
            }
            listView.ResetCheckList();
            listView.ColumnSort();
            listView.RedrawItems();

            this.DockParent.MainView.RefreshListView();
            this.DockParent.SearchView.RefreshListView();
            this.DockParent.CircleView.RefreshCircle();
            this.DockParent.MapView.RefreshMap();
        }

        public void ReadCheckList(string filename)
        {
            this.checkList.Clear();
            // Marked saved first, so that Saved = false below, for a temp-folder file, is a change
            // and adds the "*".
            this.Saved = true;
            if (!this.checkList.ReadFromFile(filename, this.catrom.ActiveRom))
            {
                MessageBox.Show("チェックリスト読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The list was cleared above: the views show an empty new list, not the old marks.
                NewCheckList();
                return;
            }
            // A list for a different event number is rejected and replaced by a new empty list.
            if (this.checkList.Header.EventNo != this.catrom.ActiveRom.Info.No)
            {
                MessageBox.Show(this.checkList.Header.EventNo + "回開催のチェックリストは読み込めません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                NewCheckList();
                return;
            }
            // GetTempPath ends in a separator, and GetDirectoryName strips it, so both sides name
            // the temp folder in the same form.
            if (Path.GetDirectoryName(filename) == Path.GetDirectoryName(Path.GetTempPath()))
            {
                // With no last file, the title becomes the auto-save title, which Saved never
                // stars. Otherwise the last file's name is reused and Saved = false turns it into
                // "name*".
                if (Settings.Default.LastOpenfile == "")
                {
                    this.checkList.Filename = "";
                    this.Text = AUTO_SAVE_CHECKLIST;
                }
                else
                {
                    this.checkList.Filename = Settings.Default.LastOpenfile;
                    this.setWindowTitle(this.checkList.Filename);
                }
                this.Saved = false;
            }
            else
            {
                // Only a file outside the temp folder enters the history and becomes the last
                // opened file.
                this.setWindowTitle(filename);
                this.DockParent.ChecklistHistoryInsert(filename);
                Settings.Default.LastOpenfile = filename;
            }
            base.TabText = this.Text;
            this.SyncCheckList();
            this.DockParent.CheckMarkUpdate(this.checkList);
        }

        public void setWindowTitle(string filename)
        {
            this.Text = Path.GetFileNameWithoutExtension(filename);
        }

        public void NewCheckList()
        {
            this.checkList.Clear();
            this.Text = NEW_CHECKLIST;
            base.TabText = this.Text;
            this.SyncCheckList();
            this.Saved = true;
            DockParent.MainView.ListViewRefresh();
            listView.VirtualListSize = 0;
            ListViewRefresh();
            // Clearing this makes a later temp-folder read show the auto-save title.
            Settings.Default.LastOpenfile = "";
        }

        /// <summary>
        /// Returns false and shows an error when writing fails, leaving Saved and the title
        /// unchanged.
        /// </summary>
        public bool WriteCheckList(string filename, int checkListVersion, Encoding encode)
        {
            bool rtn;
            // Any version number other than 1 takes the V2 writer with the given encoding.
            if (checkListVersion == 1)
            {
                rtn = this.checkList.WriteToFileV1(filename, this.catrom.ActiveRom);
            }
            else
            {
                rtn = this.checkList.WriteToFileV2(filename, this.catrom.ActiveRom, true, encode);
            }
            if (!rtn)
            {
                MessageBox.Show("チェックリスト書き込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            this.Saved = true;
            string updateTxtName = Path.GetFileNameWithoutExtension(filename);
            // The title is replaced outright, which also drops any "*".
            this.Text = updateTxtName;
            base.TabText = updateTxtName;
            return true;
        }

        /// <summary>
        /// A colorId of 0 unmarks the circle; any other value marks it and becomes the default
        /// color.
        /// </summary>
        public void CheckCircle(int id, int colorId)
        {
            this.catrom.ActiveRom.Circle[id].CheckColor = (short)colorId;
            if (colorId == 0)
            {
                this.checkList.RemoveCircle(id);
            }
            else
            {
                // Colors are numbered from 1 and the default index from 0, so colorId 3 gives
                // index 2.
                this.DockParent.DefaultCheckColorIndex = colorId - 1;
                this.checkList.AddCircle(this.catrom.ActiveRom.Circle[id]);
            }
            this.Saved = false;
            this.DockParent.CheckColorToolbar();

            // 行選択の位置退避
            int focusedId;
            if (checkList.Circle.Count > 0)
            {
                focusedId = -1;
                if (listView.FocusedItem != null)
                {
                    // The focus is kept as a circle id, because sorting changes the row numbers.
                    focusedId = listView.ListRowToId(listView.FocusedItem.Index);
                }
                listView.ResetCheckList();
                listView.ColumnSort();
                listView.RedrawItems();

                // 行選択の位置を復活
                if (focusedId < 0) { return; }
                int listrowIndex = listView.IdToListRow(focusedId);
                // The focused circle may no longer be listed, for example when it was just
                // unmarked.
                if (listrowIndex < 0) { return; }

                this.listView.EnsureVisible(listrowIndex);
                this.listView.FocusedItem = this.listView.Items[listrowIndex];
            }
            else
            {
                listView.ResetCheckList();
            }
        }

        /// <summary>
        /// Records the page and update id of the given circle in the list's last-selection data.
        /// </summary>
        public void SetLastSelect(int id)
        {
            this.checkList.LastSelect.Page = this.catrom.ActiveRom.Circle[id].PageNo;
            this.checkList.LastSelect.UpdateId = this.catrom.ActiveRom.Circle[id].UpdateId;
        }

        private void FormCheckView_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.FormCheckViewViewStyle = listView.View;
        }

        #region モードレスフォームを開いた状態でファイルを操作された時の保存状態をセットする関数群
        /// <summary>
        /// Public wrapper, because the Saved setter is private.
        /// </summary>
        public void SetSaveStatus(bool setValue)
        {
            Saved = setValue;
        }
        #endregion
    }
}
