/*
 * Finds the catalog data folder, reads its circle and map text into the shared catrom object, and
 * runs the main window that docks five views over that data. The saved folder is tried first, then
 * the folder above the executable, then a catalog CD, and finally a folder dialog. The constructor
 * clamps the saved window geometry before InitializeComponent reads it. FormMain_Load reads the
 * data and restores or builds the dock layout, and FormMain_Shown initializes the views and
 * reselects the last item. Closing writes the layout, an unsaved checklist, the last selection,
 * the check times and the normal window bounds back to the application settings. The class also
 * draws the check-colour images the views share, keeps a recent-checklist menu, starts helper
 * programs and exports circles as HTML.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using System.Xml.Serialization;

using Microsoft.VisualBasic;
using Microsoft.Win32;

using WeifenLuo.WinFormsUI.Docking;

using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Default check colours as hex text. Colour i is the six hex digits at offset 6*i, and
        /// only Length/12 entries are used. InitilizeCheckMark and MakeColorToolbarButton both take
        /// the colour count from this same expression, so the state images and the toolbar buttons
        /// stay in step.
        /// </summary>
        private const string DefaultColor = "FF944AFF00FFFFF70000B54A00B5FF9C529C0000FF00FF00FF0000FF944AFF00FFFFF70000B54A00B5FF9C529C0000FF00FF00FF0000";

        /// <summary>
        /// The five dock views are created once in Constructor and reused. When a saved layout is
        /// loaded, GetContentFromPersistString hands these same instances back, and
        /// FormMain_FormClosing closes them explicitly.
        /// </summary>
        private FormCheckView FmCheckList = null;
        private FormCircle FmCircle = null;
        private FormMainView FmListView = null;
        private FormMap FmMap = null;
        private FormSearch FmSearch = null;

        /// <summary>
        /// Backing value of DefaultCheckColorIndex. CheckColorToolbar compares it with button
        /// positions 0 to 8 to decide which colour button shows as checked.
        /// </summary>
        private int DefaultColorIndex;
        /// <summary>
        /// While true, FormMain_FormClosing writes the dock layout into the DockSetting setting.
        /// </summary>
        private bool SaveLayout = true;

        /// <summary>
        /// Window bounds from before the last maximize or minimize. FormMain_Resize records them,
        /// and FormSizeNormal and FormMain_FormClosing put them back, so the bound MainLocation and
        /// MainSize settings keep the normal geometry.
        /// </summary>
        private Rectangle normalBounds;
        /// <summary>
        /// True while the window is outside the Normal state. The restore bounds are taken only
        /// once on leaving Normal, and the restore is queued only once on returning.
        /// </summary>
        private bool notNormalState;

        /// <summary>
        /// Keeps the splash form so that loading can show progress through its Opacity and start
        /// its timer once the main window is shown.
        /// </summary>
        public FormMain(FormSplash splashForm)
        {
            beginForm = splashForm;
            Constructor();
        }

        public FormMain()
        {
            Constructor();
        }

        /// <summary>
        /// Settings are clamped before InitializeComponent because that call copies MainLocation
        /// and MainSize into Location and ClientSize and binds both properties back to the
        /// settings. The dock deserializer and the state images use components that
        /// InitializeComponent creates, so they come after it.
        /// </summary>
        private void Constructor()
        {
            FmListView = new FormMainView(this);
            FmCircle = new FormCircle(this);
            FmMap = new FormMap(this);
            FmSearch = new FormSearch(this);
            FmCheckList = new FormCheckView(this);

            Rectangle workingRectangle = Screen.PrimaryScreen.WorkingArea;

            // An empty DataFolder setting is treated as a first start. The window is placed at the
            // origin and fills the primary working area less two frame borders and the caption
            // height. A 1000x700 area with 4-pixel borders and a 20-pixel caption gives 992x672.
            if (string.IsNullOrEmpty(Properties.Settings.Default.DataFolder))
            {
                Properties.Settings.Default.MainLocation = new Point(0, 0);
                Properties.Settings.Default.MainSize = new Size(workingRectangle.Width - (SystemInformation.FrameBorderSize.Width * 2), workingRectangle.Height - (SystemInformation.FrameBorderSize.Height * 2 + SystemInformation.CaptionHeight));
            }
            else
            {
                // A saved top edge below the working area is moved to Y 0, and a left edge past
                // its right side is moved to X 0. Sizes larger than the area are cut to its height
                // or width. Only the primary screen is measured.
                if (Properties.Settings.Default.MainLocation.Y > workingRectangle.Height)
                {
                    Properties.Settings.Default.MainLocation = new Point(Properties.Settings.Default.MainLocation.X, 0);
                }
                if (Properties.Settings.Default.MainLocation.X > workingRectangle.Width)
                {
                    Properties.Settings.Default.MainLocation = new Point(0, Properties.Settings.Default.MainLocation.Y);
                }
                if (Properties.Settings.Default.MainSize.Height > workingRectangle.Height)
                {
                    Properties.Settings.Default.MainSize = new Size(Properties.Settings.Default.MainSize.Width, workingRectangle.Height);
                }
                if (Properties.Settings.Default.MainSize.Width > workingRectangle.Width)
                {
                    Properties.Settings.Default.MainSize = new Size(workingRectangle.Width, Properties.Settings.Default.MainSize.Height);
                }
            }

            InitializeComponent();

            // Kept in a field because dockPanel.LoadFromXml in FormMain_Load calls it to map each
            // saved persist string to one of the view forms.
            this.DeserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);

            // With a null checklist the state images are drawn from DefaultColor. CheckMarkUpdate
            // redraws them later from a checklist's own colours.
            InitilizeCheckMark(null);
        }
        # region フォーム

        # region 開始時
        /// <summary>
        /// Runs before the window appears. The steps are, in order: load the catalog definitions,
        /// optionally reset the settings, find and read a data folder, apply the network update,
        /// restore or build the dock layout, disable menu items whose helper programs are absent,
        /// load the check times and the history menu, and draw the placeholder cut images. Any step
        /// that cannot continue ends the process with exit code -1 instead of returning.
        /// </summary>
        private void FormMain_Load(object sender, System.EventArgs e)
        {
            bool resetOption = false;

            // CheckXMLFile fails when catrom cannot initialise its definitions, and the message
            // text then comes from catrom.ErrorMessage.
            if (CheckXMLFile() == false)
            {
                MessageBox.Show(catrom.ErrorMessage, "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(-1);
            }

            // True while Shift is held down.
            if ((Control.ModifierKeys & Keys.Shift) != 0)
            {
                // The in-memory settings are reset, and the user configuration files at both the
                // roaming-and-local level and the roaming level are moved to the trash.
                // resetOption then keeps the stored dock layout from being applied.
                string file;

                //Shift キーを押している場合は、環境設定を初期化
                resetOption = true;
                Properties.Settings.Default.Reset();
                file = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                CatRomSetup.goTrashbox(file);
                file = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoaming).FilePath;
                CatRomSetup.goTrashbox(file);
            }

            string fpath = Properties.Settings.Default.DataFolder;

            // CDATA_Search returns empty when a folder holds no usable data. A stale setting
            // therefore falls back to the automatic search in CheckCatromDataFolder, which may
            // itself return empty.
            if (string.IsNullOrEmpty(fpath) || string.IsNullOrEmpty(CDATA_Search(fpath)))
            {
                fpath = CheckCatromDataFolder();
            }

            // Repeats until a folder is both accepted by CDATA_Search and read by
            // ReadCatromFolder. Each failure opens the folder dialog. Cancel exits the process,
            // and a chosen path gets a trailing separator before the next try.
            while (true)
            {
                if (!string.IsNullOrEmpty(CDATA_Search(fpath)))
                {
                    if (ReadCatromFolder(fpath))
                    {
                        break;
                    }
                    else
                    {
                        MessageBox.Show("カタログデータ読み込み時にエラーが発生しました", "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                DialogResult result = folderDialog.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    Environment.Exit(-1);
                }
                else
                {
                    fpath = folderDialog.SelectedPath + Path.DirectorySeparatorChar;
                }
            }

            // Only a folder that was read successfully is stored.
            Properties.Settings.Default.DataFolder = fpath;

            // An empty string from dataUpdate counts as success. Only then do the active catalog
            // and the splash form receive the update time.
            CatromUpdate update = new CatromUpdate(catrom.ActiveRom);
            update.Execfile = Application.ExecutablePath;
            if (update.dataUpdate() == "")
            {
                catrom.ActiveRom.UpdateDateTime = update.UpdateDateTime;
                if (beginForm != null)
                {
                    beginForm.UpdateDateTime = update.UpdateDateTime;
                }
            }

            // The stored layout text is written to a temporary Unicode file because LoadFromXml
            // reads from a path, and the finally block deletes that file even if loading throws.
            // Without a stored layout, or after a Shift reset, a default arrangement is built: the
            // list view as the document, search tabbed with it, the circle view on the right at
            // 0.3, the map below the circle view at half, and the checklist below the list at 0.3.
            if (!resetOption && !string.IsNullOrEmpty(Properties.Settings.Default.DockSetting))
            {
                string temp = Path.GetTempFileName();
                try
                {
                    using (StreamWriter sw = new StreamWriter(temp, false, Encoding.Unicode))
                    {
                        sw.Write(Properties.Settings.Default.DockSetting);
                    }
                    dockPanel.LoadFromXml(temp, DeserializeDockContent);
                }
                finally
                {
                    File.Delete(temp);
                }
            }
            else
            {
                FmListView.Show(this.dockPanel, DockState.Document);
                FmSearch.Show(FmListView.Pane, null);
                FmCircle.Show(FmListView.Pane, DockAlignment.Right, 0.3);
                FmMap.Show(FmCircle.Pane, DockAlignment.Bottom, 0.5);
                FmCheckList.Show(FmListView.Pane, DockAlignment.Bottom, 0.3);
            }

            {
                // The cut archive and PDF menu items start helper programs that must sit beside
                // this executable. When a program's file is missing, its item is disabled rather
                // than hidden.
                string dir = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar;
                if (!File.Exists(dir + DATA_MAKE_EXEC_NAME))
                {
                    ToolStripMenuItemCutArcive.Enabled = false;
                }
                if (!File.Exists(dir + PDF_OUTPUT_EXEC_NAME))
                {
                    ToolStripMenuItemPdfOutput.Enabled = false;
                }
            }

            // Each of the four kinds of network check time is restored from its own string
            // setting. FormMain_FormClosing serializes them back in the same pairs.
            netCheckTimes.deserialize(NetCheckTime.TargetTime.CHECK_TIME, Properties.Settings.Default.CheckTimes);
            netCheckTimes.deserialize(NetCheckTime.TargetTime.HP_UPDATE, Properties.Settings.Default.HpUpdateTimes);
            netCheckTimes.deserialize(NetCheckTime.TargetTime.CIRCLEMS_UPDATE, Properties.Settings.Default.CirclemsUpdateTimes);
            netCheckTimes.deserialize(NetCheckTime.TargetTime.RSS_UPDATE, Properties.Settings.Default.RssUpdateTimes);

            // The first use of ChecklistHistorys here fills it lazily from the OpenfileHistorys
            // setting.
            ChecklistHistoryMenuSet();

            // Needs catrom already read, since both image sizes come from the last catalog's cut
            // size.
            InitilizeCircleCut();
        }
        private DeserializeDockContent DeserializeDockContent;

        /// <summary>
        /// Rebuilds the recent-file entries of the File menu. Old entries (named with the prefix
        /// openFile) and their separator are removed from the end backward, so unvisited indexes do
        /// not shift. New entries go right after the item before Exit. With Exit at 13, index
        /// becomes 12, the first file lands at 13, the second at 14, the separator at 15, and Exit
        /// moves down. Each entry's Tag holds its 1-based position for MenuHistory_Click.
        /// </summary>
        private void ChecklistHistoryMenuSet()
        {
            // With no history nothing is removed or added, so the history separator never appears
            // without entries.
            if (ChecklistHistorys.Count < 1)
            {
                return;
            }

            for (int j = ファイルFToolStripMenuItem.DropDownItems.Count - 1; j > 0; j--)
            {
                ToolStripItem item = ファイルFToolStripMenuItem.DropDownItems[j];
                if (item.Name == "histroySeparator" || Strings.Left(item.Name, 8) == "openFile")
                {
                    ファイルFToolStripMenuItem.DropDownItems.RemoveAt(j);
                }
            }

            int index = this.ファイルFToolStripMenuItem.DropDownItems.IndexOf(ToolStripMenuItemExit);
            if (index < 0)
            {
                return;
            }
            index -= 1;

            ToolStripMenuItem historyItem;
            int i = 1;

            foreach (string openfile in ChecklistHistorys)
            {
                string fname = Path.GetFileName(openfile);
                historyItem = new ToolStripMenuItem(fname + "(&" + i.ToString() + ")");
                historyItem.Name = "openFile" + i.ToString();
                historyItem.Tag = i;
                historyItem.Click += new System.EventHandler(MenuHistory_Click);

                ファイルFToolStripMenuItem.DropDownItems.Insert(index + i, historyItem);
                i++;
            }

            ToolStripSeparator toolStripHistSeparator1 = new ToolStripSeparator();
            toolStripHistSeparator1.Name = "histroySeparator";
            ファイルFToolStripMenuItem.DropDownItems.Insert(index + i, toolStripHistSeparator1);
        }

        /// <summary>
        /// Looks up a document by its visible title. In SystemMdi style the MDI child forms are
        /// searched by Text; otherwise the dock panel's documents are searched by tab text. The
        /// first match wins, and null means there is none.
        /// </summary>
        private IDockContent FindDocument(string text)
        {
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                foreach (Form form in this.MdiChildren)
                {
                    if (form.Text == text)
                    {
                        return form as IDockContent;
                    }
                }
                return null;
            }
            else
            {
                foreach (IDockContent content in dockPanel.Documents)
                {
                    if (content.DockHandler.TabText == text)
                    {
                        return content;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Maps a persist string of the form "type name,title" to the existing view of that type
        /// and gives the view the stored title. A string that does not split into exactly two parts
        /// returns null, as does an unknown type, and that content is then not restored. A title
        /// containing a comma therefore also returns null.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            string[] parsedStrings = persistString.Split(new char[] { ',' });
            if (parsedStrings.Length != 2)
            {
                return null;
            }
            if (parsedStrings[0] == typeof(FormMap).ToString())
            {
                FmMap.Text = parsedStrings[1];
                return FmMap;
            }
            if (parsedStrings[0] == typeof(FormSearch).ToString())
            {
                FmSearch.Text = parsedStrings[1];
                return FmSearch;
            }
            if (parsedStrings[0] == typeof(FormCircle).ToString())
            {
                FmCircle.Text = parsedStrings[1];
                return FmCircle;
            }
            if (parsedStrings[0] == typeof(FormMainView).ToString())
            {
                FmListView.Text = parsedStrings[1];
                return FmListView;
            }
            if (parsedStrings[0] == typeof(FormCheckView).ToString())
            {
                FmCheckList.Text = parsedStrings[1];
                return FmCheckList;
            }
            return null;
        }
        #endregion

        # region 終了時
        /// <summary>
        /// Closing can be cancelled only at the first step. After it, the layout, checklist,
        /// selection, check times and settings are written.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Temporary PDF files whose process has ended are deleted first. Anything left in
            // tempFiles belongs to a running PDF process or to a failed deletion, so the user is
            // asked before closing goes on.
            tempFileCreanUp();
            if (tempFiles.Count > 0)
            {
                DialogResult result = MessageBox.Show("PDF出力を実行中のまま終了すると、PDF出力で利用している一時ファイルが削除できません\nこのまま終了してよろしいですか？", "一時ファイルの削除", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (SaveLayout)
            {
                // The layout goes through a temporary Unicode file because SaveAsXml writes to a
                // path. Its text is kept in the DockSetting setting, and the file is deleted in
                // finally.
                string temp = Path.GetTempFileName();
                try
                {
                    dockPanel.SaveAsXml(temp, Encoding.Unicode);
                    string layout = File.ReadAllText(temp, Encoding.Unicode);
                    Properties.Settings.Default.DockSetting = layout;
                }
                finally
                {
                    File.Delete(temp);
                }
            }

            string checkListTemp = Path.GetTempFileName();
            string checkListText = "";

            //カラー情報の修正に対応するため、常にV2形式で保存する
            Encoding encode;
            // An unsaved checklist is written in V2 form as Shift_JIS to a temporary file, read
            // back as text and kept in the CheckList setting with a trailing 0x1A character.
            // ReadAutoSaveCheckList turns that text back into a file on the next start. A saved
            // checklist leaves the setting empty, so nothing is restored from it.
            encode = Encoding.GetEncoding("Shift_JIS");
            if (!FmCheckList.Saved)
            {
                FmCheckList.checkList.WriteToFileV2(checkListTemp, catrom.ActiveRom, true, encode);
                checkListText += File.ReadAllText(checkListTemp, encode);
                checkListText += (char)0x1a;
                File.Delete(checkListTemp);
                Properties.Settings.Default.CheckList = checkListText;
            }
            else
            {
                Properties.Settings.Default.CheckList = "";
            }

            // LastSelect is stored as text. FormMain_Shown later parses its comma-separated fields
            // 1 and 2 as the page and the update id.
            if (FmCheckList.checkList != null)
            {
                Properties.Settings.Default.LastSelect = FmCheckList.checkList.LastSelect.ToString();
            }
            else
            {
                Properties.Settings.Default.LastSelect = "";
            }

            // After MenuUninstall_Click the views are told not to store their tool strip settings,
            // so closing does not write fresh settings back after the folders were moved to the
            // trash.
            if (uninstall)
            {
                FmCheckList.SaveToolStripSettings = false;
                FmCircle.SaveToolStripSettings = false;
                FmMap.SaveToolStripSettings = false;
                FmSearch.SaveToolStripSettings = false;
                FmListView.SaveToolStripSettings = false;
            }

            FmCheckList.Close();
            FmCircle.Close();
            FmMap.Close();
            FmSearch.Close();
            FmListView.Close();

            // Going back to Normal and restoring normalBounds makes the data bindings write the
            // normal location and size into MainLocation and MainSize, instead of a maximized or
            // minimized geometry.
            if (WindowState != FormWindowState.Normal)
            {
                WindowState = FormWindowState.Normal;
                Bounds = new Rectangle(normalBounds.Location, normalBounds.Size);
            }

            Properties.Settings.Default.CheckTimes = netCheckTimes.serialize(NetCheckTime.TargetTime.CHECK_TIME);
            Properties.Settings.Default.HpUpdateTimes = netCheckTimes.serialize(NetCheckTime.TargetTime.HP_UPDATE);
            Properties.Settings.Default.CirclemsUpdateTimes = netCheckTimes.serialize(NetCheckTime.TargetTime.CIRCLEMS_UPDATE);
            Properties.Settings.Default.RssUpdateTimes = netCheckTimes.serialize(NetCheckTime.TargetTime.RSS_UPDATE);

            // Settings are saved only when Shift is not held and no uninstall was done. Holding
            // Shift while closing therefore discards every change made in this session.
            if ((Control.ModifierKeys & Keys.Shift) == 0 && uninstall == false)
            {
                Properties.Settings.Default.Save();
            }
        }
        # endregion

        # region ビュー

        /// <summary>
        /// Adds a View menu entry for a dock view, with the view's icon as its image. Without a
        /// command key, the access key is the entry's future position: the menu starts with
        /// Setting, Customize and a separator, so the first entry added this way gets "(&amp;4)".
        /// ViewChange_Click matches views by the text before the first "(", so a name containing
        /// "(" would never be found.
        /// </summary>
        public void AddViewMenuItem(string name, string commandKey, Keys shortcutKey, Icon formIcon)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = name + "MenuItem";
            if (string.IsNullOrEmpty(commandKey))
            {
                item.Text = name + "(&" + (表示VToolStripMenuItem.DropDownItems.Count + 1).ToString() + ")";
            }
            else
            {
                item.Text = name + "(&" + commandKey + ")";
            }
            if (shortcutKey != Keys.None)
            {
                item.ShortcutKeys = shortcutKey;
            }
            item.Click += new System.EventHandler(this.ViewChange_Click);
            item.Image = formIcon.ToBitmap();
            ToolStripItem[] menus = { item };
            this.表示VToolStripMenuItem.DropDownItems.AddRange(menus);
        }

        /// <summary>
        /// Names the list view, gives it the shortcut Ctrl+L and the access key V, links the shared
        /// check times, loads catrom into it and shows it in the dock panel.
        /// </summary>
        public void InitializeListViewForm(FormMainView fm)
        {
            fm.Name = "一覧";
            fm.Text = fm.Name;
            fm.TabText = fm.Name;
            fm.DefaultCommandKey = "V";
            fm.ShortCutKey = Keys.L | Keys.Control;
            fm.NetCheckTimes = netCheckTimes;
            fm.InitializeData(catrom);
            fm.Show(dockPanel);
        }

        /// <summary>
        /// Same set-up for the checklist view, with the shortcut Ctrl+K and the access key L. Its
        /// Name stays fixed while its Text may later follow the opened file.
        /// </summary>
        public void InitializeCheckListForm(FormCheckView fm)
        {
            fm.Name = "新規チェックリスト";
            fm.Text = fm.Name;
            fm.TabText = fm.Name;
            fm.DefaultCommandKey = "L";
            fm.ShortCutKey = Keys.K | Keys.Control;
            fm.NetCheckTimes = netCheckTimes;
            fm.InitializeData(catrom);
            fm.Show(dockPanel);
        }

        /// <summary>
        /// Prefers the auto-saved checklist from the last session. Only when there is none is the
        /// view marked saved. Then, if ResumeChecklist is on and a last file is recorded, that file
        /// is opened.
        /// </summary>
        private static void ReadFinalCheckList(FormCheckView fm)
        {
            if (ReadAutoSaveCheckList(fm))
            {
                return;
            }

            fm.SetSaveStatus(true);

            if (!Properties.Settings.Default.ResumeChecklist)
            {
                return;
            }

            if (string.IsNullOrEmpty(Properties.Settings.Default.LastOpenfile))
            {
                return;
            }

            fm.ReadCheckList(Properties.Settings.Default.LastOpenfile);
        }

        /// <summary>
        /// Returns false when no auto-saved text exists. Otherwise the text is written to a
        /// temporary file in Shift_JIS, the encoding FormMain_FormClosing read it with, and passed
        /// to ReadCheckList. The file is deleted even if reading throws.
        /// </summary>
        private static bool ReadAutoSaveCheckList(FormCheckView fm)
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.CheckList))
            {
                return false;
            }

            string temp = Path.GetTempFileName();
            try
            {
                using (StreamWriter sw = new StreamWriter(temp, false, Encoding.GetEncoding("Shift_JIS")))
                {
                    sw.Write(Properties.Settings.Default.CheckList);
                }

                fm.ReadCheckList(temp);
            }
            finally
            {
                File.Delete(temp);
            }
            return true;
        }

        /// <summary>
        /// Unlike the list and checklist views, the search, circle and map views are not shown
        /// here, and a null view is ignored. Of these three, the map view alone receives no check
        /// times.
        /// </summary>
        public void InitializeSearchForm(FormBase fm)
        {
            if (fm == null)
            {
                return;
            }
            fm.Name = "検索";
            fm.Text = fm.Name;
            fm.TabText = fm.Name;
            fm.DefaultCommandKey = "S";
            fm.ShortCutKey = Keys.F | Keys.Control;
            fm.NetCheckTimes = netCheckTimes;
            fm.InitializeData(catrom);
        }

        public void InitializeCircleForm(FormBase fm)
        {
            if (fm == null)
            {
                return;
            }
            fm.DefaultCommandKey = "C";
            fm.ShortCutKey = Keys.D | Keys.Control;
            fm.NetCheckTimes = netCheckTimes;
            fm.InitializeData(catrom);
        }

        public void InitializeMapForm(FormBase fm)
        {
            if (fm == null)
            {
                return;
            }
            fm.DefaultCommandKey = "M";
            fm.ShortCutKey = Keys.M | Keys.Control;
            fm.InitializeData(catrom);
        }

        /// <summary>
        /// Runs once the window is visible. The views are set up only after FormMain_Load has read
        /// the data. The checklist is read right after its own view is set up, so the views set up
        /// later can use it. Then the last selection is restored and the splash timer is started.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            if (beginForm != null)
            {
                beginForm.Opacity = 1;
            }
            //初期化
            InitializeMapForm(FmMap);
            InitializeCheckListForm(FmCheckList);
            ReadFinalCheckList(FmCheckList);
            InitializeSearchForm(FmSearch);
            InitializeCircleForm(FmCircle);
            InitializeListViewForm(FmListView);

            int id_p, id_u;

            // With no stored LastSelect text, the values come from the checklist just read.
            // Otherwise fields 1 and 2 of the comma-separated text are parsed, field 0 is skipped,
            // and an unparsable field becomes -1.
            if (string.IsNullOrEmpty(Properties.Settings.Default.LastSelect))
            {
                id_p = FmCheckList.checkList.LastSelect.Page;
                id_u = FmCheckList.checkList.LastSelect.UpdateId;
            }
            else
            {
                id_p = -1;
                id_u = -1;
                string[] LastSelects = Properties.Settings.Default.LastSelect.Split(',');
                for (int j = 0; j < LastSelects.Length; j++)
                {
                    switch (j)
                    {
                        case 1:
                            if (!int.TryParse(LastSelects[j], out id_p))
                            {
                                id_p = -1;
                            }
                            break;
                        case 2:
                            if (!int.TryParse(LastSelects[j], out id_u))
                            {
                                id_u = -1;
                            }
                            break;
                    }
                }
            }

            // An update id takes precedence over a page. For stored fields 12 and 345, the page
            // gives PageCut2Id(12, 1), but UpdateId2Id(345) replaces that result. A result of zero
            // or less selects item 0.
            int id = -1;

            if (id_p >= 0)
            {
                id = catrom.ActiveRom.Circle.PageCut2Id(id_p, 1);
            }
            if (id_u >= 0)
            {
                id = catrom.ActiveRom.UpdateId2Id(id_u);
            }
            if (id <= 0)
            {
                id = 0;
            }

            FmListView.SelectItem(id, this);

            if (beginForm != null)
            {
                beginForm.startTimer();
            }
        }
        #endregion

        #region リサイズ

        /// <summary>
        /// Leaving Normal records RestoreBounds once. Returning to Normal does not restore at once
        /// but queues FormSizeNormal on Application.Idle, so the bounds are set only after the
        /// pending messages have been handled.
        /// </summary>
        private void FormMain_Resize(object sender, System.EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                if (notNormalState)
                {
                    Application.Idle += new System.EventHandler(FormSizeNormal);
                    notNormalState = false;
                }
            }
            else
            {
                if (!notNormalState)
                {
                    normalBounds = new Rectangle(RestoreBounds.Location, RestoreBounds.Size);
                }
                notNormalState = true;
            }
        }

        /// <summary>
        /// Runs once per return to Normal. It removes itself from Application.Idle, which works
        /// because a new delegate for the same method and target compares equal. Then it puts back
        /// the recorded bounds.
        /// </summary>
        private void FormSizeNormal(object sender, System.EventArgs e)
        {
            notNormalState = false;
            Application.Idle -= new System.EventHandler(FormSizeNormal);
            Bounds = new Rectangle(normalBounds.Location, normalBounds.Size);
        }
        #endregion
        # endregion

        # region ファイル

        /// <summary>
        /// The splash form, null when the parameterless constructor was used. Its Opacity acts as a
        /// progress gauge: 0.1 when the text reading starts, plus 0.2 for each day file, 0.8 after
        /// the text, 0.9 after the folder is read, and 1 when the window is shown.
        /// </summary>
        private FormSplash beginForm;

        # region CD-ROMの一覧取得

        /// <summary>
        /// catrom.Initialize("") loads the catalog definitions. The cut image cache is created only
        /// for a CutCacheSize from 1 to 100. Otherwise Cutimage stays null, even though
        /// initialisation still counts as success.
        /// </summary>
        private bool CheckXMLFile()
        {
            if (catrom.Initialize(""))
            {
                if (Properties.Settings.Default.CutCacheSize >= 1 && Properties.Settings.Default.CutCacheSize <= 100)
                {
                    this.Cutimage = new CircleImage(catrom,Properties.Settings.Default.CutCacheSize);
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks whether a folder holds catalog text. The text subfolder comes from the last
        /// catalog's UData or CData path, depending on UnicodeText. A single C??ROM.TXT is looked
        /// for first, then numbered C??ROM?.TXT files. The two characters after the C must form a
        /// number between the first and last catalog numbers. C12ROM.TXT under folder F then yields
        /// "12" followed by F, which callers split with Substring(0, 2) and Substring(2). Empty
        /// means the folder is unusable.
        /// </summary>
        private string CDATA_Search(string fpath)
        {
            string[] files;
            try
            {
                string cpath = fpath;

                if (Properties.Settings.Default.UnicodeText)
                {
                    cpath = Path.Combine(cpath, catrom.Roms[catrom.Roms.Length - 1].Info.Path.UData);
                }
                else
                {
                    cpath = Path.Combine(cpath, catrom.Roms[catrom.Roms.Length - 1].Info.Path.CData);
                }

                if (Directory.Exists(cpath))
                {
                    files = Directory.GetFiles(cpath, "C??ROM.TXT");
                    if (files.Length <= 0)
                    {
                        files = Directory.GetFiles(cpath, "C??ROM?.TXT");
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (IOException)
            {
                return "";
            }

            if (files.Length < 1 || files[0].Length < 3)
            {
                return "";
            }
            int eventNo;
            if (!int.TryParse(Path.GetFileName(files[0]).Substring(1, 2), out eventNo))
            {
                eventNo = 0;
                return "";
            }

            if (eventNo >= catrom.Roms[0].Info.No && eventNo <= catrom.Roms[catrom.Roms.Length - 1].Info.No)
            {
                return Path.GetFileName(files[0]).Substring(1, 2) + fpath;
            }
            else
            {
                // A number outside the supported range both returns empty and shows the supported
                // range.
                MessageBox.Show("現在の定義ファイル(catrom.xml)では、" + catrom.Roms[0].Info.No.ToString() + "～" + catrom.Roms[catrom.Roms.Length - 1].Info.No.ToString() + "の開催に対応しています\n指定された" + eventNo.ToString() + "回に対応していませんので、最新の定義ファイル(catrom.xml)を入手してください", "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return "";
        }
        /// <summary>
        /// Scans ready CD drives for a volume label of at least five characters that starts with
        /// "CCC". Characters 3 and 4 must parse as a catalog number within range, and the first
        /// match returns those two digits followed by the drive root, the same layout as
        /// CDATA_Search. A drive with an unsupported number shows a message, and the scan
        /// continues.
        /// </summary>
        private string CDROM_Search()
        {
            System.IO.DriveInfo[] DriveInformation = System.IO.DriveInfo.GetDrives();

            foreach (DriveInfo Drive in DriveInformation)
            {
                //CD-ROMドライブか調べる
                if (Drive.DriveType == DriveType.CDRom)
                {
                    //ドライブの準備ができているか調べる
                    if (Drive.IsReady)
                    {
                        //VolumeLabelがCCC開頭か，長さは適切か，番号は適切か
                        if ((Drive.VolumeLabel.Length >= 5) && (Drive.VolumeLabel.Substring(0, 3) == "CCC"))
                        {
                            string eventNoText = Drive.VolumeLabel.Substring(3, 2);
                            int eventNo;
                            if (int.TryParse(eventNoText, out eventNo))
                            {
                                if (eventNo >= catrom.Roms[0].Info.No && eventNo <= catrom.Roms[catrom.Roms.Length - 1].Info.No)
                                {
                                    return eventNoText + Drive.Name;
                                }
                                else
                                {
                                    MessageBox.Show("このCD-ROMに対応した定義情報がありません\n" +
                                        "最新の定義ファイル(catrom.xml)を入手してください", "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Searches the folder above the executable's folder first, then a catalog CD. The path
        /// part of the CD result is checked again with CDATA_Search, since the label alone does not
        /// show that the text files are present. Empty means nothing was found, and FormMain_Load
        /// falls back to the folder dialog.
        /// </summary>
        private string CheckCatromDataFolder()
        {
            if (!catrom.Initialize(""))
            {
                return "";
            }

            String StartupPath = CatRom.GetDirectoryName(Application.ExecutablePath);

            StartupPath = Path.GetFullPath(StartupPath + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar);
            if (!string.IsNullOrEmpty(CDATA_Search(StartupPath)))
            {
                return StartupPath;
            }

            string cdPath = CDROM_Search();

            if (!string.IsNullOrEmpty(cdPath))
            {
                if (!string.IsNullOrEmpty(CDATA_Search(cdPath.Substring(2))))
                {
                    return cdPath.Substring(2);
                }
            }

            return "";
        }

        /// <summary>
        /// On success the catalog named by the two leading characters becomes active, and its map
        /// rectangles are computed.
        /// </summary>
        private bool ReadCatromFolder(string fpath)
        {
            string fullPath = CDATA_Search(fpath);
            if (!string.IsNullOrEmpty(fullPath))
            {
                if (ReadCatromText(fullPath))
                {
                    catrom.ActiveNo = catrom.GetArrayKey(fullPath.Substring(0, 2));
                    catrom.ActiveRom.SetMapRectangle();
                    if (beginForm != null)
                    {
                        beginForm.Opacity = 0.9;
                    }
                    return true;
                }
            }
            return false;
        }
        private string getUpdateFile(CDRom rom)
        {
            string updateFname = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), rom.Info.Update.Filename);
            if (File.Exists(updateFname))
            {
                return updateFname;
            }
            return "";
        }
        /// <summary>
        /// param is a CDATA_Search result: the first two characters select the catalog, and the
        /// directory of the rest becomes that catalog's DataFolder. The circle text is read first,
        /// then the map definition file C&lt;No&gt;MAP.TXT from the same text subfolder.
        /// </summary>
        private bool ReadCatromText(string param)
        {
            if (beginForm != null)
            {
                beginForm.Opacity = 0.1;
            }

            int no = catrom.GetArrayKey(param.Substring(0, 2));

            catrom.Roms[no].DataFolder = CatRom.GetDirectoryName(param.Substring(2));

            if (!ReadCatromTextFile(no, Properties.Settings.Default.UnicodeText))
            {
                return false;
            }

            string cpath = catrom.Roms[no].DataFolder;

            if (Properties.Settings.Default.UnicodeText)
            {
                cpath = Path.Combine(cpath, catrom.Roms[no].Info.Path.UData);
            }
            else
            {
                cpath = Path.Combine(cpath, catrom.Roms[no].Info.Path.CData);
            }
            string mapfile = Path.Combine(cpath, "C" + catrom.Roms[no].Info.No + "MAP.TXT");
            catrom.Roms[no].MapDefine.Initialize(mapfile, catrom.Roms[no].Info);

            return true;
        }

        /// <summary>
        /// When C&lt;No&gt;ROM.TXT exists, it is read alone. Otherwise one file is read per
        /// schedule entry, numbered from 1, so three entries need ROM1 to ROM3. A missing or
        /// unreadable file fails the whole read. The subfolder is chosen from the UnicodeText
        /// setting.
        /// </summary>
        private bool ReadCatromTextFile(int no, bool unicodeText)
        {
            string fname;
            string cpath = catrom.Roms[no].DataFolder;
            if (Properties.Settings.Default.UnicodeText)
            {
                cpath = Path.Combine(cpath, catrom.Roms[no].Info.Path.UData);
            }
            else
            {
                cpath = Path.Combine(cpath, catrom.Roms[no].Info.Path.CData);
            }
            fname = Path.Combine(cpath, "C" + catrom.Roms[no].Info.No + "ROM.TXT");
            if (File.Exists(fname))
            {
                if (!catrom.Roms[no].Circle.ReadFromFile(fname, catrom.Roms[no].Info))
                {
                    return false;
                }
            }
            else
            {
                for (int i = 0; i < catrom.Roms[no].Info.Schedule.Schedule.Count; i++)
                {
                    fname = Path.Combine(cpath, "C" + catrom.Roms[no].Info.No + "ROM" + (i + 1) + ".TXT");
                    if (File.Exists(fname))
                    {
                        if (!catrom.Roms[no].Circle.ReadFromFile(fname, catrom.Roms[no].Info))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    if (beginForm != null)
                    {
                        beginForm.Opacity += 0.2;
                    }
                }
            }

            // The missing-archive notice is shown at most three times. CatArcErrDisp counts the
            // showings 0, 1 and 2 and is reset to 0 whenever the archive is found.
            if (!CatRomSetup.CheckArchiveFile(catrom.Roms[no]))
            {
                if (Properties.Settings.Default.CatArcErrDisp < 3)
                {
                    MessageBox.Show("サークルカット用のアーカイブデータがありません\n" +
                        "動作が極端に遅くなる可能性があります\n\nメニューからサークルカット用のアーカイブデータを作成できます",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Properties.Settings.Default.CatArcErrDisp++;
                }
            }
            else
            {
                Properties.Settings.Default.CatArcErrDisp = 0;
            }

            if (beginForm != null)
            {
                beginForm.Opacity = 0.8;
            }
            return true;
        }
        # endregion

        # endregion

        # region 共通画像初期化

        /// <summary>
        /// Both image lists are sized from the last catalog's cut size, using integer division: the
        /// large list at half and the small list at a third. A 120x180 cut gives 60x90 and 40x60.
        /// Index 0 of each list is a placeholder, with magenta as its transparent colour.
        /// </summary>
        private void InitilizeCircleCut()
        {
            imageListLarge.Images.Clear();
            imageListSmall.Images.Clear();

            Size wkCutSize = catrom.Roms[catrom.Roms.Length - 1].Info.Cut.CutSize;
            wkCutSize.Width /= 2;
            wkCutSize.Height /= 2;
            imageListLarge.ImageSize = wkCutSize;

            wkCutSize = catrom.Roms[catrom.Roms.Length - 1].Info.Cut.CutSize;
            wkCutSize.Width /= 3;
            wkCutSize.Height /= 3;
            imageListSmall.ImageSize = wkCutSize;

            imageListLarge.Images.Add(DrawCircleCutDummy(imageListLarge.ImageSize.Width, imageListLarge.ImageSize.Height), Color.Magenta);
            imageListSmall.Images.Add(DrawCircleCutDummy(imageListSmall.ImageSize.Width, imageListSmall.ImageSize.Height), Color.Magenta);
        }

        /// <summary>
        /// Draws the placeholder: a magenta fill, a light grey area inset by one pixel, a black
        /// outline, and "NO DATA" in red, vertically centred in the form's font.
        /// </summary>
        private Bitmap DrawCircleCutDummy(int Width, int Height)
        {
            Bitmap image = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);

            #region 描画エリア取得
            Graphics g = Graphics.FromImage(image);
            Brush brush;
            brush = new SolidBrush(Color.Magenta);
            g.FillRectangle(brush, 0, 0, image.Width, image.Height);
            brush.Dispose();
            brush = new SolidBrush(Color.Gainsboro);
            g.FillRectangle(brush, 1, 1, image.Width - 2, image.Height - 2);
            brush.Dispose();
            Pen pen = new Pen(Color.Black);
            g.DrawRectangle(pen, 0, 0, image.Width, image.Height);
            pen.Dispose();
            brush = new SolidBrush(Color.Red);
            g.DrawString("NO DATA", this.Font, brush, new Point(0, (image.Height - this.Font.Height) / 2));
            brush.Dispose();
            g.Dispose();
            #endregion

            return image;
        }

        /// <summary>
        /// Cache of circle cut images. It stays null unless CheckXMLFile saw a cache size from 1 to
        /// 100.
        /// </summary>
        public CircleImage Cutimage;

        /// <summary>
        /// Rebuilds the 16x16 state images. Index 0 uses the same near-black colour for mark and
        /// background, so it ends up empty once that colour becomes transparent. Index i+1 is check
        /// colour i, taken from DefaultColor when checkList is null and from the checklist
        /// otherwise, with alpha forced to 255. The background doubles as the transparent colour,
        /// so it must differ from the mark: it is black, or white when the mark is black.
        /// </summary>
        private void InitilizeCheckMark(CheckList checkList)
        {
            imageListState.Images.Clear();
            int Width, Height;
            Color c;

            Color backcolor = Color.FromArgb(Convert.ToInt32("FF010101", 16 /*16進数*/));
            Width = Height = 16;
            imageListState.ImageSize = new Size(Width, Height);
            imageListState.Images.Add(DrawStatusCheckMark(Width, Height, backcolor, backcolor), backcolor);
            for (int i = 0; i < DefaultColor.Length / 12; i++)
            {
                if (checkList == null)
                {
                    // Six hex digits with "FF" put in front parse as an opaque ARGB value.
                    c = Color.FromArgb(Convert.ToInt32("FF" + DefaultColor.Substring(6 * i, 6), 16 /*16進数*/));
                }
                else
                {
                    c = Color.FromArgb(255, Color.FromArgb(checkList.Color[i].Color));
                }

                if (c.ToArgb() != Color.Black.ToArgb())
                {
                    backcolor = Color.Black;
                }
                else if (c.ToArgb() != Color.White.ToArgb())
                {
                    backcolor = Color.White;
                }
                else if (c.ToArgb() != Color.Magenta.ToArgb())
                {
                    backcolor = Color.Magenta;
                }
                else
                {
                    backcolor = Color.FromArgb(255, 1, 0, 1);
                }
                imageListState.Images.Add(DrawStatusCheckMark(Width, Height, c, backcolor), backcolor);
            }
        }

        /// <summary>
        /// Fills the image with bgcolor, then with two overlapping fgcolor rectangles that leave
        /// only the four corner pixels in bgcolor. Once that colour is transparent, the mark is a
        /// square with clipped corners.
        /// </summary>
        private static Bitmap DrawStatusCheckMark(int Width, int Height, Color fgcolor, Color bgcolor)
        {

            Bitmap image = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);

            #region 描画エリア取得
            Graphics g = Graphics.FromImage(image);
            Brush brush;
            brush = new SolidBrush(bgcolor);
            g.FillRectangle(brush, 0, 0, image.Width, image.Height);
            brush.Dispose();
            brush = new SolidBrush(fgcolor);
            g.FillRectangle(brush, 1, 0, image.Width - 2, image.Height);
            g.FillRectangle(brush, 0, 1, image.Width, image.Height - 2);
            g.Dispose();
            brush.Dispose();
            #endregion

            return image;
        }
        # endregion

        #region チェックリストツールバー

        /// <summary>
        /// Tag holds the 1-based history position set by ChecklistHistoryMenuSet. Values outside
        /// the list are ignored, and so is a click the user cancels at the save prompt.
        /// </summary>
        private void MenuHistory_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)sender;

            int openfileIndex = (int)clickedItem.Tag;
            if (openfileIndex <= 0 || openfileIndex > checklistHistorys.Count)
            {
                return;
            }

            if (!CheckListSaveCheck())
            {
                return;
            }

            string openfile = ChecklistHistorys[openfileIndex - 1];

            FmCheckList.ReadCheckList(openfile);
        }
        # endregion

        # region メニュー

        # region 標準メニュー
        private void MenuExit_Click(object sender, System.EventArgs e)
        {
            // Closes the form, so FormMain_FormClosing stores the layout, the checklist and the settings.
            Close();
        }

        private void MenuVersion_Click(object sender, System.EventArgs e)
        {
            VerInfoDialog aboutTalteLix = new VerInfoDialog();
            aboutTalteLix.catrom = catrom;
            aboutTalteLix.ShowDialog();
        }

        //ツールバーボタンを１～９色対応に
        public void SetColorToolbarText(CheckList chklst)
        {
            // Each checklist colour gives the same texts to all four views: a tooltip, and a
            // context menu caption whose access key is the 1-based number. An empty comment falls
            // back to a numbered name. Item i of each ColorStrip and ColorContextMenu is taken to
            // be colour i, the order MakeColorToolbarButton creates them in.
            for (int i = 0; i < chklst.Color.Count; i++)
            {
                string check = "";
                if (string.IsNullOrEmpty(chklst.Color[i].Comment))
                {
                    check = "チェック色" + (i + 1);
                }
                else
                {
                    check = chklst.Color[i].Comment;
                }

                FmCircle.ColorStrip.Items[i].ToolTipText = check;
                FmListView.ColorStrip.Items[i].ToolTipText = check;
                FmCheckList.ColorStrip.Items[i].ToolTipText = check;
                FmSearch.ColorStrip.Items[i].ToolTipText = check;

                if (string.IsNullOrEmpty(chklst.Color[i].Comment))
                {
                    check = string.Format("色{0}でチェック(&{0})", i + 1);
                }
                else
                {
                    check = string.Format("{0}でチェック(&{1})", chklst.Color[i].Comment, i + 1);
                }

                FmCircle.ColorContextMenu.Items[i].Text = check;
                FmListView.ColorContextMenu.Items[i].Text = check;
                FmCheckList.ColorContextMenu.Items[i].Text = check;
                FmSearch.ColorContextMenu.Items[i].Text = check;
            }
        }

        /// <summary>
        /// Redraws one colour button, found by the name toolStripColor plus the 1-based number,
        /// from the current checklist colour. The matching context menu item gets the same image.
        /// The button is drawn on black, so black is normally its transparent colour. For a black
        /// check colour magenta is used instead, so the whole button does not vanish.
        /// </summary>
        public void ChangeColorToolbarButton(ToolStrip baseStrip, ToolStrip contextMenu, int ColorIndex)
        {
            Color col;
            string itemName;
            ToolStripButton button;
            ToolStripMenuItem menuItem;

            itemName = "toolStripColor" + (ColorIndex + 1);
            button = (ToolStripButton)baseStrip.Items[itemName];
            col = Color.FromArgb(255, Color.FromArgb(FmCheckList.checkList.Color[ColorIndex].Color));
            if (col.ToArgb() == Color.Black.ToArgb())
            {
                button.ImageTransparentColor = Color.Magenta;
            }
            else
            {
                button.ImageTransparentColor = Color.Black;
            }
            button.Image = CheckButtonDraw(col, Color.Black, button.Size, false);
            // コンテキストメニューにもチェック色を反映
            itemName = "contextMenuColor" + (ColorIndex + 1);
            menuItem = (ToolStripMenuItem)contextMenu.Items[itemName];
            menuItem.Image = button.Image;
        }

        public void CheckColorToolbar()
        {
            for (int i = 0; i < 9; i++)
            {
                // Only the button at DefaultCheckColorIndex is checked in each of the four colour
                // strips; positions 0 to 8 are visited.
                if (DefaultCheckColorIndex == i)
                {
                    ((ToolStripButton)FmListView.ColorStrip.Items[i]).Checked = true;
                    ((ToolStripButton)FmCheckList.ColorStrip.Items[i]).Checked = true;
                    ((ToolStripButton)FmSearch.ColorStrip.Items[i]).Checked = true;
                    ((ToolStripButton)FmCircle.ColorStrip.Items[i]).Checked = true;
                }
                else
                {
                    ((ToolStripButton)FmListView.ColorStrip.Items[i]).Checked = false;
                    ((ToolStripButton)FmCheckList.ColorStrip.Items[i]).Checked = false;
                    ((ToolStripButton)FmSearch.ColorStrip.Items[i]).Checked = false;
                    ((ToolStripButton)FmCircle.ColorStrip.Items[i]).Checked = false;
                }
            }
        }

        /// <summary>
        /// Creates one button and one context menu item per DefaultColor entry. Both share the same
        /// image, a Tag holding the 1-based number, and the given click handler.
        /// </summary>
        public void MakeColorToolbarButton(ToolStrip baseStrip, ToolStrip contextMenu, EventHandler clickEvent)
        {
            Color col;

            ToolStripButton[] buttons = new ToolStripButton[(DefaultColor.Length / 12)];
            ToolStripMenuItem[] menuItems = new ToolStripMenuItem[(DefaultColor.Length / 12)];

            int i;
            for (i = 0; i < buttons.Length; i++)
            {
                buttons[i] = new ToolStripButton();
                buttons[i].DisplayStyle = ToolStripItemDisplayStyle.Image;
                buttons[i].Name = "toolStripColor" + (i + 1);
                buttons[i].Size = new Size(16, 16);
                buttons[i].ToolTipText = "チェック色" + (i + 1);

                col = Color.FromArgb(Convert.ToInt32("FF" + DefaultColor.Substring(6 * i, 6), 16 /*16進数*/));
                if (col.ToArgb() == Color.Black.ToArgb())
                {
                    buttons[i].ImageTransparentColor = Color.Magenta;
                }
                else
                {
                    buttons[i].ImageTransparentColor = Color.Black;
                }
                buttons[i].Image = CheckButtonDraw(col, Color.Black, buttons[i].Size, false);
                buttons[i].Tag = (i + 1).ToString();

                menuItems[i] = new ToolStripMenuItem();
                menuItems[i].Name = "contextMenuColor" + (i + 1);
                menuItems[i].Text = "色" + (i + 1) + "でチェック(&" + (i + 1) + ")";
                menuItems[i].Tag = (i + 1).ToString();
                menuItems[i].Image = buttons[i].Image;

                buttons[i].Click += clickEvent;
                menuItems[i].Click += clickEvent;
            }

            #region ビジビリティ操作
            // Buttons are appended to the strip. Menu items are inserted at position 0 from last
            // to first, so they end at the top of the menu in the order 1, 2, 3, ahead of any
            // existing items.
            baseStrip.Items.AddRange(buttons);
            for (i = 0; i < menuItems.Length; i++)
            {
                contextMenu.Items.Insert(0, menuItems[menuItems.Length - i - 1]);
            }
            #endregion
        }

        /// <summary>
        /// Draws a bevelled colour square: the background, the colour inset by three pixels, a
        /// shadow along the bottom and right, and a highlight along the top and left. The shadow
        /// has two thirds of the colour's lightness, and the highlight one and a half times it,
        /// capped at 255. Lightness 120 gives 80 and 180; lightness 200 gives 133 and 255.
        /// ReverseBump swaps the two colours for a pressed look.
        /// </summary>
        private static Bitmap CheckButtonDraw(Color forcolor, Color backcolor, Size size, bool ReverseBump)
        {
            Bitmap image = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);

            #region 描画エリア取得
            Graphics g = Graphics.FromImage(image);

            Brush brush;
            brush = new SolidBrush(backcolor);
            g.FillRectangle(brush, 0, 0, image.Width,
                image.Height);
            brush = new SolidBrush(forcolor);
            g.FillRectangle(brush, 3, 3, image.Width - 6,
                image.Height - 6);
            int[] hsl = ColorToHSL(forcolor);
            hsl[2] = hsl[2] * 2;
            hsl[2] = hsl[2] / 3;
            Color shadowColor = HSLToColor(hsl);

            hsl = ColorToHSL(forcolor);
            hsl[2] = hsl[2] * 3;
            hsl[2] = hsl[2] / 2;
            if (hsl[2] > 255)
            {
                hsl[2] = 255;
            }
            Color highlightColor = HSLToColor(hsl);
            if (ReverseBump)
            {
                Color swap = highlightColor;
                highlightColor = shadowColor;
                shadowColor = swap;
            }
            brush = new SolidBrush(shadowColor);

            g.FillRectangle(brush, 1, image.Height - 3,
                image.Width - 3, 1);
            g.FillRectangle(brush, 2, image.Height - 2,
                image.Width - 4, 1);
            g.FillRectangle(brush, image.Width - 3, 3, 1,
                image.Height - 4);
            g.FillRectangle(brush, image.Width - 2, 2, 1,
                image.Height - 4);

            brush = new SolidBrush(highlightColor);
            g.FillRectangle(brush, 2, 1, image.Width - 4, 1);
            g.FillRectangle(brush, 2, 2, image.Width - 4, 1);
            g.FillRectangle(brush, 1, 2, 1, image.Height - 4);
            g.FillRectangle(brush, 2, 2, 1, image.Height - 4);
            brush.Dispose();

            g.Dispose();
            #endregion

            return image;
        }

        /// <summary>
        /// Converts a hue, saturation and lightness array, as ColorToHSL returns it, into an opaque
        /// colour.
        /// </summary>
        private static Color HSLToColor(int[] inpHSL)
        {
            int rr;
            int gg;
            int bb;
            HSLToRGB(inpHSL[0], inpHSL[1], inpHSL[2], out rr, out gg, out bb);
            return Color.FromArgb(255, rr, gg, bb);
        }

        private static int[] ColorToHSL(Color col)
        {
            int[] c = new int[3];
            RGBToHSL(col.R, col.G, col.B, out c[0], out c[1], out c[2]);
            return c;
        }

        /// <summary>
        /// h is in degrees from 0 to 359, and s and l run from 0 to 255. Zero saturation gives a
        /// grey of that lightness. Otherwise each channel samples one curve at the hue shifted by
        /// +120 (red), 0 (green) or -120 (blue) degrees, wrapped into 0 to 359. The curve rises
        /// over 0–60, stays high to 180, falls to 240 and then stays low. With h 0, s 255, l 127,
        /// red samples 120 and gives 254, while green and blue give 0.
        /// </summary>
        public static void HSLToRGB(int h, int s, int l, out int rr, out int gg, out int bb)
        {
            int hueAngle = h;
            double saturationLevel = (double)s / 255;
            double light = (double)l / 255;

            double red;
            double green;
            double blue;

            if (s == 0)
            {
                red = light;
                blue = light;
                green = light;
            }
            else
            {
                // Temporary values
                double tmpColor2;
                // The curve's high value is l(1+s) at lightness up to half and l+s−ls above it.
                // The low value is 2l minus the high value.
                if (light <= 0.5)
                {
                    tmpColor2 = light * (1.0 + saturationLevel);
                }
                else
                {
                    tmpColor2 = (light + saturationLevel) - (light * saturationLevel);
                }
                double tmpColor1 = 2.0 * light - tmpColor2;

                int tmpColor = hueAngle + 120;
                if (tmpColor >= 360)
                {
                    tmpColor -= 360;
                }
                if (tmpColor < 60)
                {
                    red = tmpColor1 + ((tmpColor2 - tmpColor1) * tmpColor / 60.0);
                }
                else if (tmpColor < 180)
                {
                    red = tmpColor2;
                }
                else if (tmpColor < 240)
                {
                    red = tmpColor1 + ((tmpColor2 - tmpColor1) * ((240.0 - tmpColor) / 60.0));
                }
                else
                {
                    red = tmpColor1;
                }

                tmpColor = hueAngle;
                if (tmpColor < 60)
                {
                    green = tmpColor1 + ((tmpColor2 - tmpColor1) * tmpColor / 60.0);
                }
                else if (tmpColor < 180)
                {
                    green = tmpColor2;
                }
                else if (tmpColor < 240)
                {
                    green = tmpColor1 + ((tmpColor2 - tmpColor1) * ((240.0 - tmpColor) / 60.0));
                }
                else
                {
                    green = tmpColor1;
                }

                tmpColor = hueAngle - 120;
                if (tmpColor < 0)
                {
                    tmpColor += 360;
                }
                if (tmpColor < 60)
                {
                    blue = tmpColor1 + ((tmpColor2 - tmpColor1) * tmpColor / 60.0);
                }
                else if (tmpColor < 180)
                {
                    blue = tmpColor2;
                }
                else if (tmpColor < 240)
                {
                    blue = tmpColor1 + ((tmpColor2 - tmpColor1) * ((240.0 - tmpColor) / 60.0));
                }
                else
                {
                    blue = tmpColor1;
                }
            }
            // The casts truncate, so 0.996 times 255 gives 254 rather than 255.
            rr = (byte)(red * 255.0);
            gg = (byte)(green * 255.0);
            bb = (byte)(blue * 255.0);
        }

        /// <summary>
        /// The inverse of HSLToRGB, with the same ranges. Lightness is the mean of the largest and
        /// smallest channel. Saturation is their spread divided by max+min, or by 2−max−min above
        /// half lightness. Differences below 0.000001 count as grey, with hue and saturation 0.
        /// Pure red 255,0,0 gives h 0, s 255 and l 127, since 0.5 times 255 truncates.
        /// </summary>
        public static void RGBToHSL(int rr, int gg, int bb, out int h, out int s, out int l)
        {
            double r = rr / 255.0;
            double g = gg / 255.0;
            double b = bb / 255.0;

            double min = Math.Min(Math.Min(r, g), b);
            double max = Math.Max(Math.Max(r, g), b);

            // Luminosity is the average of the max and min rgb color intensities.
            double luminosity = (max + min) / 2;

            double h1;
            double s1;

            // Saturation
            if ((max - min) < 0.000001)
            {
                // Grey
                s1 = 0;
                h1 = 0;
            }
            else
            {
                if (luminosity <= 0.5)
                {
                    s1 = (max - min) / (max + min);
                }
                else
                {
                    s1 = (max - min) / (2.0 - max - min);
                }

                // Hue
                double dif_R = (((max - r) / 6.0) + ((max - min) / 2.0)) / (max - min);
                double dif_G = (((max - g) / 6.0) + ((max - min) / 2.0)) / (max - min);
                double dif_B = (((max - b) / 6.0) + ((max - min) / 2.0)) / (max - min);

                // The largest channel chooses the base of the hue: 0 for red, 1/3 for green, 2/3
                // for blue. The other channels' dif terms shift the hue within that part, and a
                // negative result wraps round by adding 360 degrees.
                if (max == r)
                {
                    h1 = dif_B - dif_G;
                }
                else if (max == g)
                {
                    h1 = 1d / 3d + dif_R - dif_B;
                }
                else
                {
                    h1 = 2d / 3d + dif_G - dif_R;
                }

                h1 = 360 * h1;

                // Correct H1.
                if (h1 < 0)
                {
                    h1 += 360;
                }
            }

            h = (Int32)h1;
            s = (Int32)(s1 * 255);
            l = (Int32)(luminosity * 255);
        }
        #endregion

        # region ファイル

        #region 新規

        private void MenuNew_Click(object sender, System.EventArgs e)
        {
            NewCheckList();
        }

        /// <summary>
        /// Returns false when the user cancels or a chosen save fails. Returns true when the
        /// checklist was already saved, when the user declines to save, or when the save succeeds.
        /// A checklist with a file name is overwritten in place, and one without goes through the
        /// save dialog, both in V2 form with no encoding given.
        /// </summary>
        public bool CheckListSaveCheck()
        {
            if (!FmCheckList.Saved)
            {
                DialogResult result;
                result = MessageBox.Show("チェックリストが保存されていません\n\n保存しますか?",
                    "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        bool Ret = false;
                        if (FmCheckList.checkList.Filename == "")
                        {
                            Ret = SaveCheckList(false, false, "", 2, null);
                        }
                        else
                        {
                            Ret = SaveCheckList(false, true, FmCheckList.checkList.Filename, 2, null);
                        }
                        if (!Ret)
                        {
                            return Ret;
                        }
                        break;
                    case DialogResult.Cancel:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the checklist only after CheckListSaveCheck allows it.
        /// </summary>
        public void NewCheckList()
        {
            if (!CheckListSaveCheck())
            {
                return;
            }

            FmCheckList.NewCheckList();
        }

        #endregion

        #region 開く        
        private void MenuOpen_Click(object sender, System.EventArgs e)
        {
            OpenCheckList();
        }

        /// <summary>
        /// The save prompt comes first, then the open dialog; cancelling either one keeps the
        /// current checklist.
        /// </summary>
        public void OpenCheckList()
        {
            if (!CheckListSaveCheck())
            {
                return;
            }

            if (openFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            FmCheckList.ReadCheckList(openFileDialog.FileName);
        }
        #endregion

        /// <summary>
        /// The Tag set in the designer picks the format. c1 saves the Ver1 form, c2s saves V2 in
        /// Shift_JIS, and c2u saves V2 in the SaveEncoding setting, each through the dialog. u2
        /// overwrites the current file in V2, or opens the dialog with a default name when there is
        /// no file name.
        /// </summary>
        private void MenuSave_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickMenu = (ToolStripMenuItem)sender;

            switch (clickMenu.Tag as string)
            {
                case "c1":
                    SaveCheckList(true, false, "", 1, null);
                    break;
                case "c2s":
                    SaveCheckList(true, false, "", 2, Encoding.GetEncoding("Shift_JIS"));
                    break;
                case "c2u":
                    SaveCheckList(true, false, "", 2, Encoding.GetEncoding(Properties.Settings.Default.SaveEncoding));
                    break;
                case "u2":
                    SaveCheckList(false, true, FmCheckList.checkList.Filename, 2, null);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// overWrite with a file name writes directly and leaves the history and LastOpenfile
        /// unchanged. Otherwise the dialog opens with an empty name for saveAs, or else with the
        /// given name or a default "C&lt;No&gt;チェックリスト.csv" for the active catalog. Only a
        /// confirmed and successful write puts the file at the head of the history and records it
        /// as LastOpenfile.
        /// </summary>
        public bool SaveCheckList(bool saveAs, bool overWrite, string filename, int checkListVersion, Encoding encode)
        {
            if (overWrite && filename != "")
            {
                return FmCheckList.WriteCheckList(filename, checkListVersion, encode);
            }
            if (saveAs)
            {
                saveFileDialog.FileName = ""; // 初期ファイル名
            }
            else
            {
                if (filename == "")
                {
                    saveFileDialog.FileName = "C" + catrom.ActiveRom.Info.No.ToString() + "チェックリスト.csv"; // 初期ファイル名
                }
                else
                {
                    saveFileDialog.FileName = filename;
                }
            }
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            if (!FmCheckList.WriteCheckList(saveFileDialog.FileName, checkListVersion, encode))
            {
                return false;
            }

            ChecklistHistoryInsert(saveFileDialog.FileName);
            Properties.Settings.Default.LastOpenfile = saveFileDialog.FileName;
            return true;
        }

        public void ChecklistHistoryInsert(string openfile)
        {
            ChecklistHistoryInsert(openfile, true);
        }

        /// <summary>
        /// Keeps the history most recent first, with no case-insensitive duplicates. A file that is
        /// already first only has its spelling replaced, so the setting and the menu are not
        /// rewritten. Otherwise any older copy is removed, the file goes in at 0 and the list is
        /// cut to OpenfileHistoryMax. With a maximum of 5 and five entries, a new file makes six
        /// and the last is dropped. The lazy getter calls this with reflectProperties false, so
        /// nothing is written back while loading.
        /// </summary>
        private void ChecklistHistoryInsert(string openfile, bool reflectProperties)
        {
            if (ChecklistHistorys.Count > 0 && ChecklistHistorys[0].Equals(openfile, StringComparison.CurrentCultureIgnoreCase))
            {
                ChecklistHistorys[0] = openfile;
                return;
            }

            for (int i = 1; i < ChecklistHistorys.Count; i++)
            {
                if (ChecklistHistorys[i].Equals(openfile, StringComparison.CurrentCultureIgnoreCase))
                {
                    ChecklistHistorys.RemoveAt(i);
                    break;
                }
            }
            ChecklistHistorys.Insert(0, openfile);

            for (int i = ChecklistHistorys.Count - 1; i > Properties.Settings.Default.OpenfileHistoryMax - 1; i--)
            {
                ChecklistHistorys.RemoveAt(i);
            }

            if (!reflectProperties)
            {
                return;
            }

            // Stored as one string joined with "\n", the separator the lazy getter splits on.
            string[] filenames = new string[checklistHistorys.Count];
            ChecklistHistorys.CopyTo(filenames, 0);
            Properties.Settings.Default.OpenfileHistorys = string.Join("\n", filenames);

            ChecklistHistoryMenuSet();
        }
        #endregion

        #region ビューメニュー

        /// <summary>
        /// The caption text before "(" is compared with each view in turn. The first match is
        /// shown, and a name that matches no view does nothing.
        /// </summary>
        private void ViewChange_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem clickedMenu = (ToolStripMenuItem)sender;
            string viewName;
            viewName = clickedMenu.Text.Split('(')[0];

            if (FmListView.Text == viewName)
            {
                FmListView.Show();
                return;
            }
            // The checklist's Text follows its file, so it is found by its Name.
            if (FmCheckList.Name == viewName)
            {
                FmCheckList.Show();
                return;
            }
            if (FmMap.Text == viewName)
            {
                FmMap.Show();
                return;
            }
            if (FmSearch.Text == viewName)
            {
                FmSearch.Show();
                return;
            }
            if (FmCircle.Text == viewName)
            {
                FmCircle.Show();
                return;
            }
        }

        private void MenuSetup_Click(object sender, EventArgs e)
        {
            ShowSetup();
        }

        /// <summary>
        /// The unsaved mark for a colour change is set before the Cancel check, so it applies even
        /// when the dialog is cancelled. Only a result other than Cancel redraws the colour images.
        /// </summary>
        private void ShowSetup()
        {
            FormSetup setupForm = new FormSetup();
            setupForm.CheckList = FmCheckList.checkList;

            setupForm.ShowDialog();

            if (setupForm.ChangeColorSetting)
            {
                //カラー情報の反映の為
                FmCheckList.SetSaveStatus(false);
            }

            if (setupForm.Result == DialogResult.Cancel)
            {
                return;
            }

            CheckMarkUpdate(FmCheckList.checkList);
        }

        /// <summary>
        /// Applies a checklist's colours everywhere, in this order: the texts, each colour's button
        /// in the four views, the state images, and finally a redraw of every view so that their
        /// marks use the new images.
        /// </summary>
        public void CheckMarkUpdate(CheckList checkList)
        {
            SetColorToolbarText(checkList);
            for (int i = 0; i < checkList.Color.Count; i++)
            {
                ChangeColorToolbarButton(FmCircle.ColorStrip, FmCircle.ColorContextMenu, i);
                ChangeColorToolbarButton(FmListView.ColorStrip, FmListView.ColorContextMenu, i);
                ChangeColorToolbarButton(FmCheckList.ColorStrip, FmCheckList.ColorContextMenu, i);
                ChangeColorToolbarButton(FmSearch.ColorStrip, FmSearch.ColorContextMenu, i);
            }

            InitilizeCheckMark(checkList);

            MainView.RefreshListView();
            CheckView.RefreshListView();
            CircleView.RefreshCircle();
            SearchView.RefreshListView();
            MapView.RefreshMap();
        }

        #endregion

        #region ヘルプメニュー

        /// <summary>
        /// The Tag carries the URL for each support menu item; an empty URL does nothing.
        /// </summary>
        private void MenuSupportUrl_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedMenu = (ToolStripMenuItem)sender;
            string url = clickedMenu.Tag.ToString();
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            FormListView.ExecBrowser(url);
        }

        /// <summary>
        /// On first use, starts watching the executable's .config file in the executable's folder.
        /// Then it runs the customize program with only the config file's name, not its full path,
        /// as its argument. fileSystemWatcher_Changed reacts to later writes to that file.
        /// </summary>
        private void MenuCustomize_Click(object sender, EventArgs e)
        {
            string executablePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), CUSTOMIZE_EXEC_NAME);
            string settingsPath = Path.GetFileName(Application.ExecutablePath) + ".config";

            if (!fileSystemWatcher.EnableRaisingEvents)
            {
                fileSystemWatcher.Filter = Path.GetFileName(settingsPath);
                fileSystemWatcher.Path = Path.GetDirectoryName(Application.ExecutablePath);
                fileSystemWatcher.EnableRaisingEvents = true;
            }

            Process.Start(executablePath, settingsPath);
        }

        /// <summary>
        /// Passes the active catalog's data folder, quoted when it contains a space.
        /// </summary>
        private void MenuCutArcive_Click(object sender, EventArgs e)
        {
            string executablePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), DATA_MAKE_EXEC_NAME);
            string arg = catrom.ActiveRom.DataFolder;
            if (arg.IndexOf(' ') >= 0)
            {
                arg = "\"" + arg + "\"";
            }

            Process.Start(executablePath, arg);
        }

        /// <summary>
        /// Passes two arguments, each quoted when it contains a space: the data folder and a
        /// temporary V2 copy of the checklist whose name ends in .csv. The process id is recorded
        /// with the file in tempFiles. Through SynchronizingObject, Exited is raised on the UI
        /// thread, so the cleanup can change tempFiles and show messages there.
        /// </summary>
        private void MenuPDFOut_Click(object sender, EventArgs e)
        {
            string executablePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), PDF_OUTPUT_EXEC_NAME);

            string arg = catrom.ActiveRom.DataFolder;
            if (arg.IndexOf(' ') >= 0)
            {
                arg = "\"" + arg + "\"";
            }

            arg += " ";

            string OldFilename = "";
            string TemporaryFilename = "";

            if (!string.IsNullOrEmpty(FmCheckList.checkList.Filename))
            {
                OldFilename = FmCheckList.checkList.Filename;
            }

            // テンポラリファイルにチェックリストを保存する
            TemporaryFilename = Path.GetTempFileName();
            TemporaryFilename += ".csv"; // PDF出力でファイルの拡張子のチェックを通過させるためだけに付与する

            FmCheckList.checkList.WriteToFileV2(TemporaryFilename, catrom.ActiveRom, true, null);

            if (TemporaryFilename.IndexOf(' ') >= 0)
            {
                arg += "\"" + TemporaryFilename + "\"";
            }
            else
            {
                arg += TemporaryFilename;
            }

            // Filename is set back to the value read before writing, or to empty when there was
            // none.
            FmCheckList.checkList.Filename = OldFilename;

            Process proc = Process.Start(executablePath, arg);
            proc.EnableRaisingEvents = true;
            proc.SynchronizingObject = this;
            tempFiles.Add(proc.Id, TemporaryFilename);
            proc.Exited += pdfOutputExited;
        }
        /// <summary>
        /// Maps the id of each PDF process to its temporary checklist file. An entry is removed
        /// only once its file has been deleted.
        /// </summary>
        Dictionary<int, string> tempFiles = new Dictionary<int, string>();
        /// <summary>
        /// Waits one second on the UI thread, then cleans up every entry, not only the process that
        /// just exited.
        /// </summary>
        private void pdfOutputExited(Object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(1000);
            tempFileCreanUp();
        }

        /// <summary>
        /// Iterates a copy because entries are removed from tempFiles inside the loop. A process
        /// that has exited, or whose id no longer exists (GetProcessById then throws
        /// ArgumentException), has its file deleted and its entry removed. A failed delete keeps
        /// the entry and shows a message, so closing will still warn about it.
        /// </summary>
        private void tempFileCreanUp()
        {
            Process proc;
            bool delFlag;
            Dictionary<int, string> snapshot = new Dictionary<int, string>(tempFiles);
            foreach (int key in snapshot.Keys)
            {
                delFlag = false;
                try
                {
                    proc = Process.GetProcessById(key);
                    if (proc.HasExited)
                    {
                        delFlag = true;
                    }
                }
                catch (ArgumentException)
                {
                    delFlag = true;
                }
                if (delFlag)
                {
                    try
                    {
                        File.Delete(tempFiles[key]);
                        tempFiles.Remove(key);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("ファイル削除に失敗しました\n" + ex.Message, tempFiles[key], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void MenuUninstall_Click(object sender, EventArgs e)
        {
            string folder;
            string separatorString = Path.DirectorySeparatorChar.ToString();
            // Goes two folders above each <company>/<product>/<version> data folder, so the whole
            // per-user settings folder of the company is moved to the trash rather than one file.
            // (Mono keeps the configuration's user paths elsewhere, two folders below the whole
            // local and roaming data folders, so those paths are not used.)
            string retDir = separatorString + ".." + separatorString + "..";

            folder = Application.LocalUserAppDataPath + retDir;
            folder = Path.GetFullPath(folder);
            CatRomSetup.goTrashbox(folder);
            folder = Application.UserAppDataPath + retDir;
            folder = Path.GetFullPath(folder);
            CatRomSetup.goTrashbox(folder);

            MessageBox.Show("ユーザ設定ファイルを、ごみ箱へ移動しました", "設定ファイルの削除", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Setting uninstall makes FormMain_FormClosing skip saving the settings and the view
            // tool strip settings.
            uninstall = true;
        }

        /// <summary>
        /// README.TXT from the executable's folder is opened through the shell. A failure shows the
        /// error together with the path.
        /// </summary>
        private void MenuReadme_Click(object sender, EventArgs e)
        {
            string filename = Path.GetDirectoryName(Application.ExecutablePath);
            filename = Path.Combine(filename, "README.TXT");

            try
            {
                CatRomSetup.ShellOpen(filename);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + filename, "SubProcess Error");
            }
        }

        #endregion

        #region ツールメニュー
        /// <summary>
        /// The views are redrawn only when the update dialog returns OK.
        /// </summary>
        private void MenuUpdate_Click(object sender, EventArgs e)
        {
            FormUpdate updateForm = new FormUpdate();
            updateForm.Catrom = catrom;

            if (updateForm.ShowDialog() == DialogResult.OK)
            {
                MainView.RefreshListView();
                CheckView.RefreshListView();
                CircleView.RefreshCircle();
                SearchView.RefreshListView();
                MapView.RefreshMap();
            }
        }

        /// <summary>
        /// The dialog works on the active catalog and the current checklist, and gets the state
        /// images so it can show the check marks.
        /// </summary>
        private void MenuKaede_Click(object sender, EventArgs e)
        {
            FormKaede dlgKaede = new FormKaede();
            dlgKaede.Cdrom = catrom.ActiveRom;
            dlgKaede.CheckList = this.FmCheckList.checkList;
            dlgKaede.ImageListState = ImageListState;
            dlgKaede.ShowDialog();
        }

        /// <summary>
        /// Raised on the UI thread through SynchronizingObject. Reloads the settings from disk so
        /// that changes made by the customize program take effect, then repaints three of the
        /// views.
        /// </summary>
        private void fileSystemWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            Properties.Settings.Default.Reload();
            FmListView.Refresh();
            FmCheckList.Refresh();
            FmSearch.Refresh();
        }

        /// <summary>
        /// Writes the active catalog's circles as HTML files in the executable's folder. The user
        /// chooses whether to split by day and, only when splitting by day, whether also to split
        /// by area. Each circle gets an anchor by its update id, its names, a cut image path, its
        /// place, links to the previous and next page, and its details.
        /// </summary>
        private void MenuEpwing_Click(object sender, EventArgs e)
        {
            if (catrom.ActiveRom.Circle.Count <= 0)
            {
                return;
            }

            bool dayFlag, locFlag;
            const string DOCTYPE = "<html><head><title>コミックマーケットCD-ROMカタログ</title></head><body>";
            const string LASTTYPE = "</body></html>";
            string LBL = Circle.CreateFormat("<p id=\"\\{updateId\\}\">");
            string IMG = "<img src=\"cut/{0:D4}{1:D2}.jpg\" class=\"inline\"></p><br>";
            string JAN = Circle.CreateFormat("<p>\\{week\\}曜日　\\{areaName\\}　\\{blockName\\}\\{spaceNo\\}\\{spaceNoSub\\}　P.\\{pageNo\\}　</p>");
            string PAG = "<a href=\"#{0}\">前頁</a>：<a href=\"#{1}\">後頁</a><br>";
            string TUR = Circle.CreateFormat("<dt><ruby><rb>\\{circleName\\}</rb><rt>\\{circleKana\\}</rt></ruby></dt><br>");
            string DAT = Circle.CreateFormat("<key type=\"ジャンル\">\\{genreName\\}</key><dd>執筆者：\\{penName\\}<br>発行誌：\\{bookName\\}<br>補　足：\\{description\\}\\{description2\\}<br></dd></dl>");

            int nowDay = -1, preDay = -1;
            int nowLoc = -1, preLoc = -1;
            string preLoctxt = "", loctxt = "";
            string epwingFile;
            int prePage, nextPage;

            DialogResult result;
            result = MessageBox.Show("日単位にhtmlファイルを分割しますか?", "EPWING変換", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
            switch (result)
            {
                case DialogResult.Cancel:
                    return;
                case DialogResult.Yes:
                    dayFlag = true;
                    result = MessageBox.Show("場所(東123/東456/西12)単位にhtmlファイルを分割しますか?", "EPWING変換", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                    switch (result)
                    {
                        case DialogResult.Cancel:
                            return;
                        case DialogResult.Yes:
                            locFlag = true;
                            break;
                        default:
                            locFlag = false;
                            break;
                    }
                    break;
                default:
                    dayFlag = false;
                    locFlag = false;
                    break;
            }

            // File name patterns: {0} takes the 1-based day and {1} the area text, and the
            // single-file name takes neither.
            if (locFlag)
            {
                epwingFile = "EPWING_CATROM{0}{1}.html";
            }
            else if (dayFlag)
            {
                epwingFile = "EPWING_CATROM{0}.html";
            }
            else
            {
                epwingFile = "EPWING_CATROM.html";
            }

            //最終日取得
            int lastDayId;
            // Walks back from the last circle to the last one whose Day is above 0. Its page
            // closes the ring of page links.
            for (lastDayId = catrom.ActiveRom.Circle.Count - 1; catrom.ActiveRom.Circle[lastDayId].Day <= 0; lastDayId--) ;

            System.Text.StringBuilder strbuf = new System.Text.StringBuilder();
            // The first circle seeds the previous day, area and block, so the first pass through
            // the loop does not close a file early.
            preDay = catrom.ActiveRom.Circle[0].Day;
            preLoctxt = catrom.ActiveRom.Info.Area.GetAreaString(catrom.ActiveRom.Circle[0].BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.ShortName);
            preLoc = catrom.ActiveRom.Circle[0].BlockId;
            foreach (Circle tempcircle in catrom.ActiveRom.Circle)
            {
                //日付と場所をチェック
                nowDay = tempcircle.Day;
                // The export stops at the first circle whose Day is -1 or less.
                if (nowDay <= -1)
                {
                    break;
                }
                loctxt = catrom.ActiveRom.Info.Area.GetAreaString(tempcircle.BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.ShortName);
                nowLoc = tempcircle.BlockId;
                // A change of day closes the current file when splitting by day. Otherwise a
                // change of area closes it when splitting by area. The closed buffer is written
                // under the previous day and area.
                if (preDay != nowDay && dayFlag)
                {
                    strbuf.Append(LASTTYPE);
                    EPWingSave(epwingFile, preDay, preLoctxt, strbuf.ToString());
                    strbuf.Length = 0;
                }
                else if (preLoctxt != loctxt)
                {
                    if (locFlag)
                    {
                        strbuf.Append(LASTTYPE);
                        EPWingSave(epwingFile, preDay, preLoctxt, strbuf.ToString());
                        strbuf.Length = 0;
                    }
                }
                // A fresh buffer starts with the document header, a day-and-area heading unless
                // files are split by area, and the block heading. Inside a buffer, the
                // day-and-area heading is repeated when the area changes (except when files are
                // split by area), and the block heading when the block changes.
                if (strbuf.Length <= 0)
                {
                    strbuf.Append(DOCTYPE);
                    if (locFlag == false)
                    {
                        strbuf.Append("<h1>" + (nowDay + 1).ToString() + "日目 " + loctxt + "</h1>");
                    }
                    strbuf.Append("<h2>" + catrom.ActiveRom.Info.Area.GetBlockString(tempcircle.BlockId) + "</h2>");
                }
                else
                {
                    if ((preLoctxt != loctxt) && locFlag == false)
                    {
                        strbuf.Append("<h1>" + (nowDay + 1).ToString() + "日目 " + loctxt + "</h1>");
                    }
                    if (preLoc != nowLoc)
                    {
                        strbuf.Append("<h2>" + catrom.ActiveRom.Info.Area.GetBlockString(tempcircle.BlockId) + "</h2>");
                    }
                }
                strbuf.Append(Circle.FormatString(catrom.ActiveRom.Info, tempcircle, LBL, true));
                strbuf.Append(Circle.FormatString(catrom.ActiveRom.Info, tempcircle, TUR, true));
                // The cut path uses the page number in four digits and the cut index in two, so
                // page 12, cut 3 gives cut/001203.jpg.
                strbuf.Append(string.Format(IMG, tempcircle.PageNo, tempcircle.CutIndex));
                strbuf.Append(Circle.FormatString(catrom.ActiveRom.Info, tempcircle, JAN, true));

                //前へ
                if (tempcircle.PageNo <= catrom.ActiveRom.Circle[0].PageNo)
                {
                    // Ids are used as positions in the circle list. On the first page, the link
                    // wraps to the first circle of the last dated page, reached by walking back
                    // while the preceding circle is on the same page. Otherwise the walk leaves
                    // the current page, then goes to the first circle of that earlier page. With
                    // pages 10,10,11,11,11,12, a circle at index 3 stops first at 1, then at 0.
                    int ptemp = catrom.ActiveRom.Circle[lastDayId].Id;
                    for (; catrom.ActiveRom.Circle[ptemp - 1].PageNo == catrom.ActiveRom.Circle[ptemp].PageNo; ptemp--) ;
                    prePage = catrom.ActiveRom.Circle[ptemp].UpdateId;
                }
                else
                {
                    int circleId;
                    circleId = tempcircle.Id;
                    for (; tempcircle.PageNo == catrom.ActiveRom.Circle[circleId].PageNo; circleId--) ;
                    for (; circleId > 0 && catrom.ActiveRom.Circle[circleId - 1].PageNo == catrom.ActiveRom.Circle[circleId].PageNo; circleId--) ;
                    prePage = catrom.ActiveRom.Circle[circleId].UpdateId;
                }
                //次へ
                if (tempcircle.PageNo >= catrom.ActiveRom.Circle[lastDayId].PageNo)
                {
                    // From the last dated page the link wraps to the very first circle. Otherwise
                    // it walks forward to the first circle of the next page, which is index 5 in
                    // the example above.
                    nextPage = catrom.ActiveRom.Circle[0].UpdateId;
                }
                else
                {
                    int circleId;
                    circleId = tempcircle.Id;
                    for (; tempcircle.PageNo == catrom.ActiveRom.Circle[circleId].PageNo; circleId++) ;
                    nextPage = catrom.ActiveRom.Circle[circleId].UpdateId;
                }
                strbuf.Append(string.Format(PAG, prePage, nextPage));
                strbuf.Append(Circle.FormatString(catrom.ActiveRom.Info, tempcircle, DAT, true));
                strbuf.Append("<br><br>");
                preDay = nowDay;
                preLoctxt = loctxt;
                preLoc = nowLoc;
            }
            // The last buffer is written once the loop ends.
            if (strbuf.Length > 0)
            {
                strbuf.Append(LASTTYPE);
                EPWingSave(epwingFile, preDay, preLoctxt, strbuf.ToString());
            }

            MessageBox.Show(Path.GetDirectoryName(Application.ExecutablePath) + " にEPWING形式HTMLを作成しました", "EPWING変換", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// fname is a format pattern: {0} becomes the 1-based day and {1} the area text, so day 0
        /// and area text A with the per-area pattern give EPWING_CATROM1A.html. The file is written
        /// in Shift_JIS beside the executable.
        /// </summary>
        private void EPWingSave(string fname, int day, string map, string strbuf)
        {
            const string ENCODING = "SHIFT_JIS"; //文字コードを指定

            string OutputFile = string.Format(fname, day + 1, map);
            OutputFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), OutputFile);

            File.WriteAllText(OutputFile, strbuf, Encoding.GetEncoding(ENCODING));
        }

        /// <summary>
        /// Without a PostAddress setting only a warning is shown.
        /// </summary>
        private void MenuSaveUrl_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.PostAddress))
            {
                MessageBox.Show("設定画面で接続先アドレスなどを入力してから実行してください", "ネットワーク入出力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            WebIOForm dlgWebIO = new WebIOForm();
            dlgWebIO.openFile = "c77.csv";

            dlgWebIO.ShowDialog();
        }

        private void MenuOpenUrl_Click(object sender, EventArgs e)
        {
            if (!CheckListSaveCheck())
            {
                return;
            }
            WebOpen();
        }

        private void WebSave()
        {
        }

        /// <summary>
        /// Called after the save prompt in MenuOpenUrl_Click. It needs a PostAddress setting, and
        /// only an OK result reads the file the dialog names in openFile.
        /// </summary>
        private void WebOpen()
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.PostAddress))
            {
                MessageBox.Show("設定画面で接続先アドレスなどを入力してから実行してください", "ネットワーク入出力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            WebIOForm dlgWebIO = new WebIOForm();
            dlgWebIO.openFile = "";

            DialogResult retDlg = dlgWebIO.ShowDialog();

            if (retDlg != DialogResult.OK)
            {
                return;
            }

            FmCheckList.ReadCheckList(dlgWebIO.openFile);
        }
        #endregion

        # endregion
    }
}
