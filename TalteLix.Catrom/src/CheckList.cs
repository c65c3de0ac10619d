/*
 * Holds a check list, made of the circles the user marked and the numbered check colors, and reads
 * and writes it as a comma separated text file. ReadFromFile decodes the bytes and splits records
 * with CatromV2Column. Color, Circle and LastSelect records count only after a valid Header
 * record, and circles are rebuilt from the catalog passed in. WriteToFile emits Header, Color,
 * Circle and LastSelect lines in that order, which the reader accepts back. Encoding and record
 * numbering carry over between calls: a save without an encoding reuses the last one read or
 * written, and RecordNo keeps insertion order for sort key 10.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace TalteLix.Catrom
{
	/// <summary>
	/// チェックリスト（チェックしたサークルと色の定義）
	/// </summary>
	public class CheckList
	{
		//	既定のチェック色（チェック色6桁＋印刷色6桁）
		private const string DefaultColor = "FF944AFF00FFFFF70000B54A00B5FF9C529C0000FF00FF00FF0000";
		private const string HEADER = "Header";
		private const string HEADER_CATALOG = "ComicMarketCD-ROMCatalog";
		private const string HEADER_EVENT = "ComicMarket";
		private const string PROGRAM_NAME = "TalteLix";

		public class c_Color
		{
			/// <summary>
			/// Color values are kept as ints and written as six uppercase hex digits (X6).
			/// </summary>
			public int Color;
			public int PrintColor;
			public string Comment = "";
			/// <summary>
			/// ColorNo is the key that Color records in a file are matched on when read back.
			/// </summary>
			public int ColorNo;
		}

		/// <summary>
		/// チェックリストのサークル（カタログのサークルの複製）
		/// </summary>
		public class c_Circle : Circle
		{
			/// <summary>
			/// Copies the catalog circle's fields and gives the copy its own Check with color, memo
			/// and record number, rather than sharing the source circle's Check.
			/// </summary>
			public c_Circle(Circle c)
			{
				ComiketNo = c.ComiketNo;
				Id = c.Id;
				PageNo = c.PageNo;
				CutIndex = c.CutIndex;
				Day = c.Day;
				BlockId = c.BlockId;
				SpaceNo = c.SpaceNo;
				SpaceNoSub = c.SpaceNoSub;
				GenreId = c.GenreId;
				UpdateId = c.UpdateId;
				CircleNameS = c.CircleNameS;
				CircleNameU = c.CircleNameU;
				CircleKana = c.CircleKana;
				PenName = c.PenName;
				BookName = c.BookName;
				Url = c.Url;
				MailAddr = c.MailAddr;
				Description = c.Description;
				Description2 = c.Description2;
				CirclemsUrl = c.CirclemsUrl;
				RssUrl = c.RssUrl;
				X = c.X;
				Y = c.Y;
				MapX = c.MapX;
				MapY = c.MapY;
				Layout = c.Layout;
				update = c.update;
				Check = new Check();
				Check.Color = c.Check.Color;
				Check.Memo = c.Check.Memo;
				Check.RecordNo = c.Check.RecordNo;
			}
		}

		public class c_Header
		{
			public int EventNo = 0;
		}

		public class c_LastSelect
		{
			/// <summary>
			/// -1 marks that no page or circle was saved.
			/// </summary>
			public int Page = -1;
			public int UpdateId = -1;

			public override string ToString()
			{
				// Produces text such as LastSelect,3,120, the same layout that ReadFromFile
				// parses.
				return "LastSelect," + Page + "," + UpdateId;
			}
		}

		public List<c_Color> Color = new List<c_Color>();
		public List<c_Circle> Circle = new List<c_Circle>();
		public c_Header Header = new c_Header();
		public c_LastSelect LastSelect = new c_LastSelect();
		public string Filename = "";
		/// <summary>
		/// 並び替えキー（符号が昇順/降順、0はなし）
		/// 1:チェック色 4:配置 5:サークル名 10:チェックリスト順 11:X座標 12:Y座標
		/// </summary>
		public int[] SortKey = new int[] { 10, 0, 0 };

		CDRom.c_Info info;
		/// <summary>
		/// Next RecordNo to hand out; Clear and ReadFromFile reset it to 0.
		/// </summary>
		short recordNo = 0;
		// 最後に読み書きしたファイルの文字コード（上書き保存で使う、nullはShift_JIS）
		Encoding encoding = null;

		public CheckList(CDRom.c_Info info)
		{
			this.info = info;
			// DefaultColor holds back-to-back 6-digit hex values: chunk i starts at 6*i and
			// becomes ColorNo i+1, so i = 2 reads characters 12 to 17 as color 3, with its print
			// color starting equal to it.
			for (int i = 0; i < DefaultColor.Length / 6; i++)
			{
				c_Color c = new c_Color();
				c.Color = Convert.ToInt32(DefaultColor.Substring(6 * i, 6), 16);
				c.PrintColor = c.Color;
				c.ColorNo = i + 1;
				Color.Add(c);
			}
		}

		/// <summary>
		/// Empties the circles and forgets the file and its encoding, but keeps the color table,
		/// LastSelect and SortKey.
		/// </summary>
		public void Clear()
		{
			Circle.Clear();
			Filename = "";
			Header = new c_Header();
			recordNo = 0;
			encoding = null;
		}

		//	同じサークルがあれば色とメモを更新、無ければ複製を追加
		public bool AddCircle(Circle c)
		{
			foreach (c_Circle cc in Circle)
			{
				// A circle counts as the same only when both Id and ComiketNo match; a match keeps
				// its RecordNo and position, and both paths return true.
				if (cc.Id == c.Id && cc.ComiketNo == c.ComiketNo)
				{
					cc.CheckColor = c.CheckColor;
					cc.CheckMemo = c.CheckMemo;
					return true;
				}
			}
			c_Circle n = new c_Circle(c);
			// Record numbers grow in insertion order, which sort key 10 uses to restore the order
			// circles were added.
			n.RecordNo = recordNo++;
			Circle.Add(n);
			return true;
		}

		public void RemoveCircle(int id)
		{
			// Removes every circle with this Id, whatever its ComiketNo.
			Circle.RemoveAll(c => c.Id == id);
		}

		//	安定ソート
		public void CircleSort()
		{
			// List.Sort is not stable, so each circle carries its original index as the final
			// tie-breaker.
			List<KeyValuePair<int, c_Circle>> work = new List<KeyValuePair<int, c_Circle>>();
			for (int i = 0; i < Circle.Count; i++)
				work.Add(new KeyValuePair<int, c_Circle>(i, Circle[i]));
			work.Sort((a, b) =>
			{
				foreach (int key in SortKey)
				{
					// Keys are read left to right up to the first 0, and a negative key reverses
					// that comparison; with {-1, 5, 0} circles sort by check color descending,
					// then by name ascending, then keep their previous order.
					if (key == 0) break;
					int r = CompareCircle(a.Value, b.Value, Math.Abs(key));
					if (r != 0) return key < 0 ? -r : r;
				}
				return a.Key.CompareTo(b.Key);
			});
			Circle.Clear();
			foreach (KeyValuePair<int, c_Circle> kv in work)
				Circle.Add(kv.Value);
		}

		static int CompareCircle(c_Circle a, c_Circle b, int key)
		{
			int r;
			// Key numbers other than 1, 4, 5, 10, 11 and 12 compare as equal, leaving the order to
			// the next key.
			switch (key)
			{
				case 1:
					return a.CheckColor.CompareTo(b.CheckColor);
				case 4:
					// Placement compares day, then block, then space number, then the
					// sub-position.
					r = a.Day.CompareTo(b.Day);
					if (r == 0) r = a.BlockId.CompareTo(b.BlockId);
					if (r == 0) r = a.SpaceNo.CompareTo(b.SpaceNo);
					if (r == 0) r = a.SpaceNoSub.CompareTo(b.SpaceNoSub);
					return r;
				case 5:
					// Names compare in the current culture, so the order can differ between
					// locales.
					return string.Compare(a.CircleName, b.CircleName, StringComparison.CurrentCulture);
				case 10:
					return a.RecordNo.CompareTo(b.RecordNo);
				case 11:
					return a.MapX.CompareTo(b.MapX);
				case 12:
					return a.MapY.CompareTo(b.MapY);
			}
			return 0;
		}

		public static string NumToString(int n)
		{
			return n.ToString(CultureInfo.InvariantCulture);
		}

		//	カンマ、ダブルクォート、改行を含む文字列はダブルクォートで囲む
		public static string V2String(string s, bool quote)
		{
			// Null becomes an empty string; with input a"b the result is "a""b", and text without
			// those characters is returned unchanged unless quote is true.
			if (s == null) return "";
			if (quote || s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
				return "\"" + s.Replace("\"", "\"\"") + "\"";
			return s;
		}

		public bool WriteToFileV1(string file, CDRom rom)
		{
			return WriteToFile(file, rom, 1, null);
		}

		public bool WriteToFileV2(string file, CDRom rom, bool b, Encoding enc)
		{
			return WriteToFile(file, rom, 2, enc);
		}

		bool WriteToFile(string file, CDRom rom, int version, Encoding enc)
		{
			// Without an explicit encoding a save reuses the encoding of the last successful read
			// or write, falling back to Shift_JIS, so WriteToFileV1 follows this rule too.
			if (enc == null) enc = encoding ?? Encoding.GetEncoding("Shift_JIS");
			StringBuilder sb = new StringBuilder();
			// Produces, for example,
			// Header,ComicMarketCD-ROMCatalog,ComicMarket80,shift_jis,TalteLix 2; ReadFromFile
			// checks only the first three fields.
			sb.Append(HEADER + "," + HEADER_CATALOG + "," + HEADER_EVENT + rom.Info.No + "," + enc.WebName + "," + PROGRAM_NAME + " " + version + "\r\n");
			foreach (c_Color c in Color)
			{
				sb.Append("Color," + c.ColorNo + "," + c.Color.ToString("X6") + "," + c.PrintColor.ToString("X6") + "," + V2String(c.Comment, false) + "\r\n");
			}
			foreach (c_Circle c in Circle)
			{
				string line = c.ToString(rom.Info);
				if (version == 1)
				{
					//	V1はメモの列まで
					CatromV2Column col = new CatromV2Column(line);
					// Seventeen columns plus the Circle prefix give the 18 fields ReadFromFile
					// requires, with the memo last as rec[17].
					for (int i = 0; i < 17; i++) col.GetColumn(false);
					line = line.Substring(0, col.nowpos - (col.septype == 0 ? 0 : 1));
				}
				sb.Append("Circle," + line + "\r\n");
			}
			sb.Append(LastSelect.ToString() + "\r\n");
			// Only I/O and access errors turn into false; Filename and encoding change only after
			// the text has been written.
			try
			{
				File.WriteAllText(file, sb.ToString(), enc);
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			Filename = file;
			encoding = enc;
			return true;
		}

		public bool ReadFromFile(string file, CDRom rom)
		{
			byte[] buffer = CatRom.ReadAllBytes(file);
			// A null or empty buffer returns false before any state changes.
			if (buffer == null || buffer.Length == 0) return false;

			Encoding enc = Encoding.GetEncoding("Shift_JIS");
			int bom = 0;
			// A byte order mark selects UTF-8, UTF-16 LE or UTF-16 BE and is skipped; without one
			// the bytes are decoded as Shift_JIS, and trailing 0x1A characters are trimmed.
			if (buffer.Length >= 3 && buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF)
			{ enc = Encoding.UTF8; bom = 3; }
			else if (buffer.Length >= 2 && buffer[0] == 0xFF && buffer[1] == 0xFE)
			{ enc = Encoding.Unicode; bom = 2; }
			else if (buffer.Length >= 2 && buffer[0] == 0xFE && buffer[1] == 0xFF)
			{ enc = Encoding.BigEndianUnicode; bom = 2; }
			string text = enc.GetString(buffer, bom, buffer.Length - bom).TrimEnd('\x1a');

			c_Header header = null;
			List<c_Circle> circles = new List<c_Circle>();
			CatromV2Column col = new CatromV2Column(text);
			while (col.nowpos < text.Length)
			{
				List<string> rec = new List<string>();
				// Columns are gathered while septype is 1, so a record ends at the first other
				// separator type; type 4 also skips one more character before the next record.
				do
				{
					col.GetColumn(true);
					rec.Add(col.column);
				} while (col.septype == 1);
				if (col.septype == 4) col.nowpos++;

				switch (rec[0])
				{
					case HEADER:
						int no;
						// A malformed Header aborts the whole read: ComicMarket80 in the third
						// field gives EventNo 80, while ComicMarketX fails TryParse and returns
						// false.
						if (rec.Count < 3 || rec[1] != HEADER_CATALOG || !rec[2].StartsWith(HEADER_EVENT)
							|| !int.TryParse(rec[2].Substring(HEADER_EVENT.Length), out no))
							return false;
						header = new c_Header();
						header.EventNo = no;
						break;
					case "Color":
						// Records before a valid Header, and records with too few fields, are
						// skipped rather than treated as errors.
						if (header == null || rec.Count < 5) break;
						ReadColor(rec);
						break;
					case "Circle":
						if (header == null || rec.Count < 18) break;
						c_Circle c = ReadCircle(rec, rom, header.EventNo);
						// A circle whose number does not map into the catalog comes back null and
						// is dropped.
						if (c != null) circles.Add(c);
						break;
					case "LastSelect":
						if (header == null || rec.Count < 3) break;
						// A field that does not parse sets the value to 0, because int.TryParse
						// writes 0 on failure.
						int.TryParse(rec[1], out LastSelect.Page);
						int.TryParse(rec[2], out LastSelect.UpdateId);
						break;
				}
			}
			// Header, Circle, Filename and encoding are replaced only past this point, so a false
			// return leaves them untouched, though Color and LastSelect may already hold values
			// from earlier records.
			if (header == null) return false;

			Header = header;
			Circle.Clear();
			recordNo = 0;
			foreach (c_Circle c in circles)
			{
				// Circles are renumbered from 0 in file order.
				c.RecordNo = recordNo++;
				Circle.Add(c);
			}
			Filename = file;
			encoding = enc;
			return true;
		}

		void ReadColor(List<string> rec)
		{
			int no, color, print;
			// Color and print color are hex without a prefix; any unparseable field drops the
			// record.
			if (!int.TryParse(rec[1], out no)
				|| !int.TryParse(rec[2], NumberStyles.HexNumber, null, out color)
				|| !int.TryParse(rec[3], NumberStyles.HexNumber, null, out print))
				return;
			// An existing ColorNo is overwritten in place and an unknown one is appended, so the
			// table can grow beyond the defaults.
			c_Color c = Color.Find(x => x.ColorNo == no);
			if (c == null)
			{
				c = new c_Color();
				c.ColorNo = no;
				Color.Add(c);
			}
			c.Color = color;
			c.PrintColor = print;
			c.Comment = rec[4];
		}

		//	ファイルのサークルをカタログのサークルに対応付ける
		static c_Circle ReadCircle(List<string> rec, CDRom rom, int eventNo)
		{
			int fileId, color;
			if (!int.TryParse(rec[1], out fileId) || !int.TryParse(rec[2], out color)) return null;
			// For event numbers 74 and up, the stored number is converted to a catalog index by
			// rom.UpdateId2Id; below that it is used as the index itself, and an index outside the
			// catalog rejects the record.
			int id = eventNo >= 74 ? rom.UpdateId2Id(fileId) : fileId;
			if (id < 0 || id >= rom.Circle.Count) return null;

			c_Circle c = new c_Circle(rom.Circle[id]);
			c.CheckColor = (short)color;
			c.CheckMemo = rec[17];
			return c;
		}
	}
}
