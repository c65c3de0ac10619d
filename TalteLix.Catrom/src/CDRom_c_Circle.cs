/*
 * Keeps the circle list in load order and answers lookups over it: binary searches by page and
 * cut, linear searches by day, block and space, and a genre jump that prefers blocks dominated by
 * one genre. ReadFromFile and ReadFromBuffer decode a tab-separated data file. They use the CData
 * parsers for Shift_JIS text and the UData parsers for UTF-16 text, and they choose a row layout
 * from the column count and the event number in c_Info. Each appended circle gets an Id equal to
 * its list position, so methods taking an id index the list directly. Day, block and genre columns
 * are resolved against info.Schedule.Week, info.Area.Block and info.Genre, which must be loaded
 * first. The binary searches also need the list ordered by page and cut.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Linq;
using Microsoft.VisualBasic;
using ICSharpCode.SharpZipLib.Zip;

namespace TalteLix.Catrom {
    //----------.Circle
    public partial class CDRom {
        /// <summary>
        /// サークルのリスト
        /// </summary>
        public class c_Circle {
            /// <summary>
            /// A negative key reads as null and is ignored on write. Other out-of-range keys reach
            /// List&lt;T&gt; and throw.
            /// </summary>
            public Circle this[int intKey]
            {
                get
                {
                    if (intKey < 0)
                        return null;
                    return CircleText[intKey];
                }
                set
                {
                    if (intKey < 0)
                        return;
                    CircleText[intKey] = value;
                }
            }
            public IEnumerator<Circle> GetEnumerator() {
                for ( int i = 0; i < this.Count; i++ ) {
                    yield return CircleText[i];
                }
            }
            List<Circle> CircleText = new List<Circle>();
            /// <summary>
            /// Gates only ReplaceCharacterSJIS. UTF-16 rows always go through ReplaceCharacterUCS2.
            /// </summary>
            public bool ConvertUnicodeChar = true;
            /// <summary>
            /// ページと配置番号よりサークルIDを取得する。
            /// </summary>
            /// <param name="page">ページ番号</param>
            /// <param name="cut">配置番号</param>
            /// <returns>サークルID</returns>
            public int PageCut2Id( int page, int cut ) {
                // The key packs page and cut as page * 100 + cut, so it only distinguishes cuts 0
                // to 99. Example: page 12, cut 3 gives 1203. Returns the matching circle's Id, or
                // -1.
                int m = this.PageCutBSearch( 0, this.CircleText.Count - 1, page * 100 + cut );
                if ( m < 0 ) return -1;
                return this.CircleText[m].Id;
            }
            /// <summary>
            /// 次ページの開始配置を指すIDを返す
            /// </summary>
            /// <param name="id">開始配置のサークルID</param>
            /// <returns>次ページの開始配置を指すサークルID</returns>
            /// <remarks>
            /// PageNoが異なる（ページが異なる）場合にID値を返す
            /// </remarks>
            public int NextPage( int id ) {
                // Returns the index of the first later entry with a different PageNo, or -1 when
                // the list ends first. Example: pages [5, 5, 6] with id 0 give 2.
                int pageno = this.CircleText[id].PageNo;
                int i;
                for ( i = id + 1; i < this.CircleText.Count; i++ ) {
                    if ( this.CircleText[i].PageNo != pageno ) break;
                }
                if ( i >= this.CircleText.Count ) return -1;
                return i;
            }
            /// <summary>
            /// 前ページの開始配置を指すサークルID
            /// </summary>
            /// <param name="id">サークルID</param>
            /// <returns>前ページの開始配置を指すサークルID</returns>
            /// <remarks>
            /// PageNoが異なる（ページが異なる）場合にID値を返す
            /// </remarks>
            public int BeforePage( int id ) {
                // Walks backward to the nearest entry whose PageNo differs, which is the last
                // entry of the preceding run. Returns -1 when everything before id shares its
                // page. Example: pages [5, 5, 6, 6] with id 3 give 1.
                int pageno = this.CircleText[id].PageNo;
                int i;
                for ( i = id - 1; i >= 0; i-- ) {
                    if ( this.CircleText[i].PageNo != pageno ) break;

                }

                if ( i < 0 ) return -1;
                return i;
            }
            /// <summary>
            /// ページ番号からページの開始サークルIDと、
            /// 取得したデータ全体の個数を含めた個数と開始配置のサークルIDをメンバに格納して返す
            /// </summary>
            /// <param name="page">ページ番号</param>
            /// <param name="start">開始サークルID</param>
            /// <param name="end">ページ数</param>
            public int PageRange( int page, ref int start, ref int end ) {
                // start and end are inclusive list indexes, and the return value is the count.
                // Example: pages [5, 5, 6, 6, 6, 7] with page 6 give start 2, end 4, and a return
                // of 3. A page that is not found gives -1 with start and end both -1.
                start = end = -1;
                int pindex = this.PageBSearch( 0, this.CircleText.Count - 1, page );
                if ( pindex < 0 ) return -1;
                start = pindex;
                end = start;
                // end stops at the first entry on another page, or at the list end. It is then
                // stepped back to the last match.
                while ( end < this.CircleText.Count ) {
                    if ( this.CircleText[end].PageNo != page ) break;
                    end++;
                }
                end--;
                return end - start + 1;
            }
            /// <summary>
            /// 日付、ブロックIDからサークルIDを取得
            /// </summary>
            /// <param name="day">日にち</param>
            /// <param name="blockId">ブロックID</param>
            /// <returns>サークルID</returns>
            public int Block2Id( int day, int blockId ) {
                // Returns the first circle in list order with this day and block, or -1.
                // GenreId2ID uses it as the start of a block.
                for ( int i = 0; i < this.CircleText.Count; i++ ) {
                    if ( this.CircleText[i].Day == day && this.CircleText[i].BlockId == blockId )
                        return this.CircleText[i].Id;
                }
                return -1;
            }
            /// <summary>
            /// 日にち、ブロックID、配置番号から対応するサークルIDを取得
            /// </summary>
            /// <param name="day">日にち</param>
            /// <param name="blockId">ブロックID</param>
            /// <param name="no">配置番号</param>
            /// <returns>サークルID</returns>
            public int BlockNo2Id( int day, int blockId, int no ) {
                // SpaceNoSub is not compared, so when two circles share a space the first one
                // listed is returned.
                for ( int i = 0; i < this.CircleText.Count; i++ ) {
                    if ( this.CircleText[i].Day == day &&
                           this.CircleText[i].BlockId == blockId &&
                           this.CircleText[i].SpaceNo == no )
                        return this.CircleText[i].Id;
                }
                return -1;
            }
            /// <summary>
            /// 指定した配置ページ、配置IDの要素を検索する
            /// </summary>
            /// <param name="st">配列の開始位置を示す値</param>
            /// <param name="ed">配列の終了位置を示す値</param>
            /// <param name="key">ページIDと配置ページを結合したもの</param>
            /// <returns>探索した配列の中の位置</returns>
            public int PageCutBSearch( int st, int ed, int key ) {
                int m;
                int csort;

                while ( st <= ed ) {
                    // Taking the midpoint as st + (ed - st) / 2 keeps the sum from overflowing
                    // int.
                    m = st + ( ed - st ) / 2;
                    csort = this.CircleText[m].PageNo * 100 + this.CircleText[m].CutIndex;
                    // An entry with a negative sort value (page -1) narrows the search to the left
                    // half, as if it were larger than the key.
                    if ( csort < 0 ) {
                        ed = m - 1;
                    }
                    else if ( csort > key ) {
                        ed = m - 1;
                    }
                    else if ( csort < key ) {
                        st = m + 1;
                    }
                    else {
                        return m;
                    }
                }
                return -1;
            }
            /// <summary>
            /// 指定したページの要素を検索する
            /// </summary>
            /// <param name="st">配列の開始位置を示す値</param>
            /// <param name="ed">配列の終了位置を示す値</param>
            /// <param name="page">ページ</param>
            /// <returns>探索した配列の中の位置</returns>
            public int PageBSearch( int st, int ed, int page ) {
                int mp, i, b;
                int csort;

                while ( st <= ed ) {
                    mp = st + ( ed - st ) / 2;
                    // Comparing PageNo * 100 with page * 100 orders entries the same way as
                    // comparing the pages directly. Any hit is then walked back to the start of
                    // its page.
                    csort = this.CircleText[mp].PageNo * 100;
                    if ( csort > page * 100 ) {
                        ed = mp - 1;
                    }
                    else if ( csort < page * 100 ) {
                        st = mp + 1;
                    }
                    else {
                        //該当するページの一番最初の配置を指す
                        b = mp;
                        // The loop stops at the first earlier entry on a lower page, so b ends on
                        // the first entry of the requested page.
                        for ( i = mp - 1; i >= 0; i-- ) {
                            if ( this.CircleText[i].PageNo < page ) break;
                            b = i;
                        }
                        return b;
                    }
                }
                return -1;
            }
            /// <summary>
            /// 指定した日（コミケの日数を示す）の開始値をサークルIDから取得する。
            /// </summary>
            /// <param name="day">日</param>
            /// <returns>指定日のサークルID開始値</returns>
            public int Day2ID( int day ) {
                // Returns the list index of the first circle on that day. Days are positions in
                // Schedule.Week, and -1 means no match.
                for ( int i = 0; i < this.CircleText.Count; i++ ) {
                    if ( this.CircleText[i].Day == day )
                        return i;
                }
                return -1;
            }
            /// <summary>
            /// ジャンル番号からIDを取得
            /// </summary>
            public int GenreId2ID( int genreId, int startId ) {
                // startId must be a valid list index, because its Day limits the first search.
                if ( genreId < 0 ) return -1;
                // Collects the distinct (Day, BlockId) pairs that hold circles of the genre on
                // startId's day.
                var dblock = from circles in CircleText
                             orderby circles.Day, circles.Id
                             where circles.GenreId == genreId &&
                                     circles.Day == this.CircleText[startId].Day
                             select new { circles.Day, circles.BlockId };
                dblock = dblock.Distinct();
                // When that day has none, the search repeats over all days except -1, which marks
                // circles without a day.
                if ( dblock.Count() <= 0 ) {
                    //ヒットしなかったらジャンル全体から検索しなおす。
                    dblock = from circles in CircleText
                             orderby circles.Day, circles.Id
                             where circles.GenreId == genreId &&
                                     circles.Day >= 0
                             select new { circles.Day, circles.BlockId };
                    dblock = dblock.Distinct();
                    if ( dblock.Count() <= 0 )
                        return -1;
                }
                float bestShare = 0;
                int bestDay = -1;
                int bestBlock = -1;
                // For each candidate block, counts all of its circles and those of the genre. A
                // block made up entirely of the genre wins at once.
                foreach ( var circleBlock in dblock ) {
                    var cnum = CircleText.Where( circles => circles.BlockId == circleBlock.BlockId &&
                                                            circles.Day == circleBlock.Day ).Count();

                    var gcnum = CircleText.Where( circles => circles.BlockId == circleBlock.BlockId &&
                                                    circles.Day == circleBlock.Day &&
                                                    circles.GenreId == genreId ).Count();

                    if ( gcnum == cnum ) {
                        // k starts at the block's first circle and walks back while the genre
                        // still matches, then steps forward one. It lands on the first circle of
                        // the unbroken genre run that reaches into the block. Example: block at
                        // indexes 40 to 49 with 37 to 39 also in the genre gives 37.
                        int k = Block2Id( circleBlock.Day, circleBlock.BlockId );
                        while ( k >= 0 && this.CircleText[k].GenreId == genreId )
                            k--;
                        k++;
                        return k;
                    }
                    // Example: a block of 10 circles with 4 in the genre has share 0.4. Only a
                    // strictly greater share replaces the best, so on a tie the pair met first
                    // stays.
                    float share = ( float )gcnum / cnum;
                    if ( share > bestShare ) {
                        bestShare = share;
                        bestDay = circleBlock.Day;
                        bestBlock = circleBlock.BlockId;
                    }
                }
                if ( bestShare > 0 ) {
                    // Returns the smallest Id of a genre circle in the best block.
                    return CircleText.Where( circles => circles.Day == bestDay &&
                                                            circles.BlockId == bestBlock &&
                                                            circles.GenreId == genreId )
                                        .OrderBy( circles => circles.Id )
                                        .Select( circles => circles.Id ).First();
                }
                return -1;
            }
            /// <summary>
            /// データををメモリに展開する。
            /// </summary>
            public bool ReadFromFile( string FileName, c_Info info ) {
                // A null buffer makes the load report false without touching the list.
                byte[] buffer = CatRom.ReadAllBytes( FileName );
                if ( buffer == null ) return false;
                return this.ReadFromBuffer( buffer, info );
            }
            /// <summary>
            /// メモリに展開されたデータを最終処理する。
            /// </summary>
            public bool ReadFromBuffer( byte[] buffer, c_Info info ) {
                string str;
                DataEncoding encType;
                
                if ( info == null ) return false;
                Encoding enc = CDRom.selectEncoding( buffer );
                // The two byte-order-mark bytes are excluded by starting the decode at offset 2.
                if ( enc == System.Text.Encoding.Unicode || enc == System.Text.Encoding.BigEndianUnicode ) {
                    str = CDRom.selectEncoding( buffer ).GetString( buffer, 2, buffer.Length - 2 );
                    encType = DataEncoding.UNICODE;
                }else{
                    str = enc.GetString( buffer, 0, buffer.Length );
                    encType = DataEncoding.SJIS;
                }
                return this.ReadFromBuffer( str, info, encType );
            }
            public bool ReadFromBuffer( string str, c_Info info, DataEncoding encType ) {
                string[] delchar = { "\r\n", "\r", "\n" };
                string[] lines;
                Circle lastcir = null;
                sbyte lblockid = -1;
                sbyte lspaceno = -1;

                if ( string.IsNullOrEmpty(str )) return false;
                // Lines are split on CRLF, CR or LF, whitespace-only lines are skipped, and
                // columns are split on tabs.
                lines = str.Split( delchar, StringSplitOptions.None );

                foreach ( string line in lines ) {
                    if ( line.Trim().Length > 0 ) {
                        string[] cols = line.Split( '\t' );
                        switch (encType) {
                        case DataEncoding.SJIS:
                            lastcir = this.AddCircleCData( cols, info );
                            break;
                        case DataEncoding.UNICODE:
                            lastcir = this.AddCircleUData( cols, info );
                            break;
                        }
                        // When two successive parsed rows share block and space, and the space is
                        // above 0, the second gets SpaceNoSub 1. MapDefine.GetRectangle uses this
                        // to choose a half of the desk. Example: two rows for block 3, space 12
                        // mark the second one. A row that fails to parse returns null and leaves
                        // the tracking values alone.
                        if ( lastcir != null ) {
                            if ( lblockid == lastcir.BlockId &&
                                    lspaceno == lastcir.SpaceNo &&
                                     lspaceno > 0 ) lastcir.SpaceNoSub = 1;
                            lblockid = lastcir.BlockId;
                            lspaceno = lastcir.SpaceNo;
                        }
                    }
                }
                // The list is never cleared, so repeated loads append. The result is false only
                // while the list is still empty.
                if ( this.CircleText.Count <= 0 ) return false;
                return true;
            }
            /// <summary>
            /// CData（SJIS型）のカンマ区切りデータを取得し、サークルデータに格納する。
            /// </summary>
            /// <param name="cols">カンマ区切りの配列</param>
            /// <param name="info">CD-ROM情報</param>
            /// <returns>取得したサークルのデータ</returns>
            public Circle AddCircleCData( string[] cols, c_Info info ) {
                // From event number 75 on, 18 columns mean the update layout, and before that 15
                // do. 14 and 16 columns always use layout 1. Any other count returns null, and the
                // row is skipped.
                if ( info.No >= 75 ) {
                    //75回以降はこっち所属は DB.TXTなので注意
                    //2回目以降の新規参加サークルは4項目あたりに仕込む
                    switch ( cols.Length ) {
                        case 14:
                        case 16:
                            return this.AddCircleCData1( cols, info );
                        case 18:
                            return this.AddCircleCData2( cols, info );
                        default:
                            return null;
                    }
                }
                else {
                    switch ( cols.Length ) {
                        case 14:
                        case 16:
                            return this.AddCircleCData1( cols, info );
                        case 15:
                            return this.AddCircleCData2( cols, info );
                        default:
                            return null;
                    }
                }
            }
            /// <summary>
            /// CData型1のカンマ区切りデータを取得し、サークルデータに格納する。
            /// </summary>
            /// <param name="cols">カンマ区切りの配列</param>
            /// <param name="info">CD-ROM情報</param>
            /// <returns>取得したサークルのデータ</returns>
            public Circle AddCircleCData1( string[] cols, c_Info info ) {
                Circle circle = new Circle();
                circle.ComiketNo = info.No;
                // The Id is taken before the Add, so it equals the circle's list index afterwards.
                circle.Id = this.CircleText.Count;
                int i = 0;
                try {
                    // Column order is X and Y (16-column rows only), then page, cut, day, one
                    // skipped column, block, space, genre code, and seven text columns. That is 14
                    // columns without X and Y.
                    if ( cols.Length == 16 ) {
                        //第26回は59回までと違い最初に謎のフィールド付き
                        circle.X = Convert.ToInt32( cols[i++] );
                        circle.Y = Convert.ToInt32( cols[i++] );
                    }
                    // An unparsable page or cut is stored as -1 instead of rejecting the row.
                    if ( !Int16.TryParse( cols[i++], out circle.PageNo ) ) {
                        circle.PageNo = -1;
                    }
                    if ( !sbyte.TryParse( cols[i++], out circle.CutIndex ) ) {
                        circle.CutIndex = -1;
                    }
                    if ( cols[i] == "×" ) {
                        circle.Day = -1;
                    }else{
                        // Day is the position of the day text in Week, and text that is not found
                        // gives -1. "×" marks a row without a day.
                        circle.Day = (sbyte)(info.Schedule.Week.IndexOf( cols[i] ));
                    }
                    ++i;
                    // Steps over the skipped column that follows the day.
                    i++;
                    if ( cols[i] == "×" ) {
                        circle.BlockId = -1;
                    } else {
                        // Block text not present in Area.Block gives -1 from GetBlockId.
                        circle.BlockId = Convert.ToSByte( info.Area.GetBlockId( cols[i] ) );
                    }
                    ++i;
                    if ( cols[i] == "XX" ) {
                        circle.SpaceNo = -1;
                    } else {
                        // Convert.ToSByte throws FormatException for non-numbers and
                        // OverflowException outside -128 to 127. Both are caught below and drop
                        // the row.
                        circle.SpaceNo = Convert.ToSByte( cols[i] );
                    }
                    ++i;
                    circle.SpaceNoSub = 0;
                    // The genre code is turned into a list index by GetId, and unknown codes map
                    // to the last genre.
                    circle.GenreId = info.Genre.GetId( Convert.ToInt32( cols[i++] ) );
                    circle.CircleNameS = cols[i++];
                    circle.CircleKana = cols[i++];
                    circle.PenName = cols[i++];
                    circle.BookName = cols[i++];
                    circle.Url = cols[i++];
                    circle.MailAddr = cols[i++];
                    circle.Description = cols[i++];
                }
                catch ( FormatException ) {
                    // Returning null means the row is not added, and ReadFromBuffer moves on to
                    // the next line.
                    return null;
                }
                catch ( OverflowException ) {
                    return null;
                }
                this.CircleText.Add( circle );
                return circle;
            }
            /// <summary>
            /// CData型2のカンマ区切りデータを取得し、サークルデータに格納する。
            /// </summary>
            /// <param name="cols">カンマ区切りの配列</param>
            /// <param name="info">CD-ROM情報</param>
            /// <returns>取得したサークルのデータ</returns>
            public Circle AddCircleCData2(string[] cols, c_Info info ) {
                //2回目以降新規参加サークルを作成。
                Circle circle = new Circle();
                circle.ComiketNo = info.No;
                circle.Id = this.CircleText.Count;
                int i = 0;
                try {
                    // These rows start with an UpdateId, which is -1 when unparsable, and
                    // otherwise follow layout 1 without X and Y. That makes 15 required columns
                    // plus up to three optional trailing ones.
                    if (!int.TryParse(cols[i++], out circle.UpdateId))
                        circle.UpdateId = -1;
                    if (!Int16.TryParse(cols[i++], out circle.PageNo)) {
                        circle.PageNo = -1;
                    }
                    if (!sbyte.TryParse(cols[i++], out circle.CutIndex)) {
                        circle.CutIndex = -1;
                    }
                    // In this layout an empty column also means no day.
                    if (cols[i] == "×" || string.IsNullOrEmpty(cols[i])) {
                        circle.Day = -1;
                    } else {
                        circle.Day = (sbyte)info.Schedule.Week.IndexOf(cols[i]);
                    }
                    ++i;
                    ++i;
                    if (cols[i] == "×" || string.IsNullOrEmpty(cols[i])) {
                        circle.BlockId = -1;
                    } else {
                        circle.BlockId = Convert.ToSByte(info.Area.GetBlockId(cols[i]));
                    }
                    ++i;
                    if (cols[i] == "XX" || string.IsNullOrEmpty(cols[i])) {
                        circle.SpaceNo = -1;
                    } else {
                        circle.SpaceNo = Convert.ToSByte(cols[i]);
                    }
                    ++i;
                    circle.SpaceNoSub = 0;
                    // An empty genre takes the last genre index, which is -1 when no genres are
                    // loaded.
                    if (string.IsNullOrEmpty(cols[i])) {
                        circle.GenreId = (sbyte)(info.Genre.Genre.Count - 1);
                    }
                    else {
                        circle.GenreId = info.Genre.GetId(Convert.ToInt32(cols[i]));
                    }
                    ++i;
                    circle.CircleNameS = ReplaceCharacterSJIS(cols[i++]);
                    circle.CircleKana = cols[i++];
                    circle.PenName = ReplaceCharacterSJIS(cols[i++]);
                    circle.BookName = ReplaceCharacterSJIS(cols[i++]);
                    circle.Url = cols[i++];
                    circle.MailAddr = cols[i++];
                    circle.Description = ReplaceCharacterSJIS(cols[i++]);
                    // GetUpperBound(0) >= i means column i exists, so each optional column is read
                    // only when the row is long enough.
                    if (cols.GetUpperBound(0) >= i) 
                        circle.Description2  = ReplaceCharacterSJIS(cols[i++]);
                    if (cols.GetUpperBound(0) >= i) 
                        circle.CirclemsUrl  = cols[i++];
                    if (cols.GetUpperBound(0) >= i ) 
                        circle.RssUrl = cols[i++];
                }
                catch (FormatException) {
                    return null;
                }
                catch (OverflowException) {
                    return null;
                }
                // An empty day column marks an update to the existing circle with the same
                // UpdateId. Non-empty pen name, book, URL and mail overwrite the old values, and a
                // new description is appended after a marker. Name, page and position are left
                // alone. In this branch nothing is added even when no circle matches, yet the
                // parsed circle is still returned.
                if (string.IsNullOrEmpty(cols[3])) {
                    int existingIndex = -1;
                    for (int j = 0; j < this.CircleText.Count; j++) {
                        if (this.CircleText[j].UpdateId == circle.UpdateId) {
                            existingIndex = j;
                            break;
                        }
                    }
                    if (existingIndex >= 0) {
                        if (!string.IsNullOrEmpty(circle.PenName)) this.CircleText[existingIndex].PenName = circle.PenName;
                        if (!string.IsNullOrEmpty(circle.BookName)) this.CircleText[existingIndex].BookName = circle.BookName;
                        if (!string.IsNullOrEmpty(circle.Url)) this.CircleText[existingIndex].Url = circle.Url;
                        if (!string.IsNullOrEmpty(circle.MailAddr)) this.CircleText[existingIndex].MailAddr = circle.MailAddr;
                        if (!string.IsNullOrEmpty(circle.Description) &&
                            circle.Description != this.CircleText[existingIndex].Description) 
                            this.CircleText[existingIndex].Description += "【Update】\n" + circle.Description;
                    }
                }
                else {
                    this.CircleText.Add(circle);
                }
                return circle;
            }
            /// <summary>
            /// When enabled, rewrites a few half- and full-width sequences into Unicode characters.
            /// "仝" becomes "♡", the "^2" forms become "²", the "_2" forms become "₂", and "~"
            /// becomes "～". The steps run in this order on the result of the previous step.
            /// </summary>
            public string ReplaceCharacterSJIS(string sjisstr) {
                if (!this.ConvertUnicodeChar) return sjisstr;
                string str = sjisstr.Replace("仝", "♡");
                str = str.Replace("^2", "²");
                str = str.Replace("＾2", "²");
                str = str.Replace("^２", "²");
                str = str.Replace("＾２", "²");
                str = str.Replace("_2", "₂");
                str = str.Replace("＿2", "₂");
                str = str.Replace("_２", "₂");
                str = str.Replace("＿２", "₂");
                return str.Replace("~", "～");
            }
            /// <summary>
            /// CData（Unicode型）のカンマ区切りデータを取得し、サークルデータに格納する。
            /// </summary>
            /// <param name="cols">カンマ区切りの配列</param>
            /// <param name="info">CD-ROM情報</param>
            /// <returns>取得したサークルのデータ</returns>
            public Circle AddCircleUData( string[] cols, c_Info info ) {
                // Uses the same column-count dispatch as AddCircleCData, but calls the UTF-16 row
                // parsers.
                if ( info.No >= 75 ) {
                    //75回以降はこっち所属は DB.TXTなので注意
                    //2回目以降の新規参加サークルは4項目あたりに仕込む
                    switch ( cols.Length ) {
                        case 14:
                        case 16:
                            return this.AddCircleUData1( cols, info );
                        case 18:
                            return this.AddCircleUData2( cols, info );
                        default:
                            return null;
                    }
                }
                else {
                    switch ( cols.Length ) {
                        case 14:
                        case 16:
                            return this.AddCircleUData1( cols, info );
                        case 15:
                            return this.AddCircleUData2( cols, info );
                        default:
                            return null;
                    }
                }
            }
            /// <summary>
            /// CData（Unicode型）1のカンマ区切りデータを取得し、サークルデータに格納する。
            /// </summary>
            /// <param name="cols">カンマ区切りの配列</param>
            /// <param name="info">CD-ROM情報</param>
            /// <returns>取得したサークルのデータ</returns>
            public Circle AddCircleUData1( string[] cols, c_Info info ) {
                Circle circle = new Circle();
                circle.ComiketNo = info.No;
                circle.Id = this.CircleText.Count;
                int i = 0;
                try {
                    // Unicode rows have no leading grid columns; X and Y come last instead, and
                    // only in sixteen-column rows.
                    if ( !Int16.TryParse( cols[i++], out circle.PageNo ) ) {
                        circle.PageNo = -1;
                    }
                    if ( !sbyte.TryParse( cols[i++], out circle.CutIndex ) ) {
                        circle.CutIndex = -1;
                    }
                    // An empty day column gives -1; otherwise the day is the text's position in
                    // Week.
                    if ( string.IsNullOrEmpty( cols[i] ) ) {
                        circle.Day = -1;
                    } else {
                        circle.Day = (sbyte)info.Schedule.Week.IndexOf( cols[i] );
                    }
                    ++i;
                    ++i;
                    if ( string.IsNullOrEmpty( cols[i] ) ) {
                        circle.BlockId = -1;
                    } else {
                        // The block text is converted to its wide form before the lookup in
                        // Area.Block.
                        circle.BlockId = Convert.ToSByte( info.Area.GetBlockId( CatRomSetup.StrConv( cols[i], VbStrConv.Wide ) ) );
                    }
                    i++;
                    // A space of "0", or one that cannot be parsed, is stored as -1.
                    if ( cols[i] == "0" ) {
                        circle.SpaceNo = -1;
                    } else {
                        if ( !sbyte.TryParse( cols[i], out circle.SpaceNo ) ) circle.SpaceNo = -1;
                    }
                    i++;
                    circle.SpaceNoSub = 0;
                    // An empty genre leaves GenreId at the Circle default, unlike AddCircleCData2,
                    // which picks the last genre.
                    if ( !string.IsNullOrEmpty( cols[i] ) ) {
                        circle.GenreId = info.Genre.GetId( Convert.ToInt32( cols[i] ) );
                    }
                    i++;
                    circle.CircleNameU = ReplaceCharacterUCS2(cols[i++]);
                    circle.CircleKana = cols[i++];
                    circle.PenName = ReplaceCharacterUCS2(cols[i++]);
                    circle.BookName = ReplaceCharacterUCS2(cols[i++]);
                    circle.Url = cols[i++];
                    circle.MailAddr = cols[i++];
                    circle.Description = ReplaceCharacterUCS2(cols[i++]);
                    // Sixteen-column rows end with X and Y.
                    if ( cols.Length == 16 ) {
                        circle.X = Convert.ToInt32( cols[i++] );
                        circle.Y = Convert.ToInt32( cols[i++] );
                    }
                }
                catch ( FormatException ) {
                    return null;
                }
                catch ( OverflowException ) {
                    return null;
                }
                this.CircleText.Add( circle );
                return circle;
            }
            /// <summary>
            /// CData（Unicode型）2のカンマ区切りデータを取得し、サークルデータに格納する。
            /// </summary>
            /// <param name="cols">カンマ区切りの配列</param>
            /// <param name="info">CD-ROM情報</param>
            /// <returns>取得したサークルのデータ</returns>
            public Circle AddCircleUData2( string[] cols, c_Info info ) {
                //2回目以降新規参加サークルを作成。
                Circle circle = new Circle();
                circle.ComiketNo = info.No;
                circle.Id = this.CircleText.Count;
                int i = 0;
                try {
                    // Same layout as AddCircleUData1 with a leading UpdateId. Here i is advanced
                    // inside each branch, but the columns read are the same.
                    if (!int.TryParse(cols[i++], out circle.UpdateId))
                        circle.UpdateId = -1;
                    if (!Int16.TryParse(cols[i++], out circle.PageNo)) {
                        circle.PageNo = -1;
                    }
                    if (!sbyte.TryParse(cols[i++], out circle.CutIndex)) {
                        circle.CutIndex = -1;
                    }
                    if (string.IsNullOrEmpty(cols[i])) {
                        circle.Day = -1;
                        ++i;
                    } else {
                        circle.Day = (sbyte)info.Schedule.Week.IndexOf(cols[i++]);
                    }
                    i++;
                    if (string.IsNullOrEmpty(cols[i])) {
                        circle.BlockId = -1;
                        ++i;
                    } else {
                        circle.BlockId = Convert.ToSByte(info.Area.GetBlockId(CatRomSetup.StrConv(cols[i++], VbStrConv.Wide)));
                    }
                    if (cols[i] == "0") {
                        circle.SpaceNo = -1;
                        ++i;
                    } else {
                        if (!sbyte.TryParse(cols[i++], out circle.SpaceNo)) circle.SpaceNo = -1;
                    }
                    circle.SpaceNoSub = 0;
                    if (!string.IsNullOrEmpty(cols[i])) {
                        circle.GenreId = info.Genre.GetId(Convert.ToInt32(cols[i++]));
                    } else {
                        ++i;
                    }
                    circle.CircleNameU = ReplaceCharacterUCS2(cols[i++]);
                    circle.CircleKana = cols[i++];
                    circle.PenName = ReplaceCharacterUCS2(cols[i++]);
                    circle.BookName = ReplaceCharacterUCS2(cols[i++]);
                    circle.Url = cols[i++];
                    circle.MailAddr = cols[i++];
                    circle.Description = ReplaceCharacterUCS2(cols[i++]);
                    if (cols.GetUpperBound(0) >= i) 
                        circle.Description2 = ReplaceCharacterUCS2(cols[i++]);
                    if (cols.GetUpperBound(0) >= i) 
                        circle.CirclemsUrl = cols[i++];
                    if (cols.GetUpperBound(0) >= i )
                        circle.RssUrl = cols[i++];
                }
                catch (FormatException) {
                    return null;
                }
                catch (OverflowException) {
                    return null;
                }
                // Unlike AddCircleCData2, every parsed row is appended, and rows are never merged
                // by UpdateId.
                this.CircleText.Add( circle );
                return circle;
            }
            //変換できない文字をReplace（ユニコード）
            public string ReplaceCharacterUCS2(string str) {
                // Only "~" is rewritten, to "～", whatever ConvertUnicodeChar says.
                return str.Replace("~", "～");
            }
            /// <summary>
            /// サークルのデータ件数
            /// </summary>
            public int Count { get { return this.CircleText.Count; } }
            /// <summary>
            /// ReadFromBuffer sets this from the byte order mark to choose between the UData and
            /// CData parsers.
            /// </summary>
            public enum DataEncoding : int {
                UNICODE = 0,
                SJIS
            }
        }
    }
}
