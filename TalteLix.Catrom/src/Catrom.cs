/*
 * Holds one catalog entry (Circle) and renders it three ways: filled into a numbered string.Format
 * template, built into an XML string that can be run through an XSLT stylesheet, or written as one
 * comma-separated line. CreateFormat turns a user template with \{name\} placeholders into the
 * numbered template that FormatString fills, so the two must keep the same index order.
 * CatromV2Column reads a comma- and line-separated buffer one column per call. CatRom loads the
 * Shift_JIS definition XML, searching parent directories when no path is given, into one CDRom per
 * Info element, and keeps the message from the last failed load.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace TalteLix.Catrom
{
	/// <summary>
	/// Numeric fields default to -1 for "unset"; the formatting methods treat PageNo &gt; 0 as "has
	/// a placement" and only then read Day, BlockId, SpaceNo and SpaceNoSub.
	/// </summary>
	public class Circle
	{
		public int ComiketNo = -1;
		public int Id = -1;
		public short PageNo = -1;
		public sbyte CutIndex = -1;
		public sbyte Day = -1;
		public sbyte BlockId = -1;
		public sbyte SpaceNo = -1;
		public sbyte SpaceNoSub = -1;
		public short GenreId = -1;
		public int UpdateId = -1;

		/// <summary>
		/// CircleName returns CircleNameU when it is non-empty and falls back to CircleNameS
		/// otherwise.
		/// </summary>
		internal string CircleNameS = "";
		internal string CircleNameU = "";
		public string CircleKana = "";
		public string PenName = "";
		public string BookName = "";
		public string Url = "";
		public string MailAddr = "";
		public string Description = "";
		public string Description2 = "";
		public string CirclemsUrl = "";
		public string RssUrl = "";
		public Check Check = new Check();
		public int X = -1;
		public int Y = -1;
		public int MapX = -1;
		public int MapY = -1;
		public sbyte Layout = -1;
		/// <summary>
		/// Bit flags read by UpdateCheck through Math.Abs, while the sign is a separate flag:
		/// CreateXML writes update="1" on the circle element when this is negative. Math.Abs throws
		/// OverflowException for int.MinValue.
		/// </summary>
		public int update;

		public Circle()
		{
		}

		/// <summary>
		/// With no catalog info, the day, area, block and genre columns come out empty.
		/// </summary>
		public override string ToString()
		{
			return ToString(null);
		}

		/// <summary>
		/// Lets FormatString pick HTML escaping or pass-through once and apply it to every text
		/// argument.
		/// </summary>
		private delegate string EscapeText(string str);
		/// <summary>
		/// Fills a template from CreateFormat with 40 arguments, {0} to {39}, so this argument
		/// order must match the indexes in CreateFormat. Returns "" when catromInfo is null. The
		/// three link arguments are always HTML-escaped, whatever htmlEncode says.
		/// </summary>
		public static string FormatString(CDRom.c_Info catromInfo, Circle ccl, string format, bool htmlEncode)
		{
			string str = "";
			if (catromInfo == null) return str;

			EscapeText esc;
			if (htmlEncode)
				esc = new EscapeText(EscapeHtml);
			else
				esc = new EscapeText(EscapeNone);

			// Unplaced circles (PageNo 0 or the default -1) take the second branch, which still
			// passes 40 arguments so the same template works.
			if (ccl.PageNo > 0)
			{
				// Day is 0-based, so Day 0 prints as 1. SpaceNo 5 prints as "05". SpaceNoSub 0
				// gives "a" and 1 gives "b"; any other value, -1 included, makes Substring throw
				// ArgumentOutOfRangeException. Bits 10 to 13 and 15 to 17 of update fill {33} to
				// {39}.
				str = string.Format(format,
					ccl.ComiketNo,
					ccl.Id,
					ccl.PageNo,
					ccl.CutIndex,
					ccl.Day + 1,
					catromInfo.Schedule.GetDayString(ccl.Day),
					catromInfo.Area.GetAreaString(ccl.BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.LongName),
					catromInfo.Area.GetAreaString(ccl.BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.MiddleName),
					catromInfo.Area.GetAreaString(ccl.BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.ShortName),
					catromInfo.Area.GetAreaString(ccl.BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.Map),
					ccl.BlockId,
					catromInfo.Area.GetBlockString(ccl.BlockId),
					ccl.SpaceNo.ToString("00"),
					CatRom.SPACE_NO_SUB_CHAR.Substring(ccl.SpaceNoSub, 1),
					ccl.GenreId,
					catromInfo.Genre.GetGenreCode(ccl.GenreId),
					esc(catromInfo.Genre.GetGenreName(ccl.GenreId)),
					esc(ccl.CircleName),
					esc(ccl.CircleKana),
					esc(ccl.PenName),
					esc(ccl.BookName),
					esc(ccl.Url),
					esc(ccl.MailAddr),
					esc(ccl.Description),
					esc(ccl.Description2),
					esc(ccl.CirclemsUrl),
					esc(ccl.RssUrl),
					esc(ccl.Check.Memo),
					ccl.Check.Color,
					ccl.UpdateId,
					"<a href=\"" + LinkHref(ccl.Url) + "\" target=\"_blank\">" + EscapeHtml(ccl.Url) + "</a>",
					"<a href=\"" + LinkHref(ccl.CirclemsUrl) + "\" target=\"_blank\">" + EscapeHtml(ccl.CirclemsUrl) + "</a>",
					"<a href=\"" + LinkHref(ccl.RssUrl) + "\" target=\"_blank\">" + EscapeHtml(ccl.RssUrl) + "</a>",
					UpdateCheck(ccl, 10),
					UpdateCheck(ccl, 11),
					UpdateCheck(ccl, 12),
					UpdateCheck(ccl, 13),
					UpdateCheck(ccl, 15),
					UpdateCheck(ccl, 16),
					UpdateCheck(ccl, 17)
				);
			}
			else
			{
				// Id, page and cut become empty, placement names become "×", and the space number
				// and suffix become "XX" and "X". Genre and text fields are filled as in the
				// placed branch.
				str = string.Format(format,
					ccl.ComiketNo,
					"",
					"",
					"",
					"×",
					"×",
					"×",
					"×",
					"×",
					"×",
					"×",
					"×",
					"XX",
					"X",
					ccl.GenreId,
					catromInfo.Genre.GetGenreCode(ccl.GenreId),
					esc(catromInfo.Genre.GetGenreName(ccl.GenreId)),
					esc(ccl.CircleName),
					esc(ccl.CircleKana),
					esc(ccl.PenName),
					esc(ccl.BookName),
					esc(ccl.Url),
					esc(ccl.MailAddr),
					esc(ccl.Description),
					esc(ccl.Description2),
					esc(ccl.CirclemsUrl),
					esc(ccl.RssUrl),
					esc(ccl.Check.Memo),
					ccl.Check.Color,
					ccl.UpdateId,
					"<a href=\"" + LinkHref(ccl.Url) + "\" target=\"_blank\">" + EscapeHtml(ccl.Url) + "</a>",
					"<a href=\"" + LinkHref(ccl.CirclemsUrl) + "\" target=\"_blank\">" + EscapeHtml(ccl.CirclemsUrl) + "</a>",
					"<a href=\"" + LinkHref(ccl.RssUrl) + "\" target=\"_blank\">" + EscapeHtml(ccl.RssUrl) + "</a>",
					UpdateCheck(ccl, 10),
					UpdateCheck(ccl, 11),
					UpdateCheck(ccl, 12),
					UpdateCheck(ccl, 13),
					UpdateCheck(ccl, 15),
					UpdateCheck(ccl, 16),
					UpdateCheck(ccl, 17)
				);
			}
			return str;
		}

		/// <summary>
		/// Returns "" for null or empty input and for any string that parses as an absolute URI
		/// with a scheme other than http or https. Anything else, including a relative path, is
		/// kept and HTML-encoded.
		/// </summary>
		private static string LinkHref(string url)
		{
			if (string.IsNullOrEmpty(url)) return "";
			Uri uri;
			if (Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
				&& uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
				return "";
			return HtmlEncode(url);
		}

		/// <summary>
		/// Values are string.Format arguments, never formatted again, so braces stay as they are.
		/// </summary>
		public static string EscapeNone(string str)
		{
			return str;
		}
		public static string EscapeHtml(string str)
		{
			return HtmlEncode(str);
		}
		/// <summary>
		/// Null becomes "". Only &amp;, ", &lt; and &gt; are replaced; single quotes and every
		/// other character pass unchanged.
		/// </summary>
		public static string HtmlEncode(string str)
		{
			if (str == null) return "";

			StringBuilder b = new StringBuilder();
			foreach (char c in str)
			{
				switch (c)
				{
					case '&':
						b.Append("&amp;");
						break;
					case '"':
						b.Append("&quot;");
						break;
					case '<':
						b.Append("&lt;");
						break;
					case '>':
						b.Append("&gt;");
						break;
					default:
						b.Append(c);
						break;
				}
			}
			return b.ToString();
		}
		/// <summary>
		/// Returns "1" when bit column of |update| is set. Example: update = -1024 gives |u| = 1024
		/// = 1 &lt;&lt; 10, so column 10 gives "1" and column 11 gives "0".
		/// </summary>
		public static string UpdateCheck(Circle ccl, int column)
		{
			string str;
			int u = Math.Abs(ccl.update);
			if ((u & (1 << column)) != 0)
				str = "1";
			else
				str = "0";
			return str;
		}
		//---------------------------------------------------------------
		//	サークルHTML作成
		//		in	catromInfo	カタログ定義
		//			ccl			出力サークル
		//			circleXSLT	サークルパターンXSLT
		//		out	html		HTML
		//---------------------------------------------------------------
		public static string CreateHTML(CDRom.c_Info catromInfo, Circle ccl, string circleXSLT)
		{
			if (catromInfo == null) return "";

			// CreateXML has already escaped the text values, so an & or < in a circle name does
			// not stop LoadXml.
			string xml = CreateXML(catromInfo, ccl);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			// The stylesheet text is read as UTF-8 bytes. With XmlResolver set to null, external
			// references in the stylesheet are not fetched. The transform is compiled again on
			// every call.
			Stream s = new MemoryStream(Encoding.UTF8.GetBytes(circleXSLT));
			XmlTextReader xslreader = new XmlTextReader(s);
			xslreader.XmlResolver = null;
			XslCompiledTransform xslt = new XslCompiledTransform();
			xslt.Load(xslreader);

			string html;
			StringWriter w = new StringWriter();
			xslt.Transform(doc, null, w);
			html = w.ToString();
			w.Close();
			return html;
		}
		//---------------------------------------------------------------
		//	サークルXML作成
		//		in	catromInfo	カタログ定義
		//			ccl			出力サークル
		//		out	xml			XML
		//---------------------------------------------------------------
		public static string CreateXML(CDRom.c_Info catromInfo, Circle ccl)
		{
			// Uses its own index order, unlike FormatString: {0} is the sign flag of update, and
			// update bits sit next to the fields they mark as attributes. Text fields are escaped;
			// area, block and genre-code strings from catromInfo are inserted as they are. Returns
			// "" when catromInfo is null.
			if (catromInfo == null) return "";

			EscapeText esc = new EscapeText(EscapeHtml);
			//	作成ファイルフォーマット
			string xml = "<root>";
			// Any literal brace added to this template must be doubled, because string.Format
			// would read it as a placeholder.
			xml += "<circle update=\"{0}\">";
			xml += "<comiketNo>{1}</comiketNo>";
			xml += "<id>{2}</id>";
			xml += "<updateId>{3}</updateId>";
			xml += "<pageNo>{4}</pageNo>";
			xml += "<cutIndex>{5}</cutIndex>";
			xml += "<day>{6}</day>";
			xml += "<week>{7}</week>";
			xml += "<areaName>{8}</areaName>";
			xml += "<areaName2>{9}</areaName2>";
			xml += "<areaSimpleName>{10}</areaSimpleName>";
			xml += "<mapId>{11}</mapId>";
			xml += "<blockId>{12}</blockId>";
			xml += "<blockName>{13}</blockName>";
			xml += "<spaceNo>{14}</spaceNo>";
			xml += "<spaceNoSub>{15}</spaceNoSub>";
			xml += "<genreId>{16}</genreId>";
			xml += "<genreCode>{17}</genreCode>";
			xml += "<genreName>{18}</genreName>";
			xml += "<circleName>{19}</circleName>";
			xml += "<circleKana>{20}</circleKana>";
			xml += "<penName update=\"{21}\">{22}</penName>";
			xml += "<bookName update=\"{23}\">{24}</bookName>";
			xml += "<url update=\"{25}\">{26}</url>";
			xml += "<mailAddr update=\"{27}\">{28}</mailAddr>";
			xml += "<description>{29}</description>";
			xml += "<description2>{30}</description2>";
			xml += "<circlemsUrl update=\"{31}\">{32}</circlemsUrl>";
			xml += "<rssUrl update=\"{33}\">{34}</rssUrl>";
			xml += "<memo>{35}</memo>";
			xml += "<check>{36}</check>";
			xml += "</circle>";
			xml += "</root>";

			// Same placed and unplaced split as FormatString, with the same "×", "XX" and "X"
			// substitutes.
			if (ccl.PageNo > 0)
			{
				xml = string.Format(xml,
					ccl.update < 0 ? "1" : "0",
					ccl.ComiketNo,
					ccl.Id,
					ccl.UpdateId,
					ccl.PageNo,
					ccl.CutIndex,
					ccl.Day + 1,
					catromInfo.Schedule.GetDayString(ccl.Day),
					catromInfo.Area.GetAreaString(ccl.BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.LongName),
					catromInfo.Area.GetAreaString(ccl.BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.MiddleName),
					catromInfo.Area.GetAreaString(ccl.BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.ShortName),
					catromInfo.Area.GetAreaString(ccl.BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.Map),
					ccl.BlockId,
					catromInfo.Area.GetBlockString(ccl.BlockId),
					ccl.SpaceNo.ToString("00"),
					CatRom.SPACE_NO_SUB_CHAR.Substring(ccl.SpaceNoSub, 1),
					ccl.GenreId,
					catromInfo.Genre.GetGenreCode(ccl.GenreId),
					esc(catromInfo.Genre.GetGenreName(ccl.GenreId)),
					esc(ccl.CircleName),
					esc(ccl.CircleKana),
					UpdateCheck(ccl, 10),
					esc(ccl.PenName),
					UpdateCheck(ccl, 11),
					esc(ccl.BookName),
					UpdateCheck(ccl, 12),
					esc(ccl.Url),
					UpdateCheck(ccl, 13),
					esc(ccl.MailAddr),
					esc(ccl.Description),
					esc(ccl.Description2),
					UpdateCheck(ccl, 16),
					esc(ccl.CirclemsUrl),
					UpdateCheck(ccl, 17),
					esc(ccl.RssUrl),
					esc(ccl.Check.Memo),
					ccl.Check.Color
				);
			}
			else
			{
				xml = string.Format(xml,
					ccl.update < 0 ? "1" : "0",
					ccl.ComiketNo,
					"",
					ccl.UpdateId,
					"",
					"",
					"×",
					"×",
					"×",
					"×",
					"×",
					"×",
					"×",
					"×",
					"XX",
					"X",
					ccl.GenreId,
					catromInfo.Genre.GetGenreCode(ccl.GenreId),
					esc(catromInfo.Genre.GetGenreName(ccl.GenreId)),
					esc(ccl.CircleName),
					esc(ccl.CircleKana),
					UpdateCheck(ccl, 10),
					esc(ccl.PenName),
					UpdateCheck(ccl, 11),
					esc(ccl.BookName),
					UpdateCheck(ccl, 12),
					esc(ccl.Url),
					UpdateCheck(ccl, 13),
					esc(ccl.MailAddr),
					esc(ccl.Description),
					esc(ccl.Description2),
					UpdateCheck(ccl, 16),
					esc(ccl.CirclemsUrl),
					UpdateCheck(ccl, 17),
					esc(ccl.RssUrl),
					esc(ccl.Check.Memo),
					ccl.Check.Color
				);
			}
			return xml;
		}
		//---------------------------------------------------------------
		//	サークル出力フォーマット作成
		//		in	format	サークル出力フォーマット表示
		//		out	str		サークル出力フォーマット
		//---------------------------------------------------------------
		public static string CreateFormat(string format)
		{
			// First doubles every brace so that literal braces survive string.Format, then turns
			// each escaped placeholder back into an index. Example: "\{circleName\} {x}" becomes
			// "\{{circleName\}} {{x}}", then "{17} {{x}}", which formats to the name followed by
			// "{x}". An unknown name such as "\{foo\}" stays doubled and prints back as "\{foo\}".
			// Since each pattern includes the closing "\}}", areaName does not match inside
			// areaName2.
			string str = format;
			str = str.Replace("{", "{{");
			str = str.Replace("}", "}}");
			str = str.Replace("\\{{comiketNo\\}}", "{0}");
			str = str.Replace("\\{{id\\}}", "{1}");
			str = str.Replace("\\{{pageNo\\}}", "{2}");
			str = str.Replace("\\{{cutIndex\\}}", "{3}");
			str = str.Replace("\\{{day\\}}", "{4}");
			str = str.Replace("\\{{week\\}}", "{5}");
			str = str.Replace("\\{{areaName\\}}", "{6}");
			str = str.Replace("\\{{areaName2\\}}", "{7}");
			str = str.Replace("\\{{areaSimpleName\\}}", "{8}");
			str = str.Replace("\\{{mapId\\}}", "{9}");
			str = str.Replace("\\{{blockId\\}}", "{10}");
			str = str.Replace("\\{{blockName\\}}", "{11}");
			str = str.Replace("\\{{spaceNo\\}}", "{12}");
			str = str.Replace("\\{{spaceNoSub\\}}", "{13}");
			str = str.Replace("\\{{genreId\\}}", "{14}");
			str = str.Replace("\\{{genreCode\\}}", "{15}");
			str = str.Replace("\\{{genreName\\}}", "{16}");
			str = str.Replace("\\{{circleName\\}}", "{17}");
			str = str.Replace("\\{{circleKana\\}}", "{18}");
			str = str.Replace("\\{{penName\\}}", "{19}");
			str = str.Replace("\\{{bookName\\}}", "{20}");
			str = str.Replace("\\{{url\\}}", "{21}");
			str = str.Replace("\\{{mailAddr\\}}", "{22}");
			str = str.Replace("\\{{description\\}}", "{23}");
			str = str.Replace("\\{{description2\\}}", "{24}");
			str = str.Replace("\\{{circlemsUrl\\}}", "{25}");
			str = str.Replace("\\{{rssUrl\\}}", "{26}");
			str = str.Replace("\\{{memo\\}}", "{27}");
			str = str.Replace("\\{{check\\}}", "{28}");
			str = str.Replace("\\{{updateId\\}}", "{29}");
			str = str.Replace("\\{{linkUrl\\}}", "{30}");
			str = str.Replace("\\{{linkCirclemsUrl\\}}", "{31}");
			str = str.Replace("\\{{linkRssUrl\\}}", "{32}");
			str = str.Replace("\\{{UpdatePenName\\}}", "{33}");
			str = str.Replace("\\{{UpdateBookName\\}}", "{34}");
			str = str.Replace("\\{{UpdateUrl\\}}", "{35}");
			str = str.Replace("\\{{UpdateMailAddr\\}}", "{36}");
			str = str.Replace("\\{{UpdateDescription\\}}", "{37}");
			str = str.Replace("\\{{UpdateCirclemsUrl\\}}", "{38}");
			str = str.Replace("\\{{UpdateRssUrl\\}}", "{39}");
			return str;
		}
		/*
			サークルのコンポーネントをカンマ区切りの文字列にして返します。
			引数にcatrom(Class)を渡すと、一部の数字を現実にあった値に変換した値を返します。
		 */
		public string ToString(CDRom.c_Info catromInfo)
		{
			// Builds 21 columns, or 24 when ComiketNo > 74. The first column is UpdateId from
			// ComiketNo 74 on and Id before that. Unset page, cut, space, map position and layout
			// are written as "0", not left empty.
			StringBuilder str = new StringBuilder();

			//	カタログID
			if (ComiketNo >= 74)
				str.Append(UpdateId.ToString() + ",");
			else
				str.Append(Id.ToString() + ",");
			//	チェックカラー
			str.Append(CheckList.NumToString(Check.Color) + ",");
			//	ページ
			if (PageNo == -1) str.Append("0,");
			else str.Append(CheckList.NumToString(PageNo) + ",");
			//	カットNo
			if (CutIndex == -1) str.Append("0,");
			else str.Append(CheckList.NumToString(CutIndex) + ",");

			//	日数
			if (catromInfo != null)
			{
				// Day is an index into the schedule; a negative day, with info present, writes
				// "漏".
				if (Day >= 0)
					str.Append(catromInfo.Schedule.GetDayString(Day) + ",");
				else
					str.Append("漏,");
			}
			else
				str.Append(",");

			//	エリア名
			if (catromInfo != null && BlockId >= 0)
				str.Append(catromInfo.Area.GetAreaString(BlockId, CDRom.c_Info.c_AreaInfo.AreaStringType.ShortName) + ",");
			else
				str.Append(",");

			//	ブロックNo
			if (catromInfo != null && BlockId >= 0)
				str.Append(catromInfo.Area.Block.Substring(BlockId, 1) + ",");
			else
				str.Append(",");

			//	スペースNo
			if (SpaceNo == -1) str.Append("0,");
			else str.Append(CheckList.NumToString(SpaceNo) + ",");

			//	引数catromInfoがnullの場合は追加しない(ジャンル文字)
			if (catromInfo != null && GenreId >= 0)
				str.Append(CheckList.NumToString(catromInfo.Genre.GetGenreCode(GenreId)) + ",");
			else
				str.Append(",");
			//	サークル名
			str.Append(CheckList.V2String(this.CircleName, false) + ",");
			//	サークル名よみ
			str.Append(CheckList.V2String(CircleKana, false) + ",");
			//	ペンネーム
			str.Append(CheckList.V2String(PenName, false) + ",");
			//	本の題名
			str.Append(CheckList.V2String(BookName, false) + ",");
			//	ホームページURL
			str.Append(CheckList.V2String(Url, false) + ",");
			//	メールアドレス
			str.Append(CheckList.V2String(MailAddr, false) + ",");
			// Description column. Description2 is written only in the ComiketNo > 74 tail.
			str.Append(CheckList.V2String(Description, false) + ",");
			//	メモ
			str.Append(CheckList.V2String(this.Check.Memo, false) + ",");

			//	X位置
			if (MapX < 0) str.Append("0,");
			else str.Append(MapX.ToString() + ",");
			//	Y位置
			if (MapY < 0) str.Append("0,");
			else str.Append(MapY.ToString() + ",");
			//	スペース割りコード
			if (Layout == -1) str.Append("0,");
			else str.Append(CheckList.NumToString(Layout) + ",");
			// No trailing comma here, so for ComiketNo 74 and below the line ends with the space
			// suffix.
			str.Append(CheckList.NumToString(SpaceNoSub));

			// Strictly greater than 74: ComiketNo 74 already uses UpdateId as its first column but
			// does not get these three columns.
			if (ComiketNo > 74)
			{
				str.Append(",");
				//	誌名素
				str.Append(CheckList.V2String(Description2, false) + ",");
				//	サークルサイトママニュ
				str.Append(CheckList.V2String(CirclemsUrl, false) + ",");
				//	RSS
				str.Append(CheckList.V2String(RssUrl, false));
			}

			return str.ToString();
		}
		//	for compatibility
		public short CheckColor
		{
			// These properties forward to the shared Check object, so setting them changes what
			// FormatString and CreateXML read from Check.
			get { return this.Check.Color; }
			set { this.Check.Color = value; }
		}
		public string CheckMemo
		{
			get { return this.Check.Memo; }
			set { this.Check.Memo = value; }
		}
		public short RecordNo
		{
			get { return this.Check.RecordNo; }
			set { this.Check.RecordNo = value; }
		}
		public string CircleName
		{
			get
			{
				// An empty CircleNameU counts as absent.
				if (string.IsNullOrEmpty(CircleNameU))
					return CircleNameS;
				return CircleNameU;
			}
		}
	}

	/// <summary>
	/// Each GetColumn call reads the next column from nowpos and sets septype to the separator that
	/// ended it: 0 for end of buffer, 1 for comma, 2 for LF, 3 for CR, 4 for CR followed by LF. For
	/// 4 the LF is not consumed, so the following call returns an empty column with septype 2.
	/// </summary>
	public class CatromV2Column
	{
		string buffer;
		public int nowpos = 0;
		public int septype = 0;
		public string column = "";

		public CatromV2Column(string buf)
		{
			buffer = buf;
		}

		//	カラムを取得する。取得できないと""になる
		public void GetColumn(bool qtconv)
		{
			column = "";
			// At the end of the buffer the column is "" and septype is 0.
			if (nowpos >= buffer.Length) { septype = 0; return; }

			char now = buffer[nowpos++];
			column = "";
			bool donext = false;
			bool insquot, isquot;
			// A leading quote starts a quoted column, where commas and line breaks are kept as
			// text. With qtconv the opening quote is skipped; without it the quote stays in the
			// column.
			if (now == '"')
			{
				insquot = true;
				if (qtconv)
				{
					// A buffer that ends right after the opening quote yields an empty column.
					if (nowpos >= buffer.Length) { septype = 0; return; }
					now = buffer[nowpos++];
				}
				isquot = true;
			}
			else
			{
				insquot = false;
				isquot = false;
			}

			while (!donext)
			{
				switch (now)
				{
					case '\n':
					case '\r':
					case ',':
						if (insquot)
							column += now;
						else
						{
							donext = true;
							switch (now)
							{
								case '\n': septype = 2; break;
								case '\r':
									septype = 3;
									if (nowpos < buffer.Length && buffer[nowpos] == '\n')
										septype = 4;
									break;
								case ',': septype = 1; break;
							}
						}
						break;
					// Inside quotes, a quote ends quoting only when the next character is a
					// separator. The quote is appended either way and trimmed or collapsed at the
					// end. Example with qtconv: "a""b", gives a""b" at the comma, then a""b after
					// trimming, then a"b.
					case '"':
						if (insquot && nowpos < buffer.Length)
						{
							char next = buffer[nowpos];
							switch (next)
							{
								case '\n':
								case '\r':
								case ',':
									insquot = false;
									break;
							}
						}
						column += now;
						break;
					default:
						column += now;
						break;
				}

				if (!donext)
				{
					//	次の文字
					if (nowpos < buffer.Length)
						now = buffer[nowpos++];
					else
					{
						septype = 0;
						donext = true;
					}
				}
			}
			// Without qtconv a quoted column keeps its outer quotes and doubled quotes as read.
			if (isquot)
			{
				if (qtconv)
				{
					//	最後の文字を切る
					column = column.Substring(0, column.Length - 1);
					//	文字中の'""'を'"'に変換する
					column = column.Replace("\"\"", "\"");
				}
			}
		}
	}

	/// <summary>
	/// Color -1 means no check color; RecordNo starts at 0.
	/// </summary>
	public class Check
	{
		public short Color = -1;
		public string Memo = "";
		public short RecordNo;

		public Check()
		{
		}
	}

	public class CatRom
	{
		public const string XMLFILE_NAME = "catrom.xml";
		/// <summary>
		/// SpaceNoSub indexes this string, so only 0 and 1 are valid.
		/// </summary>
		public const string SPACE_NO_SUB_CHAR = "ab";

		/// <summary>
		/// Null after a failed read or when the file has no Info/No entries.
		/// </summary>
		XmlDocument m_Xml;

		public CDRom[] Roms;
		public int ActiveNo;

		private string errmsg = "";

		public CatRom()
		{
		}
		public CatRom(string CatromXmlFile)
		{
			// An empty path makes Initialize search for the file. On failure ActiveNo stays 0 and
			// Roms may stay null, so ActiveRom would throw.
			if (!Initialize(CatromXmlFile)) return;

			//	とりあえず最新の版のアクティブにする
			ActiveNo = Roms.Length - 1;
		}

		/// <summary>
		/// Path.GetDirectoryName gives null for a root such as "C:\", so the root itself is
		/// returned instead.
		/// </summary>
		public static string GetDirectoryName(string str)
		{
			string path = Path.GetDirectoryName(str);
			if (string.IsNullOrEmpty(path))
				path = Path.GetPathRoot(str);
			return path;
		}
		/// <summary>
		/// Returns the first index whose Info.No matches, or -1 when nostr is not an integer or no
		/// entry matches.
		/// </summary>
		public int GetArrayKey(string nostr)
		{
			int no;
			if (!int.TryParse(nostr, out no)) return -1;

			for (int i = 0; i < Roms.Length; i++)
			{
				if (Roms[i].Info.No == no)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Returns null when the file is missing or an IOException occurs. Other exceptions, such
		/// as UnauthorizedAccessException, propagate.
		/// </summary>
		public static byte[] ReadAllBytes(string FileName)
		{
			if (!File.Exists(FileName)) return null;

			byte[] retbytes;
			try
			{
				retbytes = File.ReadAllBytes(FileName);
			}
			catch (IOException)
			{
				return null;
			}
			return retbytes;
		}

		/// <summary>
		/// errmsg is reset on every call, so ErrorMessage describes only the latest attempt.
		/// </summary>
		public bool Initialize(string file)
		{
			string path = file;
			errmsg = "";
			//	file が無い場合上位ディレクトリを調べる
			if (string.IsNullOrEmpty(path))
			{
				path = FindXML();
				if (string.IsNullOrEmpty(path)) return false;
			}
			//	xmlの読み込み
			if (!ReadXML(path)) return false;
			//	xml解析
			if (m_Xml == null)
			{
				errmsg = "定義XMLファイルが不正です";
				return false;
			}
			return true;
		}
		//	ゆとりカタログチェッカー2から移動。CDRomにくっつけようとしたが却下された
		//	普通はD&Dで引っ張ってくるけど、ゆとりカタログチェッカーではそこで
		//	catrom.xmlの場所を見つけてくるのでここでがんばる
		private string FindXML()
		{
			// A match in the current directory is returned as a bare file name, which ReadXML
			// resolves against that same directory.
			m_Xml = null;

			//	最初にカレントディレクトリから検索
			string path = System.IO.Directory.GetCurrentDirectory();
			try
			{
				string[] files = Directory.GetFiles(path, XMLFILE_NAME);
				if (files != null && files.Length > 0)
					return Path.GetFileName(files[0]);
				//	カレントで見つからないと、上位ディレクトリを探す
				for (int i = 0; i < 10; i++)
				{
					// Goes up at most ten levels and stops with an error once the resolved path
					// ends in a separator, so the root is never checked. Example: from C:\a\b it
					// checks C:\a\catrom.xml, then reaches C:\ and stops. Only IOException is
					// caught here.
					path += Path.DirectorySeparatorChar + "..";
					string checkPath = Path.GetFullPath(path);
					//	ルートディレクトリか否か
					if (checkPath[checkPath.Length - 1] == Path.DirectorySeparatorChar)
					{
						errmsg = "定義XMLファイルが見つかりません";
						return "";
					}
					checkPath += Path.DirectorySeparatorChar + XMLFILE_NAME;
					if (File.Exists(checkPath))
						return checkPath;
				}
			}
			catch (IOException e)
			{
				errmsg = "定義XMLファイル検索中にエラー\n\n" + e.Message + "\n\nが発生しました";
			}
			return "";
		}

		//	catrom.xmlのV1で使われている定義に関してはトリムするが、V2で使われているデータに
		//	関しては文字列の頭とけつの空白を削除する場合があるので、V2と共通するV1に関しては
		//	V2で不要な定義と通常必要ない定義以外はトリムを行わない
		private void TrimXMLValue(XmlNode xmlnode)
		{
			// Recurses down to leaf nodes and trims each leaf and the siblings after it. Element
			// nodes have a null Value and are skipped.
			if (xmlnode.HasChildNodes)
			{
				foreach (XmlNode child in xmlnode.ChildNodes)
					TrimXMLValue(child);
			}
			else
			{
				while (xmlnode != null)
				{
					if (xmlnode.Value != null)
						xmlnode.Value = xmlnode.Value.Trim();
					xmlnode = xmlnode.NextSibling;
				}
			}
		}

		//	XMLファイルを読む
		public bool ReadXML(string filename)
		{
			bool retf = false;
			errmsg = "";
			try
			{
				m_Xml = new XmlDocument();
				m_Xml.XmlResolver = null;

				// Tabs and line breaks are turned into spaces before parsing. Together with
				// PreserveWhitespace = false and TrimXMLValue, a value's line breaks become spaces
				// and its outer spaces are removed.
				string buffer = File.ReadAllText(filename, Encoding.GetEncoding("Shift_JIS"));
				buffer = buffer.Replace('\t', ' ');
				buffer = buffer.Replace('\n', ' ');
				buffer = buffer.Replace('\r', ' ');

				m_Xml.PreserveWhitespace = false;
				m_Xml.LoadXml(buffer);

				TrimXMLValue(m_Xml.DocumentElement);
				//	配列を返す時は SelectNodes([xpath])
				XmlNodeList xnlist
					= m_Xml.SelectNodes("/ComicMarket/Info/No/text()");
				// With no Info/No entries the document is dropped, so Initialize reports it as an
				// invalid definition file.
				if (xnlist.Count <= 0)
				{
					m_Xml = null;
					return true;
				}

				Roms = new CDRom[xnlist.Count];
				for (int i = 0; i < xnlist.Count; i++)
				{

					// XPath positions are 1-based, hence i + 1. Each CDRom parses its own Info
					// element, rewrapped from its inner XML.
					XmlNode xn = m_Xml.SelectSingleNode("/ComicMarket/Info[" + (i + 1) + "]");

					Roms[i] = new CDRom();
					if (xn != null)
					{
						Roms[i].InitializeXml("<Info>" + xn.InnerXml + "</Info>");
					}
				}
				retf = true;
			}
			catch (Exception e)
			{
				m_Xml = null;
				// Picks the message by exception type name prefix: System.IO types, such as
				// FileNotFoundException, give a read-failure message, System.Xml types give a
				// parse-error message, and anything else gives the full exception text.
				string exceptionType = e.GetType().ToString();
				if (exceptionType.Length > 9 && exceptionType.Substring(0, 9) == "System.IO")
				{
					errmsg = filename + "の読み込みに失敗しました";
				}
				else if (exceptionType.Length > 10 && exceptionType.Substring(0, 10) == "System.Xml")
				{
					errmsg = filename + "の読み込みでエラーが発生しました";
				}
				else
				{
					errmsg = e.ToString();
				}
			}
			return retf;
		}

		public XmlDocument Xml
		{
			get
			{
				//	仕方ないので、合わせて作る
				string xml = "<?xml version=\"1.0\" encoding=\"Shift_JIS\"?>\n\r\n\r";
				xml += "<ComicMarket>\n\r\n\r";

				XmlDocument doc = new XmlDocument();

				foreach (CDRom r in Roms)
					xml += r.Xml.InnerXml;

				xml += "</ComicMarket>\n\r\n\r";

				doc.LoadXml(xml);

				return doc;
			}
		}

		public CDRom ActiveRom
		{
			// Indexes Roms directly; ActiveNo must be within 0 to Roms.Length - 1.
			get { return Roms[ActiveNo]; }
		}
		public string ErrorMessage
		{
			// "" after a successful Initialize or ReadXML.
			get { return errmsg; }
		}
	}
}
