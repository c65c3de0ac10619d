/*
 * Docked list of the active catalogue's circles, built on FormListView, that keeps the toolbar,
 * the list and the circle and map views on one circle. InitializeData loads the active ROM into
 * the list. SelectItem takes a circle index and the object that caused the change. It sets the
 * page box and buttons, day buttons, area, block, genre and list selection, and last moves the
 * circle and map views. EventRunning blocks nested SelectItem calls while an update is under way,
 * and closing stores the list's view style in the settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
    /// 
    /// 概要 : リストビュー表示用ドッキングウィンドウ
    /// 
    ///
    public class FormMainView : TalteLix.TalteLixGUI.FormListView
    {
        /// <summary>
        /// True only while SelectItem runs; a nested SelectItem call during that time returns at
        /// once without changing anything. Being public, code outside this class can read or set it
        /// too.
        /// </summary>
        public bool EventRunning;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// 
        /// 機能 : コンストラクタ
        ///
        /// 引数 : dockParent  親フォーム
        ///
        /// 戻値 : 無し
        /// 
        public FormMainView(FormMain dockParent) : base(dockParent)
        {

            InitializeComponent();
        }

        /// 
        /// 機能 : 表示データ初期化
        ///
        /// 引数 : ctrm  CD-ROM情報
        ///
        /// 戻値 : な し
        /// 
        public override void InitializeData(CatRom ctrm)
        {
            // Runs before the list load, which reads the inherited catrom field on the next line.
            base.InitializeData(ctrm);
            this.listView.InitializeData(this.catrom.ActiveNo, TalteLix.TalteLixGUI.ListViewCatrom.DataType.CATALOG);
            InitializeCatromNo();
        }

        /// 
        /// 機能 : ドキュメントの選択
        ///
        /// 引数 : id       選択サークルID
        ///        sender   操作元OBJECT
        ///
        /// 戻値 : な し
        /// 
        public void SelectItem(int id, object sender)
        {
            // Short form that also moves the circle and map views to the circle.
            SelectItem(id, sender, true);
        }

        /// 
        /// 機能 : ドキュメントの選択
        ///
        /// 引数 : id       選択サークルID
        ///        sender   操作元OBJECT
        ///
        /// 戻値 : な し
        /// 
        public void SelectItem(int id, object sender, bool dispChangeCircle)
        {
            // id indexes cdrom.Circle; the list row is looked up from it, as the list may be
            // sorted. The control that raised the call is never rewritten, so text the user is
            // typing there is kept.
            if (this.EventRunning == true)
            {
                return;
            }
            // Set before any control is touched, so a call back into SelectItem raised by the
            // changes below returns at once.
            EventRunning = true;
            IntPtr sdrHandle;
            String sdrName = "";

            string[] typeNameParts = sender.GetType().ToString().Split('.');
            string sdrTypeName = typeNameParts[typeNameParts.GetLength(0) - 1];
            // The short name is the text after the last dot, e.g.
            // System.Windows.Forms.ToolStripComboBox gives ToolStripComboBox; the length test
            // keeps Substring in range. A ToolStrip name is cast to ToolStripItem, which has no
            // window handle, so Zero is used; any other sender has to be a Control.
            if (sdrTypeName.Length >= 9 && sdrTypeName.Substring(0, 9) == "ToolStrip")
            {
                sdrName = ((ToolStripItem)sender).Name;
                sdrHandle = System.IntPtr.Zero;
            }
            else
            {
                sdrName = ((Control)sender).Name;
                // The handle lets the list step below tell this form's list from another control
                // with the same Name.
                sdrHandle = ((Control)sender).Handle;
            }

            // ページ
            CDRom cdrom = this.catrom.ActiveRom;
            // The page box is left alone when the user is typing in it, but the page buttons below
            // are still reset.
            if (sdrName != "toolStripPage")
            {
                if (cdrom.Circle[id].PageNo > 0)
                {
                    this.toolStripPage.Text = cdrom.Circle[id].PageNo.ToString();
                }
                else
                {
                    this.toolStripPage.Text = "";
                }
            }
            if (cdrom.Circle[id].PageNo > 0)
            {
                // Earlier pages exist only if this page is past the first circle's page; e.g. with
                // Circle[0] on page 5, a circle on page 5 disables the button and one on page 6
                // enables it.
                if (cdrom.Circle[id].PageNo <= cdrom.Circle[0].PageNo)
                {
                    this.toolStripPageBefore.Enabled = false;
                }
                else
                {
                    this.toolStripPageBefore.Enabled = true;
                }
                // Next is enabled only when entry id + 36 exists and sits on a later page; e.g.
                // with 100 circles, id 70 looks at 106, out of range, so the button is disabled.
                if (((id + 36) < cdrom.Circle.Count) && (cdrom.Circle[id].PageNo < cdrom.Circle[id + 36].PageNo))
                {
                    this.toolStripPageAfter.Enabled = true;
                }
                else
                {
                    this.toolStripPageAfter.Enabled = false;
                }
            }
            else
            {
                this.toolStripPageBefore.Enabled = false;
                this.toolStripPageAfter.Enabled = false;
            }

            // 日付
            switch (cdrom.Circle[id].Day)
            {
                default:
                    toolStripDay1.Checked = false;
                    toolStripDay2.Checked = false;
                    toolStripDay3.Checked = false;
                    toolStripDay0.Checked = true;
                    break;
                case 0:
                    toolStripDay1.Checked = true;
                    toolStripDay2.Checked = false;
                    toolStripDay3.Checked = false;
                    toolStripDay0.Checked = false;
                    break;
                case 1:
                    toolStripDay1.Checked = false;
                    toolStripDay2.Checked = true;
                    toolStripDay3.Checked = false;
                    toolStripDay0.Checked = false;
                    break;
                case 2:
                    toolStripDay1.Checked = false;
                    toolStripDay2.Checked = false;
                    toolStripDay3.Checked = true;
                    toolStripDay0.Checked = false;
                    break;
            }

            // ｴﾘｱ
            if (sdrName != "toolStripArea")
            {
                this.toolStripArea.Text = cdrom.Info.Area.GetAreaString(cdrom.Circle[id].BlockId, TalteLix.Catrom.CDRom.c_Info.c_AreaInfo.AreaStringType.LongName);
            }
            // フロア
            if (sdrName != "toolStripBlock")
            {
                this.toolStripBlock.Text = cdrom.Info.Area.GetBlockString(cdrom.Circle[id].BlockId);
            }
            // ジャンル
            if (sdrName != "toolStripGenre")
            {
                this.toolStripGenre.Text = cdrom.Info.Genre.Genre[cdrom.Circle[id].GenreId].Name;
            }
            // ﾘｽﾄﾋﾞｭｰ
            if (sdrName != "listView" || this.listView.Handle != sdrHandle)
            {
                int row = this.listView.IdToListRow(id);
                this.listView.EnsureVisible(row);
                this.listView.FocusedItem = this.listView.Items[row];
                this.listView.SelectedIndices.Clear();
                this.listView.SelectedIndices.Add(this.listView.FocusedItem.Index);
                this.listView.Update();
            }

            // 最後にドキュメントの選択（でないと タイトルの変更時で文字数計算するところで、
            // 日付、エリア、フロア、ジャンル情報が得られるようにしない）
            // ※TreeViewから入ると Node.Expand() にて、別宛先のドキュメントを巡りに行くため、
            //   FormMainView.SelectItem = Document.SelectItem = Node.Expand で 最後に設定されたドキュメントに飛んでしまう
            //   iid による順序で得られる表示関連情報ではなからず、ドキュメントは表示されるべきである為、その順序を保つ
            if (dispChangeCircle)
            {
                DockParent.CircleView.SetDocument(id); // 配置より先にこちらを選択する（でないとスペース隣接情報が正しく得られない
                DockParent.MapView.SetDocument(id);
            }
            // Cleared only after the circle and map views are set, so their updates stay under the
            // guard.
            EventRunning = false;
        }

        private void FormMainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the view style is stored; Settings.Default changes reach disk when the settings
            // are saved.
            Properties.Settings.Default.FormMainViewViewStyle = this.listView.View;
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainView));
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Size = new System.Drawing.Size(391, 273);
            // 
            // listView
            // 
            this.listView.Size = new System.Drawing.Size(391, 273);
            this.listView.View = System.Windows.Forms.View.LargeIcon; // FormListView.InitializeComponent()のでは反映されないので
            // 
            // FormMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 273);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMainView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainView_FormClosing);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
