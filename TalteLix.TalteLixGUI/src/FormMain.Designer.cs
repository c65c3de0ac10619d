using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using System.Xml.Serialization;

using Microsoft.VisualBasic;
using Microsoft.Win32;

using WeifenLuo.WinFormsUI.Docking;

using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared catalog model that every docked view reads; the views receive it in their
        /// Initialize*Form calls.
        /// </summary>
        public CatRom catrom = new CatRom();
        NetCheckTime netCheckTimes = new NetCheckTime();

        /// <summary>
        /// Helper programs looked up next to this executable. FormMain_Load disables the matching
        /// menu item when a file is absent.
        /// </summary>
        private const string DATA_MAKE_EXEC_NAME = "DataMake.exe";
        private const string PDF_OUTPUT_EXEC_NAME = "PDFOut.exe";
        private const string CUSTOMIZE_EXEC_NAME = "Customize.exe";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private System.Windows.Forms.ImageList imageListLarge;
        private System.Windows.Forms.ImageList imageListSmall;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSave;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemVersion;
        private System.Windows.Forms.ImageList splitButtonImageList;
        private System.Windows.Forms.ImageList imageListState;
        private System.Windows.Forms.ToolStripMenuItem 表示VToolStripMenuItem;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ImageList imageListDummy;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSetting;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem ToolStripMenuItemOpenCreator;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem ToolStripMenuItemCatromSupport;
        private ToolStripMenuItem ToolStripMenuItemComiket;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem ToolStripMenuItemCutArcive;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem ToolStripMenuItemPdfOutput;
        private ToolStripMenuItem ToolStripMenuItemUninstall;
        private ToolStripMenuItem ToolStripMenuItemReadme;
        private ToolStripMenuItem ToolStripMenuItemSaveVer1;
        private ToolStripMenuItem ツールTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemKaede;
        private ToolStripMenuItem ToolStripMenuItemNetworkUpdate;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem ToolStripMenuItemCustmize;
        private System.IO.FileSystemWatcher fileSystemWatcher;
        private ToolStripMenuItem ToolStripMenuItemEpwing;
        private ToolStripMenuItem ToolStripMenuItemSaveUnicode;
        private ToolStripMenuItem ToolStripMenuItemWebSave;
        private ToolStripMenuItem ToolStripMenuItemWebOpen;

        /// <summary>
        /// Setting this repaints the strip at once, so progress text shows during long work on the
        /// UI thread.
        /// </summary>
        public string StatusLabel
        {
            get { return toolStripStatusLabel.Text; }
            set
            {
                toolStripStatusLabel.Text = value;
                statusStrip.Update();
            }
        }
        public ImageList ImageListLarge
        {
            get { return imageListLarge; }
        }
        public ImageList ImageListSmall
        {
            get { return imageListSmall; }
        }
        public ImageList ImageListState
        {
            get { return imageListState; }
        }
        public ImageList SplitButtonImageList
        {
            get { return splitButtonImageList; }
        }
        public FormMainView MainView
        {
            get { return FmListView; }
        }
        public FormCircle CircleView
        {
            get { return FmCircle; }
        }
        public FormMap MapView
        {
            get { return FmMap; }
        }
        public FormSearch SearchView
        {
            get { return FmSearch; }
        }
        public FormCheckView CheckView
        {
            get { return FmCheckList; }
        }
        public string SearchUrl
        {
            get { return Properties.Settings.Default.SearchUrl; }
        }
        public int DefaultCheckColorIndex
        {
            get { return DefaultColorIndex; }
            set
            {
                DefaultColorIndex = value;
            }
        }
        /// <summary>
        /// Built lazily from the newline-separated OpenfileHistorys setting. Blank entries are
        /// skipped.
        /// </summary>
        public StringCollection ChecklistHistorys
        {
            get
            {
                if (checklistHistorys == null)
                {
                    string[] files = Properties.Settings.Default.OpenfileHistorys.Split('\n');
                    checklistHistorys = new StringCollection();

                    // Walks backwards because each insert goes to the front, so the final order
                    // matches the stored order.
                    for (int j = files.Length - 1; j >= 0; j--)
                    {
                        if (files[j].Trim() != "")
                        {
                            // Passes false so loading neither writes the setting back nor rebuilds
                            // the menu while the list is still half built.
                            ChecklistHistoryInsert(files[j], false);
                        }
                    }
                }
                return checklistHistorys;
            }
        }

        private StringCollection checklistHistorys;
        private bool uninstall = false;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemWebOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSaveUnicode = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSaveVer1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemWebSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemCutArcive = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemPdfOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.表示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCustmize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ツールTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemNetworkUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemKaede = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemEpwing = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemReadme = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOpenCreator = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUninstall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemCatromSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemComiket = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.splitButtonImageList = new System.Windows.Forms.ImageList(this.components);
            this.imageListState = new System.Windows.Forms.ImageList(this.components);
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.imageListDummy = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.fileSystemWatcher = new System.IO.FileSystemWatcher();
            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // folderDialog
            // 
            this.folderDialog.Description = "CD-ROMカタログの位置を選択してください";
            this.folderDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.folderDialog.ShowNewFolderButton = false;
            // 
            // imageListLarge
            // 
            this.imageListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
            this.imageListLarge.ImageSize = new System.Drawing.Size(178, 255);
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListSmall
            // 
            this.imageListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
            this.imageListSmall.ImageSize = new System.Drawing.Size(60, 85);
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 552);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(731, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // menuStrip
            // 
            this.menuStrip.AllowItemReorder = true;
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.表示VToolStripMenuItem,
            this.ツールTToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(731, 26);
            this.menuStrip.TabIndex = 4;
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemNew,
            this.ToolStripMenuItemOpen,
            this.ToolStripMenuItemWebOpen,
            this.toolStripSeparator1,
            this.ToolStripMenuItemSave,
            this.ToolStripMenuItemSaveAs,
            this.ToolStripMenuItemSaveUnicode,
            this.ToolStripMenuItemSaveVer1,
            this.ToolStripMenuItemWebSave,
            this.toolStripSeparator6,
            this.ToolStripMenuItemCutArcive,
            this.ToolStripMenuItemPdfOutput,
            this.toolStripSeparator2,
            this.ToolStripMenuItemExit});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // ToolStripMenuItemNew
            // 
            this.ToolStripMenuItemNew.Image = global::TalteLix.TalteLixGUI.Properties.Resources.NewFile;
            this.ToolStripMenuItemNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripMenuItemNew.Name = "ToolStripMenuItemNew";
            this.ToolStripMenuItemNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.ToolStripMenuItemNew.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemNew.Text = "新規チェックリスト作成(&N)";
            this.ToolStripMenuItemNew.Click += new System.EventHandler(this.MenuNew_Click);
            // 
            // ToolStripMenuItemOpen
            // 
            this.ToolStripMenuItemOpen.Image = global::TalteLix.TalteLixGUI.Properties.Resources.OpenFolder;
            this.ToolStripMenuItemOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripMenuItemOpen.Name = "ToolStripMenuItemOpen";
            this.ToolStripMenuItemOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.ToolStripMenuItemOpen.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemOpen.Text = "チェックリストを開く(&O)...";
            this.ToolStripMenuItemOpen.Click += new System.EventHandler(this.MenuOpen_Click);
            // 
            // ToolStripMenuItemWebOpen
            // 
            this.ToolStripMenuItemWebOpen.Name = "ToolStripMenuItemWebOpen";
            this.ToolStripMenuItemWebOpen.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemWebOpen.Text = "チェックリストをネットワークから開く(&G)...";
            this.ToolStripMenuItemWebOpen.Visible = false;
            this.ToolStripMenuItemWebOpen.Click += new System.EventHandler(this.MenuOpenUrl_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(320, 6);
            // 
            // ToolStripMenuItemSave
            // 
            this.ToolStripMenuItemSave.Image = global::TalteLix.TalteLixGUI.Properties.Resources.Save;
            this.ToolStripMenuItemSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripMenuItemSave.Name = "ToolStripMenuItemSave";
            this.ToolStripMenuItemSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.ToolStripMenuItemSave.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemSave.Tag = "u2";
            this.ToolStripMenuItemSave.Text = "チェックリストを上書き保存(&S)";
            this.ToolStripMenuItemSave.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // ToolStripMenuItemSaveAs
            // 
            this.ToolStripMenuItemSaveAs.Name = "ToolStripMenuItemSaveAs";
            this.ToolStripMenuItemSaveAs.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemSaveAs.Tag = "c2s";
            this.ToolStripMenuItemSaveAs.Text = "チェックリストを名前を付けて保存(&A)...";
            this.ToolStripMenuItemSaveAs.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // ToolStripMenuItemSaveUnicode
            // 
            this.ToolStripMenuItemSaveUnicode.Name = "ToolStripMenuItemSaveUnicode";
            this.ToolStripMenuItemSaveUnicode.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemSaveUnicode.Tag = "c2u";
            this.ToolStripMenuItemSaveUnicode.Text = "チェックリストをUnicodeで保存(&U)...";
            this.ToolStripMenuItemSaveUnicode.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // ToolStripMenuItemSaveVer1
            // 
            this.ToolStripMenuItemSaveVer1.Name = "ToolStripMenuItemSaveVer1";
            this.ToolStripMenuItemSaveVer1.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemSaveVer1.Tag = "c1";
            this.ToolStripMenuItemSaveVer1.Text = "チェックリストをVer1形式で保存(&R)...";
            this.ToolStripMenuItemSaveVer1.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // ToolStripMenuItemWebSave
            // 
            this.ToolStripMenuItemWebSave.Name = "ToolStripMenuItemWebSave";
            this.ToolStripMenuItemWebSave.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemWebSave.Text = "チェックリストをネットワークに出力(&N)...";
            this.ToolStripMenuItemWebSave.Visible = false;
            this.ToolStripMenuItemWebSave.Click += new System.EventHandler(this.MenuSaveUrl_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(320, 6);
            // 
            // ToolStripMenuItemCutArcive
            // 
            this.ToolStripMenuItemCutArcive.Name = "ToolStripMenuItemCutArcive";
            this.ToolStripMenuItemCutArcive.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemCutArcive.Text = "カットアーカイブ作成(&C)...";
            this.ToolStripMenuItemCutArcive.Click += new System.EventHandler(this.MenuCutArcive_Click);
            // 
            // ToolStripMenuItemPdfOutput
            // 
            this.ToolStripMenuItemPdfOutput.Name = "ToolStripMenuItemPdfOutput";
            this.ToolStripMenuItemPdfOutput.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemPdfOutput.Text = "チェックリストをPDF出力(&P)...";
            this.ToolStripMenuItemPdfOutput.Click += new System.EventHandler(this.MenuPDFOut_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(320, 6);
            // 
            // ToolStripMenuItemExit
            // 
            this.ToolStripMenuItemExit.Name = "ToolStripMenuItemExit";
            this.ToolStripMenuItemExit.Size = new System.Drawing.Size(323, 22);
            this.ToolStripMenuItemExit.Text = "終了(&X)";
            this.ToolStripMenuItemExit.Click += new System.EventHandler(this.MenuExit_Click);
            // 
            // 表示VToolStripMenuItem
            // 
            this.表示VToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemSetting,
            this.ToolStripMenuItemCustmize,
            this.toolStripSeparator3});
            this.表示VToolStripMenuItem.Name = "表示VToolStripMenuItem";
            this.表示VToolStripMenuItem.Size = new System.Drawing.Size(62, 22);
            this.表示VToolStripMenuItem.Text = "表示(&V)";
            // 
            // ToolStripMenuItemSetting
            // 
            this.ToolStripMenuItemSetting.Name = "ToolStripMenuItemSetting";
            this.ToolStripMenuItemSetting.Size = new System.Drawing.Size(179, 22);
            this.ToolStripMenuItemSetting.Text = "設定(&P)...";
            this.ToolStripMenuItemSetting.Click += new System.EventHandler(this.MenuSetup_Click);
            // 
            // ToolStripMenuItemCustmize
            // 
            this.ToolStripMenuItemCustmize.Name = "ToolStripMenuItemCustmize";
            this.ToolStripMenuItemCustmize.Size = new System.Drawing.Size(179, 22);
            this.ToolStripMenuItemCustmize.Text = "カスタマイズ(&U)...";
            this.ToolStripMenuItemCustmize.Click += new System.EventHandler(this.MenuCustomize_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(176, 6);
            // 
            // ツールTToolStripMenuItem
            // 
            this.ツールTToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemNetworkUpdate,
            this.toolStripSeparator7,
            this.ToolStripMenuItemKaede,
            this.ToolStripMenuItemEpwing});
            this.ツールTToolStripMenuItem.Name = "ツールTToolStripMenuItem";
            this.ツールTToolStripMenuItem.Size = new System.Drawing.Size(74, 22);
            this.ツールTToolStripMenuItem.Text = "ツール(&T)";
            // 
            // ToolStripMenuItemNetworkUpdate
            // 
            this.ToolStripMenuItemNetworkUpdate.Name = "ToolStripMenuItemNetworkUpdate";
            this.ToolStripMenuItemNetworkUpdate.Size = new System.Drawing.Size(250, 22);
            this.ToolStripMenuItemNetworkUpdate.Text = "ネットワーク更新(&U)...";
            this.ToolStripMenuItemNetworkUpdate.Click += new System.EventHandler(this.MenuUpdate_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(247, 6);
            // 
            // ToolStripMenuItemKaede
            // 
            this.ToolStripMenuItemKaede.Name = "ToolStripMenuItemKaede";
            this.ToolStripMenuItemKaede.Size = new System.Drawing.Size(250, 22);
            this.ToolStripMenuItemKaede.Text = "楓一括登録用テキスト出力(&K)...";
            this.ToolStripMenuItemKaede.Click += new System.EventHandler(this.MenuKaede_Click);
            // 
            // ToolStripMenuItemEpwing
            // 
            this.ToolStripMenuItemEpwing.Name = "ToolStripMenuItemEpwing";
            this.ToolStripMenuItemEpwing.Size = new System.Drawing.Size(250, 22);
            this.ToolStripMenuItemEpwing.Text = "EPWING変換用HTML作成(&E)...";
            this.ToolStripMenuItemEpwing.Click += new System.EventHandler(this.MenuEpwing_Click);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemReadme,
            this.ToolStripMenuItemOpenCreator,
            this.ToolStripMenuItemUninstall,
            this.toolStripSeparator4,
            this.ToolStripMenuItemCatromSupport,
            this.ToolStripMenuItemComiket,
            this.toolStripSeparator5,
            this.ToolStripMenuItemVersion});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // ToolStripMenuItemReadme
            // 
            this.ToolStripMenuItemReadme.Name = "ToolStripMenuItemReadme";
            this.ToolStripMenuItemReadme.Size = new System.Drawing.Size(301, 22);
            this.ToolStripMenuItemReadme.Text = "READMEの表示(&R)";
            this.ToolStripMenuItemReadme.Click += new System.EventHandler(this.MenuReadme_Click);
            // 
            // ToolStripMenuItemOpenCreator
            // 
            this.ToolStripMenuItemOpenCreator.Name = "ToolStripMenuItemOpenCreator";
            this.ToolStripMenuItemOpenCreator.Size = new System.Drawing.Size(301, 22);
            this.ToolStripMenuItemOpenCreator.Tag = "http://support.example/";
            this.ToolStripMenuItemOpenCreator.Text = "このプログラムのサポートサイト(&C)";
            this.ToolStripMenuItemOpenCreator.Click += new System.EventHandler(this.MenuSupportUrl_Click);
            // 
            // ToolStripMenuItemUninstall
            // 
            this.ToolStripMenuItemUninstall.Name = "ToolStripMenuItemUninstall";
            this.ToolStripMenuItemUninstall.Size = new System.Drawing.Size(301, 22);
            this.ToolStripMenuItemUninstall.Text = "ユーザ設定ファイルの削除(&D)";
            this.ToolStripMenuItemUninstall.Click += new System.EventHandler(this.MenuUninstall_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(298, 6);
            // 
            // ToolStripMenuItemCatromSupport
            // 
            this.ToolStripMenuItemCatromSupport.Name = "ToolStripMenuItemCatromSupport";
            this.ToolStripMenuItemCatromSupport.Size = new System.Drawing.Size(301, 22);
            this.ToolStripMenuItemCatromSupport.Tag = "http://www.kyoshin.net/cd-rom/";
            this.ToolStripMenuItemCatromSupport.Text = "CD-ROMカタログサポートサイト(&S)";
            this.ToolStripMenuItemCatromSupport.Click += new System.EventHandler(this.MenuSupportUrl_Click);
            // 
            // ToolStripMenuItemComiket
            // 
            this.ToolStripMenuItemComiket.Name = "ToolStripMenuItemComiket";
            this.ToolStripMenuItemComiket.Size = new System.Drawing.Size(301, 22);
            this.ToolStripMenuItemComiket.Tag = "http://www.comiket.co.jp/";
            this.ToolStripMenuItemComiket.Text = "コミックマーケット準備会 公式サイト(&P)";
            this.ToolStripMenuItemComiket.Click += new System.EventHandler(this.MenuSupportUrl_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(298, 6);
            // 
            // ToolStripMenuItemVersion
            // 
            this.ToolStripMenuItemVersion.Name = "ToolStripMenuItemVersion";
            this.ToolStripMenuItemVersion.Size = new System.Drawing.Size(301, 22);
            this.ToolStripMenuItemVersion.Text = "バージョン情報(&V)...";
            this.ToolStripMenuItemVersion.Click += new System.EventHandler(this.MenuVersion_Click);
            // 
            // splitButtonImageList
            // 
            this.splitButtonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("splitButtonImageList.ImageStream")));
            this.splitButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.splitButtonImageList.Images.SetKeyName(0, "SysIcon02.png");
            this.splitButtonImageList.Images.SetKeyName(1, "SysIcon03.png");
            this.splitButtonImageList.Images.SetKeyName(2, "SysIcon04.png");
            this.splitButtonImageList.Images.SetKeyName(3, "SysIcon05.png");
            // 
            // imageListState
            // 
            this.imageListState.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListState.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListState.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.dockPanel.Location = new System.Drawing.Point(0, 26);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(731, 526);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Skin = dockPanelSkin1;
            this.dockPanel.TabIndex = 12;
            // 
            // imageListDummy
            // 
            this.imageListDummy.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
            this.imageListDummy.ImageSize = new System.Drawing.Size(1, 1);
            this.imageListDummy.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "CSV";
            this.openFileDialog.Filter = "チェックリストファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
            this.openFileDialog.Title = "チェックリストを開く";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "csv";
            this.saveFileDialog.Filter = "チェックリストファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
            // 
            // fileSystemWatcher
            // 
            this.fileSystemWatcher.NotifyFilter = ((System.IO.NotifyFilters)(System.IO.NotifyFilters.LastWrite));
            this.fileSystemWatcher.SynchronizingObject = this;
            this.fileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher_Changed);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = global::TalteLix.TalteLixGUI.Properties.Settings.Default.MainSize;
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::TalteLix.TalteLixGUI.Properties.Settings.Default, "MainLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientSize", global::TalteLix.TalteLixGUI.Properties.Settings.Default, "MainSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Location = global::TalteLix.TalteLixGUI.Properties.Settings.Default.MainLocation;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.Text = "TalteLix";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Also disposes the image lists, which were created with the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
