/*
 * Holds one catalog disc's data. InitializeXml parses an XML description into Info: paths, cut
 * geometry, desk size, schedule, map layouts, areas and genres. Circle and MapDefine are filled by
 * their own readers and are consulted here to place circles on the map. Info.Schedule.Week,
 * Info.Area.Block and Info.Genre must be loaded before circle rows are parsed, because the row
 * parsers turn day text, block text and genre codes into positions in those structures. Map
 * rectangles come from MapDefine when it has items, and otherwise from each circle's grid X/Y
 * scaled by Info.Desk. The static selectEncoding chooses a text decoding from a buffer's first two
 * bytes and is shared by the circle and map-definition readers.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Text;
using Microsoft.VisualBasic;
using ICSharpCode.SharpZipLib.Zip;

namespace TalteLix.Catrom {
    /// <summary>
    /// CD-ROMを管理するクラス。
    /// </summary>
    public partial class CDRom {
        /// <summary>
        /// CD-ROM情報
        /// </summary>
        public c_Info Info = new c_Info();
        /// <summary>
        /// CUT情報
        /// </summary>
        public CDRom.c_Circle Circle = new c_Circle();
        /// <summary>
        /// 配置リスト情報
        /// </summary>
        public c_MapDefine MapDefine = new c_MapDefine();
        /// <summary>
        /// Archive.XMLの情報
        /// </summary>
        public CutArchive CutArchive;
        /// <summary>
        /// XMLの情報
        /// </summary>
        public XmlDocument Xml = new XmlDocument();
        /// <summary>
        /// データ展開先のフォルダを格納するフィールド
        /// </summary>
        public string DataFolder = "";
        /// <summary>
        /// XMLの情報を初期化
        /// </summary>
        /// <remarks>
        /// XMLの情報から、システム設定情報とCD-ROMXML情報へ分けて代入する
        /// </remarks>
        public void InitializeXml( string xmldata ) {
            // If the text is not well-formed XML, the method returns at once and every Info member
            // keeps the value it had before the call.
            try {
                this.Xml.LoadXml( xmldata );
            }
            catch ( XmlException ) {
                return;
            }

            // Size, Point and Rectangle are structs, so each assignment into Info copies the
            // current values. That is why these locals can be reused for the next item without one
            // entry changing another.
            Size size = new Size();
            Point pt = new Point();
            Rectangle rect = new Rectangle();
            string path;

            // A missing or non-numeric node reads as 0 here. No later feeds ZipFilename and the
            // row-format switch at 75 in the circle parsers.
            this.Info.No = (sbyte) this.GetXMLValueInt( "/Info/No" );
            this.Info.Name = this.GetXMLValueStr( "/Info/Name" );
            path = "/Info/Path/";
            // The StrOrNull readers return null for a missing node, so these paths become null rather
            // than keeping the defaults in c_Path and c_Update.
            this.Info.Path.DB = this.GetXMLValueStrOrNull( path + "DB" );
            this.Info.Path.CData = this.GetXMLValueStrOrNull( path + "CData" );
            this.Info.Path.UData = this.GetXMLValueStrOrNull( path + "UData" );
            this.Info.Path.PData = this.GetXMLValueStrOrNull( path + "PData" );
            this.Info.Path.MData = this.GetXMLValueStrOrNull( path + "MData" );
            this.Info.Path.JData = this.GetXMLValueStrOrNull( path + "JData" );
            this.Info.Path.Archive = this.GetXMLValueStrOrNull( path + "Archive" );
            path = "/Info/Update/";
            this.Info.Update.URL = this.GetXMLValueStrOrNull( path + "URL" );
            this.Info.Update.Filename = this.GetXMLValueStrOrNull( path + "Filename" );
            path = "/Info/Cut/";
            size.Width = this.GetXMLValueInt( path + "CutSize/Width" );
            size.Height = this.GetXMLValueInt( path + "CutSize/Height" );
            this.Info.Cut.CutSize = size;
            size.Width = this.GetXMLValueInt( path + "TitleSize/Width" );
            size.Height = this.GetXMLValueInt( path + "TitleSize/Height" );
            this.Info.Cut.TitleSize = size;
            size.Width = this.GetXMLValueInt( path + "FrameSize/Width" );
            size.Height = this.GetXMLValueInt( path + "FrameSize/Height" );
            this.Info.Cut.FrameSize = size;
            pt.X = this.GetXMLValueInt( path + "Pos/X" );
            pt.Y = this.GetXMLValueInt( path + "Pos/Y" );
            this.Info.Cut.Pos = pt;
            pt.X = this.GetXMLValueInt( path + "Offset/X" );
            pt.Y = this.GetXMLValueInt( path + "Offset/Y" );
            this.Info.Cut.Offset = pt;
            // Desk is the size of one desk cell. GetMapRectangleCData scales grid positions by it,
            // and MapDefine.GetRectangle splits it in half.
            path = "/Info/Desk/";
            rect.Width = this.GetXMLValueInt( path + "Width" );
            rect.Height = this.GetXMLValueInt( path + "Height" );
            rect.X = this.GetXMLValueInt( path + "X" );
            rect.Y = this.GetXMLValueInt( path + "Y" );
            this.Info.Desk = rect;
            path = "/Info/ScheduleInfo/Schedule";
            // Schedule and Week are reset first so that a second call does not append to the days
            // read by the first call.
            this.Info.Schedule.Schedule.Clear();
            this.Info.Schedule.Week = "";
            // XPath positions are 1-based, hence i + 1. At most three days are read.
            for ( int i = 0; i < 3; i++ ) {
                int year, month, day;
                c_Info.c_ScheduleInfo.c_Schedule sched = new c_Info.c_ScheduleInfo.c_Schedule();

                year = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Date/Year" );
                month = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Date/Month" );
                day = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Date/Day" );
                // A date of all zeros ends the list. A missing node produces this, since missing
                // numbers read as 0.
                if ( year == 0 && month == 0 && day == 0 ) break;
                // An impossible date such as month 13 makes the constructor throw
                // ArgumentException. The exception is swallowed, so Date keeps the c_Schedule
                // default and that default's weekday still goes into Week.
                try {
                    sched.Date = new DateTime( year, month, day );
                }
                catch ( ArgumentException ) {
                }
                sched.StartPage = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/StartPage" );
                this.Info.Schedule.Schedule.Add( sched );
                // Week receives the current culture's abbreviated day name for each date. Row
                // parsers later find a day with Week.IndexOf, while GetDayString reads one
                // character per day, so the two agree only when each abbreviation is one character
                // long.
                this.Info.Schedule.Week += sched.Date.ToString( "ddd" );
            }
            path = "/Info/Map/FileHeader";
            // Slots follow c_Map.MapHeader order: Normal, HiResolution, Print.
            this.Info.Map.FileHeader[0] = this.GetXMLValueStr( path + "/Normal" );
            this.Info.Map.FileHeader[1] = this.GetXMLValueStr( path + "/HiResolution" );
            this.Info.Map.FileHeader[2] = this.GetXMLValueStr( path + "/Print" );
            path = "/Info/Map/GenreHeader";
            this.Info.Map.GenreHeader[0] = this.GetXMLValueStr( path + "/Normal" );
            this.Info.Map.GenreHeader[1] = this.GetXMLValueStr( path + "/HiResolution" );
            path = "/Info/Map/Layout";
            // Up to eight layouts are read, and the first one with an empty Name ends the list.
            this.Info.Map.Layout.Clear();
            for ( int i = 0; i < 8; i++ ) {
                c_Info.c_Map.c_Layout lo = new c_Info.c_Map.c_Layout();

                lo.Name = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/Name" );
                if ( string.IsNullOrEmpty( lo.Name ) ) break;
                lo.Filename = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/Filename" );
                rect.X = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Rect/X" );
                rect.Y = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Rect/Y" );
                rect.Width = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Rect/Width" );
                rect.Height = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Rect/Height" );
                lo.Rect = rect;
                lo.AllFilename = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/AllFilename" );
                rect.X = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/AllRect/X" );
                rect.Y = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/AllRect/Y" );
                rect.Width = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/AllRect/Width" );
                rect.Height = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/AllRect/Height" );
                lo.AllRect = rect;
                lo.Rotate = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/Rotate" );
                this.Info.Map.Layout.Add( lo );
            }
            path = "/Info/AreaInfo/Area";
            // Block is rebuilt as the concatenation of every area's Block string, and a circle's
            // BlockId is a character position in it. Example: areas with Block "ABC" and "DEF"
            // give "ABCDEF", so block "E" gets id 4.
            this.Info.Area.Block = "";
            this.Info.Area.Area.Clear();
            // Up to twenty areas are read, and the first one with an empty Name ends the list.
            for ( int i = 0; i < 20; i++ ) {
                c_Info.c_AreaInfo.c_Area area = new c_Info.c_AreaInfo.c_Area();

                area.Name = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/Name" );
                if ( string.IsNullOrEmpty( area.Name ) ) break;
                area.Map = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/Map" );
                area.Block = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/Block" );
                rect.X = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Rect/X" );
                rect.Y = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Rect/Y" );
                rect.Width = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Rect/Width" );
                rect.Height = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Rect/Height" );
                area.Rect = rect;
                area.AllFilename = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/AllFilename" );
                rect.X = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/AllRect/X" );
                rect.Y = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/AllRect/Y" );
                rect.Width = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/AllRect/Width" );
                rect.Height = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/AllRect/Height" );
                area.AllRect = rect;
                this.Info.Area.Area.Add( area );
                this.Info.Area.Block += area.Block;
            }
            path = "/Info/GenreInfo/Genre";
            this.Info.Genre.Genre.Clear();
            // Up to fifty genres are read. Code 0 ends the list; since this is the last section,
            // returning here has the same effect as breaking out of the loop.
            for ( int i = 0; i < 50; i++ ) {
                c_Info.c_GenreInfo.c_Genre genre = new c_Info.c_GenreInfo.c_Genre();

                genre.Code = this.GetXMLValueInt( path + "[" + ( i + 1 ).ToString() + "]/Code" );
                if ( genre.Code == 0 ) return;
                genre.Name = this.GetXMLValueStr( path + "[" + ( i + 1 ).ToString() + "]/Name" );
                this.Info.Genre.Genre.Add( genre );
            }
        }
        /// <summary>
        /// Returns an empty string when the node is absent, unlike GetXMLValueOrNull, which returns
        /// null.
        /// </summary>
        private string GetXMLValue( string path ) {
            // InnerText joins the text of all descendants, so a node with child elements yields
            // their combined text.
            string str = "";
            try {
                XmlNode node = this.Xml.SelectSingleNode( path );
                if ( node != null ) str = node.InnerText;
            }
            catch ( XmlException ) {
            }
            return str;
        }
        /// <summary>
        /// Returns null both for a missing node and when selection throws XmlException.
        /// </summary>
        private string GetXMLValueOrNull( string path ) {
            try {
                XmlNode node = this.Xml.SelectSingleNode( path );
                if ( node == null ) return null;
                return node.InnerText;
            }
            catch ( XmlException ) {
                return null;
            }
        }
        private string GetXMLValueStr( string path ) {
            return this.GetXMLValue( path );
        }
        private string GetXMLValueStrOrNull( string path ) {
            return this.GetXMLValueOrNull( path );
        }
        /// <summary>
        /// Empty text, a missing node and a lone "-" all give 0. Other unparsable text also gives
        /// 0, because TryParse sets v to 0 on failure. Example: "12" gives 12, while "12px" gives
        /// 0.
        /// </summary>
        private int GetXMLValueInt( string path ) {
            int v = 0;
            string str = this.GetXMLValue( path );
            if ( string.IsNullOrEmpty( str ) || str == "-" )
                return v;
            int.TryParse( str, out v );
            return v;
        }
        /// <summary>
        /// ZIPのファイル名
        /// </summary>
        /// <remarks>
        /// CUT番号から、CUT000.DATのファイル名を取得
        /// </remarks>
        public string ZipFilename { get { return "CUT" + this.Info.No.ToString( "000" ) + ".DAT"; } }
        /// <summary>
        /// エリア名を取得
        /// </summary>
        public string GetArea( int no ) {
            // BlockId is a character position in Info.Area.Block, so this returns that single
            // block character. The argument indexes Circle directly.
            return this.Info.Area.Block.Substring( this.Circle[no].BlockId, 1 );
        }
        /// <summary>
        /// 配置図の座標を取得する
        /// </summary>
        /// <param name="id">サークルID</param>
        /// <returns>配置図上の座標</returns>
        public Rectangle GetMapRectangle( int id ) {
            // A circle without a page (PageNo 0, or the -1 the parsers store for an unparsable
            // page) has no map position and gets an empty rectangle.
            if ( this.Circle[id].PageNo <= 0 ) return new Rectangle();
            // MapDefine coordinates are preferred, and the grid from the circle data is used only
            // when no definition items were loaded.
            if ( this.MapDefine.MapItem.Count <= 0 ) {
                return this.GetMapRectangleCData( id );
            }
            return this.GetMapRectangleMapDefine( id );
        }
        /// <summary>
        /// CATALOG.CATで定義されている配置図のサークル位置を取得する
        /// </summary>
        /// <param name="id">サークルID</param>
        /// <returns>配置図上の座標</returns>
        public Rectangle GetMapRectangleMapDefine( int id ) {
            // Gives an empty rectangle when MapDefine has no item for the circle's block and
            // space.
            return this.MapDefine.GetRectangle( this, id );
        }
        /// <summary>
        /// CDATAにて連番で出力された配置図より、配置図サークルの座標を取得する。
        /// </summary>
        /// <param name="id">サークルID</param>
        /// <returns>配置図上の座標</returns>
        public Rectangle GetMapRectangleCData( int id ) {
            Rectangle rect = new Rectangle();
            // Grid X/Y are multiplied by the desk size, and a negative coordinate adds a half-desk
            // shift. Example: with a 20x30 desk, X = 3 gives 60 and X = -3 gives 60 + 10 = 70. The
            // width becomes 21, one pixel wider than the desk.
            rect.X = Math.Abs( this.Circle[id].X * this.Info.Desk.Width );
            rect.Y = Math.Abs( this.Circle[id].Y * this.Info.Desk.Height );
            rect.Width = this.Info.Desk.Width + 1;
            rect.Height = this.Info.Desk.Height + 1;
            if ( this.Circle[id].X < 0 ) rect.X += this.Info.Desk.Width / 2;
            if ( this.Circle[id].Y < 0 ) rect.Y += this.Info.Desk.Height / 2;
            return rect;
        }
        /// <summary>
        /// マップ配置図を作成
        /// </summary>
        public bool SetMapRectangle() {
            // Copies XPos, YPos and Layout from the matching definition item onto each circle.
            // Circles whose block and space have no item keep their earlier values. Returns false
            // when no definition is loaded.
            if ( this.MapDefine == null ) return false;
            if ( this.MapDefine.MapItem.Count <= 0 ) return false;
            for ( int i = 0; i < this.Circle.Count; i++ ) {
                // GetItemIndex indexes Circle with the Id passed in. That Id equals the list
                // position for every circle the parsers append.
                int idx = this.MapDefine.GetItemIndex( this, this.Circle[i].Id );
                if ( idx >= 0 ) {
                    this.Circle[i].MapX = this.MapDefine.MapItem[idx].XPos;
                    this.Circle[i].MapY = this.MapDefine.MapItem[idx].YPos;
                    this.Circle[i].Layout = this.MapDefine.MapItem[idx].Layout;
                }
            }
            return true;
        }
        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateDateTime {
            get { return this.updateDateTime; }
            set { this.updateDateTime = value; }
        }
        /// <summary>
        /// Stays DateTime.MinValue until a caller sets it.
        /// </summary>
        DateTime updateDateTime = DateTime.MinValue;
        /// <summary>
        /// byte配列を参照してCatalog.catかUpdate.txtのbyteオーダーマークを判断して返す。
        /// </summary>
        public static Encoding selectEncoding( byte[] buffer ) {
            // FF FE is the UTF-16 little-endian byte order mark and FE FF the big-endian one.
            // Anything else, including UTF-8 text, is decoded as Shift_JIS. Callers skip the two
            // mark bytes themselves.
            if ( buffer[0] == 0xFF && buffer[1] == 0xFE ) {
                return Encoding.Unicode;
            }
            if ( buffer[0] == 0xFE && buffer[1] == 0xFF ) {
                return Encoding.BigEndianUnicode;
            }
            return Encoding.GetEncoding( "Shift_JIS" );
        }
        /// <summary>
        /// 更新チェック用IDからサークルIDを取得（２日型）
        /// </summary>
        public int UpdateId2Id( int updateId ) {
            // A linear scan that returns the first circle with this UpdateId, or -1 when none
            // matches.
            for ( int i = 0; i < this.Circle.Count; i++ ) {
                if ( this.Circle[i].UpdateId == updateId ) return this.Circle[i].Id;
            }
            return -1;
        }
    }
}
