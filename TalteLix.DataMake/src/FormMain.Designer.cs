using TalteLix.DataMake.Properties;

namespace TalteLix.DataMake {
  partial class FormMain {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
      this.btnSelectFolder = new System.Windows.Forms.Button();
      this.tbxFolder = new System.Windows.Forms.TextBox();
      this.lblFolder = new System.Windows.Forms.Label();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.StatusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
      this.StatusText = new System.Windows.Forms.ToolStripStatusLabel();
      this.btnRun = new System.Windows.Forms.Button();
      this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.lblLog = new System.Windows.Forms.Label();
      this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      this.tbxLog = new System.Windows.Forms.TextBox();
      this.groupBoxTarget = new System.Windows.Forms.GroupBox();
      this.radioButtonIPhone = new System.Windows.Forms.RadioButton();
      this.radioButtonWin = new System.Windows.Forms.RadioButton();
      this.statusStrip.SuspendLayout();
      this.groupBoxTarget.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnSelectFolder
      // 
      this.btnSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSelectFolder.Location = new System.Drawing.Point(319, 10);
      this.btnSelectFolder.Name = "btnSelectFolder";
      this.btnSelectFolder.Size = new System.Drawing.Size(66, 23);
      this.btnSelectFolder.TabIndex = 4;
      this.btnSelectFolder.Text = "参照(&O)";
      this.btnSelectFolder.UseVisualStyleBackColor = true;
      this.btnSelectFolder.Visible = false;
      this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
      // 
      // tbxFolder
      // 
      this.tbxFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbxFolder.Enabled = false;
      this.tbxFolder.Location = new System.Drawing.Point(125, 12);
      this.tbxFolder.Name = "tbxFolder";
      this.tbxFolder.Size = new System.Drawing.Size(188, 19);
      this.tbxFolder.TabIndex = 1;
      // 
      // lblFolder
      // 
      this.lblFolder.AutoSize = true;
      this.lblFolder.Location = new System.Drawing.Point(12, 15);
      this.lblFolder.Name = "lblFolder";
      this.lblFolder.Size = new System.Drawing.Size(107, 12);
      this.lblFolder.TabIndex = 0;
      this.lblFolder.Text = "CD-ROMの場所(&F)：";
      this.lblFolder.DoubleClick += new System.EventHandler(this.lblFolder_DoubleClick);
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusProgressBar,
            this.StatusText});
      this.statusStrip.Location = new System.Drawing.Point(0, 260);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(397, 23);
      this.statusStrip.TabIndex = 6;
      this.statusStrip.Text = "statusStrip1";
      // 
      // StatusProgressBar
      // 
      this.StatusProgressBar.Name = "StatusProgressBar";
      this.StatusProgressBar.Size = new System.Drawing.Size(100, 17);
      this.StatusProgressBar.Step = 1;
      this.StatusProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      // 
      // StatusText
      // 
      this.StatusText.Name = "StatusText";
      this.StatusText.Size = new System.Drawing.Size(91, 18);
      this.StatusText.Text = "nnnnn件(nn%)";
      // 
      // btnRun
      // 
      this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnRun.Location = new System.Drawing.Point(319, 39);
      this.btnRun.Name = "btnRun";
      this.btnRun.Size = new System.Drawing.Size(66, 23);
      this.btnRun.TabIndex = 5;
      this.btnRun.Tag = "0";
      this.btnRun.Text = "実行(&X)";
      this.btnRun.UseVisualStyleBackColor = true;
      this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
      // 
      // folderBrowserDialog
      // 
      this.folderBrowserDialog.Description = "CD-ROMカタログの場所を指定してください。";
      this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
      this.folderBrowserDialog.ShowNewFolderButton = false;
      // 
      // lblLog
      // 
      this.lblLog.AutoSize = true;
      this.lblLog.Location = new System.Drawing.Point(12, 64);
      this.lblLog.Name = "lblLog";
      this.lblLog.Size = new System.Drawing.Size(122, 12);
      this.lblLog.TabIndex = 6;
      this.lblLog.Text = "ログ(上が最新メッセージ)";
      // 
      // tbxLog
      // 
      this.tbxLog.AcceptsReturn = true;
      this.tbxLog.AcceptsTab = true;
      this.tbxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbxLog.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.tbxLog.Location = new System.Drawing.Point(12, 79);
      this.tbxLog.Multiline = true;
      this.tbxLog.Name = "tbxLog";
      this.tbxLog.ReadOnly = true;
      this.tbxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.tbxLog.Size = new System.Drawing.Size(373, 171);
      this.tbxLog.TabIndex = 3;
      this.tbxLog.TabStop = false;
      // 
      // groupBoxTarget
      // 
      this.groupBoxTarget.Controls.Add(this.radioButtonIPhone);
      this.groupBoxTarget.Controls.Add(this.radioButtonWin);
      this.groupBoxTarget.Location = new System.Drawing.Point(12, 39);
      this.groupBoxTarget.Name = "groupBoxTarget";
      this.groupBoxTarget.Size = new System.Drawing.Size(263, 62);
      this.groupBoxTarget.TabIndex = 2;
      this.groupBoxTarget.TabStop = false;
      this.groupBoxTarget.Text = "作成対象(&T)";
      this.groupBoxTarget.Visible = false;
      // 
      // radioButtonIPhone
      // 
      this.radioButtonIPhone.AutoSize = true;
      this.radioButtonIPhone.Enabled = false;
      this.radioButtonIPhone.Location = new System.Drawing.Point(6, 40);
      this.radioButtonIPhone.Name = "radioButtonIPhone";
      this.radioButtonIPhone.Size = new System.Drawing.Size(256, 16);
      this.radioButtonIPhone.TabIndex = 1;
      this.radioButtonIPhone.Text = "カットアーカイブとiPhone版Viwer用の各種ファイル";
      this.radioButtonIPhone.UseVisualStyleBackColor = true;
      this.radioButtonIPhone.Visible = false;
      // 
      // radioButtonWin
      // 
      this.radioButtonWin.AutoSize = true;
      this.radioButtonWin.Checked = true;
      this.radioButtonWin.Location = new System.Drawing.Point(6, 18);
      this.radioButtonWin.Name = "radioButtonWin";
      this.radioButtonWin.Size = new System.Drawing.Size(170, 16);
      this.radioButtonWin.TabIndex = 0;
      this.radioButtonWin.TabStop = true;
      this.radioButtonWin.Text = "Windows用カットアーカイブのみ";
      this.radioButtonWin.UseVisualStyleBackColor = true;
      // 
      // FormMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(397, 283);
      this.Controls.Add(this.groupBoxTarget);
      this.Controls.Add(this.lblLog);
      this.Controls.Add(this.btnRun);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.tbxLog);
      this.Controls.Add(this.lblFolder);
      this.Controls.Add(this.tbxFolder);
      this.Controls.Add(this.btnSelectFolder);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormMain";
      this.Text = "TalteLix Data Maker";
      this.Load += new System.EventHandler(this.FormMain_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.groupBoxTarget.ResumeLayout(false);
      this.groupBoxTarget.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button btnSelectFolder;
    private System.Windows.Forms.TextBox tbxFolder;
    private System.Windows.Forms.Label lblFolder;
    private System.Windows.Forms.TextBox tbxLog;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.ToolStripStatusLabel StatusText;
    private System.Windows.Forms.ToolStripProgressBar StatusProgressBar;
    private System.Windows.Forms.Button btnRun;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    private System.Windows.Forms.Label lblLog;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private System.Windows.Forms.GroupBox groupBoxTarget;
    private System.Windows.Forms.RadioButton radioButtonIPhone;
    private System.Windows.Forms.RadioButton radioButtonWin;
  }
}
