/*
 * Dialog that copies a checklist's coloured circles to the clipboard as comma-separated lines. The
 * caller sets Cdrom, CheckList and ImageListState. When the form is shown, the list gets one
 * checked row per checklist colour. The export button walks the checklist's circles and keeps
 * those whose colour row is still checked. It builds each line from catalogue formats plus the two
 * text boxes, and stops at 1000 lines or 64×1024 characters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
    public class FormKaede : System.Windows.Forms.Form
    {
        private CDRom cdrom;
        /// <summary>
        /// Source of both the colour rows and the exported circles; a circle's CheckColor n refers
        /// to colour entry n-1, which is also list row n-1.
        /// </summary>
        private CheckList checkList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblWish;
        private System.Windows.Forms.TextBox txtBxWish;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.ListView listViewCheckColor;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label lblCheckColor;
        private System.Windows.Forms.Label lblWishCmnt;
        private System.Windows.Forms.Label lblBuyerCmnt;
        private System.Windows.Forms.TextBox txtBxBuyer;
        private System.Windows.Forms.Label lblBuyer;
        private System.Windows.Forms.Button btnClipOut;

        public CDRom Cdrom
        {
            get { return cdrom; }
            set { cdrom = value; }
        }

        public CheckList CheckList
        {
            get { return checkList; }
            set { checkList = value; }
        }

        /// <summary>
        /// Passes straight to the list's StateImageList; colour i uses state image i+1, so the
        /// first image in it is never assigned to a row.
        /// </summary>
        public System.Windows.Forms.ImageList ImageListState
        {
            get { return listViewCheckColor.StateImageList; }
            set { listViewCheckColor.StateImageList = value; }
        }

        // コンストラクタ
        public FormKaede()
        {
            this.cdrom = null;
            this.checkList = null;
            InitializeComponent();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void FormKaede_Shown(object sender, System.EventArgs e)
        {
            if (this.cdrom == null)
            {
                return;
            }
            if (this.checkList == null)
            {
                return;
            }

            // Cleared first so rows match colour entries one to one, which the export's
            // Items[CheckColor - 1] lookup depends on.
            this.listViewCheckColor.Items.Clear();
            for (int i = 0; i < this.checkList.Color.Count; i++)
            {
                string cmt = this.checkList.Color[i].Comment;
                if (string.IsNullOrEmpty(cmt))
                {
                    // A colour without a comment is labelled by its number, e.g. ColorNo 3 gives
                    // 色3.
                    cmt = "色" + this.checkList.Color[i].ColorNo.ToString();
                }
                // Every row starts checked, so unless the user unticks rows, all coloured circles
                // are exported.
                ListViewItem lvi = new ListViewItem(cmt, i);
                lvi.StateImageIndex = i + 1;
                lvi.Checked = true;
                this.listViewCheckColor.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Circle name, pen name and memo are widened to full-width, and the kana to full-width
        /// hiragana; the separating commas are added after widening, so they stay half-width while
        /// a comma inside a field turns full-width. The clipboard is emptied first and filled only
        /// after every line passes the limits, so a limit error leaves it empty.
        /// </summary>
        private void btnClipOut_Click(object sender, System.EventArgs e)
        {
            string clipText = "";
            System.Windows.Forms.Clipboard.SetDataObject("");
            string line;
            CDRom.c_Info info = this.Cdrom.Info;
            Circle c;
            // サークルスペース
            string weekSpace = Circle.CreateFormat(@"\{week\},\{areaSimpleName\},\{blockName\},\{spaceNo\},\{spaceNoSub\},");
            // サークル名
            string circleName = Circle.CreateFormat(@"\{circleName\}");
            // サークル名(カナ)
            string circleKana = Circle.CreateFormat(@"\{circleKana\}");
            // HP
            string hp = Circle.CreateFormat(@"\{url\},");
            // ペンネーム
            string penName = Circle.CreateFormat(@"\{penName\}");
            // メモ
            string memo = Circle.CreateFormat(@"\{memo\}");

            int i;
            int count = 0;
            int checkColorNo;

            for (i = 0; i < this.checkList.Circle.Count; i++)
            {
                checkColorNo = this.checkList.Circle[i].CheckColor;
                // CheckColor 0 or below means no colour and is skipped; otherwise the circle is
                // kept only while its row is checked, e.g. CheckColor 2 is dropped when the second
                // row is unticked.
                if (checkColorNo <= 0 || this.listViewCheckColor.Items[checkColorNo - 1].Checked == false)
                {
                    continue;
                }
                c = this.checkList.Circle[i];
                // Twelve fields: week, area, block, space number, sub-number, circle name, kana,
                // wish box, buyer box, URL, pen name, memo. The space and URL formats carry their
                // own trailing comma, so no separator is added after them, and the line ends with
                // a bare \n.
                line = Circle.FormatString(info, c, weekSpace, false)
                    + CatRomSetup.StrConv(Circle.FormatString(info, c, circleName, false), Microsoft.VisualBasic.VbStrConv.Wide) + ","
                    + CatRomSetup.StrConv(Circle.FormatString(info, c, circleKana, false), Microsoft.VisualBasic.VbStrConv.Wide | Microsoft.VisualBasic.VbStrConv.Hiragana) + ","
                    + this.txtBxWish.Text
                    + "," + this.txtBxBuyer.Text + ","
                    + Circle.FormatString(info, c, hp, false)
                    + CatRomSetup.StrConv(Circle.FormatString(info, c, penName, false), Microsoft.VisualBasic.VbStrConv.Wide) + ","
                    + CatRomSetup.StrConv(Circle.FormatString(info, c, memo, false), Microsoft.VisualBasic.VbStrConv.Wide)
                    + "\n";

                count++;
                // The count rises before this test, so the error fires on the 1001st matching
                // circle and at most 1000 lines pass.
                if (count > 1000)
                {
                    System.Windows.Forms.MessageBox.Show("最大件数は1000件までです。", "楓出力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
                // The limit counts string characters, not bytes: with 65,000 held, a 600-character
                // line gives 65,600, above 64*1024 = 65,536, and the export stops.
                if ((clipText.Length + line.Length) > (64 * 1024))
                {
                    System.Windows.Forms.MessageBox.Show("最大サイズは64kバイトまでです。", "楓出力エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
                clipText += line;
            }
            // Reached only after every circle passed both limits; the text is set as one string.
            System.Windows.Forms.Clipboard.SetDataObject(clipText);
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
        /// Besides layout, wires both button handlers and FormKaede_Shown; as the rows are filled
        /// on Shown, which a form raises only on its first showing, Cdrom and CheckList need to be
        /// set before that or the list stays empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWish = new System.Windows.Forms.Label();
            this.txtBxWish = new System.Windows.Forms.TextBox();
            this.BtnClose = new System.Windows.Forms.Button();
            this.listViewCheckColor = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lblCheckColor = new System.Windows.Forms.Label();
            this.lblWishCmnt = new System.Windows.Forms.Label();
            this.lblBuyerCmnt = new System.Windows.Forms.Label();
            this.txtBxBuyer = new System.Windows.Forms.TextBox();
            this.lblBuyer = new System.Windows.Forms.Label();
            this.btnClipOut = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWish
            // 
            this.lblWish.AutoSize = true;
            this.lblWish.Location = new System.Drawing.Point(237, 9);
            this.lblWish.Name = "lblWish";
            this.lblWish.Size = new System.Drawing.Size(58, 12);
            this.lblWish.TabIndex = 2;
            this.lblWish.Text = "希望者(&W)";
            // 
            // txtBxWish
            // 
            this.txtBxWish.Location = new System.Drawing.Point(239, 26);
            this.txtBxWish.Name = "txtBxWish";
            this.txtBxWish.Size = new System.Drawing.Size(87, 19);
            this.txtBxWish.TabIndex = 3;
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(332, 160);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(87, 46);
            this.BtnClose.TabIndex = 9;
            this.BtnClose.Text = "閉じる(&X)";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // listViewCheckColor
            // 
            this.listViewCheckColor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewCheckColor.FullRowSelect = true;
            this.listViewCheckColor.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCheckColor.HideSelection = false;
            this.listViewCheckColor.Location = new System.Drawing.Point(12, 26);
            this.listViewCheckColor.Name = "listViewCheckColor";
            this.listViewCheckColor.ShowGroups = false;
            this.listViewCheckColor.Size = new System.Drawing.Size(198, 183);
            this.listViewCheckColor.TabIndex = 1;
            this.listViewCheckColor.UseCompatibleStateImageBehavior = false;
            this.listViewCheckColor.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "画面/印刷色";
            this.columnHeader1.Width = 192;
            // 
            // lblCheckColor
            // 
            this.lblCheckColor.AutoSize = true;
            this.lblCheckColor.Location = new System.Drawing.Point(10, 9);
            this.lblCheckColor.Name = "lblCheckColor";
            this.lblCheckColor.Size = new System.Drawing.Size(69, 12);
            this.lblCheckColor.TabIndex = 0;
            this.lblCheckColor.Text = "出力対象(&C)";
            // 
            // lblWishCmnt
            // 
            this.lblWishCmnt.AutoSize = true;
            this.lblWishCmnt.Location = new System.Drawing.Point(332, 29);
            this.lblWishCmnt.Name = "lblWishCmnt";
            this.lblWishCmnt.Size = new System.Drawing.Size(89, 12);
            this.lblWishCmnt.TabIndex = 4;
            this.lblWishCmnt.Text = "全角一文字推奨";
            // 
            // lblBuyerCmnt
            // 
            this.lblBuyerCmnt.AutoSize = true;
            this.lblBuyerCmnt.Location = new System.Drawing.Point(332, 80);
            this.lblBuyerCmnt.Name = "lblBuyerCmnt";
            this.lblBuyerCmnt.Size = new System.Drawing.Size(89, 12);
            this.lblBuyerCmnt.TabIndex = 7;
            this.lblBuyerCmnt.Text = "全角一文字推奨";
            // 
            // txtBxBuyer
            // 
            this.txtBxBuyer.Location = new System.Drawing.Point(239, 77);
            this.txtBxBuyer.Name = "txtBxBuyer";
            this.txtBxBuyer.Size = new System.Drawing.Size(87, 19);
            this.txtBxBuyer.TabIndex = 6;
            // 
            // lblBuyer
            // 
            this.lblBuyer.AutoSize = true;
            this.lblBuyer.Location = new System.Drawing.Point(237, 62);
            this.lblBuyer.Name = "lblBuyer";
            this.lblBuyer.Size = new System.Drawing.Size(57, 12);
            this.lblBuyer.TabIndex = 5;
            this.lblBuyer.Text = "購入者(&B)";
            // 
            // btnClipOut
            // 
            this.btnClipOut.Location = new System.Drawing.Point(239, 160);
            this.btnClipOut.Name = "btnClipOut";
            this.btnClipOut.Size = new System.Drawing.Size(87, 43);
            this.btnClipOut.TabIndex = 8;
            this.btnClipOut.Text = "クリップボードに出力(&R)";
            this.btnClipOut.UseVisualStyleBackColor = true;
            this.btnClipOut.Click += new System.EventHandler(this.btnClipOut_Click);
            // 
            // FormKaede
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 218);
            this.Controls.Add(this.btnClipOut);
            this.Controls.Add(this.lblBuyerCmnt);
            this.Controls.Add(this.txtBxBuyer);
            this.Controls.Add(this.lblBuyer);
            this.Controls.Add(this.lblWishCmnt);
            this.Controls.Add(this.lblCheckColor);
            this.Controls.Add(this.listViewCheckColor);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.txtBxWish);
            this.Controls.Add(this.lblWish);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKaede";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "コミケ共同購入支援「楓」出力";
            this.Shown += new System.EventHandler(this.FormKaede_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
