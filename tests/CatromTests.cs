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
			Assert.Equal(4, rom.UpdateId2Id(10005));
			Assert.Equal(8, rom.Circle.PageCut2Id(2, 3));
			// C87MAP.TXT: A 1 at (40,60), layout 1 splits the desk left/right, b takes the right.
			Assert.Equal(new Rectangle(40, 60, 10, 20), rom.GetMapRectangle(0));
			Assert.Equal(new Rectangle(51, 60, 10, 20), rom.GetMapRectangle(1));
			Assert.Equal(40, rom.Circle[0].MapX);

			// The cut comes out of the page image: cut 1 has a dark square at (50,60)-(170,200).
			using (Bitmap cut = new CircleImage(catrom, 10).GetBitmapImage(catrom.ActiveNo, 0, null))
			{
				Assert.Equal(new Size(180, 256), cut.Size);
				Assert.True(cut.GetPixel(100, 120).GetBrightness() < 0.4f);
				Assert.True(cut.GetPixel(20, 120).GetBrightness() > 0.9f);
			}
		}

		[Fact]
		public void BracesInCircleTextStaySingle()
		{
			CDRom rom = Sample.Load().ActiveRom;
			Assert.Contains(">Book {1}</bookName>", Circle.CreateXML(rom.Info, rom.Circle[0]));
			string format = Circle.CreateFormat("{x} \\{bookName\\}");
			Assert.Equal("{x} Book {1}", Circle.FormatString(rom.Info, rom.Circle[0], format, true));
		}

		[Fact]
		public void SetupReadsAFolderWithoutTrailingSeparator()
		{
			Directory.SetCurrentDirectory(Sample.BinFolder);
			CatRomSetup setup = new CatRomSetup();
			Assert.True(setup.Read(Sample.Catalog, false));
			Assert.Equal(Sample.Catalog, setup.catrom.ActiveRom.DataFolder);
			Assert.Equal(15, setup.catrom.ActiveRom.Circle.Count);
		}

		[Fact]
		public void UnicodeUpdateRowsReadTheirLastColumn()
		{
			CDRom rom = Sample.Load().ActiveRom;
			CDRom.c_Circle list = new CDRom.c_Circle();
			string row = "20001\t3\t1\t日\t東\tA\t07\t100\tU\tu\tp\tb\t\t\td\td2\thttp://ms.example/u\thttp://u.example/rss";
			byte[] buf = Encoding.Unicode.GetPreamble();
			byte[] text = Encoding.Unicode.GetBytes(row + "\r\n");
			byte[] all = new byte[buf.Length + text.Length];
			buf.CopyTo(all, 0);
			text.CopyTo(all, buf.Length);
			Assert.True(list.ReadFromBuffer(all, rom.Info));
			Assert.Equal("http://u.example/rss", list[0].RssUrl);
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
				Assert.Null(read.ReadFile(1, 1));
				read.Close();
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
