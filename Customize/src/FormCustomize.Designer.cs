namespace Customize
{
	partial class FormCustomize
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomize));
			this.buttonEnter = new System.Windows.Forms.Button();
			this.listViewConfig = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.labelConfig = new System.Windows.Forms.Label();
			this.labelValue = new System.Windows.Forms.Label();
			this.textBoxString = new System.Windows.Forms.TextBox();
			this.checkBoxBool = new System.Windows.Forms.CheckBox();
			this.numUpDownNumber = new System.Windows.Forms.NumericUpDown();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.textBoxExplanation = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.buttonReset = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.btnPDFCircleHelp = new System.Windows.Forms.Button();
			this.btnPDFCirclePreview = new System.Windows.Forms.Button();
			this.labelPDFCircleContents = new System.Windows.Forms.Label();
			this.textBoxPDFCircleContents = new System.Windows.Forms.TextBox();
			this.textBoxPDFCircleHeader = new System.Windows.Forms.TextBox();
			this.labelPDFCircleHeader = new System.Windows.Forms.Label();
			this.numUpDownPDFCircleMaxLine = new System.Windows.Forms.NumericUpDown();
			this.labelPDFCircleMaxLine = new System.Windows.Forms.Label();
			this.labelPDFCircleFont = new System.Windows.Forms.Label();
			this.btnPDFCircleFont = new System.Windows.Forms.Button();
			this.listViewPDFCircle = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.cBoxCutSize = new System.Windows.Forms.ComboBox();
			this.labelCutSize = new System.Windows.Forms.Label();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownNumber)).BeginInit();
			this.groupBox.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownPDFCircleMaxLine)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonEnter
			// 
			this.buttonEnter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEnter.Location = new System.Drawing.Point(461, 403);
			this.buttonEnter.Name = "buttonEnter";
			this.buttonEnter.Size = new System.Drawing.Size(75, 23);
			this.buttonEnter.TabIndex = 8;
			this.buttonEnter.Text = "OK";
			this.buttonEnter.UseVisualStyleBackColor = true;
			this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
			// 
			// listViewConfig
			// 
			this.listViewConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewConfig.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.columnHeader1,
						this.columnHeader2,
						this.columnHeader3,
						this.columnHeader4});
			this.listViewConfig.FullRowSelect = true;
			this.listViewConfig.HideSelection = false;
			this.listViewConfig.Location = new System.Drawing.Point(3, 18);
			this.listViewConfig.MultiSelect = false;
			this.listViewConfig.Name = "listViewConfig";
			this.listViewConfig.Size = new System.Drawing.Size(504, 174);
			this.listViewConfig.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewConfig.TabIndex = 1;
			this.listViewConfig.UseCompatibleStateImageBehavior = false;
			this.listViewConfig.View = System.Windows.Forms.View.Details;
			this.listViewConfig.SelectedIndexChanged += new System.EventHandler(this.listViewConfig_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "設定項目";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "設定値";
			this.columnHeader2.Width = 160;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "変更後";
			this.columnHeader3.Width = 160;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "初期値";
			this.columnHeader4.Width = 160;
			// 
			// labelConfig
			// 
			this.labelConfig.AutoSize = true;
			this.labelConfig.Location = new System.Drawing.Point(3, 3);
			this.labelConfig.Name = "labelConfig";
			this.labelConfig.Size = new System.Drawing.Size(53, 12);
			this.labelConfig.TabIndex = 0;
			this.labelConfig.Text = "設定項目";
			// 
			// labelValue
			// 
			this.labelValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelValue.AutoSize = true;
			this.labelValue.Location = new System.Drawing.Point(3, 209);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(53, 12);
			this.labelValue.TabIndex = 0;
			this.labelValue.Text = "設定内容";
			// 
			// textBoxString
			// 
			this.textBoxString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxString.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxString.Location = new System.Drawing.Point(62, 206);
			this.textBoxString.Name = "textBoxString";
			this.textBoxString.Size = new System.Drawing.Size(445, 19);
			this.textBoxString.TabIndex = 4;
			this.textBoxString.TextChanged += new System.EventHandler(this.textBoxString_TextChanged);
			// 
			// checkBoxBool
			// 
			this.checkBoxBool.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxBool.AutoSize = true;
			this.checkBoxBool.Location = new System.Drawing.Point(62, 208);
			this.checkBoxBool.Name = "checkBoxBool";
			this.checkBoxBool.Size = new System.Drawing.Size(135, 16);
			this.checkBoxBool.TabIndex = 2;
			this.checkBoxBool.Text = "現在の値はTrue(有効)";
			this.checkBoxBool.UseVisualStyleBackColor = true;
			this.checkBoxBool.CheckedChanged += new System.EventHandler(this.checkBoxBool_CheckedChanged);
			// 
			// numUpDownNumber
			// 
			this.numUpDownNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numUpDownNumber.Location = new System.Drawing.Point(62, 207);
			this.numUpDownNumber.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.numUpDownNumber.Name = "numUpDownNumber";
			this.numUpDownNumber.Size = new System.Drawing.Size(100, 19);
			this.numUpDownNumber.TabIndex = 3;
			this.numUpDownNumber.ThousandsSeparator = true;
			this.numUpDownNumber.ValueChanged += new System.EventHandler(this.numUpDownNumber_ValueChanged);
			// 
			// groupBox
			// 
			this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox.Controls.Add(this.textBoxExplanation);
			this.groupBox.Location = new System.Drawing.Point(5, 7);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(508, 84);
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "説明";
			// 
			// textBoxExplanation
			// 
			this.textBoxExplanation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxExplanation.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxExplanation.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxExplanation.Location = new System.Drawing.Point(6, 18);
			this.textBoxExplanation.Multiline = true;
			this.textBoxExplanation.Name = "textBoxExplanation";
			this.textBoxExplanation.ReadOnly = true;
			this.textBoxExplanation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxExplanation.Size = new System.Drawing.Size(496, 60);
			this.textBoxExplanation.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCancel.Location = new System.Drawing.Point(12, 403);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// splitContainer
			// 
			this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer.Panel1.Controls.Add(this.buttonDefault);
			this.splitContainer.Panel1.Controls.Add(this.buttonReset);
			this.splitContainer.Panel1.Controls.Add(this.checkBoxBool);
			this.splitContainer.Panel1.Controls.Add(this.listViewConfig);
			this.splitContainer.Panel1.Controls.Add(this.labelConfig);
			this.splitContainer.Panel1.Controls.Add(this.labelValue);
			this.splitContainer.Panel1.Controls.Add(this.numUpDownNumber);
			this.splitContainer.Panel1.Controls.Add(this.textBoxString);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer.Panel2.Controls.Add(this.groupBox);
			this.splitContainer.Size = new System.Drawing.Size(516, 359);
			this.splitContainer.SplitterDistance = 261;
			this.splitContainer.TabIndex = 0;
			// 
			// buttonDefault
			// 
			this.buttonDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonDefault.Location = new System.Drawing.Point(109, 231);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(92, 23);
			this.buttonDefault.TabIndex = 6;
			this.buttonDefault.Text = "初期値に戻す";
			this.buttonDefault.UseVisualStyleBackColor = true;
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// buttonReset
			// 
			this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonReset.Location = new System.Drawing.Point(11, 231);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(92, 23);
			this.buttonReset.TabIndex = 5;
			this.buttonReset.Text = "元の値に戻す";
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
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
			this.tabControl.Size = new System.Drawing.Size(524, 385);
			this.tabControl.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.splitContainer);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(516, 359);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "全般";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage2.Controls.Add(this.btnPDFCircleHelp);
			this.tabPage2.Controls.Add(this.btnPDFCirclePreview);
			this.tabPage2.Controls.Add(this.labelPDFCircleContents);
			this.tabPage2.Controls.Add(this.textBoxPDFCircleContents);
			this.tabPage2.Controls.Add(this.textBoxPDFCircleHeader);
			this.tabPage2.Controls.Add(this.labelPDFCircleHeader);
			this.tabPage2.Controls.Add(this.numUpDownPDFCircleMaxLine);
			this.tabPage2.Controls.Add(this.labelPDFCircleMaxLine);
			this.tabPage2.Controls.Add(this.labelPDFCircleFont);
			this.tabPage2.Controls.Add(this.btnPDFCircleFont);
			this.tabPage2.Controls.Add(this.listViewPDFCircle);
			this.tabPage2.Controls.Add(this.cBoxCutSize);
			this.tabPage2.Controls.Add(this.labelCutSize);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(516, 359);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "PDFに出力するサークル内容";
			// 
			// btnPDFCircleHelp
			// 
			this.btnPDFCircleHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPDFCircleHelp.Location = new System.Drawing.Point(428, 301);
			this.btnPDFCircleHelp.Name = "btnPDFCircleHelp";
			this.btnPDFCircleHelp.Size = new System.Drawing.Size(75, 23);
			this.btnPDFCircleHelp.TabIndex = 12;
			this.btnPDFCircleHelp.Text = "内容説明";
			this.btnPDFCircleHelp.UseVisualStyleBackColor = true;
			// 
			// btnPDFCirclePreview
			// 
			this.btnPDFCirclePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPDFCirclePreview.Location = new System.Drawing.Point(428, 14);
			this.btnPDFCirclePreview.Name = "btnPDFCirclePreview";
			this.btnPDFCirclePreview.Size = new System.Drawing.Size(75, 23);
			this.btnPDFCirclePreview.TabIndex = 11;
			this.btnPDFCirclePreview.Text = "プレビュー";
			this.btnPDFCirclePreview.UseVisualStyleBackColor = true;
			// 
			// labelPDFCircleContents
			// 
			this.labelPDFCircleContents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelPDFCircleContents.AutoSize = true;
			this.labelPDFCircleContents.Location = new System.Drawing.Point(42, 333);
			this.labelPDFCircleContents.Name = "labelPDFCircleContents";
			this.labelPDFCircleContents.Size = new System.Drawing.Size(29, 12);
			this.labelPDFCircleContents.TabIndex = 10;
			this.labelPDFCircleContents.Text = "内容";
			// 
			// textBoxPDFCircleContents
			// 
			this.textBoxPDFCircleContents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPDFCircleContents.Location = new System.Drawing.Point(77, 330);
			this.textBoxPDFCircleContents.Name = "textBoxPDFCircleContents";
			this.textBoxPDFCircleContents.Size = new System.Drawing.Size(426, 19);
			this.textBoxPDFCircleContents.TabIndex = 9;
			// 
			// textBoxPDFCircleHeader
			// 
			this.textBoxPDFCircleHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPDFCircleHeader.Location = new System.Drawing.Point(77, 305);
			this.textBoxPDFCircleHeader.Name = "textBoxPDFCircleHeader";
			this.textBoxPDFCircleHeader.Size = new System.Drawing.Size(318, 19);
			this.textBoxPDFCircleHeader.TabIndex = 8;
			// 
			// labelPDFCircleHeader
			// 
			this.labelPDFCircleHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelPDFCircleHeader.AutoSize = true;
			this.labelPDFCircleHeader.Location = new System.Drawing.Point(40, 308);
			this.labelPDFCircleHeader.Name = "labelPDFCircleHeader";
			this.labelPDFCircleHeader.Size = new System.Drawing.Size(31, 12);
			this.labelPDFCircleHeader.TabIndex = 7;
			this.labelPDFCircleHeader.Text = "ヘッダ";
			// 
			// numUpDownPDFCircleMaxLine
			// 
			this.numUpDownPDFCircleMaxLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numUpDownPDFCircleMaxLine.Location = new System.Drawing.Point(77, 280);
			this.numUpDownPDFCircleMaxLine.Name = "numUpDownPDFCircleMaxLine";
			this.numUpDownPDFCircleMaxLine.Size = new System.Drawing.Size(54, 19);
			this.numUpDownPDFCircleMaxLine.TabIndex = 6;
			// 
			// labelPDFCircleMaxLine
			// 
			this.labelPDFCircleMaxLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelPDFCircleMaxLine.AutoSize = true;
			this.labelPDFCircleMaxLine.Location = new System.Drawing.Point(18, 282);
			this.labelPDFCircleMaxLine.Name = "labelPDFCircleMaxLine";
			this.labelPDFCircleMaxLine.Size = new System.Drawing.Size(53, 12);
			this.labelPDFCircleMaxLine.TabIndex = 5;
			this.labelPDFCircleMaxLine.Text = "最大行数";
			// 
			// labelPDFCircleFont
			// 
			this.labelPDFCircleFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelPDFCircleFont.BackColor = System.Drawing.SystemColors.ControlLight;
			this.labelPDFCircleFont.Location = new System.Drawing.Point(101, 253);
			this.labelPDFCircleFont.Name = "labelPDFCircleFont";
			this.labelPDFCircleFont.Size = new System.Drawing.Size(402, 17);
			this.labelPDFCircleFont.TabIndex = 4;
			this.labelPDFCircleFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnPDFCircleFont
			// 
			this.btnPDFCircleFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPDFCircleFont.Location = new System.Drawing.Point(20, 251);
			this.btnPDFCircleFont.Name = "btnPDFCircleFont";
			this.btnPDFCircleFont.Size = new System.Drawing.Size(75, 23);
			this.btnPDFCircleFont.TabIndex = 3;
			this.btnPDFCircleFont.Text = "フォント";
			this.btnPDFCircleFont.UseVisualStyleBackColor = true;
			this.btnPDFCircleFont.Click += new System.EventHandler(this.btnPDFCircleFont_Click);
			// 
			// listViewPDFCircle
			// 
			this.listViewPDFCircle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewPDFCircle.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.columnHeader5,
						this.columnHeader6,
						this.columnHeader7,
						this.columnHeader11,
						this.columnHeader8,
						this.columnHeader9,
						this.columnHeader10});
			this.listViewPDFCircle.FullRowSelect = true;
			this.listViewPDFCircle.HideSelection = false;
			this.listViewPDFCircle.Location = new System.Drawing.Point(20, 42);
			this.listViewPDFCircle.MultiSelect = false;
			this.listViewPDFCircle.Name = "listViewPDFCircle";
			this.listViewPDFCircle.ShowGroups = false;
			this.listViewPDFCircle.Size = new System.Drawing.Size(483, 199);
			this.listViewPDFCircle.TabIndex = 2;
			this.listViewPDFCircle.UseCompatibleStateImageBehavior = false;
			this.listViewPDFCircle.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "#";
			this.columnHeader5.Width = 25;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "フォント名";
			this.columnHeader6.Width = 120;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "フォント色";
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "行数";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader8.Width = 40;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "ヘッダ";
			this.columnHeader9.Width = 120;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "内容";
			this.columnHeader10.Width = 200;
			// 
			// cBoxCutSize
			// 
			this.cBoxCutSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBoxCutSize.FormattingEnabled = true;
			this.cBoxCutSize.Items.AddRange(new object[] {
						"大",
						"中",
						"小",
						"なし"});
			this.cBoxCutSize.Location = new System.Drawing.Point(106, 16);
			this.cBoxCutSize.Name = "cBoxCutSize";
			this.cBoxCutSize.Size = new System.Drawing.Size(151, 20);
			this.cBoxCutSize.TabIndex = 1;
			this.cBoxCutSize.SelectedIndexChanged += new System.EventHandler(this.cBoxCutSize_SelectedIndexChanged);
			// 
			// labelCutSize
			// 
			this.labelCutSize.AutoSize = true;
			this.labelCutSize.Location = new System.Drawing.Point(18, 19);
			this.labelCutSize.Name = "labelCutSize";
			this.labelCutSize.Size = new System.Drawing.Size(82, 12);
			this.labelCutSize.TabIndex = 0;
			this.labelCutSize.Text = "カット出力サイズ";
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "サイズ";
			this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// FormCustomize
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(548, 435);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonEnter);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormCustomize";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "CiPonカスタマイズ";
			this.Shown += new System.EventHandler(this.FormCustomize_Shown);
			((System.ComponentModel.ISupportInitialize)(this.numUpDownNumber)).EndInit();
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownPDFCircleMaxLine)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button buttonEnter;
		private System.Windows.Forms.ListView listViewConfig;
		private System.Windows.Forms.Label labelConfig;
		private System.Windows.Forms.Label labelValue;
		private System.Windows.Forms.TextBox textBoxString;
		private System.Windows.Forms.CheckBox checkBoxBool;
		private System.Windows.Forms.NumericUpDown numUpDownNumber;
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Button buttonDefault;
		private System.Windows.Forms.TextBox textBoxExplanation;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ComboBox cBoxCutSize;
		private System.Windows.Forms.Label labelCutSize;
		private System.Windows.Forms.ListView listViewPDFCircle;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.Label labelPDFCircleFont;
		private System.Windows.Forms.Button btnPDFCircleFont;
		private System.Windows.Forms.TextBox textBoxPDFCircleHeader;
		private System.Windows.Forms.Label labelPDFCircleHeader;
		private System.Windows.Forms.NumericUpDown numUpDownPDFCircleMaxLine;
		private System.Windows.Forms.Label labelPDFCircleMaxLine;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.Label labelPDFCircleContents;
		private System.Windows.Forms.TextBox textBoxPDFCircleContents;
		private System.Windows.Forms.Button btnPDFCirclePreview;
		private System.Windows.Forms.Button btnPDFCircleHelp;
		private System.Windows.Forms.ColumnHeader columnHeader11;
	}
}
