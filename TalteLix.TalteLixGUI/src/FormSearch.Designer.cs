namespace TalteLix.TalteLixGUI
{
    partial class FormSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSearch));
            this.panelSearch = new System.Windows.Forms.Panel();
            this.btnOptions = new System.Windows.Forms.CheckBox();
            this.grpString = new System.Windows.Forms.GroupBox();
            this.rdoOr = new System.Windows.Forms.RadioButton();
            this.btnSearch = new System.Windows.Forms.Button();
            this.rdoAnd = new System.Windows.Forms.RadioButton();
            this.cBoxStrings = new System.Windows.Forms.ComboBox();
            this.btnInitialize = new System.Windows.Forms.Button();
            this.grpGenre = new System.Windows.Forms.GroupBox();
            this.listGenre = new System.Windows.Forms.CheckedListBox();
            this.btnGenreClear = new System.Windows.Forms.Button();
            this.cBoxGenre = new System.Windows.Forms.CheckBox();
            this.grpColumn = new System.Windows.Forms.GroupBox();
            this.cBoxMemo = new System.Windows.Forms.CheckBox();
            this.cBoxDescription = new System.Windows.Forms.CheckBox();
            this.cBoxMail = new System.Windows.Forms.CheckBox();
            this.cBoxUrl = new System.Windows.Forms.CheckBox();
            this.cBoxBookName = new System.Windows.Forms.CheckBox();
            this.cBoxPenName = new System.Windows.Forms.CheckBox();
            this.cBoxCircleKana = new System.Windows.Forms.CheckBox();
            this.cBoxCircleName = new System.Windows.Forms.CheckBox();
            this.grpDay = new System.Windows.Forms.GroupBox();
            this.cBoxDay0 = new System.Windows.Forms.CheckBox();
            this.cBoxDay3 = new System.Windows.Forms.CheckBox();
            this.cBoxDay2 = new System.Windows.Forms.CheckBox();
            this.cBoxDay1 = new System.Windows.Forms.CheckBox();
            this.splitter = new System.Windows.Forms.Splitter();
            this.panel.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.grpString.SuspendLayout();
            this.grpGenre.SuspendLayout();
            this.grpColumn.SuspendLayout();
            this.grpDay.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.splitter);
            this.panel.Controls.Add(this.panelSearch);
            this.panel.Size = new System.Drawing.Size(515, 539);
            this.panel.Controls.SetChildIndex(this.panelSearch, 0);
            this.panel.Controls.SetChildIndex(this.splitter, 0);
            this.panel.Controls.SetChildIndex(this.listView, 0);
            // 
            // listView
            // 
            this.listView.Location = new System.Drawing.Point(0, 239);
            this.listView.MultiSelect = true;
            this.listView.Size = new System.Drawing.Size(515, 300);
            this.listView.TabIndex = 25;
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.btnOptions);
            this.panelSearch.Controls.Add(this.grpString);
            this.panelSearch.Controls.Add(this.btnInitialize);
            this.panelSearch.Controls.Add(this.grpGenre);
            this.panelSearch.Controls.Add(this.grpColumn);
            this.panelSearch.Controls.Add(this.grpDay);
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearch.Location = new System.Drawing.Point(0, 0);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(515, 236);
            this.panelSearch.TabIndex = 0;
            // 
            // btnOptions
            // 
            this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptions.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnOptions.AutoSize = true;
            this.btnOptions.Checked = true;
            this.btnOptions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnOptions.Location = new System.Drawing.Point(417, 90);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(90, 22);
            this.btnOptions.TabIndex = 23;
            this.btnOptions.Text = "オプション(&O) <<";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // grpString
            // 
            this.grpString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpString.Controls.Add(this.rdoOr);
            this.grpString.Controls.Add(this.btnSearch);
            this.grpString.Controls.Add(this.rdoAnd);
            this.grpString.Controls.Add(this.cBoxStrings);
            this.grpString.Location = new System.Drawing.Point(12, 12);
            this.grpString.Name = "grpString";
            this.grpString.Size = new System.Drawing.Size(495, 72);
            this.grpString.TabIndex = 0;
            this.grpString.TabStop = false;
            this.grpString.Text = "検索する文字列(&K)";
            // 
            // rdoOr
            // 
            this.rdoOr.AutoSize = true;
            this.rdoOr.Location = new System.Drawing.Point(75, 44);
            this.rdoOr.Name = "rdoOr";
            this.rdoOr.Size = new System.Drawing.Size(55, 16);
            this.rdoOr.TabIndex = 3;
            this.rdoOr.TabStop = true;
            this.rdoOr.Text = "OR(&O)";
            this.rdoOr.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(414, 44);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "検索(&F)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // rdoAnd
            // 
            this.rdoAnd.AutoSize = true;
            this.rdoAnd.Checked = true;
            this.rdoAnd.Location = new System.Drawing.Point(6, 44);
            this.rdoAnd.Name = "rdoAnd";
            this.rdoAnd.Size = new System.Drawing.Size(63, 16);
            this.rdoAnd.TabIndex = 2;
            this.rdoAnd.TabStop = true;
            this.rdoAnd.Text = "AND(&A)";
            this.rdoAnd.UseVisualStyleBackColor = true;
            // 
            // cBoxStrings
            // 
            this.cBoxStrings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cBoxStrings.FormattingEnabled = true;
            this.cBoxStrings.Location = new System.Drawing.Point(6, 18);
            this.cBoxStrings.Name = "cBoxStrings";
            this.cBoxStrings.Size = new System.Drawing.Size(483, 20);
            this.cBoxStrings.TabIndex = 1;
            // 
            // btnInitialize
            // 
            this.btnInitialize.Location = new System.Drawing.Point(12, 90);
            this.btnInitialize.Name = "btnInitialize";
            this.btnInitialize.Size = new System.Drawing.Size(75, 23);
            this.btnInitialize.TabIndex = 5;
            this.btnInitialize.Text = "初期化(&I)";
            this.btnInitialize.UseVisualStyleBackColor = true;
            this.btnInitialize.Click += new System.EventHandler(this.btnInitialize_Click);
            // 
            // grpGenre
            // 
            this.grpGenre.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpGenre.Controls.Add(this.listGenre);
            this.grpGenre.Controls.Add(this.btnGenreClear);
            this.grpGenre.Controls.Add(this.cBoxGenre);
            this.grpGenre.Location = new System.Drawing.Point(307, 119);
            this.grpGenre.Name = "grpGenre";
            this.grpGenre.Size = new System.Drawing.Size(200, 108);
            this.grpGenre.TabIndex = 22;
            this.grpGenre.TabStop = false;
            // 
            // listGenre
            // 
            this.listGenre.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listGenre.BackColor = System.Drawing.SystemColors.Control;
            this.listGenre.CheckOnClick = true;
            this.listGenre.Enabled = false;
            this.listGenre.FormattingEnabled = true;
            this.listGenre.Location = new System.Drawing.Point(6, 28);
            this.listGenre.MultiColumn = true;
            this.listGenre.Name = "listGenre";
            this.listGenre.Size = new System.Drawing.Size(188, 74);
            this.listGenre.TabIndex = 24;
            // 
            // btnGenreClear
            // 
            this.btnGenreClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenreClear.Location = new System.Drawing.Point(151, 0);
            this.btnGenreClear.Name = "btnGenreClear";
            this.btnGenreClear.Size = new System.Drawing.Size(43, 23);
            this.btnGenreClear.TabIndex = 23;
            this.btnGenreClear.Text = "クリア";
            this.btnGenreClear.UseVisualStyleBackColor = true;
            this.btnGenreClear.Click += new System.EventHandler(this.btnGenreClear_Click);
            // 
            // cBoxGenre
            // 
            this.cBoxGenre.AutoSize = true;
            this.cBoxGenre.Location = new System.Drawing.Point(6, 0);
            this.cBoxGenre.Name = "cBoxGenre";
            this.cBoxGenre.Size = new System.Drawing.Size(101, 16);
            this.cBoxGenre.TabIndex = 21;
            this.cBoxGenre.Text = "ジャンル指定(&G)";
            this.cBoxGenre.UseVisualStyleBackColor = true;
            this.cBoxGenre.CheckedChanged += new System.EventHandler(this.cBoxGenre_CheckedChanged);
            // 
            // grpColumn
            // 
            this.grpColumn.Controls.Add(this.cBoxMemo);
            this.grpColumn.Controls.Add(this.cBoxDescription);
            this.grpColumn.Controls.Add(this.cBoxMail);
            this.grpColumn.Controls.Add(this.cBoxUrl);
            this.grpColumn.Controls.Add(this.cBoxBookName);
            this.grpColumn.Controls.Add(this.cBoxPenName);
            this.grpColumn.Controls.Add(this.cBoxCircleKana);
            this.grpColumn.Controls.Add(this.cBoxCircleName);
            this.grpColumn.Location = new System.Drawing.Point(122, 119);
            this.grpColumn.Name = "grpColumn";
            this.grpColumn.Size = new System.Drawing.Size(179, 108);
            this.grpColumn.TabIndex = 12;
            this.grpColumn.TabStop = false;
            this.grpColumn.Text = "検索対象";
            // 
            // cBoxMemo
            // 
            this.cBoxMemo.AutoSize = true;
            this.cBoxMemo.Checked = true;
            this.cBoxMemo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxMemo.Location = new System.Drawing.Point(102, 84);
            this.cBoxMemo.Name = "cBoxMemo";
            this.cBoxMemo.Size = new System.Drawing.Size(57, 16);
            this.cBoxMemo.TabIndex = 20;
            this.cBoxMemo.Tag = "128";
            this.cBoxMemo.Text = "メモ(&R)";
            this.cBoxMemo.UseVisualStyleBackColor = true;
            // 
            // cBoxDescription
            // 
            this.cBoxDescription.AutoSize = true;
            this.cBoxDescription.Checked = true;
            this.cBoxDescription.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxDescription.Location = new System.Drawing.Point(102, 62);
            this.cBoxDescription.Name = "cBoxDescription";
            this.cBoxDescription.Size = new System.Drawing.Size(64, 16);
            this.cBoxDescription.TabIndex = 19;
            this.cBoxDescription.Tag = "64";
            this.cBoxDescription.Text = "補足(&D)";
            this.cBoxDescription.UseVisualStyleBackColor = true;
            // 
            // cBoxMail
            // 
            this.cBoxMail.AutoSize = true;
            this.cBoxMail.Location = new System.Drawing.Point(102, 40);
            this.cBoxMail.Name = "cBoxMail";
            this.cBoxMail.Size = new System.Drawing.Size(69, 16);
            this.cBoxMail.TabIndex = 18;
            this.cBoxMail.Tag = "32";
            this.cBoxMail.Text = "メール(&M)";
            this.cBoxMail.UseVisualStyleBackColor = true;
            // 
            // cBoxUrl
            // 
            this.cBoxUrl.AutoSize = true;
            this.cBoxUrl.Location = new System.Drawing.Point(102, 18);
            this.cBoxUrl.Name = "cBoxUrl";
            this.cBoxUrl.Size = new System.Drawing.Size(62, 16);
            this.cBoxUrl.TabIndex = 17;
            this.cBoxUrl.Tag = "16";
            this.cBoxUrl.Text = "URL(&U)";
            this.cBoxUrl.UseVisualStyleBackColor = true;
            // 
            // cBoxBookName
            // 
            this.cBoxBookName.AutoSize = true;
            this.cBoxBookName.Checked = true;
            this.cBoxBookName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxBookName.Location = new System.Drawing.Point(6, 84);
            this.cBoxBookName.Name = "cBoxBookName";
            this.cBoxBookName.Size = new System.Drawing.Size(76, 16);
            this.cBoxBookName.TabIndex = 16;
            this.cBoxBookName.Tag = "8";
            this.cBoxBookName.Text = "発行誌(&B)";
            this.cBoxBookName.UseVisualStyleBackColor = true;
            // 
            // cBoxPenName
            // 
            this.cBoxPenName.AutoSize = true;
            this.cBoxPenName.Checked = true;
            this.cBoxPenName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxPenName.Location = new System.Drawing.Point(6, 62);
            this.cBoxPenName.Name = "cBoxPenName";
            this.cBoxPenName.Size = new System.Drawing.Size(75, 16);
            this.cBoxPenName.TabIndex = 15;
            this.cBoxPenName.Tag = "4";
            this.cBoxPenName.Text = "執筆者(&P)";
            this.cBoxPenName.UseVisualStyleBackColor = true;
            // 
            // cBoxCircleKana
            // 
            this.cBoxCircleKana.AutoSize = true;
            this.cBoxCircleKana.Checked = true;
            this.cBoxCircleKana.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxCircleKana.Location = new System.Drawing.Point(6, 40);
            this.cBoxCircleKana.Name = "cBoxCircleKana";
            this.cBoxCircleKana.Size = new System.Drawing.Size(82, 16);
            this.cBoxCircleKana.TabIndex = 14;
            this.cBoxCircleKana.Tag = "2";
            this.cBoxCircleKana.Text = "読みがな(&K)";
            this.cBoxCircleKana.UseVisualStyleBackColor = true;
            // 
            // cBoxCircleName
            // 
            this.cBoxCircleName.AutoSize = true;
            this.cBoxCircleName.Checked = true;
            this.cBoxCircleName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxCircleName.Location = new System.Drawing.Point(6, 18);
            this.cBoxCircleName.Name = "cBoxCircleName";
            this.cBoxCircleName.Size = new System.Drawing.Size(90, 16);
            this.cBoxCircleName.TabIndex = 13;
            this.cBoxCircleName.Tag = "1";
            this.cBoxCircleName.Text = "サークル名(&C)";
            this.cBoxCircleName.UseVisualStyleBackColor = true;
            // 
            // grpDay
            // 
            this.grpDay.Controls.Add(this.cBoxDay0);
            this.grpDay.Controls.Add(this.cBoxDay3);
            this.grpDay.Controls.Add(this.cBoxDay2);
            this.grpDay.Controls.Add(this.cBoxDay1);
            this.grpDay.Location = new System.Drawing.Point(12, 119);
            this.grpDay.Name = "grpDay";
            this.grpDay.Size = new System.Drawing.Size(104, 108);
            this.grpDay.TabIndex = 7;
            this.grpDay.TabStop = false;
            this.grpDay.Text = "開催日";
            // 
            // cBoxDay0
            // 
            this.cBoxDay0.AutoSize = true;
            this.cBoxDay0.Checked = true;
            this.cBoxDay0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxDay0.Location = new System.Drawing.Point(6, 84);
            this.cBoxDay0.Name = "cBoxDay0";
            this.cBoxDay0.Size = new System.Drawing.Size(86, 16);
            this.cBoxDay0.TabIndex = 11;
            this.cBoxDay0.Tag = "0";
            this.cBoxDay0.Text = "抽選漏れ(&S)";
            this.cBoxDay0.UseVisualStyleBackColor = true;
            // 
            // cBoxDay3
            // 
            this.cBoxDay3.AutoSize = true;
            this.cBoxDay3.Checked = true;
            this.cBoxDay3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxDay3.Location = new System.Drawing.Point(6, 62);
            this.cBoxDay3.Name = "cBoxDay3";
            this.cBoxDay3.Size = new System.Drawing.Size(68, 16);
            this.cBoxDay3.TabIndex = 10;
            this.cBoxDay3.Tag = "3";
            this.cBoxDay3.Text = "3日目(&3)";
            this.cBoxDay3.UseVisualStyleBackColor = true;
            // 
            // cBoxDay2
            // 
            this.cBoxDay2.AutoSize = true;
            this.cBoxDay2.Checked = true;
            this.cBoxDay2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxDay2.Location = new System.Drawing.Point(6, 40);
            this.cBoxDay2.Name = "cBoxDay2";
            this.cBoxDay2.Size = new System.Drawing.Size(68, 16);
            this.cBoxDay2.TabIndex = 9;
            this.cBoxDay2.Tag = "2";
            this.cBoxDay2.Text = "2日目(&2)";
            this.cBoxDay2.UseVisualStyleBackColor = true;
            // 
            // cBoxDay1
            // 
            this.cBoxDay1.AutoSize = true;
            this.cBoxDay1.Checked = true;
            this.cBoxDay1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBoxDay1.Location = new System.Drawing.Point(6, 18);
            this.cBoxDay1.Name = "cBoxDay1";
            this.cBoxDay1.Size = new System.Drawing.Size(68, 16);
            this.cBoxDay1.TabIndex = 8;
            this.cBoxDay1.Tag = "1";
            this.cBoxDay1.Text = "1日目(&1)";
            this.cBoxDay1.UseVisualStyleBackColor = true;
            // 
            // splitter
            // 
            this.splitter.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter.Location = new System.Drawing.Point(0, 236);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(515, 3);
            this.splitter.TabIndex = 23;
            this.splitter.TabStop = false;
            // 
            // FormSearch
            // 
            this.AcceptButton = this.btnSearch;
            this.ClientSize = new System.Drawing.Size(515, 539);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSearch";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSearch_FormClosing);
            this.panel.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.grpString.ResumeLayout(false);
            this.grpString.PerformLayout();
            this.grpGenre.ResumeLayout(false);
            this.grpGenre.PerformLayout();
            this.grpColumn.ResumeLayout(false);
            this.grpColumn.PerformLayout();
            this.grpDay.ResumeLayout(false);
            this.grpDay.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.GroupBox grpDay;
        private System.Windows.Forms.CheckBox cBoxDay0;
        private System.Windows.Forms.CheckBox cBoxDay3;
        private System.Windows.Forms.CheckBox cBoxDay2;
        private System.Windows.Forms.CheckBox cBoxDay1;
        private System.Windows.Forms.GroupBox grpColumn;
        private System.Windows.Forms.CheckBox cBoxCircleName;
        private System.Windows.Forms.CheckBox cBoxCircleKana;
        private System.Windows.Forms.CheckBox cBoxMemo;
        private System.Windows.Forms.CheckBox cBoxDescription;
        private System.Windows.Forms.CheckBox cBoxMail;
        private System.Windows.Forms.CheckBox cBoxUrl;
        private System.Windows.Forms.CheckBox cBoxBookName;
        private System.Windows.Forms.CheckBox cBoxPenName;
        private System.Windows.Forms.CheckBox cBoxGenre;
        private System.Windows.Forms.GroupBox grpGenre;
        private System.Windows.Forms.Button btnGenreClear;
        private System.Windows.Forms.GroupBox grpString;
        private System.Windows.Forms.ComboBox cBoxStrings;
        private System.Windows.Forms.RadioButton rdoOr;
        private System.Windows.Forms.RadioButton rdoAnd;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnInitialize;
        private System.Windows.Forms.Splitter splitter;
        private System.Windows.Forms.CheckedListBox listGenre;
        private System.Windows.Forms.CheckBox btnOptions;
    }
}
