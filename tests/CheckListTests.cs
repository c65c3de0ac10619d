/*
 * Tests the checklist. It covers writing version 1 or 2 files in Shift_JIS or UTF-8 and reading
 * them back, refusing a file that is no checklist, and adding, replacing, sorting, removing and
 * clearing entries. It also covers applying an update archive to the catalogue. Filled builds the
 * common starting list from three catalogue circles. CatromV2ColumnCounter counts the columns of a
 * written circle line with the library's own column reader, so the count matches what reading back
 * sees.
 */
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using TalteLix.Catrom;
using Xunit;

namespace TalteLix.Tests
{
	[Collection("catalog")]
	public class CheckListTests
	{
		/// <summary>
		/// Adds circles 3, 0 and 1 with colours 3, 1 and 0, in that order. The memo of circle 3
		/// holds a comma, quotes and a line break, and the comment of colour 2 holds a comma, so
		/// writing must quote them. Colour 4 gets a print colour of its own, and the last selection
		/// is page 2 with update id 10008.
		/// </summary>
		static CheckList Filled(CDRom rom)
		{
			CheckList list = new CheckList(rom.Info);
			list.Color[2].Comment = "買う, 絶対";
			list.Color[4].PrintColor = 0x123456;
			rom.Circle[3].CheckColor = 3;
			rom.Circle[3].CheckMemo = "メモ \"quoted\" です\r\n二行目";
			list.AddCircle(rom.Circle[3]);
			rom.Circle[0].CheckColor = 1;
			list.AddCircle(rom.Circle[0]);
			rom.Circle[1].CheckColor = 0;
			rom.Circle[1].CheckMemo = "memo only";
			list.AddCircle(rom.Circle[1]);
			list.LastSelect.Page = 2;
			list.LastSelect.UpdateId = 10008;
			return list;
		}

