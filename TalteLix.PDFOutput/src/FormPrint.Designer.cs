namespace TalteLix.PDFOutput {
    /// <summary>
    /// PDF出力　PDF出力フォーム
    /// </summary>
    public partial class FormPrint : System.Windows.Forms.Form {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TalteLix.PDFOutput.FormPrint));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.chkBoxBlockBreak = new System.Windows.Forms.CheckBox();
            this.grpBoxSort = new System.Windows.Forms.GroupBox();
            this.rdoBtnMappos = new System.Windows.Forms.RadioButton();
            this.rdoBtnColor = new System.Windows.Forms.RadioButton();
            this.rdoBtnName = new System.Windows.Forms.RadioButton();
            this.rdoBtnBlock = new System.Windows.Forms.RadioButton();
            this.rdoBtnCheckList = new System.Windows.Forms.RadioButton();
            this.listViewCheckColor = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemNameEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemColorChange = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListState = new System.Windows.Forms.ImageList(this.components);
            this.lblLineUnit = new System.Windows.Forms.Label();
            this.lblCheckColor = new System.Windows.Forms.Label();
            this.grpBoxPageAlign = new System.Windows.Forms.GroupBox();
            this.rdoPageAlign3 = new System.Windows.Forms.RadioButton();
            this.rdoPageAlign1 = new System.Windows.Forms.RadioButton();
            this.rdoPageAlign5 = new System.Windows.Forms.RadioButton();
            this.rdoPageAlign9 = new System.Windows.Forms.RadioButton();
            this.rdoPageAlign4 = new System.Windows.Forms.RadioButton();
            this.rdoPageAlign7 = new System.Windows.Forms.RadioButton();
            this.rdoPageAlign6 = new System.Windows.Forms.RadioButton();
            this.rdoPageAlign2 = new System.Windows.Forms.RadioButton();
            this.rdoPageAlign8 = new System.Windows.Forms.RadioButton();
            this.lblDay = new System.Windows.Forms.Label();
            this.listBoxDay = new System.Windows.Forms.CheckedListBox();
            this.lblLine = new System.Windows.Forms.Label();
            this.lblArea = new System.Windows.Forms.Label();
            this.listBoxBlock = new System.Windows.Forms.CheckedListBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.grpBoxOutType = new System.Windows.Forms.GroupBox();
            this.rdoBtnTypeMap = new System.Windows.Forms.RadioButton();
            this.rdoBtnTypeBlankMap = new System.Windows.Forms.RadioButton();
            this.btnPreview = new System.Windows.Forms.Button();
            this.cBoxCheckList = new System.Windows.Forms.ComboBox();
            this.lblCheckList = new System.Windows.Forms.Label();
            this.btnCheckList = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pnlMapOption = new System.Windows.Forms.Panel();
            this.cBoxCutSize = new System.Windows.Forms.ComboBox();
            this.lblCutSize = new System.Windows.Forms.Label();
            this.chkBoxColorBreak = new System.Windows.Forms.CheckBox();
            this.btnFontSelect = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.btnCustomize = new System.Windows.Forms.Button();
            this.chkBoxEquality = new System.Windows.Forms.CheckBox();
            this.chkBoxListCirclePaint = new System.Windows.Forms.CheckBox();
            this.ChkBoxInnerName = new System.Windows.Forms.CheckBox();
            this.txtLine = new System.Windows.Forms.NumericUpDown();
            this.chkBoxColorNotes = new System.Windows.Forms.CheckBox();
            this.grpBoxSort.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.grpBoxPageAlign.SuspendLayout();
            this.grpBoxOutType.SuspendLayout();
            this.pnlMapOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(494, 397);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "閉じる(&X)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Location = new System.Drawing.Point(399, 397);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(75, 23);
            this.btnExecute.TabIndex = 15;
            this.btnExecute.Text = "出力(&E)";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // chkBoxBlockBreak
            // 
            this.chkBoxBlockBreak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkBoxBlockBreak.AutoSize = true;
            this.chkBoxBlockBreak.Enabled = false;
            this.chkBoxBlockBreak.Location = new System.Drawing.Point(109, 233);
            this.chkBoxBlockBreak.Name = "chkBoxBlockBreak";
            this.chkBoxBlockBreak.Size = new System.Drawing.Size(142, 16);
            this.chkBoxBlockBreak.TabIndex = 10;
            this.chkBoxBlockBreak.Text = "ブロックごとに改ページ(&M)";
            this.chkBoxBlockBreak.UseVisualStyleBackColor = true;
            // 
            // grpBoxSort
            // 
            this.grpBoxSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpBoxSort.Controls.Add(this.rdoBtnMappos);
            this.grpBoxSort.Controls.Add(this.rdoBtnColor);
            this.grpBoxSort.Controls.Add(this.rdoBtnName);
            this.grpBoxSort.Controls.Add(this.rdoBtnBlock);
            this.grpBoxSort.Controls.Add(this.rdoBtnCheckList);
            this.grpBoxSort.Location = new System.Drawing.Point(0, 224);
            this.grpBoxSort.Name = "grpBoxSort";
            this.grpBoxSort.Size = new System.Drawing.Size(103, 110);
            this.grpBoxSort.TabIndex = 9;
            this.grpBoxSort.TabStop = false;
            this.grpBoxSort.Text = "サークル順序(&S)";
            // 
            // rdoBtnMappos
            // 
            this.rdoBtnMappos.AutoSize = true;
            this.rdoBtnMappos.Location = new System.Drawing.Point(7, 90);
            this.rdoBtnMappos.Name = "rdoBtnMappos";
            this.rdoBtnMappos.Size = new System.Drawing.Size(83, 16);
            this.rdoBtnMappos.TabIndex = 46;
            this.rdoBtnMappos.Tag = "5";
            this.rdoBtnMappos.Text = "配置座標順";
            this.rdoBtnMappos.UseVisualStyleBackColor = true;
            this.rdoBtnMappos.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoBtnColor
            // 
            this.rdoBtnColor.AutoSize = true;
            this.rdoBtnColor.Location = new System.Drawing.Point(7, 72);
            this.rdoBtnColor.Name = "rdoBtnColor";
            this.rdoBtnColor.Size = new System.Drawing.Size(78, 16);
            this.rdoBtnColor.TabIndex = 45;
            this.rdoBtnColor.Tag = "4";
            this.rdoBtnColor.Text = "チェック色順";
            this.rdoBtnColor.UseVisualStyleBackColor = true;
            this.rdoBtnColor.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoBtnName
            // 
            this.rdoBtnName.AutoSize = true;
            this.rdoBtnName.Location = new System.Drawing.Point(7, 54);
            this.rdoBtnName.Name = "rdoBtnName";
            this.rdoBtnName.Size = new System.Drawing.Size(85, 16);
            this.rdoBtnName.TabIndex = 44;
            this.rdoBtnName.Tag = "3";
            this.rdoBtnName.Text = "サークル名順";
            this.rdoBtnName.UseVisualStyleBackColor = true;
            this.rdoBtnName.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoBtnBlock
            // 
            this.rdoBtnBlock.AutoSize = true;
            this.rdoBtnBlock.Location = new System.Drawing.Point(7, 36);
            this.rdoBtnBlock.Name = "rdoBtnBlock";
            this.rdoBtnBlock.Size = new System.Drawing.Size(91, 16);
            this.rdoBtnBlock.TabIndex = 43;
            this.rdoBtnBlock.Tag = "2";
            this.rdoBtnBlock.Text = "配置(場所)順";
            this.rdoBtnBlock.UseVisualStyleBackColor = true;
            this.rdoBtnBlock.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoBtnCheckList
            // 
            this.rdoBtnCheckList.AutoSize = true;
            this.rdoBtnCheckList.Checked = true;
            this.rdoBtnCheckList.Location = new System.Drawing.Point(7, 17);
            this.rdoBtnCheckList.Name = "rdoBtnCheckList";
            this.rdoBtnCheckList.Size = new System.Drawing.Size(90, 16);
            this.rdoBtnCheckList.TabIndex = 42;
            this.rdoBtnCheckList.TabStop = true;
            this.rdoBtnCheckList.Tag = "1";
            this.rdoBtnCheckList.Text = "チェックリスト順";
            this.rdoBtnCheckList.UseVisualStyleBackColor = true;
            this.rdoBtnCheckList.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // listViewCheckColor
            // 
            this.listViewCheckColor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCheckColor.CheckBoxes = true;
            this.listViewCheckColor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewCheckColor.ContextMenuStrip = this.contextMenuStrip;
            this.listViewCheckColor.FullRowSelect = true;
            this.listViewCheckColor.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCheckColor.HideSelection = false;
            this.listViewCheckColor.LabelEdit = true;
            this.listViewCheckColor.Location = new System.Drawing.Point(0, 15);
            this.listViewCheckColor.MultiSelect = false;
            this.listViewCheckColor.Name = "listViewCheckColor";
            this.listViewCheckColor.ShowGroups = false;
            this.listViewCheckColor.Size = new System.Drawing.Size(197, 203);
            this.listViewCheckColor.SmallImageList = this.imageListState;
            this.listViewCheckColor.TabIndex = 0;
            this.listViewCheckColor.UseCompatibleStateImageBehavior = false;
            this.listViewCheckColor.View = System.Windows.Forms.View.Details;
            this.listViewCheckColor.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewCheckColor_AfterLabelEdit);
            this.listViewCheckColor.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewCheckColor_BeforeLabelEdit);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "画面/印刷色";
            this.columnHeader1.Width = 192;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemNameEdit,
            this.MenuItemColorChange});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(167, 48);
            this.contextMenuStrip.Opened += new System.EventHandler(this.contextMenuStrip_Opened);
            // 
            // MenuItemNameEdit
            // 
            this.MenuItemNameEdit.Name = "MenuItemNameEdit";
            this.MenuItemNameEdit.Size = new System.Drawing.Size(166, 22);
            this.MenuItemNameEdit.Text = "名前を編集(&E)";
            this.MenuItemNameEdit.Click += new System.EventHandler(this.MenuItemNameEdit_Click);
            // 
            // MenuItemColorChange
            // 
            this.MenuItemColorChange.Name = "MenuItemColorChange";
            this.MenuItemColorChange.Size = new System.Drawing.Size(166, 22);
            this.MenuItemColorChange.Text = "印刷色を編集(&C)";
            this.MenuItemColorChange.Click += new System.EventHandler(this.MenuItemColorChange_Click);
            // 
            // imageListState
            // 
            this.imageListState.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListState.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListState.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblLineUnit
            // 
            this.lblLineUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLineUnit.AutoSize = true;
            this.lblLineUnit.Location = new System.Drawing.Point(326, 152);
            this.lblLineUnit.Name = "lblLineUnit";
            this.lblLineUnit.Size = new System.Drawing.Size(41, 12);
            this.lblLineUnit.TabIndex = 8;
            this.lblLineUnit.Text = "ポイント";
            // 
            // lblCheckColor
            // 
            this.lblCheckColor.AutoSize = true;
            this.lblCheckColor.Location = new System.Drawing.Point(-2, 0);
            this.lblCheckColor.Name = "lblCheckColor";
            this.lblCheckColor.Size = new System.Drawing.Size(113, 12);
            this.lblCheckColor.TabIndex = 0;
            this.lblCheckColor.Text = "出力対象チェック色(&M)";
            // 
            // grpBoxPageAlign
            // 
            this.grpBoxPageAlign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpBoxPageAlign.Controls.Add(this.rdoPageAlign3);
            this.grpBoxPageAlign.Controls.Add(this.rdoPageAlign1);
            this.grpBoxPageAlign.Controls.Add(this.rdoPageAlign5);
            this.grpBoxPageAlign.Controls.Add(this.rdoPageAlign9);
            this.grpBoxPageAlign.Controls.Add(this.rdoPageAlign4);
            this.grpBoxPageAlign.Controls.Add(this.rdoPageAlign7);
            this.grpBoxPageAlign.Controls.Add(this.rdoPageAlign6);
            this.grpBoxPageAlign.Controls.Add(this.rdoPageAlign2);
            this.grpBoxPageAlign.Controls.Add(this.rdoPageAlign8);
            this.grpBoxPageAlign.Location = new System.Drawing.Point(22, 310);
            this.grpBoxPageAlign.Name = "grpBoxPageAlign";
            this.grpBoxPageAlign.Size = new System.Drawing.Size(151, 110);
            this.grpBoxPageAlign.TabIndex = 12;
            this.grpBoxPageAlign.TabStop = false;
            this.grpBoxPageAlign.Text = "マップ配置(&A)";
            // 
            // rdoPageAlign3
            // 
            this.rdoPageAlign3.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPageAlign3.Location = new System.Drawing.Point(118, 74);
            this.rdoPageAlign3.Name = "rdoPageAlign3";
            this.rdoPageAlign3.Size = new System.Drawing.Size(27, 22);
            this.rdoPageAlign3.TabIndex = 25;
            this.rdoPageAlign3.Tag = "3";
            this.rdoPageAlign3.Text = "　";
            this.rdoPageAlign3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPageAlign3.UseVisualStyleBackColor = true;
            this.rdoPageAlign3.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoPageAlign1
            // 
            this.rdoPageAlign1.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPageAlign1.Location = new System.Drawing.Point(7, 74);
            this.rdoPageAlign1.Name = "rdoPageAlign1";
            this.rdoPageAlign1.Size = new System.Drawing.Size(27, 22);
            this.rdoPageAlign1.TabIndex = 23;
            this.rdoPageAlign1.Tag = "1";
            this.rdoPageAlign1.Text = "　";
            this.rdoPageAlign1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPageAlign1.UseVisualStyleBackColor = true;
            this.rdoPageAlign1.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoPageAlign5
            // 
            this.rdoPageAlign5.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPageAlign5.Checked = true;
            this.rdoPageAlign5.Location = new System.Drawing.Point(40, 46);
            this.rdoPageAlign5.Name = "rdoPageAlign5";
            this.rdoPageAlign5.Size = new System.Drawing.Size(72, 24);
            this.rdoPageAlign5.TabIndex = 21;
            this.rdoPageAlign5.TabStop = true;
            this.rdoPageAlign5.Tag = "5";
            this.rdoPageAlign5.Text = "中";
            this.rdoPageAlign5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPageAlign5.UseVisualStyleBackColor = true;
            this.rdoPageAlign5.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoPageAlign9
            // 
            this.rdoPageAlign9.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPageAlign9.Location = new System.Drawing.Point(118, 18);
            this.rdoPageAlign9.Name = "rdoPageAlign9";
            this.rdoPageAlign9.Size = new System.Drawing.Size(27, 22);
            this.rdoPageAlign9.TabIndex = 19;
            this.rdoPageAlign9.Tag = "9";
            this.rdoPageAlign9.Text = "　";
            this.rdoPageAlign9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPageAlign9.UseVisualStyleBackColor = true;
            this.rdoPageAlign9.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoPageAlign4
            // 
            this.rdoPageAlign4.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPageAlign4.Location = new System.Drawing.Point(7, 46);
            this.rdoPageAlign4.Name = "rdoPageAlign4";
            this.rdoPageAlign4.Size = new System.Drawing.Size(27, 22);
            this.rdoPageAlign4.TabIndex = 20;
            this.rdoPageAlign4.Tag = "4";
            this.rdoPageAlign4.Text = "左";
            this.rdoPageAlign4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPageAlign4.UseVisualStyleBackColor = true;
            this.rdoPageAlign4.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoPageAlign7
            // 
            this.rdoPageAlign7.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPageAlign7.Location = new System.Drawing.Point(7, 18);
            this.rdoPageAlign7.Name = "rdoPageAlign7";
            this.rdoPageAlign7.Size = new System.Drawing.Size(27, 22);
            this.rdoPageAlign7.TabIndex = 17;
            this.rdoPageAlign7.Tag = "7";
            this.rdoPageAlign7.Text = "　";
            this.rdoPageAlign7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPageAlign7.UseVisualStyleBackColor = true;
            this.rdoPageAlign7.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoPageAlign6
            // 
            this.rdoPageAlign6.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPageAlign6.Location = new System.Drawing.Point(118, 46);
            this.rdoPageAlign6.Name = "rdoPageAlign6";
            this.rdoPageAlign6.Size = new System.Drawing.Size(27, 22);
            this.rdoPageAlign6.TabIndex = 22;
            this.rdoPageAlign6.Tag = "6";
            this.rdoPageAlign6.Text = "右";
            this.rdoPageAlign6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPageAlign6.UseVisualStyleBackColor = true;
            this.rdoPageAlign6.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoPageAlign2
            // 
            this.rdoPageAlign2.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPageAlign2.Location = new System.Drawing.Point(40, 74);
            this.rdoPageAlign2.Name = "rdoPageAlign2";
            this.rdoPageAlign2.Size = new System.Drawing.Size(72, 22);
            this.rdoPageAlign2.TabIndex = 24;
            this.rdoPageAlign2.Tag = "2";
            this.rdoPageAlign2.Text = "下";
            this.rdoPageAlign2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPageAlign2.UseVisualStyleBackColor = true;
            this.rdoPageAlign2.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // rdoPageAlign8
            // 
            this.rdoPageAlign8.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoPageAlign8.Location = new System.Drawing.Point(40, 18);
            this.rdoPageAlign8.Name = "rdoPageAlign8";
            this.rdoPageAlign8.Size = new System.Drawing.Size(72, 22);
            this.rdoPageAlign8.TabIndex = 18;
            this.rdoPageAlign8.Tag = "8";
            this.rdoPageAlign8.Text = "上";
            this.rdoPageAlign8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPageAlign8.UseVisualStyleBackColor = true;
            this.rdoPageAlign8.CheckedChanged += new System.EventHandler(this.groupRadio_Changed);
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Location = new System.Drawing.Point(37, 94);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(57, 12);
            this.lblDay.TabIndex = 8;
            this.lblDay.Text = "出力日(&D)";
            this.lblDay.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // listBoxDay
            // 
            this.listBoxDay.CheckOnClick = true;
            this.listBoxDay.FormattingEnabled = true;
            this.listBoxDay.Location = new System.Drawing.Point(98, 94);
            this.listBoxDay.Name = "listBoxDay";
            this.listBoxDay.Size = new System.Drawing.Size(75, 46);
            this.listBoxDay.TabIndex = 9;
            this.listBoxDay.SelectedIndexChanged += new System.EventHandler(this.executeCheck);
            // 
            // lblLine
            // 
            this.lblLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLine.AutoSize = true;
            this.lblLine.Location = new System.Drawing.Point(211, 152);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(55, 12);
            this.lblLine.TabIndex = 6;
            this.lblLine.Text = "支持線(&L)";
            this.lblLine.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblArea
            // 
            this.lblArea.AutoSize = true;
            this.lblArea.Location = new System.Drawing.Point(25, 146);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(69, 12);
            this.lblArea.TabIndex = 10;
            this.lblArea.Text = "対象範囲(&B)";
            this.lblArea.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // listBoxBlock
            // 
            this.listBoxBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxBlock.CheckOnClick = true;
            this.listBoxBlock.FormattingEnabled = true;
            this.listBoxBlock.Location = new System.Drawing.Point(98, 146);
            this.listBoxBlock.Name = "listBoxBlock";
            this.listBoxBlock.Size = new System.Drawing.Size(75, 158);
            this.listBoxBlock.TabIndex = 11;
            this.listBoxBlock.SelectedIndexChanged += new System.EventHandler(this.executeCheck);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatus.Location = new System.Drawing.Point(274, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(295, 16);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = " ";
            // 
            // grpBoxOutType
            // 
            this.grpBoxOutType.Controls.Add(this.rdoBtnTypeMap);
            this.grpBoxOutType.Controls.Add(this.rdoBtnTypeBlankMap);
            this.grpBoxOutType.Location = new System.Drawing.Point(12, 11);
            this.grpBoxOutType.Name = "grpBoxOutType";
            this.grpBoxOutType.Size = new System.Drawing.Size(82, 64);
            this.grpBoxOutType.TabIndex = 1;
            this.grpBoxOutType.TabStop = false;
            this.grpBoxOutType.Tag = "1";
            this.grpBoxOutType.Text = "出力内容(&T)";
            // 
            // rdoBtnTypeMap
            // 
            this.rdoBtnTypeMap.AutoSize = true;
            this.rdoBtnTypeMap.Location = new System.Drawing.Point(6, 40);
            this.rdoBtnTypeMap.Name = "rdoBtnTypeMap";
            this.rdoBtnTypeMap.Size = new System.Drawing.Size(48, 16);
            this.rdoBtnTypeMap.TabIndex = 6;
            this.rdoBtnTypeMap.Tag = "2";
            this.rdoBtnTypeMap.Text = "マップ";
            this.rdoBtnTypeMap.UseVisualStyleBackColor = true;
            this.rdoBtnTypeMap.CheckedChanged += new System.EventHandler(this.type_Changed);
            // 
            // rdoBtnTypeBlankMap
            // 
            this.rdoBtnTypeBlankMap.AutoSize = true;
            this.rdoBtnTypeBlankMap.Checked = true;
            this.rdoBtnTypeBlankMap.Location = new System.Drawing.Point(6, 18);
            this.rdoBtnTypeBlankMap.Name = "rdoBtnTypeBlankMap";
            this.rdoBtnTypeBlankMap.Size = new System.Drawing.Size(59, 16);
            this.rdoBtnTypeBlankMap.TabIndex = 5;
            this.rdoBtnTypeBlankMap.TabStop = true;
            this.rdoBtnTypeBlankMap.Tag = "1";
            this.rdoBtnTypeBlankMap.Text = "白地図";
            this.rdoBtnTypeBlankMap.UseVisualStyleBackColor = true;
            this.rdoBtnTypeBlankMap.CheckedChanged += new System.EventHandler(this.type_Changed);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(318, 397);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 14;
            this.btnPreview.Text = "プレビュー(&V)";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // cBoxCheckList
            // 
            this.cBoxCheckList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cBoxCheckList.FormattingEnabled = true;
            this.cBoxCheckList.Location = new System.Drawing.Point(182, 50);
            this.cBoxCheckList.Name = "cBoxCheckList";
            this.cBoxCheckList.Size = new System.Drawing.Size(322, 20);
            this.cBoxCheckList.TabIndex = 4;
            this.cBoxCheckList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cBoxCheckList_KeyUp);
            this.cBoxCheckList.TextChanged += new System.EventHandler(this.cBoxCheckList_TextChanged);
            // 
            // lblCheckList
            // 
            this.lblCheckList.AutoSize = true;
            this.lblCheckList.Location = new System.Drawing.Point(100, 53);
            this.lblCheckList.Name = "lblCheckList";
            this.lblCheckList.Size = new System.Drawing.Size(76, 12);
            this.lblCheckList.TabIndex = 3;
            this.lblCheckList.Text = "チェックリスト(&C)";
            this.lblCheckList.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCheckList.DoubleClick += new System.EventHandler(this.lblCheckList_DoubleClick);
            // 
            // btnCheckList
            // 
            this.btnCheckList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckList.Location = new System.Drawing.Point(510, 48);
            this.btnCheckList.Name = "btnCheckList";
            this.btnCheckList.Size = new System.Drawing.Size(59, 23);
            this.btnCheckList.TabIndex = 7;
            this.btnCheckList.Text = "参照(&O)...";
            this.btnCheckList.UseVisualStyleBackColor = true;
            this.btnCheckList.Click += new System.EventHandler(this.btnCheckList_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "PDF";
            this.saveFileDialog.Filter = "PDFファイル|*.pdf|全てのファイル|*.*";
            this.saveFileDialog.OverwritePrompt = false;
            this.saveFileDialog.Title = "PDFファイル保存";
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "CSV";
            this.openFileDialog.Filter = "チェックリストファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
            this.openFileDialog.Title = "チェックリストを開く";
            // 
            // pnlMapOption
            // 
            this.pnlMapOption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMapOption.Controls.Add(this.chkBoxEquality);
            this.pnlMapOption.Controls.Add(this.chkBoxListCirclePaint);
            this.pnlMapOption.Controls.Add(this.cBoxCutSize);
            this.pnlMapOption.Controls.Add(this.lblCutSize);
            this.pnlMapOption.Controls.Add(this.ChkBoxInnerName);
            this.pnlMapOption.Controls.Add(this.chkBoxColorBreak);
            this.pnlMapOption.Controls.Add(this.lblCheckColor);
            this.pnlMapOption.Controls.Add(this.txtLine);
            this.pnlMapOption.Controls.Add(this.listViewCheckColor);
            this.pnlMapOption.Controls.Add(this.grpBoxSort);
            this.pnlMapOption.Controls.Add(this.chkBoxColorNotes);
            this.pnlMapOption.Controls.Add(this.lblLine);
            this.pnlMapOption.Controls.Add(this.chkBoxBlockBreak);
            this.pnlMapOption.Controls.Add(this.lblLineUnit);
            this.pnlMapOption.Location = new System.Drawing.Point(191, 86);
            this.pnlMapOption.Name = "pnlMapOption";
            this.pnlMapOption.Size = new System.Drawing.Size(376, 334);
            this.pnlMapOption.TabIndex = 13;
            // 
            // cBoxCutSize
            // 
            this.cBoxCutSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cBoxCutSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxCutSize.FormattingEnabled = true;
            this.cBoxCutSize.Items.AddRange(new object[] {
            "A4:横:中サイズカット"});
            this.cBoxCutSize.Location = new System.Drawing.Point(213, 34);
            this.cBoxCutSize.Name = "cBoxCutSize";
            this.cBoxCutSize.Size = new System.Drawing.Size(148, 20);
            this.cBoxCutSize.TabIndex = 2;
            // 
            // lblCutSize
            // 
            this.lblCutSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCutSize.AutoSize = true;
            this.lblCutSize.Location = new System.Drawing.Point(211, 15);
            this.lblCutSize.Name = "lblCutSize";
            this.lblCutSize.Size = new System.Drawing.Size(68, 12);
            this.lblCutSize.TabIndex = 1;
            this.lblCutSize.Text = "カット出力(&K)";
            this.lblCutSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkBoxColorBreak
            // 
            this.chkBoxColorBreak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkBoxColorBreak.AutoSize = true;
            this.chkBoxColorBreak.Enabled = false;
            this.chkBoxColorBreak.Location = new System.Drawing.Point(109, 255);
            this.chkBoxColorBreak.Name = "chkBoxColorBreak";
            this.chkBoxColorBreak.Size = new System.Drawing.Size(151, 16);
            this.chkBoxColorBreak.TabIndex = 11;
            this.chkBoxColorBreak.Text = "チェック色ごとに改ページ(&R)";
            this.chkBoxColorBreak.UseVisualStyleBackColor = true;
            // 
            // btnFontSelect
            // 
            this.btnFontSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFontSelect.AutoSize = true;
            this.btnFontSelect.Location = new System.Drawing.Point(98, 24);
            this.btnFontSelect.Name = "btnFontSelect";
            this.btnFontSelect.Size = new System.Drawing.Size(104, 23);
            this.btnFontSelect.TabIndex = 2;
            this.btnFontSelect.Text = "フォントを指定(&F)...";
            this.btnFontSelect.UseVisualStyleBackColor = true;
            this.btnFontSelect.Click += new System.EventHandler(this.btnFontSelect_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "CD-ROMカタログの場所を指定してください。";
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // colorDialog
            // 
            this.colorDialog.FullOpen = true;
            // 
            // btnCustomize
            // 
            this.btnCustomize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCustomize.Location = new System.Drawing.Point(494, 368);
            this.btnCustomize.Name = "btnCustomize";
            this.btnCustomize.Size = new System.Drawing.Size(75, 23);
            this.btnCustomize.TabIndex = 16;
            this.btnCustomize.Text = "設定(&U)";
            this.btnCustomize.UseVisualStyleBackColor = true;
            this.btnCustomize.Click += new System.EventHandler(this.btnCustmize_Click);
            // 
            // chkBoxEquality
            // 
            this.chkBoxEquality.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkBoxEquality.AutoSize = true;
            this.chkBoxEquality.Location = new System.Drawing.Point(109, 277);
            this.chkBoxEquality.Name = "chkBoxEquality";
            this.chkBoxEquality.Size = new System.Drawing.Size(136, 16);
            this.chkBoxEquality.TabIndex = 12;
            this.chkBoxEquality.Text = "各ページの量を分散(&P)";
            this.chkBoxEquality.UseVisualStyleBackColor = true;
            // 
            // chkBoxListCirclePaint
            // 
            this.chkBoxListCirclePaint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBoxListCirclePaint.AutoSize = true;
            this.chkBoxListCirclePaint.Checked = global::TalteLix.PDFOutput.Properties.Settings.Default.ChkBoxListCirclePaint;
            this.chkBoxListCirclePaint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxListCirclePaint.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::TalteLix.PDFOutput.Properties.Settings.Default, "ChkBoxListCirclePaint", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkBoxListCirclePaint.Location = new System.Drawing.Point(213, 73);
            this.chkBoxListCirclePaint.Name = "chkBoxListCirclePaint";
            this.chkBoxListCirclePaint.Size = new System.Drawing.Size(153, 16);
            this.chkBoxListCirclePaint.TabIndex = 3;
            this.chkBoxListCirclePaint.Text = "頁内のサークルのみ塗る(&Z)";
            this.chkBoxListCirclePaint.UseVisualStyleBackColor = true;
            // 
            // ChkBoxInnerName
            // 
            this.ChkBoxInnerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkBoxInnerName.AutoSize = true;
            this.ChkBoxInnerName.Checked = global::TalteLix.PDFOutput.Properties.Settings.Default.ChkBoxInnerName;
            this.ChkBoxInnerName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBoxInnerName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::TalteLix.PDFOutput.Properties.Settings.Default, "ChkBoxInnerName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ChkBoxInnerName.Location = new System.Drawing.Point(213, 117);
            this.ChkBoxInnerName.Name = "ChkBoxInnerName";
            this.ChkBoxInnerName.Size = new System.Drawing.Size(148, 16);
            this.ChkBoxInnerName.TabIndex = 5;
            this.ChkBoxInnerName.Text = "チェック近くにサークル名(&N)";
            this.ChkBoxInnerName.UseVisualStyleBackColor = true;
            // 
            // txtLine
            // 
            this.txtLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLine.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::TalteLix.PDFOutput.Properties.Settings.Default, "TxtLine", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtLine.DecimalPlaces = 1;
            this.txtLine.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtLine.Location = new System.Drawing.Point(272, 150);
            this.txtLine.Name = "txtLine";
            this.txtLine.Size = new System.Drawing.Size(48, 19);
            this.txtLine.TabIndex = 7;
            this.txtLine.Value = global::TalteLix.PDFOutput.Properties.Settings.Default.TxtLine;
            // 
            // chkBoxColorNotes
            // 
            this.chkBoxColorNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBoxColorNotes.AutoSize = true;
            this.chkBoxColorNotes.Checked = global::TalteLix.PDFOutput.Properties.Settings.Default.ChkBoxColorNotes;
            this.chkBoxColorNotes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxColorNotes.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::TalteLix.PDFOutput.Properties.Settings.Default, "ChkBoxColorNotes", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkBoxColorNotes.Location = new System.Drawing.Point(213, 95);
            this.chkBoxColorNotes.Name = "chkBoxColorNotes";
            this.chkBoxColorNotes.Size = new System.Drawing.Size(107, 16);
            this.chkBoxColorNotes.TabIndex = 4;
            this.chkBoxColorNotes.Text = "チェック色凡例(&H)";
            this.chkBoxColorNotes.UseVisualStyleBackColor = true;
            // 
            // FormPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 432);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnFontSelect);
            this.Controls.Add(this.btnCustomize);
            this.Controls.Add(this.btnCheckList);
            this.Controls.Add(this.grpBoxOutType);
            this.Controls.Add(this.lblCheckList);
            this.Controls.Add(this.cBoxCheckList);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblArea);
            this.Controls.Add(this.listBoxBlock);
            this.Controls.Add(this.listBoxDay);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.grpBoxPageAlign);
            this.Controls.Add(this.pnlMapOption);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(284, 150);
            this.Name = "FormPrint";
            this.Text = "PDF出力";
            this.Load += new System.EventHandler(this.FormPrint_Load);
            this.Shown += new System.EventHandler(this.FormPrint_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPrint_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrint_FormClosing);
            this.grpBoxSort.ResumeLayout(false);
            this.grpBoxSort.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.grpBoxPageAlign.ResumeLayout(false);
            this.grpBoxOutType.ResumeLayout(false);
            this.grpBoxOutType.PerformLayout();
            this.pnlMapOption.ResumeLayout(false);
            this.pnlMapOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.CheckBox chkBoxBlockBreak;
        private System.Windows.Forms.GroupBox grpBoxSort;
        private System.Windows.Forms.RadioButton rdoBtnMappos;
        private System.Windows.Forms.RadioButton rdoBtnColor;
        private System.Windows.Forms.RadioButton rdoBtnName;
        private System.Windows.Forms.RadioButton rdoBtnBlock;
        private System.Windows.Forms.RadioButton rdoBtnCheckList;
        private System.Windows.Forms.ListView listViewCheckColor;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem MenuItemNameEdit;
        private System.Windows.Forms.ToolStripMenuItem MenuItemColorChange;
        private System.Windows.Forms.ImageList imageListState;
        private System.Windows.Forms.Label lblLineUnit;
        private System.Windows.Forms.Label lblCheckColor;
        private System.Windows.Forms.GroupBox grpBoxPageAlign;
        private System.Windows.Forms.RadioButton rdoPageAlign3;
        private System.Windows.Forms.RadioButton rdoPageAlign1;
        private System.Windows.Forms.RadioButton rdoPageAlign5;
        private System.Windows.Forms.RadioButton rdoPageAlign9;
        private System.Windows.Forms.RadioButton rdoPageAlign4;
        private System.Windows.Forms.RadioButton rdoPageAlign7;
        private System.Windows.Forms.RadioButton rdoPageAlign6;
        private System.Windows.Forms.RadioButton rdoPageAlign2;
        private System.Windows.Forms.RadioButton rdoPageAlign8;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.CheckedListBox listBoxDay;
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.CheckedListBox listBoxBlock;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.GroupBox grpBoxOutType;
        private System.Windows.Forms.RadioButton rdoBtnTypeMap;
        private System.Windows.Forms.RadioButton rdoBtnTypeBlankMap;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.ComboBox cBoxCheckList;
        private System.Windows.Forms.Label lblCheckList;
        private System.Windows.Forms.Button btnCheckList;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Panel pnlMapOption;
        private System.Windows.Forms.ComboBox cBoxCutSize;
        private System.Windows.Forms.Label lblCutSize;
        private System.Windows.Forms.CheckBox chkBoxColorBreak;
        private System.Windows.Forms.Button btnFontSelect;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Button btnCustomize;
        private System.Windows.Forms.CheckBox chkBoxEquality;
        private System.Windows.Forms.CheckBox chkBoxListCirclePaint;
        private System.Windows.Forms.CheckBox ChkBoxInnerName;
        private System.Windows.Forms.NumericUpDown txtLine;
        private System.Windows.Forms.CheckBox chkBoxColorNotes;
}
}
