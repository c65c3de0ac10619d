/*
 * Tests the catalogue library against a shared sample. They cover loading circles, the schedule,
 * blocks and map places, cutting an image out of a page, formatting circle text, reading Unicode
 * update rows, rewriting a cut archive, reporting bad definition files, the network check interval
 * and the four-bit palette copy. Most tests load the sample through Sample.Load and read its
 * active catalogue. The others write temporary files and delete them in finally blocks. The
 * "catalog" collection keeps these tests from running in parallel with the rest of that
 * collection.
 */
using System.Drawing;
using System.IO;
using System.Text;
using TalteLix.Catrom;
using Xunit;

namespace TalteLix.Tests
{
	[Collection("catalog")]
	public class CatromTests
	{
		[Fact]
		public void SampleCatalogueLoads()
		{
			CatRom catrom = Sample.Load();
			CDRom rom = catrom.ActiveRom;

			// Day is zero-based: circle 0 is on the first weekday character and circle 6 on the
			// second.
			Assert.Equal(15, rom.Circle.Count);
			Assert.Equal("日月火", rom.Info.Schedule.Week);
			Assert.Equal(0, rom.Circle[0].Day);
			Assert.Equal(1, rom.Circle[6].Day);
			Assert.Equal(-1, rom.Circle[14].PageNo);
			Assert.Equal("ＡＢＣＤＥＦあい", rom.Info.Area.Block);
			// Ａ01 is shared: the second row becomes sub b.
			Assert.Equal(rom.Circle[0].BlockId, rom.Circle[1].BlockId);
			Assert.Equal(0, rom.Circle[0].SpaceNoSub);
			Assert.Equal(1, rom.Circle[1].SpaceNoSub);
			// UpdateId2Id turns an update id into an index in Circle, here 10005 into 4.
			Assert.Equal(4, rom.UpdateId2Id(10005));
			// PageCut2Id finds circle 8 from the pair (2, 3).
			Assert.Equal(8, rom.Circle.PageCut2Id(2, 3));
			// C87MAP.TXT: A 1 at (40,60), layout 1 splits the desk left/right, b takes the right.
			Assert.Equal(new Rectangle(40, 60, 10, 20), rom.GetMapRectangle(0));
			// The right half starts one pixel past the left half: 40 + 10 + 1 = 51, with the same
			// width, height and Y.
			Assert.Equal(new Rectangle(51, 60, 10, 20), rom.GetMapRectangle(1));
			Assert.Equal(40, rom.Circle[0].MapX);

			// The cut comes out of the page image: cut 1 has a dark square at (50,60)-(170,200).
			using (Bitmap cut = new CircleImage(catrom, 10).GetBitmapImage(catrom.ActiveNo, 0, null))
			{
				Assert.Equal(new Size(180, 256), cut.Size);
				// Point (100,120) lies inside the dark square and (20,120) left of it, so the cut
				// keeps the square where the page has it.
				Assert.True(cut.GetPixel(100, 120).GetBrightness() < 0.4f);
				Assert.True(cut.GetPixel(20, 120).GetBrightness() > 0.9f);
			}
		}

		[Fact]
		public void BracesInCircleTextStaySingle()
		{
			CDRom rom = Sample.Load().ActiveRom;
			// The book name's own {1} is written as it is, not doubled or filled in.
			Assert.Contains(">Book {1}</bookName>", Circle.CreateXML(rom.Info, rom.Circle[0]));
			string format = Circle.CreateFormat("{x} \\{bookName\\}");
			// The escaped \{bookName\} is replaced by the book name, while the unescaped {x} comes
			// out unchanged.
			Assert.Equal("{x} Book {1}", Circle.FormatString(rom.Info, rom.Circle[0], format, true));
		}

