/*
 * Downloads an update file for the active ROM of a CatRom with an asynchronous WebClient and shows
 * progress in a log with the newest entry first. The Catrom property must be set before Start is
 * clicked. btnSubmit_Click builds the URL from the ROM's update URL plus CatromUpdate's file name
 * and starts the download, and the client then raises DownloadProgress and DownloadCompleted.
 * DownloadCompleted applies the file through dataUpdate on success, stores a DialogResult,
 * re-enables the buttons and passes the file to CatRomSetup.goTrashbox unless the update
 * succeeded. Closing returns that stored result as the dialog's result.
 */
using System;
using System.IO;
using System.Net;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI {
	public class FormUpdate : Form {
		private System.ComponentModel.IContainer components;
		private Button btnSubmit;
		private Button btnClose;
		private Button btnStop;
		private Label lblStatus;
		private TextBox txtStatus;

		private Catrom.CatRom catrom;
		private WebClient downloadClient;
		/// <summary>
		/// Outcome of the last finished download; stays None until one completes, and
		/// btnClose_Click hands it back as the dialog result.
		/// </summary>
		private DialogResult result;
		/// <summary>
		/// Created anew on each Start click; DownloadCompleted reuses it to find the local file and
		/// to run the update.
		/// </summary>
		private CatromUpdate catupdt;

		#region Dispose
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		#region InitializeComponent
		private void InitializeComponent() {
			this.btnSubmit = new Button();
			this.btnClose = new Button();
			this.btnStop = new Button();
			this.lblStatus = new Label();
			this.txtStatus = new TextBox();
			this.SuspendLayout();
			// 
			// btnSubmit
			// 
			this.btnSubmit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnSubmit.Location = new Point(205, 12);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new Size(75, 23);
			this.btnSubmit.TabIndex = 0;
			this.btnSubmit.Text = "開始(&X)";
			this.btnSubmit.UseVisualStyleBackColor = true;
			this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(205, 118);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "閉じる(&C)";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// btnStop
			// 
			this.btnStop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnStop.Enabled = false;
			this.btnStop.Location = new Point(124, 12);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new Size(75, 23);
			this.btnStop.TabIndex = 2;
			this.btnStop.Text = "中断(&S)";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new EventHandler(this.btnStop_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new Point(10, 26);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size(29, 12);
			this.lblStatus.TabIndex = 3;
			this.lblStatus.Text = "状況";
			// 
			// txtStatus
			// 
			this.txtStatus.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.txtStatus.Location = new Point(12, 41);
			this.txtStatus.Multiline = true;
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.ScrollBars = ScrollBars.Vertical;
			this.txtStatus.Size = new Size(268, 71);
			this.txtStatus.TabIndex = 4;
			// 
			// FormUpdate
			// 
			this.AcceptButton = this.btnSubmit;
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(292, 153);
			this.Controls.Add(this.txtStatus);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSubmit);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "FormUpdate";
			this.Text = "更新データ取得";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Catrom
		public Catrom.CatRom Catrom {
			get { return catrom; }
			set {
				catrom = value;
				// Clears the log whenever a new value is assigned.
				txtStatus.Text = "";
			}
		}
		#endregion

		#region FormUpdate
		public FormUpdate() {
			InitializeComponent();
		}
		#endregion

		#region btnSubmit_Click
		private void btnSubmit_Click(object sender, EventArgs e) {
			string urladdr = catrom.ActiveRom.Info.Update.URL;
			catupdt = new CatromUpdate(catrom.ActiveRom);
			catupdt.Execfile = Application.ExecutablePath;
			urladdr += catupdt.getUpdateFile();
			Uri url = new Uri(urladdr);
			AddLog("取得元アドレスは " + urladdr);
			
			string locaddr = catupdt.getLocalFile();
			AddLog("格納先フォルダは " + locaddr);

			// The client and its two handlers are created once and reused, so later clicks do not
			// attach the handlers a second time.
			if (downloadClient == null) {
				downloadClient = new WebClient();
				//ダウンロードの進捗状況を示すイベント
				downloadClient.DownloadProgressChanged +=
					new DownloadProgressChangedEventHandler(DownloadProgress);  
				//非同期ダウンロードが完了したときに発生するイベント
				downloadClient.DownloadFileCompleted += 
				   new AsyncCompletedEventHandler(DownloadCompleted);  
			}

			//コントロールの使用可否を設定 
			btnStop.Enabled = true;
			// Start and close stay disabled while the download runs, so only stop can act until
			// DownloadCompleted re-enables them.
			btnSubmit.Enabled = false;
			btnClose.Enabled = false;

			AddLog("ダウンロードを開始します");

			//ファイルを非同期的にダウンロードする
			downloadClient.DownloadFileAsync(url, locaddr);  
		}
		#endregion

		#region btnStop_Click
		private void btnStop_Click(object sender, EventArgs e) {
			if (downloadClient == null) {
				return;
			}

			AddLog("ダウンロードをキャンセルします");

			//コントロールの使用可否を設定  
			// Start and close stay disabled until DownloadCompleted reports the cancellation, as
			// the client is busy until then.
			btnStop.Enabled = false;
			btnSubmit.Enabled = false;
			btnClose.Enabled = false;

			//ダウンロードを中断  
			downloadClient.CancelAsync(); 
		}
		#endregion

		#region DownloadProgress
		private void DownloadProgress(
			object sender,
			System.Net.DownloadProgressChangedEventArgs e)  {
			string msg = string.Format(
				"{0}% ({1} / {2} byte)",
				e.ProgressPercentage,
				e.BytesReceived,
				e.TotalBytesToReceive);
			AddLog(msg);
		}
		#endregion

		#region DownloadCompleted
		private void DownloadCompleted(
			object sender,
			AsyncCompletedEventArgs e) {
			bool deleteFile = true;

			string locaddr = catupdt.getLocalFile();
			if (e.Error != null) {
				// An error message containing "(404)" means the server has no update file; any
				// partial local file is deleted and the result is Ignore rather than Abort.
				if (e.Error.Message.IndexOf("(404)") > 0) {
					AddLog("\n更新ファイルは提供されていません");
					if (File.Exists(locaddr)) {
						try {
							File.Delete(locaddr);
						} catch (IOException ex) {
							MessageBox.Show(ex.Message);
						}
					}
					result = DialogResult.Ignore;
				} else {
					AddLog("\nエラーが発生しました : " + e.Error.Message);
					result = DialogResult.Abort;
				}
			} else if (e.Cancelled) {
				AddLog("\nキャンセルされました");
				result = DialogResult.Cancel;
			} else {
				AddLog("ダウンロードが完了しました");
				string errmsg = catupdt.dataUpdate();
				// dataUpdate returns an empty string on success, and only then is the downloaded
				// file kept.
				if (errmsg == "") {
					AddLog("\n更新に成功しました");
					result = DialogResult.OK;
					deleteFile = false;
				} else {
					AddLog("\n更新に失敗しました(" + errmsg + ")");
					result = DialogResult.Abort;
				}
			}

			//コントロールの使用可否を設定 
			btnStop.Enabled = false;
			btnSubmit.Enabled = true;
			btnClose.Enabled = true;
			txtStatus.Select(0, 0);

			// ダウンロードしたファイルは消す
			if (deleteFile) {
				// Reached after every error, cancellation and failed update.
				CatRomSetup.goTrashbox(locaddr);
			}
		}
		#endregion

		#region  AddLog
		private void AddLog(string msg) {
			// Each entry is prepended, so the newest line is on top, e.g. "12:00:05
			// ...\r\n12:00:04 ...".
			txtStatus.Text = 
				DateTime.Now.ToString("HH:mm:ss ")  
				+ msg + "\r\n" + txtStatus.Text;
		} 
		#endregion

		#region btnClose_Click
		private void btnClose_Click(object sender, EventArgs e) {
			// Replaces the Cancel result set on btnClose, so the caller sees the last download
			// outcome.
			DialogResult = result;
			Close();
		}
		#endregion

	}
}
