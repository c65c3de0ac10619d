namespace TalteLix.TalteLixGUI
{
	partial class FormListView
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListView));
			this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
			this.panel = new System.Windows.Forms.Panel();
			this.listView = new ListViewCatrom();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemUncheck = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemBrowser = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCirclems = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSearch1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSearch2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSearch3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip4 = new System.Windows.Forms.ToolStrip();
			this.toolStripCutSize = new System.Windows.Forms.ToolStripLabel();
			this.toolStrip3 = new System.Windows.Forms.ToolStrip();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripViewStyle = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSave = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripPageLabel = new System.Windows.Forms.ToolStripLabel();
			this.toolStripPageBefore = new System.Windows.Forms.ToolStripButton();
			this.toolStripPage = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripPageAfter = new System.Windows.Forms.ToolStripButton();
			this.Sep01 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripDay1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripDay2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripDay3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripDay0 = new System.Windows.Forms.ToolStripButton();
			this.Sep02 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripArea = new System.Windows.Forms.ToolStripComboBox();
			this.Sep03 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripBlock = new System.Windows.Forms.ToolStripComboBox();
			this.Sep04 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripGenre = new System.Windows.Forms.ToolStripComboBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.toolStripContainer.ContentPanel.SuspendLayout();
			this.toolStripContainer.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer.SuspendLayout();
			this.panel.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.toolStrip4.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer
			// 
			this.toolStripContainer.ContentPanel.Controls.Add(this.panel);
			this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(550, 274);
			this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer.Name = "toolStripContainer";
			this.toolStripContainer.Size = new System.Drawing.Size(550, 354);
			this.toolStripContainer.TabIndex = 0;
			this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip4);
			this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip3);
			this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip1);
			this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip2);
			// 
			// panel
			// 
			this.panel.Controls.Add(this.listView);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(550, 274);
			this.panel.TabIndex = 11;
			// 
			// listView
			// 
			this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listView.AllowColumnReorder = true;
			this.listView.AutoArrange = false;
			this.listView.Catrom = null;
			this.listView.CausesValidation = false;
			this.listView.CheckList = null;
			this.listView.ColumnSortkey = new int[] {
				1,
				0,
				0};
			this.listView.ContextMenuStrip = this.contextMenu;
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.NetCheckTimes = null;
			this.listView.ShowGroups = false;
			this.listView.Size = new System.Drawing.Size(550, 274);
			this.listView.SplitButton = null;
			this.listView.TabIndex = 10;
			this.listView.Tag = 4;
			this.listView.TipsText = null;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.ViewType = ListViewCatrom.DataType.CATALOG;
			this.listView.VirtualMode = true;
			this.listView.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.listView_ItemMouseHover);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedEvent);
			this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
			this.listView.Click += new System.EventHandler(this.listView_Click);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuItemUncheck,
				this.toolStripSeparator1,
				this.menuItemBrowser,
				this.menuItemCirclems,
				this.menuItemSearch1,
				this.menuItemSearch2,
				this.menuItemSearch3});
			this.contextMenu.Name = "contextMenuStrip";
			this.contextMenu.Size = new System.Drawing.Size(276, 142);
			this.contextMenu.Text = "aaa";
			this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
			// 
			// menuItemUncheck
			// 
			this.menuItemUncheck.Name = "menuItemUncheck";
			this.menuItemUncheck.Size = new System.Drawing.Size(275, 22);
			this.menuItemUncheck.Tag = "0";
			this.menuItemUncheck.Text = "チェックしない(&0)";
			this.menuItemUncheck.Click += new System.EventHandler(this.contextMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(272, 6);
			// 
			// menuItemBrowser
			// 
			this.menuItemBrowser.Name = "menuItemBrowser";
			this.menuItemBrowser.Size = new System.Drawing.Size(275, 22);
			this.menuItemBrowser.Tag = "";
			this.menuItemBrowser.Text = "Webサイトを表示(&I)";
			this.menuItemBrowser.Click += new System.EventHandler(this.contextMenuItem_Click);
			// 
			// menuItemCirclems
			// 
			this.menuItemCirclems.Name = "menuItemCirclems";
			this.menuItemCirclems.Size = new System.Drawing.Size(275, 22);
			this.menuItemCirclems.Text = "Circle.msを表示(&M)";
			this.menuItemCirclems.Click += new System.EventHandler(this.contextMenuItem_Click);
			// 
			// menuItemSearch1
			// 
			this.menuItemSearch1.Name = "menuItemSearch1";
			this.menuItemSearch1.Size = new System.Drawing.Size(275, 22);
			this.menuItemSearch1.Text = "サークル名でインターネット検索(&N)";
			this.menuItemSearch1.Click += new System.EventHandler(this.contextMenuItem_Click);
			// 
			// menuItemSearch2
			// 
			this.menuItemSearch2.Name = "menuItemSearch2";
			this.menuItemSearch2.Size = new System.Drawing.Size(275, 22);
			this.menuItemSearch2.Text = "著者でインターネット検索(&C)";
			this.menuItemSearch2.Click += new System.EventHandler(this.contextMenuItem_Click);
			// 
			// menuItemSearch3
			// 
			this.menuItemSearch3.Name = "menuItemSearch3";
			this.menuItemSearch3.Size = new System.Drawing.Size(275, 22);
			this.menuItemSearch3.Text = "両方でインターネット検索(&F)";
			this.menuItemSearch3.Click += new System.EventHandler(this.contextMenuItem_Click);
			// 
			// toolStrip4
			// 
			this.toolStrip4.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripCutSize});
			this.toolStrip4.Location = new System.Drawing.Point(97, 0);
			this.toolStrip4.Name = "toolStrip4";
			this.toolStrip4.Size = new System.Drawing.Size(53, 25);
			this.toolStrip4.TabIndex = 3;
			// 
			// toolStripCutSize
			// 
			this.toolStripCutSize.AutoSize = false;
			this.toolStripCutSize.Name = "toolStripCutSize";
			this.toolStripCutSize.Size = new System.Drawing.Size(41, 22);
			this.toolStripCutSize.Text = "100%";
			// 
			// toolStrip3
			// 
			this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip3.Location = new System.Drawing.Point(39, 25);
			this.toolStrip3.Name = "toolStrip3";
			this.toolStrip3.Size = new System.Drawing.Size(111, 25);
			this.toolStrip3.TabIndex = 2;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripViewStyle,
				this.toolStripOpen,
				this.toolStripSep1,
				this.toolStripSave});
			this.toolStrip1.Location = new System.Drawing.Point(3, 50);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(80, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// toolStripViewStyle
			// 
			this.toolStripViewStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripViewStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripViewStyle.Name = "toolStripViewStyle";
			this.toolStripViewStyle.Size = new System.Drawing.Size(16, 22);
			this.toolStripViewStyle.Text = "toolStripButton1";
			this.toolStripViewStyle.ToolTipText = "表示スタイル";
			// 
			// toolStripOpen
			// 
			this.toolStripOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripOpen.Image = global::TalteLix.TalteLixGUI.Properties.Resources.OpenFolder;
			this.toolStripOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripOpen.Name = "toolStripOpen";
			this.toolStripOpen.Size = new System.Drawing.Size(23, 22);
			this.toolStripOpen.Text = "チェックリストを開く";
			this.toolStripOpen.Click += new System.EventHandler(this.toolStripOpen_Click);
			// 
			// toolStripSep1
			// 
			this.toolStripSep1.Name = "toolStripSep1";
			this.toolStripSep1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripSave
			// 
			this.toolStripSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSave.Image = global::TalteLix.TalteLixGUI.Properties.Resources.Save;
			this.toolStripSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSave.Name = "toolStripSave";
			this.toolStripSave.Size = new System.Drawing.Size(23, 22);
			this.toolStripSave.Text = "チェックリスト保存";
			this.toolStripSave.Click += new System.EventHandler(this.toolStripSave_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripPageLabel,
				this.toolStripPageBefore,
				this.toolStripPage,
				this.toolStripPageAfter,
				this.Sep01,
				this.toolStripDay1,
				this.toolStripDay2,
				this.toolStripDay3,
				this.toolStripDay0,
				this.Sep02,
				this.toolStripArea,
				this.Sep03,
				this.toolStripBlock,
				this.Sep04,
				this.toolStripGenre});
			this.toolStrip2.Location = new System.Drawing.Point(83, 50);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(467, 30);
			this.toolStrip2.TabIndex = 1;
			// 
			// toolStripPageLabel
			// 
			this.toolStripPageLabel.Name = "toolStripPageLabel";
			this.toolStripPageLabel.Size = new System.Drawing.Size(32, 27);
			this.toolStripPageLabel.Text = "Page:";
			// 
			// toolStripPageBefore
			// 
			this.toolStripPageBefore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripPageBefore.Font = new System.Drawing.Font("Wingdings 3", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.toolStripPageBefore.Image = global::TalteLix.TalteLixGUI.Properties.Resources.Before;
			this.toolStripPageBefore.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripPageBefore.Name = "toolStripPageBefore";
			this.toolStripPageBefore.Size = new System.Drawing.Size(23, 27);
			this.toolStripPageBefore.Tag = "-1";
			this.toolStripPageBefore.Text = "t";
			this.toolStripPageBefore.ToolTipText = "前ページ";
			this.toolStripPageBefore.Click += new System.EventHandler(this.toolStripPage_Click);
			// 
			// toolStripPage
			// 
			this.toolStripPage.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripPage.Name = "toolStripPage";
			this.toolStripPage.Size = new System.Drawing.Size(40, 30);
			this.toolStripPage.Text = "0";
			this.toolStripPage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolStripPage.ToolTipText = "ページ";
			this.toolStripPage.Leave += new System.EventHandler(this.toolStripPage_Leave);
			this.toolStripPage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolStripPage_KeyUp);
			// 
			// toolStripPageAfter
			// 
			this.toolStripPageAfter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripPageAfter.Font = new System.Drawing.Font("Wingdings 3", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.toolStripPageAfter.Image = global::TalteLix.TalteLixGUI.Properties.Resources.Next;
			this.toolStripPageAfter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripPageAfter.Name = "toolStripPageAfter";
			this.toolStripPageAfter.Size = new System.Drawing.Size(23, 27);
			this.toolStripPageAfter.Tag = "1";
			this.toolStripPageAfter.Text = "u";
			this.toolStripPageAfter.ToolTipText = "後ページ";
			this.toolStripPageAfter.Click += new System.EventHandler(this.toolStripPage_Click);
			// 
			// Sep01
			// 
			this.Sep01.Name = "Sep01";
			this.Sep01.Size = new System.Drawing.Size(6, 30);
			// 
			// toolStripDay1
			// 
			this.toolStripDay1.AutoSize = false;
			this.toolStripDay1.Checked = true;
			this.toolStripDay1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripDay1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDay1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDay1.Name = "toolStripDay1";
			this.toolStripDay1.Size = new System.Drawing.Size(23, 22);
			this.toolStripDay1.Tag = "0";
			this.toolStripDay1.Text = "金";
			this.toolStripDay1.ToolTipText = "金";
			this.toolStripDay1.Click += new System.EventHandler(this.toolStripDay_Click);
			// 
			// toolStripDay2
			// 
			this.toolStripDay2.AutoSize = false;
			this.toolStripDay2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDay2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDay2.Name = "toolStripDay2";
			this.toolStripDay2.Size = new System.Drawing.Size(23, 22);
			this.toolStripDay2.Tag = "1";
			this.toolStripDay2.Text = "土";
			this.toolStripDay2.ToolTipText = "土";
			this.toolStripDay2.Click += new System.EventHandler(this.toolStripDay_Click);
			// 
			// toolStripDay3
			// 
			this.toolStripDay3.AutoSize = false;
			this.toolStripDay3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDay3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDay3.Name = "toolStripDay3";
			this.toolStripDay3.Size = new System.Drawing.Size(23, 22);
			this.toolStripDay3.Tag = "2";
			this.toolStripDay3.Text = "日";
			this.toolStripDay3.ToolTipText = "日";
			this.toolStripDay3.Click += new System.EventHandler(this.toolStripDay_Click);
			// 
			// toolStripDay0
			// 
			this.toolStripDay0.AutoSize = false;
			this.toolStripDay0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripDay0.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDay0.Name = "toolStripDay0";
			this.toolStripDay0.Size = new System.Drawing.Size(23, 22);
			this.toolStripDay0.Tag = "-1";
			this.toolStripDay0.Text = "漏";
			this.toolStripDay0.ToolTipText = "選漏れ";
			this.toolStripDay0.Click += new System.EventHandler(this.toolStripDay_Click);
			// 
			// Sep02
			// 
			this.Sep02.Name = "Sep02";
			this.Sep02.Size = new System.Drawing.Size(6, 30);
			// 
			// toolStripArea
			// 
			this.toolStripArea.AutoSize = false;
			this.toolStripArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripArea.Items.AddRange(new object[] {
				"東123壁",
				"東1",
				"東2",
				"東3",
				"東456壁",
				"東4",
				"東5",
				"東6",
				"西1壁",
				"西2壁",
				"西1",
				"西2"});
			this.toolStripArea.Name = "toolStripArea";
			this.toolStripArea.Size = new System.Drawing.Size(70, 26);
			this.toolStripArea.ToolTipText = "場所";
			this.toolStripArea.SelectedIndexChanged += new System.EventHandler(this.toolStripArea_SelectedIndexChanged);
			// 
			// Sep03
			// 
			this.Sep03.Name = "Sep03";
			this.Sep03.Size = new System.Drawing.Size(6, 30);
			// 
			// toolStripBlock
			// 
			this.toolStripBlock.AutoCompleteCustomSource.AddRange(new string[] {
				"あ"});
			this.toolStripBlock.AutoSize = false;
			this.toolStripBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripBlock.DropDownWidth = 20;
			this.toolStripBlock.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripBlock.Items.AddRange(new object[] {
				"あ"});
			this.toolStripBlock.Name = "toolStripBlock";
			this.toolStripBlock.Size = new System.Drawing.Size(40, 20);
			this.toolStripBlock.ToolTipText = "ブロック";
			this.toolStripBlock.SelectedIndexChanged += new System.EventHandler(this.toolStripBlock_SelectedIndexChanged);
			// 
			// Sep04
			// 
			this.Sep04.Name = "Sep04";
			this.Sep04.Size = new System.Drawing.Size(6, 30);
			// 
			// toolStripGenre
			// 
			this.toolStripGenre.AutoSize = false;
			this.toolStripGenre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripGenre.Name = "toolStripGenre";
			this.toolStripGenre.Size = new System.Drawing.Size(136, 26);
			this.toolStripGenre.ToolTipText = "ジャンル";
			this.toolStripGenre.SelectedIndexChanged += new System.EventHandler(this.toolStripGenre_SelectedIndexChanged);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 15000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			// 
			// FormListView
			// 
			this.ClientSize = new System.Drawing.Size(550, 354);
			this.Controls.Add(this.toolStripContainer);
			this.DoubleBuffered = true;
			this.Name = "FormListView";
			this.TabText = "";
			this.Text = "";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormListView_FormClosing);
			this.toolStripContainer.ContentPanel.ResumeLayout(false);
			this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer.TopToolStripPanel.PerformLayout();
			this.toolStripContainer.ResumeLayout(false);
			this.toolStripContainer.PerformLayout();
			this.panel.ResumeLayout(false);
			this.contextMenu.ResumeLayout(false);
			this.toolStrip4.ResumeLayout(false);
			this.toolStrip4.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
		}

		protected System.Windows.Forms.ToolStrip toolStrip2;
		protected System.Windows.Forms.ToolStripButton toolStripPageBefore;
		protected System.Windows.Forms.ToolStripTextBox toolStripPage;
		protected System.Windows.Forms.ToolStripButton toolStripPageAfter;
		protected System.Windows.Forms.ToolStripSeparator Sep01;
		protected System.Windows.Forms.ToolStripSeparator Sep02;
		protected System.Windows.Forms.ToolStripComboBox toolStripArea;
		protected System.Windows.Forms.ToolStripSeparator Sep03;
		protected System.Windows.Forms.ToolStripComboBox toolStripBlock;
		protected System.Windows.Forms.ToolStrip toolStrip1;
		protected System.Windows.Forms.ToolStripSplitButton toolStripViewStyle;
		protected System.Windows.Forms.ToolStripButton toolStripDay1;
		protected System.Windows.Forms.ToolStripButton toolStripDay2;
		protected System.Windows.Forms.ToolStripButton toolStripDay3;
		protected System.Windows.Forms.ToolStrip toolStrip3;
		protected System.Windows.Forms.ContextMenuStrip contextMenu;
		protected System.Windows.Forms.ToolStripMenuItem menuItemBrowser;
		protected System.Windows.Forms.ToolStripMenuItem menuItemSearch1;
		protected System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		protected System.Windows.Forms.ToolStripMenuItem menuItemSearch2;
		protected System.Windows.Forms.ToolStripMenuItem menuItemSearch3;
		protected System.Windows.Forms.ToolStripMenuItem menuItemUncheck;
		protected System.Windows.Forms.ToolStrip toolStrip4;
		protected System.Windows.Forms.ToolStripLabel toolStripCutSize;
		protected System.Windows.Forms.ToolStripButton toolStripOpen;
		protected System.Windows.Forms.ToolStripSeparator toolStripSep1;
		protected System.Windows.Forms.ToolStripButton toolStripSave;
		protected System.Windows.Forms.Panel panel;
		protected ListViewCatrom listView;
		private System.Windows.Forms.ToolStripContainer toolStripContainer;
		private System.Windows.Forms.ToolStripSeparator Sep04;
		protected System.Windows.Forms.ToolStripComboBox toolStripGenre;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ToolStripLabel toolStripPageLabel;
		protected System.Windows.Forms.ToolStripMenuItem menuItemCirclems;
		protected System.Windows.Forms.ToolStripButton toolStripDay0;
	}
}
