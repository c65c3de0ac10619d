/*
 * Opens or saves a file at the network folder named in Settings.PostAddress, over FTP or HTTP(S).
 * A caller sets openFile before showing the form: empty means Open, and a local path means Save.
 * On Shown, the address gets a trailing "/", its scheme is checked, and for FTP the folder's files
 * are listed by NLST and LIST. Executing joins the address and the typed name, then downloads to
 * or uploads from a local file of that name. After a download, openFile holds the local path and
 * DialogResult is OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

using Microsoft.VisualBasic;

using TalteLix.Catrom;
using TalteLix.TalteLixGUI.Properties;

namespace TalteLix.TalteLixGUI
{
    /// <summary>
    /// Ftp、または Httpでファイルを取得するフォーム
    /// </summary>
    public class WebIOForm : Form
    {
        private const string VIRTUAL_DIR_SEPARATOR = "/";
        /// <summary>
        /// Used for FTP when no user name was set.
        /// </summary>
        private const string DEFAULT_FTP_USERNAME = "anonymous";

        /// <summary>
        /// Ftpやhttpから取得したファイル名を保存するためのフィールド
        /// </summary>
        public List<string> fileNames = null;

        private IContainer components = null;
        private TextBox textBoxFilename;
        private TableLayoutPanel tableLayoutPanel;
        private TextBox textBoxWebLog;
        private Button buttonSubmit;
        private Button buttonCancel;
        private Label labelFilename;
        private ListBox listBoxFiles;
        private Label labelFiles;
        private Label labelWebLog;

        /// <summary>
        /// Input as the local path to save (empty means Open); after a download, output as the
        /// written path.
        /// </summary>
        public string openFile = "";
        public string scheme = "";
        public string accessUsername = "";
        public string accessPassword = "";
        /// <summary>
        /// "Open" or "Save", chosen in the Shown handler from openFile and read by the Execute
        /// button.
        /// </summary>
        public string mode = "";

        public WebIOForm()
        {
            InitializeComponent();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs once the form is visible, so error text written to the log can be seen.
        /// </summary>
        private void WebIOForm_Shown(object sender, EventArgs e)
        {
            textBoxFilename.Text = openFile;
            textBoxWebLog.Text = "・" + Settings.Default.PostAddress;
            listBoxFiles.Items.Clear();

            //「http://www.example.com/dir/」形式なら右辺は「dir/」

            string uri = Settings.Default.PostAddress;
            if (Strings.Right(uri, 1) != VIRTUAL_DIR_SEPARATOR)
            {
                uri += VIRTUAL_DIR_SEPARATOR;
            }

            if (string.IsNullOrEmpty(openFile))
            {
                this.Text = uri + "からファイルを読み込む";
                textBoxWebLog.Text += "からファイルを読み込みます\r\n";
                mode = "Open";
            }
            else
            {
                this.Text = uri + "へファイルを出力する";
                textBoxWebLog.Text += "にファイルを出力します\r\n";
                mode = "Save";
            }

            Uri parsedUri = null;
            // A relative or malformed address fails here and leaves only Cancel usable.
            if (!(Uri.TryCreate(uri, UriKind.Absolute, out parsedUri)))
            {
                textBoxWebLog.Text += "・エラー発生、ネットワークの場所が不正です\r\n" ;
                this.DisableForm();
                return;
            }

            //uri文法でエラーが出ていたらreturnで処理を終わっているのでエラー無し前提で書いてます
            scheme = new Uri(uri).Scheme;

            switch (scheme)
            {
                case "ftp":
                    FormInitFtp(uri);
                    break;
                case "http":
                case "https":
                    FormInitHttp(uri);
                    break;
                default:
                    textBoxWebLog.Text += "・エラー発生、スキーム(" + scheme + ")は利用できません\r\n";
                    this.DisableForm();
                    break;
            }
        }

        /// <summary>
        /// Stores the password only when the dialog returns OK with non-empty text; the dialog
        /// result is returned either way.
        /// </summary>
        private DialogResult getPassword()
        {
            using (FormPassword fm = new FormPassword())
            {
                DialogResult result = fm.ShowDialog();
                if ((result != DialogResult.OK) || (fm.passwordString == ""))
                {
                    this.textBoxWebLog.Text += "・パスワードの指定がないためキャンセルします";
                }
                else
                {
                    this.accessPassword = fm.passwordString;
                }
                return result;
            }
        }

        /// <summary>
        /// HTTP gives no listing, so the list is disabled and the file name must be typed.
        /// </summary>
        private void FormInitHttp(string uri)
        {
            labelFiles.Enabled = false ;
            listBoxFiles.Enabled = false;
            listBoxFiles.BackColor = SystemColors.Control;
        }

        private void FormInitFtp(string uri)
        {
            string fileListString = "";
            // A user name and password are resolved before the listing request is sent.
            var req = WebRequest.Create(uri);
            if (string.IsNullOrEmpty(accessUsername))
            {
                accessUsername = DEFAULT_FTP_USERNAME;
            }
            if (string.IsNullOrEmpty(accessPassword))
            {
                //Passwordを設定するフォームを表示する
                if (this.getPassword() != DialogResult.OK)
                {
                    this.textBoxWebLog.Text += "・パスワードの指定がないためキャンセルします";
                    this.DisableForm();
                    return;
                }
            }
            req.Credentials = new NetworkCredential(accessUsername, accessPassword);
            // NLST returns bare file names, one per line.
            req.Method = "NLST";

            //エラー処理ここから
            try
            {
                using (var res = req.GetResponse())
                {
                    StreamReader reader = new StreamReader(res.GetResponseStream());
                    fileListString = reader.ReadToEnd();
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                this.textBoxWebLog.Text += "・エラー発生、ファイル一覧を取得できません\r\n" + ex.Message;
                fileListString = "";
                this.DisableForm();
                return;
            }
            //エラー処理ここまで

            //ファイル名一覧取得ここから。この際に改行は削除しておく
            fileNames = new List<string>();
            // Lines end in "\r\n" on most servers, or in '\n'; empty entries are dropped.
            fileNames.AddRange(fileListString.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));

            //ファイル情報の一覧もとっておく（ファイル名だけでは日付が分からないので）
            var reqInfo = WebRequest.Create(uri);
            reqInfo.Credentials = new NetworkCredential(accessUsername, accessPassword);
            // A failure of this second request is logged and disables the form, as for NLST.
            reqInfo.Method = "LIST"; //LISTの方が感じはいいけどLinux形式を取るので解析難しい
            try
            {
                using (var res = reqInfo.GetResponse())
                {
                    StreamReader reader = new StreamReader(res.GetResponseStream());
                    fileListString = reader.ReadToEnd();
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                this.textBoxWebLog.Text += "・エラー発生、ファイル一覧を取得できません\r\n" + ex.Message;
                this.DisableForm();
                return;
            }

            // LIST rows carry extra fields besides the name, so they are matched to names by their
            // ending.
            List<string> fileInfo = new List<string>();
            fileInfo.AddRange(fileListString.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));

            //ファイル情報一覧からファイル名一覧と一致するやつを適当に抜き出す
            foreach (string fileName in fileNames)
            {
                // Each NLST name adds exactly one row: its matching LIST row, or else the bare
                // name.
                bool found = false;
                foreach (string fileInfoString in fileInfo)
                {
                    //便宜上、ファイル名の先頭に半角スペースを付けて比べている
                    if ((" " + Strings.Right(fileInfoString, fileName.Length)) == (" " + fileName))
                    {
                        //リストボックスに入れてからfileInfoから削除
                        this.listBoxFiles.Items.Add(fileInfoString);
                        fileInfo.Remove(fileInfoString);//ここはリストボックス入力後じゃないと削除できない

                        // List rows are added in NLST order. A name with no match gets a row of its
                        // own below, so list index and fileNames index stay the same.
                        found = true;
                        break;//fileInfoのループを1度抜ければ同一ファイル名だと判定されるので、fileInfoのループを抜ける
                    }
                }
                if (!found) this.listBoxFiles.Items.Add(fileName);
            }
        }

        #region FormInit共通で使う関数
        /// <summary>
        /// Cancel and the log stay enabled, so the error can be read and the form closed.
        /// </summary>
        private void DisableForm()
        {
            this.textBoxFilename.Enabled = false;
            this.buttonSubmit.Enabled = false;
            this.labelFiles.Enabled = false;
            this.labelFilename.Enabled = false;
            this.listBoxFiles.Enabled = false;
        }
        #endregion

        /// <summary>
        /// Used both by the Execute button and by a double-click on the list.
        /// </summary>
        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            var webClient = new WebClient();

            //ユーザー名が入力されてパスワードが無い場合はパスワード取得ダイアログを表示する
            if (this.accessUsername != "" && this.accessPassword == "")
            {
                //Passwordを設定するフォームを表示する
                if (this.getPassword() != DialogResult.OK)
                {
                    this.textBoxWebLog.Text += "・パスワードの指定がないためキャンセルします";
                    this.DisableForm();
                    return;
                }
            }
            // Credentials are set even when both values are empty.
            webClient.Credentials = new NetworkCredential(accessUsername, accessPassword);

            string uri = Settings.Default.PostAddress;
            if (Strings.Right(uri, 1) != VIRTUAL_DIR_SEPARATOR)
            {
                uri += VIRTUAL_DIR_SEPARATOR;
            }
            // The typed name serves both as the remote name and as a local path; a relative name
            // resolves against the current directory.
            uri += this.textBoxFilename.Text;
            string localFile = this.textBoxFilename.Text;

            switch (mode)
            {
                case "Open":
                    byte[] data;
                    //エラー処理ここから
                    try
                    {
                        data = webClient.DownloadData(uri);
                    }
                    catch (Exception ex)
                    {
                        this.textBoxWebLog.Text += "・エラー発生、読み込みをできません\r\n" + ex.Message;
                        return;
                    }
                    finally
                    {
                        // Disposes the client on success and failure alike.
                        webClient.Dispose();
                    }
                    // Only a successful download sends the old local file to the trash, writes the new
                    // one and hands its path back through openFile with DialogResult OK. A failed one
                    // keeps the dialog open with the error logged and the local file as it was. In
                    // Save mode the upload below reads the local file, so it stays.
                    CatRomSetup.goTrashbox(localFile);
                    File.WriteAllBytes(localFile, data);
                    this.openFile = localFile;
                    this.DialogResult = DialogResult.OK;
                    Close();
                    break;
                case "Save":
                    //エラー処理ここから
                    try
                    {
                        // For ftp, WebClient.UploadFile sends the file with STOR; for http it uses
                        // POST.
                        webClient.UploadFile(uri, localFile);
                    }
                    catch (Exception ex)
                    {
                        this.textBoxWebLog.Text += "・エラー発生、書き込みができません\r\n" + ex.Message;
                        return;
                    }
                    finally
                    {
                        webClient.Dispose();
                    }
                    break;
                default:
                    //ありえない
                    return;
            }
        }

        /// <summary>
        /// Copies the bare NLST name for the selected row, not the LIST row that may be shown.
        /// </summary>
        private void listBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lb = (ListBox)sender;
            if (lb.SelectedIndex < 0) { return; }
            this.textBoxFilename.Text = fileNames[lb.SelectedIndex];
        }

        /// <summary>
        /// A double-click on a row acts like pressing Execute; clicks on empty space are ignored.
        /// </summary>
        private void listBoxFiles_DoubleClick(object sender, EventArgs e)
        {
            ListBox lb = (ListBox)sender;
            if (lb.SelectedIndex < 0) { return; }
            buttonSubmit_Click(sender, e);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxFilename = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxWebLog = new System.Windows.Forms.TextBox();
            this.listBoxFiles = new System.Windows.Forms.ListBox();
            this.labelWebLog = new System.Windows.Forms.Label();
            this.labelFiles = new System.Windows.Forms.Label();
            this.buttonSubmit = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelFilename = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxFilename
            // 
            this.textBoxFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFilename.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxFilename.Location = new System.Drawing.Point(69, 12);
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new System.Drawing.Size(503, 19);
            this.textBoxFilename.TabIndex = 1;
            this.textBoxFilename.Text = "c77.csv";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.textBoxWebLog, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.listBoxFiles, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelWebLog, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.labelFiles, 0, 0);
            this.tableLayoutPanel.Location = new System.Drawing.Point(12, 37);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 69.00958F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.99042F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(560, 313);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // textBoxWebLog
            // 
            this.textBoxWebLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxWebLog.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxWebLog.Location = new System.Drawing.Point(73, 218);
            this.textBoxWebLog.Multiline = true;
            this.textBoxWebLog.Name = "textBoxWebLog";
            this.textBoxWebLog.ReadOnly = true;
            this.textBoxWebLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxWebLog.Size = new System.Drawing.Size(484, 92);
            this.textBoxWebLog.TabIndex = 1;
            // 
            // listBoxFiles
            // 
            this.listBoxFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxFiles.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listBoxFiles.FormattingEnabled = true;
            this.listBoxFiles.HorizontalScrollbar = true;
            this.listBoxFiles.ItemHeight = 12;
            this.listBoxFiles.Location = new System.Drawing.Point(73, 3);
            this.listBoxFiles.Name = "listBoxFiles";
            this.listBoxFiles.Size = new System.Drawing.Size(484, 208);
            this.listBoxFiles.TabIndex = 2;
            this.listBoxFiles.SelectedIndexChanged += new System.EventHandler(this.listBoxFiles_SelectedIndexChanged);
            this.listBoxFiles.DoubleClick += new System.EventHandler(this.listBoxFiles_DoubleClick);
            // 
            // labelWebLog
            // 
            this.labelWebLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWebLog.Location = new System.Drawing.Point(3, 215);
            this.labelWebLog.Name = "labelWebLog";
            this.labelWebLog.Size = new System.Drawing.Size(64, 98);
            this.labelWebLog.TabIndex = 4;
            this.labelWebLog.Text = "実行ログ";
            this.labelWebLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFiles
            // 
            this.labelFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFiles.Location = new System.Drawing.Point(3, 0);
            this.labelFiles.Name = "labelFiles";
            this.labelFiles.Size = new System.Drawing.Size(64, 215);
            this.labelFiles.TabIndex = 3;
            this.labelFiles.Text = "ファイル一覧";
            this.labelFiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSubmit.Location = new System.Drawing.Point(497, 356);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(75, 23);
            this.buttonSubmit.TabIndex = 4;
            this.buttonSubmit.Text = "実行(&X)";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new System.EventHandler(this.buttonSubmit_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(416, 356);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelFilename
            // 
            this.labelFilename.AutoSize = true;
            this.labelFilename.Location = new System.Drawing.Point(12, 15);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Size = new System.Drawing.Size(51, 12);
            this.labelFilename.TabIndex = 0;
            this.labelFilename.Text = "ファイル名";
            // 
            // WebIOForm
            // 
            this.AcceptButton = this.buttonSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 383);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.labelFilename);
            this.Controls.Add(this.textBoxFilename);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "WebIOForm";
            this.Text = "ネットワーク入出力";
            this.Shown += new System.EventHandler(this.WebIOForm_Shown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
