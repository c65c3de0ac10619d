/*
 * Shows and applies the settings dialog. It fills the controls from the application settings and
 * the caller's CheckList when the form is first shown, then writes any edits back when OK is
 * clicked. Cancel only records the result code. For each colour row, a display colour button, a
 * print colour button and a comment box are paired with the CheckList.Color entry of the same
 * number. Callers read Result and ChangeColorSetting after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalteLix.TalteLixGUI
{
    public partial class FormSetup : Form
    {
        /// <summary>
        /// This must be assigned before the form is shown, because resultColor dereferences it on
        /// Shown and again on OK, and writes edits into its Color entries.
        /// </summary>
        private TalteLix.Catrom.CheckList checkList;
        public TalteLix.Catrom.CheckList CheckList
        {
            set
            {
                this.checkList = value;
            }
            get
            {
                return this.checkList;
            }
        }

        /// <summary>
        /// This stays at DialogResult.None unless the OK or Cancel button handler runs, for example
        /// when the window is closed from its frame.
        /// </summary>
        private System.Windows.Forms.DialogResult resultCode;
        public DialogResult Result
        {
            get
            {
                return this.resultCode;
            }
        }

        /// <summary>
        /// This is false from the constructor and turns true only when resultColor, on OK, finds a
        /// colour or comment that differs from the checklist.
        /// </summary>
        private bool ChangeColor;
        public bool ChangeColorSetting
        {
            get
            {
                return this.ChangeColor;
            }
        }

        /// <summary>
        /// 設定ウインドウの初期化を行うメソッドです
        /// </summary>
        public FormSetup()
        {
            InitializeComponent();
            this.ChangeColor = false;
        }

        /// <summary>
        /// カラー変更ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnColor_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // The dialog opens on the button's current colour, which resultColor set from the
            // checklist on Shown.
            this.colorDialog.Color = button.BackColor;

            // Any result other than OK returns without touching the button, and a chosen colour
            // reaches the checklist only later, through resultColor on OK.
            switch (this.colorDialog.ShowDialog())
            {
                case DialogResult.OK:
                    break;
                case DialogResult.Cancel:
                    return;
                default:
                    return;
            }

            // 背景色を変更する
            button.BackColor = this.colorDialog.Color;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // 結果通知コードとしてOKを返す
            this.resultCode = DialogResult.OK;

            // 入力データを結果格納変数へ移す
            this.resultNetwork( false );
            // Passing false switches both methods from filling the controls to copying them back
            // into the settings and checklist.
            this.resultColor( false );

            // 自画面を閉じる
            this.Close();

        }

        private void btnCalcel_Click(object sender, EventArgs e)
        {
            // 結果通知コードとしてCancelを返す
            this.resultCode = DialogResult.Cancel;

            // 自画面を閉じる
            this.Close();
        }
    
        /// <summary>
        /// Only the broadband flag is handled here; the address, user and password boxes are bound
        /// to Settings.Default in the designer with OnPropertyChanged, so they update as the user
        /// types.
        /// </summary>
        private void resultNetwork( bool initialMode )
        {
            // 初期表示
            if ( initialMode )
            {
                this.chkBoxBroadBand.Checked = Properties.Settings.Default.BroadBandFlag;
            }
            // 結果格納
            else
            {
                Properties.Settings.Default.BroadBandFlag = this.chkBoxBroadBand.Checked;
            }
        }

        private void resultColor( bool initialMode )
        {
            string baseName;
            string line_no_string;
            int line_no;

            // tabPage2 is found by name, so this lookup still works after Shown removes tabPage1
            // from the tab control.
            foreach ( Control control in this.Controls["tabControl"].Controls["tabPage2"].Controls )
            {
                if ( string.IsNullOrEmpty(control.Name) == false && control.Name.Length > 2 )
                {
                    // The last character is the row number, for example "btnPrintColor3" gives
                    // "btnPrintColor" and 3, so only rows 1 to 9 can be addressed.
                    baseName = control.Name.Substring(0, control.Name.Length - 1);
                    line_no_string = control.Name.Substring(control.Name.Length - 1, 1);
                    // Names like "lblDisp" fail the parse, and "lblColor1" parses but matches no
                    // case below, so labels are skipped.
                    if ( int.TryParse(line_no_string, out line_no) )
                    {
                        // Rows numbered above the checklist's colour count keep their designer
                        // defaults and are never written back.
                        if ( line_no <= this.checkList.Color.Count )
                        {
                            switch ( baseName )
                            {
                                case "btnDispColor":    // 画層色の表示
                                    // Stored colours are 24-bit RGB with no alpha, so 0x00FF00
                                    // would give a transparent colour; forcing alpha to 255 makes
                                    // the button opaque green.
                                    if ( initialMode ) control.BackColor = Color.FromArgb(255, Color.FromArgb(this.checkList.Color[line_no - 1].Color));
                                    else if ( this.checkList.Color[line_no - 1].Color == (((Button)control).BackColor.ToArgb() & 0xFFFFFF) ) { /* 色が変わっていないのでスキップさせる */ }
                                    else
                                    {
                                        // Masking with 0xFFFFFF drops the alpha again, so opaque
                                        // green gives 0x00FF00 and compares equal to the stored
                                        // value when it is unchanged.
                                        this.checkList.Color[line_no - 1].Color = ((Button)control).BackColor.ToArgb() & 0xFFFFFF;
                                        this.ChangeColor = true;
                                    }
                                    break;
                                case "btnPrintColor":   // 印刷色の表示
                                    if ( initialMode ) control.BackColor = Color.FromArgb(255, Color.FromArgb(this.checkList.Color[line_no - 1].PrintColor));
                                    else if ( this.checkList.Color[line_no - 1].PrintColor == (((Button)control).BackColor.ToArgb() & 0xFFFFFF) ) { /* 色が変わっていないのでスキップさせる */ }
                                    else
                                    {
                                        this.checkList.Color[line_no - 1].PrintColor = ((Button)control).BackColor.ToArgb() & 0xFFFFFF;
                                        this.ChangeColor = true;
                                    }
                                    break;
                                case "txtColor":        // 色説明
                                    if ( initialMode ) control.Text = this.checkList.Color[line_no - 1].Comment;
                                    else if ( this.checkList.Color[line_no - 1].Comment != ((TextBox)control).Text )
                                    {
                                        this.checkList.Color[line_no - 1].Comment = ((TextBox)control).Text;
                                        this.ChangeColor = true;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private void FormSetup_Shown(object sender, EventArgs e)
        {
            this.resultNetwork( true );
            this.resultColor( true );
            // Index 0 is tabPage1, the network tab, because it was added first. Both result
            // methods must run before this, and the page's controls stay reachable through their
            // fields after removal.
            // The colour page is selected first: Mono leaves it hidden when the selected page is removed.
            this.tabControl.SelectedTab = this.tabPage2;
            this.Controls["tabControl"].Controls.RemoveAt(0);  // 消されないオブジェクトを削除
        }
    }
}
