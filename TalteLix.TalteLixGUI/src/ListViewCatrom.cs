/*
 * Shows circle records from a catalog or a check list in a virtual-mode ListView, keeping its own
 * row order in ListItems, where each entry pairs a ComiketNo with an Id that VirtualItemEvent and
 * DrawCricleItem turn back into a Circle through ListRowToCircleData. The Catrom setter builds the
 * columns and must run before InitializeData, which fills ListItems, loads sort keys, widths and
 * display order from settings, sorts, and sets VirtualListSize. Sorting is driven by
 * columnSortkey, three signed 1-based column numbers compared in turn, and a header click rotates
 * them. View changes all go through ImageList_ViewChange, which swaps image lists and OwnerDraw,
 * restores the selection and raises viewChanged; the SplitButton setter wires a tool strip button
 * and menu to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;

namespace TalteLix.TalteLixGUI
{
    public partial class ListViewCatrom : ListView
    {
        /// <summary>
        /// Number of named columns; Columns ends up with one more, because the Catrom setter
        /// inserts a zero-width blank column at index 1.
        /// </summary>
        public const int COLUMN_MAX = 14;

        #region --- メンバー ---
        /// <summary>
        /// データ種列挙型
        /// </summary>
        public enum DataType
        {
            /// <summary>
            /// カタログ
            /// </summary>
            CATALOG = 0,
            /// <summary>
            /// チェックリスト
            /// </summary>
            CHECKLIST = 1,
            /// <summary>
            /// 検索
            /// </summary>
            SEARCH = 2
        };

        /// <summary>
        /// Source of every Circle shown; rows are looked up in catrom.ActiveRom.Circle by Id.
        /// </summary>
        Catrom.CatRom catrom;
        /// <summary>
        /// Check list whose entries become rows for the CHECKLIST view through ResetCheckList and
        /// AddCheckList.
        /// </summary>
        Catrom.CheckList checkList;

        /// <summary>
        /// Set through the SplitButton property, which also adds its menu items and click handlers.
        /// </summary>
        ToolStripSplitButton splitButton;

        /// <summary>
        /// Assigned from outside; ImageList_ViewChange moves these three lists into LargeImageList,
        /// SmallImageList and StateImageList depending on the view.
        /// </summary>
        public ImageList ImageListLarge;
        public ImageList ImageListSmall;
        /// <summary>
        /// In List and Details views this is the StateImageList, so VirtualItemEvent's
        /// StateImageIndex = CheckColor picks an icon from it.
        /// </summary>
        public ImageList ImageListState;
        /// <summary>
        /// Applied by DrawCricleItem to the focused item's image; the constructor fills its
        /// diagonal from settings.
        /// </summary>
        public System.Drawing.Imaging.ColorMatrix ActiveCircleMatrix;
        public Catrom.NetCheckTime netCheckTimes;

        /// <summary>
        /// Read once in the constructor; when true, owner-drawn text is rendered with
        /// anti-aliasing.
        /// </summary>
        bool ListViewAntiAlias;

        /// <summary>
        /// Indexed by the ViewNo values 0 to 3; it has to be assigned before SplitButton, because
        /// the setter returns early when it is null and then wires nothing.
        /// </summary>
        public ImageList SplitButtonImageList;

        /// <summary>
        /// サークル切抜き画像
        /// </summary>
        public Catrom.CircleImage CutImage;

        #endregion

        /// <summary>
        /// The virtual list's row order: row n of the ListView is ListItems[n], so sorting this
        /// list reorders the display without touching the data.
        /// </summary>
        private List<ListItem> ListItems = new List<ListItem>();
        /// <summary>
        /// ComiketNo is compared before any column key in CompareColumn; Id indexes
        /// catrom.ActiveRom.Circle.
        /// </summary>
        private struct ListItem
        {
            public int ComiketNo;
            public int Id;
        }

        /// <summary>
        /// Maps View enum names ("SmallIcon", "LargeIcon", "List", "Details") to 0 to 3; the split
        /// button menu items use the same strings as Name, so one dictionary serves both.
        /// </summary>
        Dictionary<string, int> ViewNo;
        /// <summary>
        /// Primary, secondary and tertiary keys, each a 1-based column index whose sign sets
        /// direction and where 0 means unused; the default {1, 0, 0} sorts by CheckColor only.
        /// </summary>
        int[] columnSortkey = { 1, 0, 0 };

        #region --- プロパティ ---

        public Catrom.CatRom Catrom
        {
            get { return this.catrom; }
            // Columns are added on each non-null assignment, and InitializeData needs them in
            // place, since SetColumnWidth and SetColumnOrder index Columns.
            set
            {
                this.catrom = value;

                if (value == null) { return; }

                // Fourteen captions in the order the values of VirtualItemEvent follow, so
                // ColumnName[k] ends up in Columns[k + 1] for every k from 1 on.
                string[] ColumnName = new string[COLUMN_MAX]{
                    "色",
                    "ID", 
                    "ページ", "場所", "サークル名", "サークル名(読みがな)", 
                    "執筆者名", "発行誌名", 
                    "URL", "Circle.ms", "RSS", "ジャンル", 
                    "補足説明", "メモ"
                };

                // Widths are relative units, turned into pixels by scaling with baseWidth, one
                // more than the font size in points and rounded by Convert.ToInt32.
                int[] columnWidthRate = { 2, 5, 5, 6, 10, 10, 10, 10, 3, 3, 3, 10, 10, 10 };
                //                        色 ID  ﾍﾟｰｼﾞ 場所 ｻｰｸﾙ名 ｻｰｸﾙ名(k) ﾍﾟﾝﾈｰﾑ  ﾌﾞｯｸ名  URL  CircleMs RSS ジャンル 補足説明 メモ
                //            "Microsoft Sans Serif, 8pt"でサークル名20文字表示 = 15(6)+154(10)+152(10)+152(10)+155(10)+60(4)+153(10);

                int baseWidth = Convert.ToInt32(this.Font.SizeInPoints + 1d);
                // Example: a 9-point font gives baseWidth 10, so ID becomes 50 pixels and circle
                // name 100; any saved widths applied later by SetColumnWidth replace these.
                for (int i = 0; i < columnWidthRate.Length; i++) { columnWidthRate[i] *= baseWidth; }

                // n walks ColumnName and columnWidthRate only, so after the blank column is added
                // the Columns index runs one ahead of n.
                int n = 0;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Left); n++;
                // Must stay at index 1: SetColumnWidth skips it, listViewColumnClick ignores it,
                // and VirtualItemEvent feeds it a copy of s[0].
                Columns.Add("", 0, HorizontalAlignment.Right);//空白 "色"と"ﾍﾟｰｼﾞ"の間にﾍｯﾀﾞ下線挿入
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Right); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Right); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Left); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Left); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Left); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Left); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Left); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Center); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Center); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Center); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Left); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Left); n++;
                Columns.Add(ColumnName[n], columnWidthRate[n], HorizontalAlignment.Left); n++;

                this.VirtualListSize = 0;
                //             ↓メインないように合わせて初期化しないと、リストビュー項目にアイテムを追加する際に例外が発生する。
            }
        }

        DataType viewType;
        /// <summary>
        /// 表示しているデータの種類
        /// </summary>
        public DataType ViewType
        {
            get { return this.viewType; }
            set { this.viewType = value; }
        }

        /// <summary>
        /// チェックリスト
        /// </summary>
        public Catrom.CheckList CheckList
        {
            get { return this.checkList; }
            set { this.checkList = value; }
        }

        public int[] ColumnSortkey
        {
            get { return this.columnSortkey; }
            set { this.columnSortkey = value; }
        }

        /// <summary>
        /// 表示形式を変更するツールストリップのスプリットボタン
        /// </summary>
        public ToolStripSplitButton SplitButton
        {
            get { return this.splitButton; }
            set
            {
                // Storing the reference comes first, so a null value or a missing
                // SplitButtonImageList simply leaves the button unwired.
                this.splitButton = value;
                if (this.splitButton == null) { return; }
                if (this.SplitButtonImageList == null) { return; }

                // Shows the icon of the current view; ViewNo is keyed by the View name, so this
                // lookup works for the four View values.
                this.splitButton.Image = this.SplitButtonImageList.Images[this.ViewNo[this.View.ToString()]];
                // A click on the button part cycles views through SplitButton_Click, while the
                // drop-down items pick one through SplitButtonItem_Click.
                this.splitButton.ButtonClick += new EventHandler(this.SplitButton_Click);

                ToolStripMenuItem SmallIcon = new ToolStripMenuItem();
                ToolStripMenuItem LargeIcon = new ToolStripMenuItem();
                ToolStripMenuItem List = new ToolStripMenuItem();
                ToolStripMenuItem Details = new ToolStripMenuItem();
                // Each menu item's Name is set to a View name below; SplitButtonItem_Click relies
                // on that to look the item up in ViewNo.
                this.splitButton.DropDownItems.AddRange(new ToolStripItem[] { SmallIcon, LargeIcon, List, Details });

                // SmallIcon
                SmallIcon.Name = "SmallIcon";
                SmallIcon.Size = new Size(152, 22);
                SmallIcon.Text = "並べて表示(&S)";
                SmallIcon.Image = this.SplitButtonImageList.Images[this.ViewNo[SmallIcon.Name]];
                this.Set_SplitButtonItem_Click_Event(SmallIcon);

                // LargeIcon
                LargeIcon.Name = "LargeIcon";
                LargeIcon.Size = new Size(152, 22);
                LargeIcon.Text = "アイコン(&N)";
                LargeIcon.Image = this.SplitButtonImageList.Images[this.ViewNo[LargeIcon.Name]];
                this.Set_SplitButtonItem_Click_Event(LargeIcon);

                // List
                List.Name = "List";
                List.Size = new Size(152, 22);
                List.Text = "リスト(&L)";
                List.Image = this.SplitButtonImageList.Images[this.ViewNo[List.Name]];
                this.Set_SplitButtonItem_Click_Event(List);

                // Details
                Details.Name = "Details";
                Details.Size = new Size(152, 22);
                Details.Text = "詳細(&D)";
                Details.Image = this.SplitButtonImageList.Images[this.ViewNo[Details.Name]];
                this.Set_SplitButtonItem_Click_Event(Details);
            }
        }

        /// <summary>
        /// Updated by listViewMouseMove only when the cursor lies strictly inside a column.
        /// </summary>
        int activeColumnNo;
        /// <summary>
        /// カーソルのある列ヘッダ番号
        /// </summary>
        public int ActiveColumnNo
        {
            get { return this.activeColumnNo; }
        }

        /// <summary>
        /// listViewMouseMove resets it to -1 on every move, and listViewClick acts only when it is
        /// 0 or more.
        /// </summary>
        int hoverItem;
        /// <summary>
        /// カーソルのある行
        /// </summary>
        public int HoverItem
        {
            get { return this.hoverItem; }
        }

        /// <summary>
        /// Cleared to an empty string on every mouse move.
        /// </summary>
        string tipsText;
        /// <summary>
        /// マウスホバーしているリスト項目のツールチップ
        /// </summary>
        public string TipsText
        {
            get { return this.tipsText; }
            set { this.tipsText = value; }
        }

        /// <summary>
        /// ネットチェック時間
        /// </summary>
        public Catrom.NetCheckTime NetCheckTimes
        {
            get { return this.netCheckTimes; }
            set { this.netCheckTimes = value; }
        }

        #endregion

        #region --- メソッド ---

        public ListViewCatrom()
        {
            // Runs first so the designer's settings are in place before the handlers and the
            // overrides below.
            InitializeComponent();

            // 表示番号をDictionaryに格納
            this.ViewNo = new Dictionary<string, int>();
            // View.X.ToString() yields the enum member name, which is the same string the menu
            // item Names and SplitButton_Click use as keys.
            this.ViewNo[View.SmallIcon.ToString()] = 0;
            this.ViewNo[View.LargeIcon.ToString()] = 1;
            this.ViewNo[View.List.ToString()] = 2;
            this.ViewNo[View.Details.ToString()] = 3;

            this.SuspendLayout();
            this.LargeImageList = null;
            this.SmallImageList = null;
            // ImageListState is a public field assigned from outside, so whatever it holds at this
            // point is what is attached here.
            this.StateImageList = this.ImageListState;

            this.DoubleBuffered = true;//ダブルバッファ描画開始
            // Overrides the designer's HideSelection = true, which sends DrawCricleItem down the
            // e.Item.Focused branch when it picks the highlight.
            this.HideSelection = false;
            // DrawItem fires only while OwnerDraw is true, which ImageList_ViewChange sets for
            // SmallIcon and LargeIcon alone.
            this.DrawItem += new DrawListViewItemEventHandler(this.DrawCricleItem);
            this.ColumnClick += new ColumnClickEventHandler(this.listViewColumnClick);
            this.MouseMove += new MouseEventHandler(this.listViewMouseMove);
            this.ItemMouseHover += new ListViewItemMouseHoverEventHandler(this.listViewItemMouseHover);
            this.Click += new EventHandler(listViewClick);
            this.ResumeLayout(false);

            // A new ColorMatrix is the identity, so only the diagonal is changed: each channel is
            // scaled by its setting, e.g. R = 0.5 halves red while G, B and A stay as set.
            this.ActiveCircleMatrix = new System.Drawing.Imaging.ColorMatrix();
            this.ActiveCircleMatrix.Matrix00 = Properties.Settings.Default.ActiveCircleColorR;
            this.ActiveCircleMatrix.Matrix11 = Properties.Settings.Default.ActiveCircleColorG;
            this.ActiveCircleMatrix.Matrix22 = Properties.Settings.Default.ActiveCircleColorB;
            this.ActiveCircleMatrix.Matrix33 = Properties.Settings.Default.ActiveCircleColorA;
            // The last diagonal entry is the homogeneous term and stays 1 so the scaling applies
            // without a shift.
            this.ActiveCircleMatrix.Matrix44 = 1.0f;

            this.ListViewAntiAlias = Properties.Settings.Default.ListViewAntiAlias;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// リストビューを初期化する
        /// </summary>
        /// <param name="no">表示するCatromID</param>
        /// <param name="datatype">表示する種類</param>
        public void InitializeData(int no, DataType datatype)
        {
            int itemCount = 0;
            // Stored before the switch so later calls to the class see the new kind.
            this.viewType = datatype;

            // ComiketNo for catalog rows comes from Roms[no], while circles are later read from
            // ActiveRom, so rows resolve to data only through ActiveRom.
            int comiketNo = this.catrom.Roms[no].Info.No;
            this.ListItems.Clear();
            // Sort keys must be loaded before ColumnSort and ColumnHeaderReset, which both read
            // columnSortkey.
            this.SetColumnSortKey(datatype);

            switch (datatype)
            {
                case DataType.CATALOG:
                    // Catalog rows are every circle in order, Id = row, so before sorting row 7
                    // shows circle 7.
                    itemCount = this.catrom.Roms[no].Circle.Count;

                    for (int row = 0; row < itemCount; row++)
                    {
                        ListItem data = new ListItem();
                        data.ComiketNo = comiketNo;
                        data.Id = row;
                        this.ListItems.Add(data);
                    }

                    this.ColumnSort();
                    this.ColumnHeaderReset();
                    break;

                case DataType.CHECKLIST:
                    // Rebuilds ListItems from checkList; ItemCount is taken from checkList
                    // afterwards so it equals the number of rows added.
                    this.ResetCheckList();
                    this.ColumnSort();
                    this.ColumnHeaderReset();
                    itemCount = this.checkList.Circle.Count;
                    break;

                case DataType.SEARCH:
                    // Search starts empty and unsorted; rows are expected to arrive through
                    // AddCheckList or later calls.
                    itemCount = 0;
                    break;
            }

            SetColumnWidth(datatype);
            SetColumnOrder(datatype);

            // VirtualItemEvent builds each row on demand; VirtualListSize is set after ListItems
            // is filled so every requested index has an entry.
            this.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.VirtualItemEvent);
            this.VirtualListSize = itemCount;
            // Reapplies the image lists and OwnerDraw for the current view and raises viewChanged.
            this.ImageList_ViewChange(this.View);
        }

        /// <summary>
        /// ソート順を設定
        /// </summary>
        /// <param name="datatype"></param>
        private void SetColumnSortKey(DataType datatype)
        {
            // Starts empty so an unmatched DataType leaves the current keys unchanged.
            string[] keys = new string[0];
            switch (datatype)
            {
                case DataType.CATALOG:
                    keys = Properties.Settings.Default.MainColumnSortKey.Split(',');
                    break;
                case DataType.CHECKLIST:
                    keys = Properties.Settings.Default.CheckColumnSortKey.Split(',');
                    break;
                case DataType.SEARCH:
                    keys = Properties.Settings.Default.SearchColumnSortKey.Split(',');
                    break;
            }

            // The setting is expected to hold at most three comma-separated values, one per slot
            // in ColumnSortkey; slots beyond the values given keep their previous numbers.
            for (int i = 0; i < keys.Length; i++)
            {
                // Example: "-6,1,0" sorts by circle name descending, then by check color
                // ascending; a value that does not parse becomes 0, which ends the key chain at
                // that slot.
                if (!int.TryParse(keys[i], out this.ColumnSortkey[i]))
                {
                    this.ColumnSortkey[i] = 0;
                }
            }


        }

        /// <summary>
        /// 列幅を設定
        /// </summary>
        /// <param name="datatype"></param>
        private void SetColumnWidth(DataType datatype)
        {
            string[] columnWidths = new string[0];

            switch (datatype)
            {
                case DataType.CATALOG:
                    columnWidths = Properties.Settings.Default.MainColumnWidth.Split(',');
                    break;
                case DataType.CHECKLIST:
                    columnWidths = Properties.Settings.Default.CheckColumnWidth.Split(',');
                    break;
                case DataType.SEARCH:
                    columnWidths = Properties.Settings.Default.SearchColumnWidth.Split(',');
                    break;
            }

            int j = 0;

            // Setting values skip the blank column: value j goes to column i for i = 0 and to
            // column j + 1 afterwards, so "20,40" sets column 0 to 20 and column 2 to 40.
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (i != 1)
                {
                    int width;
                    // An unparseable or negative value leaves the width computed by the Catrom
                    // setter; the setting needs at least Columns.Count - 1 entries.
                    if (int.TryParse(columnWidths[j], out width) && width >= 0) { this.Columns[i].Width = width; }
                    j++;
                }
            }
        }

        /// <summary>
        /// 列順を設定
        /// </summary>
        /// <param name="datatype"></param>
        private void SetColumnOrder(DataType datatype)
        {
            string[] columnOrders = new string[0];
            switch (datatype)
            {
                case DataType.CATALOG:
                    columnOrders = Properties.Settings.Default.MainColumnOrder.Split(',');
                    break;
                case DataType.CHECKLIST:
                    columnOrders = Properties.Settings.Default.CheckColumnOrder.Split(',');
                    break;
                case DataType.SEARCH:
                    columnOrders = Properties.Settings.Default.SearchColumnOrder.Split(',');
                    break;
            }

            // Unlike widths, the order setting has one entry per column including the blank one,
            // given as DisplayIndex values.
            for (int i = 0; i < this.Columns.Count; i++)
            {
                int id;
                // Unparseable or negative values keep the column's current display position.
                if (int.TryParse(columnOrders[i], out id) && id >= 0)
                {
                    this.Columns[i].DisplayIndex = id;
                }
            }
        }

        /// <summary>
        /// リストビュークリック時処理
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void listViewClick(object sender, EventArgs e)
        {
            if (this.hoverItem >= 0)
            {
                this.ListRowToCircleData(this.hoverItem);
            }
        }

        /// <summary>
        /// リストビューアイテムマウスオーバー処理
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void listViewItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
        }

        private string getLastModifiedString(Catrom.Circle circleData)
        {
            // The first line always appears, built from the CHECK_TIME entry for the circle's Id.
            DateTime dt = netCheckTimes.getTime(TalteLix.Catrom.NetCheckTime.TargetTime.CHECK_TIME, circleData.Id);
            // The "ddd" part prints the abbreviated weekday name of the current culture.
            string tipsText = dt.ToString("MM/dd(ddd) HH:mm") + " にチェックした結果\n"
                + "--------------------------------------------------\n";
            // Only link kinds the circle has add a line, and a time equal to DateTime.MinValue is
            // taken as no time recorded and omitted.
            if (circleData.Url != "")
            {
                dt = netCheckTimes.getTime(TalteLix.Catrom.NetCheckTime.TargetTime.HP_UPDATE, circleData.Id);
                if (dt != DateTime.MinValue)
                {
                    tipsText += "       HP情報更新時間: " + dt.ToString("yyyy/MM/dd(ddd) HH:mm") + "\n";
                }
            }
            if (circleData.CirclemsUrl != "")
            {
                dt = netCheckTimes.getTime(TalteLix.Catrom.NetCheckTime.TargetTime.CIRCLEMS_UPDATE, circleData.Id);
                if (dt != DateTime.MinValue)
                {
                    tipsText += "Circle.ms情報更新時間: " + dt.ToString("yyyy/MM/dd(ddd) HH:mm") + "\n";
                }
            }
            if (circleData.RssUrl != "")
            {
                dt = netCheckTimes.getTime(TalteLix.Catrom.NetCheckTime.TargetTime.RSS_UPDATE, circleData.Id);
                if (dt != DateTime.MinValue)
                {
                    tipsText += "      RSS情報更新時間: " + dt.ToString("yyyy/MM/dd(ddd) HH:mm") + "\n";
                }
            }
            return tipsText;
        }

        /// <summary>
        /// リストビューマウスムーブ処理
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void listViewMouseMove(object sender, MouseEventArgs e)
        {
            this.tipsText = "";
            // Both are reset on every move, so any hover state lasts only until the mouse moves
            // again.
            this.hoverItem = -1;

            // カーソルのある列を判定
            int StartWidth = 0;
            // Widths are summed in Columns collection order, not DisplayIndex order; example
            // widths 20, 0, 50 and X = 30 give column 2, since 0..20 and 20..20 do not contain 30.
            for (int i = 0; i < this.Columns.Count; i++)
            {
                int EndWidth = StartWidth + this.Columns[i].Width;
                // Strict comparisons mean a zero-width column never matches and a point exactly on
                // a border leaves activeColumnNo at its previous value.
                if (e.X > StartWidth && e.X < EndWidth)
                {
                    this.activeColumnNo = i;
                    break;
                }
                StartWidth += this.Columns[i].Width;
            }
        }

        /// <summary>
        /// リストビュー仮想モードでアイテムを取得時イベント
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void VirtualItemEvent(object sender, RetrieveVirtualItemEventArgs e)
        {
            // s has one slot per column; s[k] for k from 1 on ends up in column k + 1 because of
            // how the item is assembled at the end.
            string[] s = new string[this.Columns.Count];
            Catrom.Circle circleData = this.ListRowToCircleData(e.ItemIndex);

            int i = 0;

            // スペースs[0]
            switch (this.View)
            {
                case View.Details:
                    s[i++] = "";				//空白を入れて、ﾍｯﾀﾞ下線と米田ﾏｰｸ"▲"の間隔調節
                    break;
                case View.SmallIcon:
                    s[i++] = stringAdjust(circleData.CircleName, 32);
                    break;
                default:
                    s[i++] = circleData.CircleName;//“Large”と”List”はｻｰｸﾙ名表示
                    break;
            }

            // s[1]
            s[i++] = circleData.Id.ToString();

            // s[2]~s[3]
            if (circleData.PageNo > 0 && circleData.CutIndex > 0)
            {
                s[i++] = circleData.PageNo.ToString();
                // Place is the first character of the day string, the block string, a two-digit
                // space number and "a" or "b" from SpaceNoSub 0 or 1; e.g. SpaceNo 5 and
                // SpaceNoSub 1 end in "05b".
                s[i++] = (this.catrom.ActiveRom.Info.Schedule.GetDayString(circleData.Day)).Substring(0, 1)	//1～2
                    + this.catrom.ActiveRom.Info.Area.GetBlockString(circleData.BlockId)				//a～z
                    + circleData.SpaceNo.ToString("00")													//01～50
                    + ("ab".Substring(circleData.SpaceNoSub, 1));									//a ｂ
            }
            else
            {
                s[i++] = "-";
                s[i++] = "-";
            }

            // s[4]~s[9]
            s[i++] = circleData.CircleName;
            s[i++] = circleData.CircleKana;
            s[i++] = circleData.PenName;
            s[i++] = circleData.BookName;
            // The three link columns only show "有" when the address is non-empty, never the
            // address itself.
            s[i++] = (circleData.Url != "") ? "有" : "";
            s[i++] = (circleData.CirclemsUrl != "") ? "有" : "";
            s[i++] = (circleData.RssUrl != "") ? "有" : "";

            // s[12] - s[13]
            s[i++] = this.catrom.ActiveRom.Info.Genre.GetGenreName(circleData.GenreId);
            // With a second description both are joined by " ⇒ " before cutting to 200 characters,
            // so the second part may be partly or wholly cut off.
            if (circleData.Description2 != "")
            {
                s[i++] = Strings.Left(circleData.Description + " ⇒ " + circleData.Description2, 200);
            }
            else
            {
                s[i++] = Strings.Left(circleData.Description, 200);
            }
            s[i++] = Strings.Left(circleData.Check.Memo, 200);

            e.Item = new ListViewItem();
            // Text is column 0, and AddRange then puts s[0] again into column 1, the blank column,
            // so s[1] (the Id) lands in column 2 "ID".
            e.Item.Text = s[0];//1番目の文字列はスペースの為使って置く。（シーケンス番号と同列に起きたいから）
            e.Item.SubItems.AddRange(s);//2番目からバインドしていく。
            // Picks the check color icon from StateImageList, which ImageList_ViewChange sets for
            // List and Details.
            e.Item.StateImageIndex = circleData.CheckColor;

        }
        /// <summary>
        /// 指定した長さになるように文字列の長さを調整する（あまり良い書き方じゃないね）
        /// </summary>
        /// <param name="inpstr">処理する文字列</param>
        /// <param name="leng">希望する文字列長さ</param>
        /// <returns></returns>
        private string stringAdjust(string inpstr, int leng)
        {
            // Width is measured in Shift-JIS bytes: two-byte characters count double against leng.
            Encoding SJIS = Encoding.GetEncoding("shift-jis");
            // Example: "ABC" with 32 becomes 35 bytes, is cut to 32 and decodes to "ABC" plus 29
            // spaces; longer names are simply cut at leng bytes.
            byte[] result = SJIS.GetBytes(inpstr + Strings.Space(leng));
            Array.Resize(ref result, leng);
            return SJIS.GetString(result);
        }

        private void Set_SplitButtonItem_Click_Event(ToolStripMenuItem sender)
        {
            sender.Click += new EventHandler(this.SplitButtonItem_Click);
        }

        /// <summary>
        /// ビュー選択メニュークリック時処理
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SplitButtonItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Item Names equal View names, so ViewNo gives the same index for the button image and
            // the switch below.
            this.splitButton.Image = this.SplitButtonImageList.Images[this.ViewNo[item.Name]];
            switch (this.ViewNo[item.Name])
            {
                case 0:
                    this.ImageList_ViewChange(View.SmallIcon);
                    break;
                case 1:
                    this.ImageList_ViewChange(View.LargeIcon);
                    break;
                case 2:
                    this.ImageList_ViewChange(View.List);
                    break;
                case 3:
                    this.ImageList_ViewChange(View.Details);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ビュー選択ボタン クリック時処理
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SplitButton_Click(object sender, EventArgs e)
        {
            // Cycles SmallIcon, LargeIcon, List, Details and back to SmallIcon; a View value
            // outside these four leaves the view unchanged.
            switch (this.View)
            {
                case View.SmallIcon:
                    this.ImageList_ViewChange(View.LargeIcon);
                    break;
                case View.LargeIcon:
                    this.ImageList_ViewChange(View.List);
                    break;
                case View.List:
                    this.ImageList_ViewChange(View.Details);
                    break;
                case View.Details:
                    this.ImageList_ViewChange(View.SmallIcon);
                    break;
            }
            // Updated after the change so the button shows the view now in effect.
            this.splitButton.Image = this.SplitButtonImageList.Images[this.ViewNo[this.View.ToString()]];
        }

        /// <summary>イベントを通知するデリゲート。</summary>
        public event System.EventHandler viewChanged;


        /// <summary>
        /// ビュー変更処理
        /// </summary>
        /// <param name="type">変更後のビュータイプ</param>
        private void ImageList_ViewChange(View type)
        {
            // 選択アイテム保存
            List<int> SelectedIndex;
            // null marks "nothing selected" so the restore step below can be skipped.
            if (this.SelectedIndices.Count <= 0) { SelectedIndex = null; }
            else
            {
                SelectedIndex = new List<int>();
                // Indices are copied out because changing View, image lists and OwnerDraw can
                // change SelectedIndices.
                foreach (int idx in this.SelectedIndices) { SelectedIndex.Add(idx); }
            }

            this.BeginUpdate();//表示を一時停止
            // Hide and BeginUpdate stay in effect until EndUpdate and Show at the end, so every
            // exit path through the switch reaches them.
            this.Hide();//ビューがビットマップの更新のたびに再描画されるチラツキ防止

            switch (type)
            {
                case View.SmallIcon:
                    this.OwnerDraw = true;
                    // Image lists and OwnerDraw are set before View so the new layout uses them;
                    // owner-drawn views drop StateImageList because DrawCricleItem paints the
                    // check state itself.
                    this.LargeImageList = this.ImageListState;
                    this.SmallImageList = this.ImageListSmall;
                    this.StateImageList = null;
                    Alignment = ListViewAlignment.Default;
                    this.View = View.SmallIcon;
                    break;
                case View.LargeIcon:
                    this.OwnerDraw = true;
                    this.LargeImageList = this.ImageListLarge;
                    this.SmallImageList = this.ImageListState;
                    this.StateImageList = null;
                    Alignment = ListViewAlignment.Default;
                    this.View = View.LargeIcon;
                    break;
                case View.List:
                    this.OwnerDraw = false;
                    this.LargeImageList = null;
                    this.SmallImageList = null;
                    this.StateImageList = this.ImageListState;
                    Alignment = ListViewAlignment.SnapToGrid;
                    this.View = View.List;
                    break;
                case View.Details:
                    // Flushes pending paint of the owner-drawn view before OwnerDraw is turned
                    // off.
                    this.Update();
                    this.OwnerDraw = false;
                    this.LargeImageList = null;
                    this.SmallImageList = null;
                    this.StateImageList = this.ImageListState;
                    Alignment = ListViewAlignment.SnapToGrid;
                    this.View = View.Details;
                    break;
            }

            // 選択アイテム再選択
            if (SelectedIndex != null)
            {
                this.SelectedIndices.Clear();
                // Scrolls to the first saved row before reselecting all of them.
                this.EnsureVisible(SelectedIndex[0]);
                foreach (int idx in SelectedIndex) { this.SelectedIndices.Add(idx); }
                SelectedIndex.Clear();
            }
            this.EndUpdate();
            this.Show();
            // Raised after every call, including when the requested view equals the current one.
            if (this.viewChanged != null)
            {
                this.viewChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// リストビューのOwnerDraw時に発生
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void DrawCricleItem(object sender, DrawListViewItemEventArgs e)
        {
            Catrom.Circle circleData = this.ListRowToCircleData(e.ItemIndex);
            System.Drawing.Imaging.ColorMatrix cm = null;

            // With HideSelection on, the highlight follows the focus flag in e.State; otherwise it
            // follows e.Item.Focused, which is the branch taken with the constructor's setting.
            if (this.HideSelection)
            {
                if ((e.State & ListViewItemStates.Focused) != 0)
                {
                    cm = this.ActiveCircleMatrix;
                }
            }
            else if (e.Item.Focused)
            {
                cm = this.ActiveCircleMatrix;
            }


            //画像をビットマップから取得
            Bitmap SrcImage;
            // CreateGraphics here is only handed to GetBitmapImage and disposed right after;
            // drawing itself uses e.Graphics.
            using (Graphics g = this.CreateGraphics())
            { SrcImage = CutImage.GetBitmapImage(this.catrom.ActiveNo, circleData.Id, this.checkList, g); }

            Rectangle DestR = new Rectangle();//書き込み先座標情報

            Graphics gra;
            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            // The matrix is attached only for the focused item, so other items are drawn without
            // color change.
            if (cm != null) { ia.SetColorMatrix(cm); }

            SolidBrush sb;
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;

            bool RightInfo = Properties.Settings.Default.LargeItemRightInfo;
            int Shadow = Properties.Settings.Default.LargeIconShadow;

            switch (this.View)
            {
                // ┏───────────────────┓
                // ┃  △△△┃  ▽▽▽▽▽▽▽▽  ┃             サークル位置情報
                // ┃V  △△△┃  ▽▽▽▽▽▽▽▽  ┃  LargeImage    常時表示情報
                // ┃V　　　　┃  ▽▽▽▽▽▽▽▽　┃                １行サークル名
                // ┃V　　　　┃  ▽▽▽▽▽▽▽▽　┃               １行執筆者名
                // ┠─────────────┨                      行間
                // ┃V　　　　　　　　  　　　┃　２行サークル名
                // ┃　　　　　　　　　　　　　│               ２行執筆者名
                // ┗───────────────────┛
                // "V"はチェック状態表示

                case View.LargeIcon:
                    #region LargeView

                    // The image box is the large image size minus Shadow, leaving room for the
                    // shadow drawn below and to the right.
                    DestR.X = e.Bounds.X;
                    DestR.Y = e.Bounds.Y;
                    DestR.Width = this.ImageListLarge.ImageSize.Width - Shadow;
                    DestR.Height = this.ImageListLarge.ImageSize.Height - Shadow;

                    if (!RightInfo)
                    {
                        //右側に情報を表示しないので画面中央にサークル画像を配置しておく（しないとチェック矩形の表示位置が左寄りになる）
                        DestR.X += ((e.Bounds.Width - DestR.Width) / 2);
                    }

                    //スタンプ画像の作成 （グレー描画に対応した）
                    gra = e.Graphics;
                    // Half the shadow is cropped from each side of the source, e.g. Shadow 4 draws
                    // source pixels 2 to Width - 2.
                    int SPoint = Shadow / 2;//影の9割はサークル画像のShadow分すられるので半分にして足すサイズも半分に。
                    if (Shadow > 0)
                    {
                        gra.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        Pen borderPen = new Pen(Color.Red, Shadow);//
                        // The pen ends up light gray; the red given to the constructor is replaced
                        // before use.
                        borderPen.Color = Color.LightGray;
                        borderPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                        Rectangle shadowR = new Rectangle();//描画用
                        // The gray box is offset by Shadow and shrunk by Shadow / 2, then both
                        // filled and outlined with a round-joined pen of width Shadow, so only its
                        // lower right edge shows beyond the image.
                        shadowR.X = DestR.X + Shadow;
                        shadowR.Y = DestR.Y + Shadow;
                        shadowR.Width = DestR.Width - SPoint;//バカ正直に-2すると影の35%くらいまで覆ってしまう一日目のCで32.5%くらい
                        shadowR.Height = DestR.Height - SPoint;//Font.GetLineSpacing*3/5　合わせないと枠線がガタガタになる。
                        sb = new SolidBrush(borderPen.Color);
                        gra.FillRectangle(sb, shadowR);
                        gra.DrawRectangle(borderPen, shadowR);
                        sb.Dispose();
                        borderPen.Dispose();
                    }

                    gra.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

                    if (cm == null)
                    {
                        // 通常描画
                        gra.DrawImage(SrcImage, DestR, SPoint, SPoint,//DestRectangle,Left,Top, 
                                SrcImage.Width - Shadow, SrcImage.Height - Shadow, GraphicsUnit.Pixel);//Width,Height,単位
                    }
                    else
                    {
                        // グレー描画
                        gra.DrawImage(SrcImage, DestR, SPoint, SPoint,//DestRectangle,Left,Top, 
                                SrcImage.Width - Shadow, SrcImage.Height - Shadow, GraphicsUnit.Pixel, ia);//Width,Height,単位
                        //                                                            　　↑影の幅
                    }

                    // Restored to the full image size because the panels below are laid out from
                    // the unshrunk image.
                    DestR.Width = this.ImageListLarge.ImageSize.Width;
                    DestR.Height = this.ImageListLarge.ImageSize.Height;

                    //常時表示情報の作成 （サークル位置・チェック状態）
                    if (RightInfo)
                    {
                        // The right panel starts after the full image width and stops one text
                        // line above the bottom of the bounds.
                        DestR.X = (e.Bounds.X + DestR.Width);
                        DestR.Width = (e.Bounds.Width - DestR.Width);
                        DestR.Y = e.Bounds.Y;
                        DestR.Height = e.Bounds.Height - Math.Abs(this.Font.Height);

                        sb = new SolidBrush(SystemColors.Window);
                        gra.FillRectangle(sb, DestR);
                        sb.Dispose();
                        sb = new SolidBrush(SystemColors.WindowText);
                        if (this.ListViewAntiAlias) { gra.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias; }
                        string strPosiLarge;
                        // Same lottery-miss test as the list columns: PageNo or CutIndex of 0 or
                        // less.
                        if (circleData.PageNo <= 0 || circleData.CutIndex <= 0)
                        {
                            strPosiLarge = "抽選\n漏れ";
                        }
                        else
                        {
                            strPosiLarge = (this.catrom.ActiveRom.Info.Area).GetAreaString(circleData.BlockId, TalteLix.Catrom.CDRom.c_Info.c_AreaInfo.AreaStringType.ShortName);
                            // Four lines: day with "曜", the area short name, the block letter, and
                            // the space number with "a" or "b".
                            strPosiLarge = this.catrom.ActiveRom.Info.Schedule.GetDayString(circleData.Day) + "曜\n"
                                    + strPosiLarge + "\n"
                                    + this.catrom.ActiveRom.Info.Area.Block.Substring(circleData.BlockId, 1) + "\n"
                                    + circleData.SpaceNo.ToString("00") + "ab".Substring(circleData.SpaceNoSub, 1) + "\n";
                        }
                        gra.DrawString(strPosiLarge, this.Font, sb, DestR, sf);
                        sb.Dispose();
                    }

                    // A two-line band under the image is cleared and filled with the circle name
                    // and pen name, centred.
                    DestR.X = e.Bounds.X;
                    DestR.Width = e.Bounds.Width;
                    DestR.Y = e.Bounds.Y + this.ImageListLarge.ImageSize.Height;
                    DestR.Height = Math.Abs(this.Font.Height);
                    DestR.Height *= 2;
                    sb = new SolidBrush(SystemColors.Window);
                    gra.FillRectangle(sb, DestR);
                    sb.Dispose();
                    sb = new SolidBrush(SystemColors.WindowText);
                    if (this.ListViewAntiAlias) { gra.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias; }
                    sf.Alignment = StringAlignment.Center;
                    gra.DrawString(circleData.CircleName + "\n" + circleData.PenName, this.Font, sb, DestR, sf);
                    sb.Dispose();
                    break;

                #endregion

                // ┌──┬───────
                // │       │▽	<サークル名>
                // │スタ│▲	<執筆者>
                // │ンプ│●	<ジャンル> チェック状態に合わせてﾌﾟﾛﾊﾟﾃｨを変更
                // │写真│☆	<午前>場所
                // │    │〆 <メモ>
                // └──┴──

                case View.SmallIcon:
                    #region SmallView

                    DestR.X = e.Bounds.X;
                    DestR.Y = e.Bounds.Y;
                    DestR.Height = e.Bounds.Height;
                    // Scaled to the row height keeping aspect ratio, e.g. bounds height 32 and a
                    // 60 by 80 source give width 24.
                    DestR.Width = (int)((float)DestR.Height / (float)SrcImage.Height * SrcImage.Width);

                    //切抜桜描写開始
                    gra = e.Graphics;
                    gra.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

                    if (cm == null)
                    {
                        // 通常描画
                        gra.DrawImage(SrcImage, DestR, 0, 0,//DestRectangle,Left,Top, 
                                SrcImage.Width, SrcImage.Height, GraphicsUnit.Pixel);//Width,Height,単位
                    }
                    else
                    {
                        // グレー描画
                        gra.DrawImage(SrcImage, DestR, 0, 0,//DestRectangle,Left,Top, 
                                SrcImage.Width, SrcImage.Height, GraphicsUnit.Pixel, ia);//Width,Height,単位
                    }

                    //右側情報スィッチ
                    DestR.X += DestR.Width;//ここが帽子にすっぽり被さる。
                    // The text panel takes the rest of the row; its top line is filled with
                    // ButtonFace as a header strip.
                    DestR.Width = e.Bounds.Width - DestR.Width;
                    sb = new SolidBrush(SystemColors.Window);
                    gra.FillRectangle(sb, DestR);
                    sb.Dispose();
                    sb = new SolidBrush(SystemColors.ButtonFace);
                    gra.FillRectangle(sb, new Rectangle(DestR.X, DestR.Y, DestR.Width, Math.Abs(this.Font.Height)));
                    sb.Dispose();

                    //右パネル情報文字列生成
                    //--タブスト.テーション調節文字列(Detailsと見た目合わせる)
                    float[] tabstops = { 0f };

                    //場所
                    string strPosi;
                    // Same lottery-miss test as elsewhere; otherwise the place is the full day
                    // string, block letter, two-digit space number and "a" or "b".
                    if (circleData.PageNo <= 0 || circleData.CutIndex <= 0)
                    { strPosi = "抽選漏れ\n"; }
                    else
                    {
                        strPosi = this.catrom.ActiveRom.Info.Schedule.GetDayString(circleData.Day)
                                + this.catrom.ActiveRom.Info.Area.Block.Substring(circleData.BlockId, 1)
                                + circleData.SpaceNo.ToString("00")
                                + ("ab".Substring(circleData.SpaceNoSub, 1)) + "\n";
                    }

                    // Lines that do not fit DestR are cut off by DrawString, with the ellipsis
                    // trimming set on sf.
                    strPosi = strPosi + circleData.CircleName + "(" + circleData.CircleKana + ")\n";
                    strPosi = strPosi + circleData.PenName + "\n";
                    strPosi = strPosi + circleData.BookName + "\n";

                    //右パネル情報文字列描写
                    sf.SetTabStops(0f, tabstops);//タブストップ設定
                    sb = new SolidBrush(SystemColors.WindowText);
                    if (this.ListViewAntiAlias) { gra.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias; }
                    gra.DrawString(strPosi, this.Font, sb, DestR, sf);
                    sb.Dispose();
                    break;

                #endregion
            }
            // Disposed after the switch since both views share them; brushes were disposed as each
            // was used.
            ia.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// 指定したIDの行番号を返す
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int IdToListRow(int Id)
        {
            // Linear search by Id alone; in a check list holding the same Id under two ComiketNo
            // values the first row wins, and -1 means not found.
            for (int i = 0; i < this.ListItems.Count; i++)
            {
                if (Id == ListItems[i].Id) { return i; }
            }
            return -1;
        }

        /// <summary>
        /// 指定した行番号のIDを返す
        /// </summary>
        /// <param name="ListRow"></param>
        /// <returns></returns>
        public int ListRowToId(int ListRow)
        {
            // A row at or past the end maps to Id 0; a negative row is passed to the List indexer
            // as is.
            return (this.ListItems.Count <= ListRow) ? 0 : this.ListItems[ListRow].Id;
        }

        /// <summary>
        /// 指定した行番号の情報（Circle）を返す
        /// </summary>
        /// <param name="ListRow"></param>
        /// <returns></returns>
        public Catrom.Circle ListRowToCircleData(int ListRow)
        {
            int id = this.ListRowToId(ListRow);
            // Always reads ActiveRom, whatever ComiketNo the row carries.
            return this.catrom.ActiveRom.Circle[id];
        }

        /// <summary>
        /// 現在のソートキーに合わせて列ヘッダを削除設定する
        /// </summary>
        public void ColumnHeaderReset()
        {
            // 現在のプロパティをリセット（使わない列ヘッダは空白列のヘッダをそのまま下線代わりにさせる）
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (!string.IsNullOrEmpty(this.Columns[i].Text))
                {
                    // Strips a marker left by an earlier call so markers never pile up.
                    if (Strings.Left(this.Columns[i].Text, 1) == "▼"
                       || Strings.Left(this.Columns[i].Text, 1) == "▲")
                    {
                        //先頭のソート記号を取り除く。
                        this.Columns[i].Text = this.Columns[i].Text.Substring(1);
                    }
                }
            }

            int keyColumnNo;
            string keyString;
            // The primary key is used as a 1-based column index, so it must be nonzero; e.g. -6
            // puts "▲" before column 5, 6 puts "▼".
            if (this.columnSortkey[0] < 0)
            {
                keyColumnNo = Math.Abs(this.columnSortkey[0]) - 1;
                keyString = "▲";
            }
            else
            {
                keyColumnNo = this.columnSortkey[0] - 1;
                keyString = "▼";
            }
            this.Columns[keyColumnNo].Text = keyString + this.Columns[keyColumnNo].Text;
        }

        /// <summary>
        /// 列ヘッダクリック時処理
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void listViewColumnClick(object sender, ColumnClickEventArgs e)
        {
            // 空白列、URL列以降はソートしない
            if (e.Column > 8 || e.Column == 1) { return; }

            int SortKeyColumn = e.Column + 1;
            // Clicking the current primary column flips it to descending, e.g. {1, 0, 0} becomes
            // {-1, 0, 0}.
            if (this.columnSortkey[0] == SortKeyColumn) { this.columnSortkey[0] = 0 - SortKeyColumn; }
            else
            {
                // Any other click pushes the keys down and drops the third; from {-6, 1, 0},
                // clicking column 5 gives {6, -6, 1}, because 6 does not equal -6.
                this.columnSortkey[2] = this.columnSortkey[1];
                this.columnSortkey[1] = this.columnSortkey[0];
                this.columnSortkey[0] = SortKeyColumn;
            }
            // The focused circle stays focused and selected through the sort.
            int focusedId = (this.FocusedItem == null) ? -1 : this.ListRowToId(this.FocusedItem.Index);
            // Header markers are updated before sorting; both read only columnSortkey.
            this.ColumnHeaderReset();
            this.ColumnSort();
            this.RedrawItems();
            if (focusedId >= 0)
            {
                // The row is found again by Id because the sort moved it.
                this.FocusedItem = this.Items[this.IdToListRow(focusedId)];
                this.SelectedIndices.Clear();
                this.SelectedIndices.Add(this.FocusedItem.Index);
            }
        }

        public void RedrawItems()
        {
        }

        /// <summary>
        /// 列ヘッダのキーに合わせてリスト項目を並び替える
        /// </summary>
        public void ColumnSort()
        {
            // List.Sort is not stable, so rows equal on all three keys may change places between
            // sorts.
            ListItems.Sort(this.CompareColumnHeader);
        }

        private int CompareColumnHeader(ListItem item1, ListItem item2)
        {
            // Each later key is consulted only when the earlier ones tie and it is nonzero; e.g.
            // {5, 6, 0} orders circles in the same space by name.
            int result = this.CompareColumn(item1, item2, this.columnSortkey[0]);
            if (result == 0 && this.columnSortkey[1] != 0)
            {
                result = this.CompareColumn(item1, item2, this.columnSortkey[1]);
                if (result == 0 && this.columnSortkey[2] != 0)
                {
                    result = this.CompareColumn(item1, item2, this.columnSortkey[2]);
                    if (result != 0)
                    {
                        return result;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// キーによって項目の大小を比較
        /// </summary>
        /// <param name="item1">比較元</param>
        /// <param name="item2">比較先</param>
        /// <param name="compareKey">ソート順番号（+は昇順、-は降順）</param>
        /// <returns></returns>
        private int CompareColumn(ListItem item1, ListItem item2, int compareKey)
        {
            // Rows from different ComiketNo values never reach the column keys: with a positive
            // key the higher number comes first, with a negative key the lower, and with key 0
            // they tie.
            if (item1.ComiketNo == item2.ComiketNo)
            {
                int key = Math.Abs(compareKey);


                int compareResult;


                int item1Value;//1～100 100が抽選漏れ
                int item2Value;
                int item1Page;//抽選漏れが大小判定狂うから数でソートしない
                int item2Page;

                int item1Genre;//2012/08/26追加
                int item2Genre;

                // Results only carry their sign for List.Sort; a positive compareKey orders
                // smaller values first, a negative one larger values first.
                switch (key)
                {
                    case 1:
                        item1Value = this.catrom.ActiveRom.Circle[item1.Id].CheckColor;
                        item2Value = this.catrom.ActiveRom.Circle[item2.Id].CheckColor;

                        if (item1Value < item2Value)
                        {
                            return 0 - compareKey;
                        }
                        else if (item1Value > item2Value)
                        {
                            return compareKey;
                        }
                        return 0;

                    case 3:
                        if (item1.Id < item2.Id)
                        {
                            return 0 - compareKey;
                        }
                        else if (item1.Id > item2.Id)
                        {
                            return compareKey;
                        }
                        return 0;

                    case 4:
                        // Example: page 12, cut 3 gives 1203, so cut order breaks ties within a
                        // page.
                        item1Page = this.catrom.ActiveRom.Circle[item1.Id].PageNo * 100 + this.catrom.ActiveRom.Circle[item1.Id].CutIndex;
                        item2Page = this.catrom.ActiveRom.Circle[item2.Id].PageNo * 100 + this.catrom.ActiveRom.Circle[item2.Id].CutIndex;

                        if (item1Page < item2Page)
                        {
                            return 0 - compareKey;
                        }
                        else if (item1Page > item2Page)
                        {
                            return compareKey;
                        }
                        return 0;


                    case 5:
                        // Example: day 2, block 5, space 34, sub 1 gives 2005341; the packing
                        // holds while SpaceNo stays below 100 and BlockId below 1000.
                        item1Value = this.catrom.ActiveRom.Circle[item1.Id].Day * 1000000 + this.catrom.ActiveRom.Circle[item1.Id].BlockId * 1000 + this.catrom.ActiveRom.Circle[item1.Id].SpaceNo * 10 + this.catrom.ActiveRom.Circle[item1.Id].SpaceNoSub;
                        item2Value = this.catrom.ActiveRom.Circle[item2.Id].Day * 1000000 + this.catrom.ActiveRom.Circle[item2.Id].BlockId * 1000 + this.catrom.ActiveRom.Circle[item2.Id].SpaceNo * 10 + this.catrom.ActiveRom.Circle[item2.Id].SpaceNoSub;

                        if (item1Value < item2Value)
                        {
                            return 0 - compareKey;
                        }
                        else if (item1Value > item2Value)
                        {
                            return compareKey;
                        }
                        return 0;

                    case 6:
                        // string.Compare uses the current culture; its result is multiplied by
                        // compareKey so a negative key reverses the order.
                        compareResult = string.Compare(this.catrom.ActiveRom.Circle[item1.Id].CircleName, this.catrom.ActiveRom.Circle[item2.Id].CircleName);
                        return compareKey * compareResult;
                    case 7:
                        compareResult = string.Compare(this.catrom.ActiveRom.Circle[item1.Id].CircleKana, this.catrom.ActiveRom.Circle[item2.Id].CircleKana);
                        return compareKey * compareResult;
                    case 8:
                        compareResult = string.Compare(this.catrom.ActiveRom.Circle[item1.Id].PenName, this.catrom.ActiveRom.Circle[item2.Id].PenName);
                        return compareKey * compareResult;
                    case 9:
                        compareResult = string.Compare(this.catrom.ActiveRom.Circle[item1.Id].BookName, this.catrom.ActiveRom.Circle[item2.Id].BookName);
                        return compareKey * compareResult;
                    case 13:
                        item1Genre = this.catrom.ActiveRom.Circle[item1.Id].GenreId;
                        item2Genre = this.catrom.ActiveRom.Circle[item2.Id].GenreId;

                        if (item1Genre < item2Genre)
                        {
                            return 0 - compareKey;
                        }
                        else if (item1Genre > item2Genre)
                        {
                            return compareKey;
                        }
                        return 0;

                    default:
                        // Keys for columns without a rule here tie, leaving the next key in the
                        // chain to decide.
                        return 0;
                }
            }
            else if (item1.ComiketNo > item2.ComiketNo)
            {
                return 0 - compareKey;
            }
            return compareKey;
        }

        /// <summary>
        /// リストビューに指定した番号のチェックリスト項目を追加
        /// </summary>
        /// <param name="checkListNo">チェックリスト番号</param>
        public void AddCheckList(int checkListNo)
        {
            ListItem data = new ListItem();
            // The row takes the check list entry's own ComiketNo and Id, so check list rows can
            // mix numbers.
            data.ComiketNo = checkList.Circle[checkListNo].ComiketNo;
            data.Id = checkList.Circle[checkListNo].Id;
            ListItems.Add(data);

            // Rows are appended unsorted; VirtualListSize follows ListItems.Count so every index
            // has an entry.
            this.VirtualListSize = ListItems.Count;
        }

        /// <summary>
        /// リストビューのチェックリスト項目をクリア
        /// </summary>
        public void ClearCheckList()
        {
            ListItems.Clear();
            // Cleared together so the view never asks for a row past the end of ListItems.
            this.VirtualListSize = 0;
        }

        /// <summary>
        /// リストビューのチェックリスト項目をリセット
        /// </summary>
        public void ResetCheckList()
        {
            // Each AddCheckList call changes VirtualListSize, so the whole rebuild is wrapped in
            // one update.
            this.BeginUpdate();

            this.ClearCheckList();
            for (int i = 0; i < this.checkList.Circle.Count; i++)
            {
                this.AddCheckList(i);
            }

            this.EndUpdate();
        }
        #endregion

    }
}
