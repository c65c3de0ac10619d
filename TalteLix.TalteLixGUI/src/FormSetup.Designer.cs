namespace TalteLix.TalteLixGUI
{
    partial class FormSetup
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCalcel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Button btnDispColor1;
        private System.Windows.Forms.TextBox txtColor1;
        private System.Windows.Forms.Label lblPrint;
        private System.Windows.Forms.Label lblDisp;
        private System.Windows.Forms.Button btnPrintColor1;
        private System.Windows.Forms.Button btnPrintColor9;
        private System.Windows.Forms.Button btnDispColor9;
        private System.Windows.Forms.TextBox txtColor9;
        private System.Windows.Forms.Label lblColor9;
        private System.Windows.Forms.Button btnPrintColor8;
        private System.Windows.Forms.Button btnDispColor8;
        private System.Windows.Forms.TextBox txtColor8;
        private System.Windows.Forms.Label lblColor8;
        private System.Windows.Forms.Button btnPrintColor7;
        private System.Windows.Forms.Button btnDispColor7;
        private System.Windows.Forms.TextBox txtColor7;
        private System.Windows.Forms.Label lblColor7;
        private System.Windows.Forms.Button btnPrintColor6;
        private System.Windows.Forms.Button btnDispColor6;
        private System.Windows.Forms.TextBox txtColor6;
        private System.Windows.Forms.Label lblColor6;
        private System.Windows.Forms.Button btnPrintColor5;
        private System.Windows.Forms.Button btnDispColor5;
        private System.Windows.Forms.TextBox txtColor5;
        private System.Windows.Forms.Label lblColor5;
        private System.Windows.Forms.Button btnPrintColor4;
        private System.Windows.Forms.Button btnDispColor4;
        private System.Windows.Forms.TextBox txtColor4;
        private System.Windows.Forms.Label lblColor4;
        private System.Windows.Forms.Button btnPrintColor3;
        private System.Windows.Forms.Button btnDispColor3;
        private System.Windows.Forms.TextBox txtColor3;
        private System.Windows.Forms.Label lblColor3;
        private System.Windows.Forms.Button btnPrintColor2;
        private System.Windows.Forms.Button btnDispColor2;
        private System.Windows.Forms.TextBox txtColor2;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox chkBoxBroadBand;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.TextBox textBoxPassword;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCalcel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkBoxBroadBand = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblComment = new System.Windows.Forms.Label();
            this.btnPrintColor9 = new System.Windows.Forms.Button();
            this.btnDispColor9 = new System.Windows.Forms.Button();
            this.txtColor9 = new System.Windows.Forms.TextBox();
            this.lblColor9 = new System.Windows.Forms.Label();
            this.btnPrintColor8 = new System.Windows.Forms.Button();
            this.btnDispColor8 = new System.Windows.Forms.Button();
            this.txtColor8 = new System.Windows.Forms.TextBox();
            this.lblColor8 = new System.Windows.Forms.Label();
            this.btnPrintColor7 = new System.Windows.Forms.Button();
            this.btnDispColor7 = new System.Windows.Forms.Button();
            this.txtColor7 = new System.Windows.Forms.TextBox();
            this.lblColor7 = new System.Windows.Forms.Label();
            this.btnPrintColor6 = new System.Windows.Forms.Button();
            this.btnDispColor6 = new System.Windows.Forms.Button();
            this.txtColor6 = new System.Windows.Forms.TextBox();
            this.lblColor6 = new System.Windows.Forms.Label();
            this.btnPrintColor5 = new System.Windows.Forms.Button();
            this.btnDispColor5 = new System.Windows.Forms.Button();
            this.txtColor5 = new System.Windows.Forms.TextBox();
            this.lblColor5 = new System.Windows.Forms.Label();
            this.btnPrintColor4 = new System.Windows.Forms.Button();
            this.btnDispColor4 = new System.Windows.Forms.Button();
            this.txtColor4 = new System.Windows.Forms.TextBox();
            this.lblColor4 = new System.Windows.Forms.Label();
            this.btnPrintColor3 = new System.Windows.Forms.Button();
            this.btnDispColor3 = new System.Windows.Forms.Button();
            this.txtColor3 = new System.Windows.Forms.TextBox();
            this.lblColor3 = new System.Windows.Forms.Label();
            this.btnPrintColor2 = new System.Windows.Forms.Button();
            this.btnDispColor2 = new System.Windows.Forms.Button();
            this.txtColor2 = new System.Windows.Forms.TextBox();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblPrint = new System.Windows.Forms.Label();
            this.lblDisp = new System.Windows.Forms.Label();
            this.btnPrintColor1 = new System.Windows.Forms.Button();
            this.btnDispColor1 = new System.Windows.Forms.Button();
            this.txtColor1 = new System.Windows.Forms.TextBox();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.labelAddress = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(175, 303);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCalcel
            // 
            this.btnCalcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalcel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCalcel.Location = new System.Drawing.Point(256, 303);
            this.btnCalcel.Name = "btnCalcel";
            this.btnCalcel.Size = new System.Drawing.Size(75, 23);
            this.btnCalcel.TabIndex = 2;
            this.btnCalcel.Text = "キャンセル";
            this.btnCalcel.UseVisualStyleBackColor = true;
            this.btnCalcel.Click += new System.EventHandler(this.btnCalcel_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(319, 285);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textBoxPassword);
            this.tabPage1.Controls.Add(this.textBoxUsername);
            this.tabPage1.Controls.Add(this.labelPassword);
            this.tabPage1.Controls.Add(this.labelUsername);
            this.tabPage1.Controls.Add(this.textBoxAddress);
            this.tabPage1.Controls.Add(this.labelAddress);
            this.tabPage1.Controls.Add(this.chkBoxBroadBand);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(311, 259);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "ネットワーク";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chkBoxBroadBand
            // 
            this.chkBoxBroadBand.AutoSize = true;
            this.chkBoxBroadBand.Location = new System.Drawing.Point(6, 237);
            this.chkBoxBroadBand.Name = "chkBoxBroadBand";
            this.chkBoxBroadBand.Size = new System.Drawing.Size(162, 16);
            this.chkBoxBroadBand.TabIndex = 0;
            this.chkBoxBroadBand.Text = "常時接続向け機能を使う(&B)";
            this.chkBoxBroadBand.UseVisualStyleBackColor = true;
            this.chkBoxBroadBand.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblComment);
            this.tabPage2.Controls.Add(this.btnPrintColor9);
            this.tabPage2.Controls.Add(this.btnDispColor9);
            this.tabPage2.Controls.Add(this.txtColor9);
            this.tabPage2.Controls.Add(this.lblColor9);
            this.tabPage2.Controls.Add(this.btnPrintColor8);
            this.tabPage2.Controls.Add(this.btnDispColor8);
            this.tabPage2.Controls.Add(this.txtColor8);
            this.tabPage2.Controls.Add(this.lblColor8);
            this.tabPage2.Controls.Add(this.btnPrintColor7);
            this.tabPage2.Controls.Add(this.btnDispColor7);
            this.tabPage2.Controls.Add(this.txtColor7);
            this.tabPage2.Controls.Add(this.lblColor7);
            this.tabPage2.Controls.Add(this.btnPrintColor6);
            this.tabPage2.Controls.Add(this.btnDispColor6);
            this.tabPage2.Controls.Add(this.txtColor6);
            this.tabPage2.Controls.Add(this.lblColor6);
            this.tabPage2.Controls.Add(this.btnPrintColor5);
            this.tabPage2.Controls.Add(this.btnDispColor5);
            this.tabPage2.Controls.Add(this.txtColor5);
            this.tabPage2.Controls.Add(this.lblColor5);
            this.tabPage2.Controls.Add(this.btnPrintColor4);
            this.tabPage2.Controls.Add(this.btnDispColor4);
            this.tabPage2.Controls.Add(this.txtColor4);
            this.tabPage2.Controls.Add(this.lblColor4);
            this.tabPage2.Controls.Add(this.btnPrintColor3);
            this.tabPage2.Controls.Add(this.btnDispColor3);
            this.tabPage2.Controls.Add(this.txtColor3);
            this.tabPage2.Controls.Add(this.lblColor3);
            this.tabPage2.Controls.Add(this.btnPrintColor2);
            this.tabPage2.Controls.Add(this.btnDispColor2);
            this.tabPage2.Controls.Add(this.txtColor2);
            this.tabPage2.Controls.Add(this.lblColor2);
            this.tabPage2.Controls.Add(this.lblPrint);
            this.tabPage2.Controls.Add(this.lblDisp);
            this.tabPage2.Controls.Add(this.btnPrintColor1);
            this.tabPage2.Controls.Add(this.btnDispColor1);
            this.tabPage2.Controls.Add(this.txtColor1);
            this.tabPage2.Controls.Add(this.lblColor1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(311, 259);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "色設定";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(132, 12);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(41, 12);
            this.lblComment.TabIndex = 2;
            this.lblComment.Text = "色説明";
            // 
            // btnPrintColor9
            // 
            this.btnPrintColor9.Location = new System.Drawing.Point(94, 227);
            this.btnPrintColor9.Name = "btnPrintColor9";
            this.btnPrintColor9.Size = new System.Drawing.Size(23, 23);
            this.btnPrintColor9.TabIndex = 37;
            this.btnPrintColor9.UseVisualStyleBackColor = true;
            this.btnPrintColor9.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnDispColor9
            // 
            this.btnDispColor9.Location = new System.Drawing.Point(47, 227);
            this.btnDispColor9.Name = "btnDispColor9";
            this.btnDispColor9.Size = new System.Drawing.Size(23, 23);
            this.btnDispColor9.TabIndex = 36;
            this.btnDispColor9.UseVisualStyleBackColor = true;
            this.btnDispColor9.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor9
            // 
            this.txtColor9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColor9.Location = new System.Drawing.Point(132, 229);
            this.txtColor9.Name = "txtColor9";
            this.txtColor9.Size = new System.Drawing.Size(166, 19);
            this.txtColor9.TabIndex = 38;
            // 
            // lblColor9
            // 
            this.lblColor9.AutoSize = true;
            this.lblColor9.Location = new System.Drawing.Point(9, 232);
            this.lblColor9.Name = "lblColor9";
            this.lblColor9.Size = new System.Drawing.Size(23, 12);
            this.lblColor9.TabIndex = 34;
            this.lblColor9.Text = "色9";
            // 
            // btnPrintColor8
            // 
            this.btnPrintColor8.Location = new System.Drawing.Point(94, 202);
            this.btnPrintColor8.Name = "btnPrintColor8";
            this.btnPrintColor8.Size = new System.Drawing.Size(23, 23);
            this.btnPrintColor8.TabIndex = 33;
            this.btnPrintColor8.UseVisualStyleBackColor = true;
            this.btnPrintColor8.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnDispColor8
            // 
            this.btnDispColor8.Location = new System.Drawing.Point(47, 202);
            this.btnDispColor8.Name = "btnDispColor8";
            this.btnDispColor8.Size = new System.Drawing.Size(23, 23);
            this.btnDispColor8.TabIndex = 32;
            this.btnDispColor8.UseVisualStyleBackColor = true;
            this.btnDispColor8.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor8
            // 
            this.txtColor8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColor8.Location = new System.Drawing.Point(132, 204);
            this.txtColor8.Name = "txtColor8";
            this.txtColor8.Size = new System.Drawing.Size(166, 19);
            this.txtColor8.TabIndex = 34;
            // 
            // lblColor8
            // 
            this.lblColor8.AutoSize = true;
            this.lblColor8.Location = new System.Drawing.Point(9, 207);
            this.lblColor8.Name = "lblColor8";
            this.lblColor8.Size = new System.Drawing.Size(23, 12);
            this.lblColor8.TabIndex = 30;
            this.lblColor8.Text = "色8";
            // 
            // btnPrintColor7
            // 
            this.btnPrintColor7.Location = new System.Drawing.Point(94, 177);
            this.btnPrintColor7.Name = "btnPrintColor7";
            this.btnPrintColor7.Size = new System.Drawing.Size(23, 23);
            this.btnPrintColor7.TabIndex = 29;
            this.btnPrintColor7.UseVisualStyleBackColor = true;
            this.btnPrintColor7.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnDispColor7
            // 
            this.btnDispColor7.Location = new System.Drawing.Point(47, 177);
            this.btnDispColor7.Name = "btnDispColor7";
            this.btnDispColor7.Size = new System.Drawing.Size(23, 23);
            this.btnDispColor7.TabIndex = 28;
            this.btnDispColor7.UseVisualStyleBackColor = true;
            this.btnDispColor7.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor7
            // 
            this.txtColor7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColor7.Location = new System.Drawing.Point(132, 179);
            this.txtColor7.Name = "txtColor7";
            this.txtColor7.Size = new System.Drawing.Size(166, 19);
            this.txtColor7.TabIndex = 30;
            // 
            // lblColor7
            // 
            this.lblColor7.AutoSize = true;
            this.lblColor7.Location = new System.Drawing.Point(9, 182);
            this.lblColor7.Name = "lblColor7";
            this.lblColor7.Size = new System.Drawing.Size(23, 12);
            this.lblColor7.TabIndex = 26;
            this.lblColor7.Text = "色7";
            // 
            // btnPrintColor6
            // 
            this.btnPrintColor6.Location = new System.Drawing.Point(94, 152);
            this.btnPrintColor6.Name = "btnPrintColor6";
            this.btnPrintColor6.Size = new System.Drawing.Size(23, 23);
            this.btnPrintColor6.TabIndex = 25;
            this.btnPrintColor6.UseVisualStyleBackColor = true;
            this.btnPrintColor6.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnDispColor6
            // 
            this.btnDispColor6.Location = new System.Drawing.Point(47, 152);
            this.btnDispColor6.Name = "btnDispColor6";
            this.btnDispColor6.Size = new System.Drawing.Size(23, 23);
            this.btnDispColor6.TabIndex = 24;
            this.btnDispColor6.UseVisualStyleBackColor = true;
            this.btnDispColor6.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor6
            // 
            this.txtColor6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColor6.Location = new System.Drawing.Point(132, 154);
            this.txtColor6.Name = "txtColor6";
            this.txtColor6.Size = new System.Drawing.Size(166, 19);
            this.txtColor6.TabIndex = 26;
            // 
            // lblColor6
            // 
            this.lblColor6.AutoSize = true;
            this.lblColor6.Location = new System.Drawing.Point(9, 157);
            this.lblColor6.Name = "lblColor6";
            this.lblColor6.Size = new System.Drawing.Size(23, 12);
            this.lblColor6.TabIndex = 22;
            this.lblColor6.Text = "色6";
            // 
            // btnPrintColor5
            // 
            this.btnPrintColor5.Location = new System.Drawing.Point(94, 127);
            this.btnPrintColor5.Name = "btnPrintColor5";
            this.btnPrintColor5.Size = new System.Drawing.Size(23, 23);
            this.btnPrintColor5.TabIndex = 21;
            this.btnPrintColor5.UseVisualStyleBackColor = true;
            this.btnPrintColor5.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnDispColor5
            // 
            this.btnDispColor5.Location = new System.Drawing.Point(47, 127);
            this.btnDispColor5.Name = "btnDispColor5";
            this.btnDispColor5.Size = new System.Drawing.Size(23, 23);
            this.btnDispColor5.TabIndex = 20;
            this.btnDispColor5.UseVisualStyleBackColor = true;
            this.btnDispColor5.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor5
            // 
            this.txtColor5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColor5.Location = new System.Drawing.Point(132, 129);
            this.txtColor5.Name = "txtColor5";
            this.txtColor5.Size = new System.Drawing.Size(166, 19);
            this.txtColor5.TabIndex = 22;
            // 
            // lblColor5
            // 
            this.lblColor5.AutoSize = true;
            this.lblColor5.Location = new System.Drawing.Point(9, 132);
            this.lblColor5.Name = "lblColor5";
            this.lblColor5.Size = new System.Drawing.Size(23, 12);
            this.lblColor5.TabIndex = 18;
            this.lblColor5.Text = "色5";
            // 
            // btnPrintColor4
            // 
            this.btnPrintColor4.Location = new System.Drawing.Point(94, 102);
            this.btnPrintColor4.Name = "btnPrintColor4";
            this.btnPrintColor4.Size = new System.Drawing.Size(23, 23);
            this.btnPrintColor4.TabIndex = 17;
            this.btnPrintColor4.UseVisualStyleBackColor = true;
            this.btnPrintColor4.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnDispColor4
            // 
            this.btnDispColor4.Location = new System.Drawing.Point(47, 102);
            this.btnDispColor4.Name = "btnDispColor4";
            this.btnDispColor4.Size = new System.Drawing.Size(23, 23);
            this.btnDispColor4.TabIndex = 16;
            this.btnDispColor4.UseVisualStyleBackColor = true;
            this.btnDispColor4.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor4
            // 
            this.txtColor4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColor4.Location = new System.Drawing.Point(132, 104);
            this.txtColor4.Name = "txtColor4";
            this.txtColor4.Size = new System.Drawing.Size(166, 19);
            this.txtColor4.TabIndex = 18;
            // 
            // lblColor4
            // 
            this.lblColor4.AutoSize = true;
            this.lblColor4.Location = new System.Drawing.Point(9, 107);
            this.lblColor4.Name = "lblColor4";
            this.lblColor4.Size = new System.Drawing.Size(23, 12);
            this.lblColor4.TabIndex = 12;
            this.lblColor4.Text = "色4";
            // 
            // btnPrintColor3
            // 
            this.btnPrintColor3.Location = new System.Drawing.Point(94, 77);
            this.btnPrintColor3.Name = "btnPrintColor3";
            this.btnPrintColor3.Size = new System.Drawing.Size(23, 23);
            this.btnPrintColor3.TabIndex = 13;
            this.btnPrintColor3.UseVisualStyleBackColor = true;
            this.btnPrintColor3.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnDispColor3
            // 
            this.btnDispColor3.Location = new System.Drawing.Point(47, 77);
            this.btnDispColor3.Name = "btnDispColor3";
            this.btnDispColor3.Size = new System.Drawing.Size(23, 23);
            this.btnDispColor3.TabIndex = 12;
            this.btnDispColor3.UseVisualStyleBackColor = true;
            this.btnDispColor3.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor3
            // 
            this.txtColor3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColor3.Location = new System.Drawing.Point(132, 79);
            this.txtColor3.Name = "txtColor3";
            this.txtColor3.Size = new System.Drawing.Size(166, 19);
            this.txtColor3.TabIndex = 14;
            // 
            // lblColor3
            // 
            this.lblColor3.AutoSize = true;
            this.lblColor3.Location = new System.Drawing.Point(9, 82);
            this.lblColor3.Name = "lblColor3";
            this.lblColor3.Size = new System.Drawing.Size(23, 12);
            this.lblColor3.TabIndex = 11;
            this.lblColor3.Text = "色3";
            // 
            // btnPrintColor2
            // 
            this.btnPrintColor2.Location = new System.Drawing.Point(94, 52);
            this.btnPrintColor2.Name = "btnPrintColor2";
            this.btnPrintColor2.Size = new System.Drawing.Size(23, 23);
            this.btnPrintColor2.TabIndex = 9;
            this.btnPrintColor2.UseVisualStyleBackColor = true;
            this.btnPrintColor2.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnDispColor2
            // 
            this.btnDispColor2.Location = new System.Drawing.Point(47, 52);
            this.btnDispColor2.Name = "btnDispColor2";
            this.btnDispColor2.Size = new System.Drawing.Size(23, 23);
            this.btnDispColor2.TabIndex = 8;
            this.btnDispColor2.UseVisualStyleBackColor = true;
            this.btnDispColor2.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor2
            // 
            this.txtColor2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColor2.Location = new System.Drawing.Point(132, 54);
            this.txtColor2.Name = "txtColor2";
            this.txtColor2.Size = new System.Drawing.Size(166, 19);
            this.txtColor2.TabIndex = 10;
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(9, 57);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(23, 12);
            this.lblColor2.TabIndex = 5;
            this.lblColor2.Text = "色2";
            // 
            // lblPrint
            // 
            this.lblPrint.AutoSize = true;
            this.lblPrint.Location = new System.Drawing.Point(85, 12);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(41, 12);
            this.lblPrint.TabIndex = 1;
            this.lblPrint.Text = "印刷色";
            // 
            // lblDisp
            // 
            this.lblDisp.AutoSize = true;
            this.lblDisp.Location = new System.Drawing.Point(38, 12);
            this.lblDisp.Name = "lblDisp";
            this.lblDisp.Size = new System.Drawing.Size(41, 12);
            this.lblDisp.TabIndex = 0;
            this.lblDisp.Text = "表示色";
            // 
            // btnPrintColor1
            // 
            this.btnPrintColor1.Location = new System.Drawing.Point(94, 27);
            this.btnPrintColor1.Name = "btnPrintColor1";
            this.btnPrintColor1.Size = new System.Drawing.Size(23, 23);
            this.btnPrintColor1.TabIndex = 3;
            this.btnPrintColor1.UseVisualStyleBackColor = true;
            this.btnPrintColor1.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnDispColor1
            // 
            this.btnDispColor1.BackColor = System.Drawing.Color.Transparent;
            this.btnDispColor1.Location = new System.Drawing.Point(47, 27);
            this.btnDispColor1.Name = "btnDispColor1";
            this.btnDispColor1.Size = new System.Drawing.Size(23, 23);
            this.btnDispColor1.TabIndex = 2;
            this.btnDispColor1.UseVisualStyleBackColor = false;
            this.btnDispColor1.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor1
            // 
            this.txtColor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColor1.Location = new System.Drawing.Point(132, 29);
            this.txtColor1.Name = "txtColor1";
            this.txtColor1.Size = new System.Drawing.Size(166, 19);
            this.txtColor1.TabIndex = 4;
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(9, 32);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(23, 12);
            this.lblColor1.TabIndex = 3;
            this.lblColor1.Text = "色1";
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new System.Drawing.Point(6, 11);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(93, 12);
            this.labelAddress.TabIndex = 1;
            this.labelAddress.Text = "接続先アドレス(&A)";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(6, 56);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(62, 12);
            this.labelUsername.TabIndex = 3;
            this.labelUsername.Text = "ユーザID(&U)";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(158, 56);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(67, 12);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "パスワード(&P)";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::TalteLix.TalteLixGUI.Properties.Settings.Default, "PostPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxPassword.Location = new System.Drawing.Point(169, 71);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(120, 19);
            this.textBoxPassword.TabIndex = 6;
            this.textBoxPassword.Text = global::TalteLix.TalteLixGUI.Properties.Settings.Default.PostPassword;
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUsername.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::TalteLix.TalteLixGUI.Properties.Settings.Default, "PostUsername", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxUsername.Location = new System.Drawing.Point(16, 71);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(120, 19);
            this.textBoxUsername.TabIndex = 5;
            this.textBoxUsername.Text = global::TalteLix.TalteLixGUI.Properties.Settings.Default.PostUsername;
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::TalteLix.TalteLixGUI.Properties.Settings.Default, "PostAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxAddress.Location = new System.Drawing.Point(16, 26);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(289, 19);
            this.textBoxAddress.TabIndex = 2;
            this.textBoxAddress.Text = global::TalteLix.TalteLixGUI.Properties.Settings.Default.PostAddress;
            // 
            // FormSetup
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCalcel;
            this.ClientSize = new System.Drawing.Size(343, 338);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnCalcel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormSetup";
            this.ShowIcon = false;
            this.Text = "設定";
            this.Shown += new System.EventHandler(this.FormSetup_Shown);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