		[Fact]
		public void SetupReadsAFolderWithoutTrailingSeparator()
		{
			// This changes the current directory for the whole process.
			Directory.SetCurrentDirectory(Sample.BinFolder);
			CatRomSetup setup = new CatRomSetup();
			Assert.True(setup.Read(Sample.Catalog, false));
			// DataFolder must give back the folder exactly as passed, with no separator appended.
			Assert.Equal(Sample.Catalog, setup.catrom.ActiveRom.DataFolder);
			Assert.Equal(15, setup.catrom.ActiveRom.Circle.Count);
		}

		[Fact]
		public void UnicodeUpdateRowsReadTheirLastColumn()
		{
			CDRom rom = Sample.Load().ActiveRom;
			CDRom.c_Circle list = new CDRom.c_Circle();
			// An update row: a leading update id, then the circle columns, then two URL columns,
			// the RSS one last.
			string row = "20001\t3\t1\t日\t東\tA\t07\t100\tU\tu\tp\tb\t\t\td\td2\thttp://ms.example/u\thttp://u.example/rss";
			// The UTF-16 preamble goes in front of the text, as a Unicode file starts.
			byte[] buf = Encoding.Unicode.GetPreamble();
			byte[] text = Encoding.Unicode.GetBytes(row + "\r\n");
			byte[] all = new byte[buf.Length + text.Length];
			buf.CopyTo(all, 0);
			text.CopyTo(all, buf.Length);
			Assert.True(list.ReadFromBuffer(all, rom.Info));
			Assert.Equal("http://u.example/rss", list[0].RssUrl);
			// The half-width A of the row is matched to the full-width Ａ of the block list, index
			// 0.
			Assert.Equal("ＡＢＣＤＥＦあい".IndexOf('Ａ'), list[0].BlockId);
		}

