/*
 * Describes one event's catalog setup as data classes that CDRom.InitializeXml fills: file paths,
 * update source, cut-image geometry, desk size, schedule, map layouts, areas and genres. The
 * lookups here turn row text into the integer ids stored on each circle, and turn them back. Days
 * are positions in Schedule.Week, blocks are positions in Area.Block, and genres are indexes into
 * Genre.Genre. Out-of-range ids come back as "×" for days and blocks, and as the last genre for
 * genres. GetId keeps a cursor between calls, so each search starts where the previous hit was.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using ICSharpCode.SharpZipLib.Zip;

namespace TalteLix.Catrom {
    //-------------c_info
    /// <summary>
    /// CD-ROMの情報を格納するクラス
    /// </summary>
    public partial class CDRom {
        /// <summary>
        /// One instance belongs to each CDRom. Its members start with the defaults below until
        /// InitializeXml overwrites them.
        /// </summary>
        public class c_Info {
            /// <summary>
            /// コミケ番号
            /// </summary>
            public sbyte No;
            /// <summary>
            /// コミケ名称
            /// </summary>
            public string Name = "";
            /// <summary>
            /// ファイルの格納先
            /// </summary>
            public c_Path Path = new c_Path();
            /// <summary>
            /// 追補のURL
            /// </summary>
            public c_Update Update = new c_Update();
            /// <summary>
            /// 参加サークルのJPEG配置情報
            /// <remarks>
            /// サークルの配置図を取得する際に使用する
            /// </remarks>
            /// </summary>
            public c_Cut Cut = new c_Cut();
            /// <summary>
            /// カタログに表示されるアイテム（テーブルセル）の矩形情報
            /// </summary>
            public Rectangle Desk = new Rectangle( 0, 0, 0, 0 );
            /// <summary>
            /// カタログマップを表示する際の、ページと開始サークルの情報
            /// </summary>
            public c_ScheduleInfo Schedule = new c_ScheduleInfo();
            /// <summary>
            /// カタログの配置図を取得する際に使用する配置図画像に関する情報
            /// </summary>
            public c_Map Map = new c_Map();
            /// <summary>
            /// サークル情報の拡張に用いられるエリア情報
            /// </summary>
            public c_AreaInfo Area = new c_AreaInfo();
            /// <summary>
            /// カタログの情報で使用するジャンルの情報
            /// </summary>
            public c_GenreInfo Genre = new c_GenreInfo();
            /// <summary>
            /// These defaults hold only until InitializeXml runs. It replaces each one with the XML
            /// text, or with null when the node is missing.
            /// </summary>
            public class c_Path {
                public string DB = "";//DB.DAT
                public string CData = "CDATA";//CData型カンマ区切りデータぱす
                public string UData = "UDATA";//Udata型カンマ区切りデータぱす
                public string MData = "MDATA";//MAP座標取得カンマ区切りデータぱす
                public string PData = "PDATA";//Pickup情報取得カンマ区切りデータぱす
                public string JData = "JDATA";//Jump情報取得カンマ区切りデータぱす
                public string Archive = "";//Archive.XMLのあるパス
            }
            /// <summary>
            /// InitializeXml replaces both values, with null when the node is missing.
            /// </summary>
            public class c_Update {
                public string URL = "http://www.cdcat.example/cd-rom/append/";//追補ファイル確認用URL
                public string Filename = "UPDATE.TXT";//追補ファイルのリソース
            }
            public class c_Cut {
                /// <summary>
                /// 単一サークルJPEGの矩形
                /// </summary>
                public Size CutSize = new Size( 0, 0 );
                /// <summary>
                /// タイトルJPEGの矩形
                /// </summary>
                public Size TitleSize = new Size( 0, 0 );
                /// <summary>
                /// フレームJPEGの矩形
                /// </summary>
                public Size FrameSize = new Size( 0, 0 );
                /// <summary>
                /// CUT1の座標
                /// <remarks>
                /// X非座標とY座標を使用
                /// また、CUT1から6までしかないので左上根基準座標になる
                /// </remarks>
                /// </summary>
                public Point Pos = new Point( 0, 0 );
                /// <summary>
                /// 追加打ち座標
                /// <remarks>
                /// X非座標とY座標を使用
                /// CUTの矩形位置を調整をする必要があるらしい。（たまに矩形がズレている場合がある）
                /// </remarks>
                /// </summary>
                public Point Offset = new Point( 0, 0 );
                /// <summary>
                /// CUTを取得
                /// </summary>
                /// <param name="cut">CUT</param>
                /// <returns>座標位置</returns>
                public Rectangle GetCutRectangle( int cut ) {
                    // Cuts are numbered from 1 and laid out six per row. Example: cut 8 with
                    // CutSize 100x150, Pos (10, 20) and Offset (1, 2) is column 1, row 1. That
                    // gives X = 10 + 1 + 100 = 111 and Y = 20 + 2 + 150 = 172, with size 100x150.
                    int ofsx = (cut - 1) % 6;
                    int ofsy = (cut - 1) / 6;
                    ofsx = ofsx * this.CutSize.Width;
                    ofsy = ofsy * this.CutSize.Height;
                    return new Rectangle( this.Pos.X + this.Offset.X + ofsx, this.Pos.Y + this.Offset.Y + ofsy, this.CutSize.Width, this.CutSize.Height );
                }
            }
            /// <summary>
            /// Week holds one abbreviation per event day, and a circle's Day is a position in it.
            /// </summary>
            public class c_ScheduleInfo {
                /// <summary>
                /// 開催列の連結された文字列（開催日の曜日はこれで数える）
                /// </summary>
                public string Week="";
                /// <summary>
                /// 開催情報
                /// <remarks>
                /// 3日分格納できる
                /// </remarks>
                /// </summary>
                public List<c_Schedule> Schedule = new List<c_Schedule>();
                /// <summary>
                /// Date keeps its default when the XML date cannot form a valid DateTime.
                /// </summary>
                public class c_Schedule {
                    /// <summary>
                    /// 開催日時
                    /// </summary>
                    public DateTime Date = new DateTime( 2000, 1, 1 );
                    /// <summary>
                    /// 頭文字
                    /// </summary>
                    public string StartPage = "";
                }
                public string GetDayString( int day ) {
                    // Out-of-range days, including the -1 stored for rows without a day, read as
                    // "×", the same mark used in Shift_JIS rows.
                    if ( day < 0 || day >= this.Week.Length ) return "×";
                    return this.Week.Substring( day, 1 );
                }
            }
            public class c_Map {
                /// <summary>
                /// FileHeader is indexed by MapHeader. GenreHeader has only the Normal and
                /// HiResolution slots.
                /// </summary>
                public string[] FileHeader = new string[ 3 ];
                public string[] GenreHeader = new string[ 2 ];
                /// <summary>
                /// マップの情報
                /// </summary>
                /// <remarks>
                /// CAT003.DATでは8面分あるがあんまり意味をなさない
                /// 11面分あるかも
                /// </remarks>
                public List<c_Layout> Layout = new List<c_Layout>();
                public enum MapHeader:int {
                    NORMAL,
                    HIRESOLUTION,
                    PRINT
                }
                public class c_Layout {
                    /// <summary>
                    /// マップに対応するブロック
                    /// </summary>
                    public string Name = "";
                    public string Filename = "";
                    public Rectangle Rect = new Rectangle( 0, 0, 0, 0 );
                    public string AllFilename = "";
                    public Rectangle AllRect = new Rectangle( 0, 0, 0, 0 );
                    /// <summary>
                    /// 回転する方向
                    /// </summary>
                    public string Rotate = "";
                }
                public string GetMapFile( string area ) {
                    foreach ( c_Layout layout in this.Layout ) {
                        // Returns the first layout whose Name contains area, or "" when none does.
                        // An empty area matches the first layout, since every string contains "".
                        if ( layout.Name.Contains( area ) ) return layout.Filename;
                    }
                    return "";
                }
            }
            /// <summary>
            /// エリア情報
            /// </summary>
            public class c_AreaInfo {
                /// <summary>
                /// ブロックの個数
                /// </summary>
                public string Block = "";
                /// <summary>
                /// エリアの情報
                /// <remarks>
                /// 1日目や2日目などが入る。第57回までのブロックは不規則、58回故は規則としては整然とまとまっているので<br/>
                /// 規則性に従う限りはこのエリア情報は汎用性があるといってもいい。
                /// </remarks>
                /// </summary>
                public List<c_Area> Area = new List<c_Area>();
                /// <summary>
                /// 大きいものが小さいものを含んでいるのと、
                /// 過去ログはもしかすると小さいものの判定のほうが有利かもしれない
                /// 大きいものを小さいもので分割しているのもあるし
                /// </summary>
                public class c_Area {
                    /// <summary>
                    /// エリアの名称
                    /// </summary>
                    public string Name = "";
                    /// <summary>
                    /// 対応する配置図ファイル名 ？
                    /// </summary>
                    public string Map = "";
                    /// <summary>
                    /// ブロックの対応
                    /// </summary>
                    public string Block = "";
                    /// <summary>
                    /// 矩形
                    /// </summary>
                    public Rectangle Rect = new Rectangle( 0, 0, 0, 0 );
                    /// <summary>
                    /// 全配置図のファイル名 ？
                    /// </summary>
                    public string AllFilename = "";
                    /// <summary>
                    /// 全配置図の矩形 ？
                    /// </summary>
                    public Rectangle AllRect = new Rectangle( 0, 0, 0, 0 );
                }
                /// <summary>
                /// エリア名の文字数
                /// </summary>
                public enum AreaStringType:int {
                    ShortName,
                    MiddleName,
                    LongName,
                    Map
                }
                /// <summary>
                /// Maps a block id to its character, then to the first area whose Block contains
                /// it. ShortName gives the name's first character and MiddleName its first and
                /// last, so "East" gives "E" and "Et". Map gives area.Map, and every other type
                /// gives the full name. Unknown ids give "×", and an area with an empty Name gives
                /// "".
                /// </summary>
                public string GetAreaString( int blockid, AreaStringType type ) {
                    string blockString = this.GetBlockString( blockid );
                    if ( blockString == "×" ) return "×";
                    foreach ( c_Area area in this.Area ) {
                        if ( area.Block.Contains( blockString ) ) {
                            if ( string.IsNullOrEmpty( area.Name ) ) return "";
                            switch ( type ) {
                                case AreaStringType.ShortName:
                                    return area.Name.Substring( 0, 1 );
                                case AreaStringType.MiddleName:
                                    return area.Name.Substring( 0, 1 ) + area.Name.Substring( area.Name.Length - 1, 1 );
                                case AreaStringType.Map:
                                    return area.Map;
                                case AreaStringType.LongName:
                                    return area.Name;
                                default:
                                    return area.Name;
                            }
                        }
                    }
                    return "×";
                }
                /// <summary>
                /// ブロックのエリア文字列の範囲が正しいかのチェック
                /// </summary>
                public string GetBlockString( int blockid ) {
                    // Block ids are character positions, so -1 and ids past the end read as "×".
                    if ( blockid < 0 || blockid >= this.Block.Length ) return "×";
                    return this.Block.Substring( blockid, 1 );
                }
                /// <summary>
                /// ブロック文字列からブロックIDを検索して返す。
                /// </summary>
                /// <param name="blockString">ブロック文字列</param>
                public int GetBlockId( string blockString ) {
                    // IndexOf gives -1 when the text is absent; for longer text it gives the
                    // position of its first character. Example: with Block "ABCDEF", "E" gives 4.
                    return (sbyte)this.Block.IndexOf( blockString );
                }
                /// <summary>
                /// エリア文字列からブロック文字列を検索して返す。
                /// </summary>
                /// <param name="areaString">エリア文字列</param>
                public string GetBlock( string areaString ) {
                    // Needs an exact name match and returns "" otherwise.
                    foreach ( c_Area area in this.Area ) {
                        if ( area.Name == areaString ) return area.Block;
                    }
                    return "";
                }

            }
            /// <summary>
            /// ジャンルに関する情報
            /// </summary>
            public class c_GenreInfo {
                /// <summary>
                /// The cursor where the last GetId hit, kept across calls.
                /// </summary>
                private sbyte codeIndex = 0;

                public class c_Genre {
                    /// <summary>
                    /// ジャンルの数字
                    /// </summary>
                    /// <remarks>
                    /// 合計3桁。
                    /// 001からのものとか301から始まるものとかがある。
                    /// </remarks>
                    public int Code = 0;
                    /// <summary>
                    /// ジャンルの名称
                    /// </summary>
                    public string Name = "";
                }
                /// <summary>
                /// ジャンルに関する情報
                /// </summary>
                public List<c_Genre> Genre = new List<c_Genre>();
                /// <summary>
                /// ジャンルの通し番号
                /// </summary>
                /// <remarks>
                /// code => id
                /// CDキャットではわけわからないジャンル番号をid番号に変換して処理している。
                /// </remarks>
                public sbyte GetId( int code ) {
                    // An empty list gives 0 and resets the cursor. Otherwise the search runs from
                    // the cursor to the end, then from the start up to the cursor, and an unknown
                    // code returns the last index and moves the cursor there. Example: with codes
                    // [100, 200, 300] and the cursor at 1, code 100 gives 0, and code 999 gives 2.
                    if ( this.Genre.Count <= 0 ) {
                        this.codeIndex = 0;
                        return 0;
                    }
                    sbyte i;
                    for ( i = this.codeIndex; i < this.Genre.Count; i++ ) {
                        if ( this.Genre[i].Code == code ) {
                            this.codeIndex = i;
                            return i;
                        }
                    }
                    if ( this.codeIndex != 0 ) {
                        for ( i = 0; i < this.codeIndex; i++ ) {
                            if ( this.Genre[i].Code == code ) {
                                this.codeIndex = i;
                                return i;
                            }
                        }
                    }
                    this.codeIndex = (sbyte)( this.Genre.Count - 1 );
                    return this.codeIndex;
                }
                public int GetGenreCode( int genreId ) {
                    // Ids outside the list, including -1, fall back to the last genre's code;
                    // GetGenreName below falls back to its name.
                    if ( genreId < 0 || genreId >= this.Genre.Count ) return this.Genre[this.Genre.Count-1].Code;
                    return this.Genre[genreId].Code;
                }
                public string GetGenreName( int genreId ) {
                    if ( genreId < 0 || genreId >= this.Genre.Count ) return this.Genre[this.Genre.Count - 1].Name;
                    return this.Genre[genreId].Name;
                }
            }
        }
    }
}