		[Theory]
		[InlineData(2, "Shift_JIS")]
		[InlineData(2, "utf-8")]
		[InlineData(1, "Shift_JIS")]
		public void WriteAndReadBack(int version, string encoding)
		{
			CDRom rom = Sample.Load().ActiveRom;
			CheckList list = Filled(rom);
			// Entries are copies: clearing the catalogue marks leaves them intact.
			rom.Circle[3].CheckColor = -1;
			rom.Circle[3].CheckMemo = "";
			Assert.Equal(3, list.Circle[0].CheckColor);

			string file = Sample.TempFile(".csv");
			try
			{
				// The version 1 writer takes no encoding; the theory pairs it only with Shift_JIS.
				bool ok = version == 1 ? list.WriteToFileV1(file, rom) : list.WriteToFileV2(file, rom, true, Encoding.GetEncoding(encoding));
				Assert.True(ok);
				Assert.Equal(file, list.Filename);
				string[] lines = File.ReadAllLines(file, Encoding.GetEncoding(encoding));
				Assert.StartsWith("Header,ComicMarketCD-ROMCatalog,ComicMarket87,", lines[0]);
				Assert.StartsWith("Color,1,FF944A,FF944A,", lines[1]);

				CheckList read = new CheckList(Sample.Load().ActiveRom.Info);
				// An end-of-file byte 0x1A is appended, and reading must still succeed.
				File.AppendAllText(file, "\x1a", Encoding.ASCII);
				Assert.True(read.ReadFromFile(file, rom));
				Assert.Equal(87, read.Header.EventNo);
				Assert.Equal(file, read.Filename);
				Assert.Equal("買う, 絶対", read.Color[2].Comment);
				Assert.Equal(0x123456, read.Color[4].PrintColor);
				// The screen colour of entry 4 keeps the value the list starts with, apart from
				// its changed print colour.
				Assert.Equal(0x00B5FF, read.Color[4].Color);
				Assert.Equal(3, read.Circle.Count);
				// The entries come back in the order they were added.
				Assert.Equal(new[] { 3, 0, 1 }, new[] { read.Circle[0].Id, read.Circle[1].Id, read.Circle[2].Id });
				Assert.Equal("Circle, Four", read.Circle[0].CircleName);
				Assert.Equal(3, read.Circle[0].CheckColor);
				Assert.Equal("メモ \"quoted\" です\r\n二行目", read.Circle[0].CheckMemo);
				Assert.Equal(0, read.Circle[2].CheckColor);
				Assert.Equal("memo only", read.Circle[2].CheckMemo);
				Assert.Equal(2, read.LastSelect.Page);
				Assert.Equal(10008, read.LastSelect.UpdateId);
				Assert.NotSame(rom.Circle[3], read.Circle[0]);
				// V1 records stop after the memo column, V2 carries the map and extra columns.
				string circleLine = File.ReadAllText(file, Encoding.GetEncoding(encoding)).Split(new[] { "\r\nCircle," }, System.StringSplitOptions.None)[2];
				Assert.Equal(version == 1 ? 17 : 24, new CatromV2ColumnCounter(circleLine.Split('\r')[0]).Count);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void NotAChecklistIsRefused()
		{
			CDRom rom = Sample.Load().ActiveRom;
			string file = Sample.TempFile(".csv");
			try
			{
				File.WriteAllText(file, "name,value\r\nfoo,bar\r\n");
				CheckList list = new CheckList(rom.Info);
				Assert.False(list.ReadFromFile(file, rom));
				Assert.Equal("", list.Filename);
				Assert.False(list.ReadFromFile(file + ".missing", rom));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void AddRemoveClearAndSort()
		{
			CDRom rom = Sample.Load().ActiveRom;
			CheckList list = Filled(rom);
			rom.Circle[0].CheckColor = 5;
			// Adding a circle already in the list replaces its entry in place: the count stays 3
			// and entry 1 now has colour 5.
			list.AddCircle(rom.Circle[0]);
			Assert.Equal(3, list.Circle.Count);
			Assert.Equal(5, list.Circle[1].CheckColor);

			// Each SortKey array names up to three keys. The expected id orders are what the
			// sample circles give.
			list.SortKey = new[] { 4, 0, 0 };
			list.CircleSort();
			Assert.Equal(new[] { 0, 1, 3 }, new[] { list.Circle[0].Id, list.Circle[1].Id, list.Circle[2].Id });
			list.SortKey = new[] { -1, 4, 0 };
			list.CircleSort();
			Assert.Equal(new[] { 0, 3, 1 }, new[] { list.Circle[0].Id, list.Circle[1].Id, list.Circle[2].Id });
			// Key 10 brings back 3, 0, 1, the order in which the entries were added.
			list.SortKey = new[] { 10, 0, 0 };
			list.CircleSort();
			Assert.Equal(new[] { 3, 0, 1 }, new[] { list.Circle[0].Id, list.Circle[1].Id, list.Circle[2].Id });

			list.RemoveCircle(0);
			Assert.Equal(2, list.Circle.Count);
			list.Filename = "x.csv";
			// Clear empties the entries and the file name but keeps the nine colours and the last
			// selection.
			list.Clear();
			Assert.Empty(list.Circle);
			Assert.Equal("", list.Filename);
			Assert.Equal(9, list.Color.Count);
			// The last selection prints as LastSelect, page, update id.
			Assert.Equal("LastSelect,2,10008", list.LastSelect.ToString());
		}

		[Fact]
		public void UpdateArchiveStoresEveryChangedField()
		{
			CDRom rom = Sample.Load().ActiveRom;
			string dir = Path.Combine(Path.GetTempPath(), "taltelix-update-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				// Update id 10003 belongs to circle 2. The row changes the pen name and the RSS
				// URL.
				string row = "10003\t1\t3\t日\t東\tＡ\t02\t200\tCircle Three\tサークルスリー\tNew Pen\t\t\t\tthird\td2\thttp://ms.example/3\thttp://three.example/rss\n";
				using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(dir, "CM087SJIS.ZIP"))))
				{
					zip.PutNextEntry(new ZipEntry("UPDATE.TXT"));
					byte[] b = Encoding.GetEncoding("Shift_JIS").GetBytes(row);
					zip.Write(b, 0, b.Length);
				}
				CatromUpdate update = new CatromUpdate(rom);
				// Execfile points into the temporary folder that holds the archive.
				update.Execfile = Path.Combine(dir, "TalteLix.exe");
				Assert.Equal("", update.dataUpdate());
				// The archive is let go, so the next download can replace it.
				using (File.Open(Path.Combine(dir, "CM087SJIS.ZIP"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
				Assert.Equal("New Pen", rom.Circle[2].PenName);
				Assert.Equal("http://three.example/rss", rom.Circle[2].RssUrl);
				// Field 17 is the RSS column, the row's eighteenth, and UpdateCheck gives "1" for
				// it.
				Assert.Equal("1", Circle.UpdateCheck(rom.Circle[2], 17));
				Assert.True(rom.Circle[2].update < 0);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		// Counts the columns of a V2 line the way the library reads it back.
		class CatromV2ColumnCounter
		{
			public int Count;
			public CatromV2ColumnCounter(string line)
			{
				CatromV2Column c = new CatromV2Column(line);
				// GetColumn leaves septype at 1 when another column follows, so the loop also
				// counts the last column.
				do { c.GetColumn(true); Count++; } while (c.septype == 1);
			}
		}
	}
}