		[Fact]
		public void ArchiveRewriteTruncatesTheOldFile()
		{
			string file = Sample.TempFile(".DAT");
			try
			{
				CutArchive big = new CutArchive();
				Assert.True(big.WriteOpen(file));
				// Twenty 5000-byte entries make the first file far longer than the second write.
				for (sbyte i = 1; i <= 20; i++) big.WriteFile(1, i, new byte[5000], "");
				big.Close();

				CutArchive small = new CutArchive();
				Assert.True(small.WriteOpen(file));
				small.WriteFile(2, 1, Encoding.ASCII.GetBytes("new"), "");
				small.Close();

				CutArchive read = new CutArchive();
				Assert.True(read.Open(file));
				MemoryStream m = read.ReadFile(2, 1);
				Assert.Equal("new", Encoding.ASCII.GetString(m.ToArray()));
				// Nothing from the longer first file may be found after the shorter rewrite.
				Assert.Null(read.ReadFile(1, 1));
				read.Close();
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ReloadingTheDefinitionKeepsOneWeekdayPerDay()
		{
			CDRom rom = Sample.Load().ActiveRom;
			// Initialising again from the catalogue's own XML must still give three weekday
			// characters, one per day.
			rom.InitializeXml(rom.Xml.OuterXml);
			Assert.Equal("日月火", rom.Info.Schedule.Week);
		}

		[Fact]
		public void UnicodeRowsWithoutGridColumnsLoad()
		{
			CDRom rom = Sample.Load().ActiveRom;
			CDRom.c_Circle list = new CDRom.c_Circle();
			// Unlike the update row above, this row has no leading update id and ends at the
			// description column.
			string row = "3\t1\t日\t東\tA\t07\t100\tU\tu\tp\tb\t\t\td\r\n";
			// Here the byte order mark is written as the U+FEFF character rather than as the
			// encoding's preamble.
			byte[] text = Encoding.Unicode.GetBytes("\uFEFF" + row);
			Assert.True(list.ReadFromBuffer(text, rom.Info));
			Assert.Equal("d", list[0].Description);
		}

		[Fact]
		public void MapRectangleOfTopBottomLayoutsAndOfNoMap()
		{
			CDRom rom = Sample.Load().ActiveRom;
			CDRom.c_MapDefine map = new CDRom.c_MapDefine();
			// A map definition with no items gives an empty rectangle.
			Assert.Equal(new Rectangle(), map.GetRectangle(rom, 0));

			// Ａ01 at (40,60) on a 20x20 desk: layout 2 puts a on top, layout 4 puts a below.
			CDRom.c_MapDefine.c_MapItem item = new CDRom.c_MapDefine.c_MapItem();
			item.BlockId = rom.Circle[0].BlockId;
			item.SpaceNo = 1;
			item.XPos = 40;
			item.YPos = 60;
			item.Layout = 2;
			map.MapItem.Add(item);
			// Layout 2 stacks the halves on a 20x20 desk: a keeps Y 60, b starts at 60 + 10 + 1 =
			// 71.
			Assert.Equal(new Rectangle(40, 60, 20, 10), map.GetRectangle(rom, 0));
			Assert.Equal(new Rectangle(40, 71, 20, 10), map.GetRectangle(rom, 1));
			item.Layout = 4;
			Assert.Equal(new Rectangle(40, 71, 20, 10), map.GetRectangle(rom, 0));
			Assert.Equal(new Rectangle(40, 60, 20, 10), map.GetRectangle(rom, 1));
		}

		[Fact]
		public void MissingBrokenOrEmptyDefinitionFilesAreReported()
		{
			string file = Sample.TempFile(".xml");
			try
			{
				// A missing file is reported through ErrorMessage of the constructor's result.
				Assert.NotEqual("", new CatRom(file).ErrorMessage);

				// The root element is never closed.
				File.WriteAllText(file, "<ComicMarket><Info><No>87</No></Info>");
				CatRom broken = new CatRom();
				Assert.False(broken.Initialize(file));
				Assert.NotEqual("", broken.ErrorMessage);

				// Well-formed but empty.
				File.WriteAllText(file, "<ComicMarket></ComicMarket>");
				Assert.NotEqual("", new CatRom(file).ErrorMessage);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void CheckWaitsTheMinimumSpanThenChecksAgain()
		{
			string page = Sample.TempFile(".html");
			File.WriteAllText(page, "<html></html>");
			try
			{
				Circle circle = new Circle();
				circle.Id = 3;
				circle.Url = new System.Uri(page).AbsoluteUri;
				NetCheckTime times = new NetCheckTime();
				// With the last check of circle 3 an hour ago, the first check goes through and
				// the second, made straight after, returns false.
				times.setTime(NetCheckTime.TargetTime.CHECK_TIME, 3, System.DateTime.Now.AddHours(-1));
				Assert.True(times.check(circle));
				Assert.False(times.check(circle));
			}
			finally
			{
				File.Delete(page);
			}
		}

		[Fact]
		public void FourBitCopyKeepsColoursOpaqueAndInPlace()
		{
			// Twenty reds: black and the next fifteen fill the palette, the last four take the nearest entry.
			using (Bitmap src = new Bitmap(20, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
			{
				// Red steps of 12 give 0 to 228 across the twenty pixels.
				for (int x = 0; x < 20; x++) src.SetPixel(x, 0, Color.FromArgb(x * 12, 0, 0));
				using (Bitmap dst = CircleImage.PixelFormat24To4(src))
				{
					// Alpha 255: the palette copy gives opaque colours.
					Assert.Equal(Color.FromArgb(255, 12, 0, 0).ToArgb(), dst.GetPixel(1, 0).ToArgb());
					Assert.Equal(Color.FromArgb(255, 180, 0, 0).ToArgb(), dst.GetPixel(15, 0).ToArgb());
					// Pixel 19 (red 228) is not in the palette and takes 180, the highest red
					// there.
					Assert.Equal(Color.FromArgb(255, 180, 0, 0).ToArgb(), dst.GetPixel(19, 0).ToArgb());
				}
			}
		}
	}
}
