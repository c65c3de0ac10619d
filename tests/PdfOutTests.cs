using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using HPdf;
using TalteLix.Catrom;
using TalteLix.PDFOutput;
using Xunit;

namespace TalteLix.Tests
{
	// PDFOut.exe started as the GUI starts it (data folder and checklist .csv), its controls clicked
	// and the save dialog filled in through the X server as a user would; the PDF read back with
	// poppler's pdfinfo/pdftotext.
	[Collection("catalog")]
	public class PdfOutTests
	{
		// Catalogue index and check colour (0 = memo only): day 1 One, Three, "Circle, Four" (東1/東2)
		// and Six (西1); day 2 Eight (東5) and Ten (西2). Circle Two shares One's desk, unchecked.
		static readonly int[,] Marks = { { 0, 1 }, { 2, 2 }, { 3, 3 }, { 5, 0 }, { 7, 4 }, { 9, 1 } };
		static readonly string[] Names = { "Circle One", "Circle Three", "Circle, Four", "Circle Six", "Circle Eight", "Circle Ten" };

		static string WriteCheckList()
		{
			CDRom rom = Sample.Load().ActiveRom;
			CheckList list = new CheckList(rom.Info);
			for (int i = 0; i < Marks.GetLength(0); i++)
			{
				Circle c = rom.Circle[Marks[i, 0]];
				c.CheckColor = (short)Marks[i, 1];
				c.CheckMemo = Marks[i, 1] == 0 ? "メモ" : "";
				list.AddCircle(c);
			}
			string file = Sample.TempFile(".csv");
			Assert.True(list.WriteToFileV2(file, rom, true, null));
			return file;
		}

		[Fact]
		public void BlankMapHasEveryChosenDayAndAreaAndTheChoicesOutliveAnErrorStart()
		{
			string pdf = Sample.TempFile(".pdf"), home = Sample.TempFile("");
			using (PdfOut app = new PdfOut(home, new[] { Sample.Catalog }))
			{
				// Day 1 and the first area (東123) unticked, then 閉じる.
				app.Click("PDF出力", 110, 101);
				app.Click("PDF出力", 110, 153);
				app.Click("閉じる(&X)");
				app.WaitForExit();
			}
			// A start on a missing folder ends on its error box before the lists are filled.
			using (PdfOut app = new PdfOut(home, new[] { "/no/such/folder" }, "エラー"))
			{
				app.Click("OK");
				app.WaitForExit();
			}
			using (PdfOut app = new PdfOut(home, new[] { Sample.Catalog }))
			{
				app.Click("出力(&E)");
				app.Save(pdf);
				// Days 2 and 3 by ten areas, one page each, with the desks' space numbers only.
				Assert.Equal(20, Pages(pdf));
				string text = Tool("pdftotext", pdf + " -");
				Assert.Contains("3日目(12/30 火曜日) 西2", text);
				Assert.DoesNotContain("Circle", text);
				// The header starts at the 10 mm left margin (28.35 points).
				string first = Regex.Match(Tool("pdftotext", "-bbox -f 1 -l 1 " + pdf + " -"), "<word xMin=\"([0-9.]+)\"").Groups[1].Value;
				Assert.InRange(double.Parse(first, System.Globalization.CultureInfo.InvariantCulture), 28.3, 28.4);
			}
			File.Delete(pdf);
			Directory.Delete(home, true);
		}

		[Fact]
		public void MapShowsTheCheckedCircles()
		{
			string list = WriteCheckList();
			string pdf = Sample.TempFile(".pdf");
			using (PdfOut app = new PdfOut(Sample.Catalog, list))
			{
				app.Click("出力(&E)");
				app.Save(pdf);
				// One page per day and area holding checked circles: day 1 東123, 西12, 東1, 東2, 西1;
				// day 2 東456, 西12, 東5, 西2. The cut cells carry place, name and pen name.
				Assert.Equal(9, Pages(pdf));
				string text = Tool("pdftotext", pdf + " -");
				foreach (string name in Names) Assert.Contains(name, text);
				Assert.DoesNotContain("Circle Two", text);
				Assert.Contains("1日目 東Ａ-01a", text);
				Assert.Contains("■:色1", text);
			}
			File.Delete(pdf);
			File.Delete(list);
		}

		[Fact]
		public void ChoicesMadeBeforeWritingAPdfAreKept()
		{
			string list = WriteCheckList();
			string pdf = Sample.TempFile(".pdf"), home = Sample.TempFile("");
			using (PdfOut app = new PdfOut(home, new[] { Sample.Catalog, list }))
			{
				app.Click("チェック色凡例(&H)");
				app.Click("出力(&E)");
				app.Save(pdf);
				File.Delete(pdf);
				app.Click("閉じる(&X)");
				app.WaitForExit();
			}
			using (PdfOut app = new PdfOut(home, new[] { Sample.Catalog, list }))
			{
				app.Click("出力(&E)");
				app.Save(pdf);
				Assert.DoesNotContain("■:色1", Tool("pdftotext", pdf + " -"));
			}
			File.Delete(pdf);
			File.Delete(list);
			Directory.Delete(home, true);
		}

		[Fact]
		public void PreviewOfTextListSpreadOverPages()
		{
			string list = WriteCheckList();
			using (PdfOut app = new PdfOut(Sample.Catalog, list))
			{
				// カット出力: the first entry, text only; 各ページの量を分散 on.
				app.Click("カット出力(&K)");
				app.Keys(0xffe9, 'k');
				app.Keys(0xff50);
				app.Click("各ページの量を分散(&P)");
				app.Click("プレビュー(&V)");
				string pdf = app.WaitForFile(app.Viewed);
				Assert.Equal(9, Pages(pdf));
				string text = Tool("pdftotext", pdf + " -");
				Assert.Contains("サークル名", text);
				foreach (string name in Names) Assert.Contains(name, text);
				Assert.Contains("Pen Eight", text);
				Assert.Contains("2日目西い04a", text);
			}
			File.Delete(list);
		}

		// With desk outlines merged (DeskLineOptimize, turned on in a copy of bin/) the maps look as
		// with single outlines: the blank maps of every day and area (some hold no desk on a day),
		// and the maps of 西12 alone (its two days one after the other, each desk after a checked
		// circle's line).
		[Fact]
		public void MergedDeskOutlinesLookAsSingleOnes()
		{
			string list = WriteCheckList(), bin = Sample.TempFile("");
			Directory.CreateDirectory(bin);
			foreach (string file in Directory.GetFiles(Sample.BinFolder)) File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
			string config = Path.Combine(bin, "PDFOut.exe.config");
			File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "(\"DeskLineOptimize\"[^<]*<value>)False", "${1}True"));
			byte[][] single = Maps(Sample.BinFolder, list), merged = Maps(bin, list);
			Assert.Equal(35, single.Length);
			Assert.Equal(single.Length, merged.Length);
			for (int i = 0; i < single.Length; i++) Assert.True(single[i].SequenceEqual(merged[i]), "page " + (i + 1));
			Directory.Delete(bin, true);
			File.Delete(list);
		}

		// The blank maps (every day and area), then the maps of 西12 alone, their pages rendered grey
		// at 50 dpi.
		static byte[][] Maps(string bin, string list)
		{
			string pdf = Sample.TempFile(".pdf");
			using (PdfOut app = new PdfOut(null, new[] { Sample.Catalog, list }, bin: bin))
			{
				app.Click("白地図");
				app.Click("出力(&E)");
				app.Save(pdf);
				byte[][] blank = Render(pdf);
				File.Delete(pdf);
				app.Click("マップ");
				for (int k = 0; k < 11; k++)
				{
					if (k != 2) app.Click("PDF出力", 110, 153 + 12 * k);
				}
				app.Click("出力(&E)");
				app.Save(pdf);
				byte[][] map = Render(pdf);
				File.Delete(pdf);
				return blank.Concat(map).ToArray();
			}
		}

		static byte[][] Render(string pdf)
		{
			Tool("pdftoppm", "-r 50 -gray " + pdf + " " + pdf);
			string[] files = Directory.GetFiles(Path.GetDirectoryName(pdf), Path.GetFileName(pdf) + "-*.pgm").OrderBy(f => f).ToArray();
			byte[][] pages = files.Select(File.ReadAllBytes).ToArray();
			foreach (string file in files) File.Delete(file);
			return pages;
		}

		// The cell layouts read a second time (the same file) give the same cells.
		[Fact]
		public void CellLayoutsReadTwice()
		{
			PdfCircle layouts = new PdfCircle();
			Assert.True(layouts.init(Sample.BinFolder));
			Assert.True(layouts.init(Sample.BinFolder));
			Assert.Equal(3, layouts["A4:横:中サイズカット"].lines.Count);
		}

		// drawText and drawTextV on a page of their own, at font size 10 and leading 10: a box two
		// lines high (or two columns wide) or a limit of two lines shows two lines; later columns of
		// full-width text hold as many characters as the first; a short centred column sits in the
		// middle of its box.
		[Fact]
		public void TextKeepsToItsBox()
		{
			string pdf = Sample.TempFile(".pdf");
			HPdfDoc doc = new HPdfDoc();
			doc.UseJPEncodings();
			doc.UseJPFonts();
			HPdfPage page = doc.AddPage();
			object form = FormatterServices.GetUninitializedObject(typeof(FormPrint));
			Action<string, string, string, float, float, float, int, HPdfTextAlignment> draw = (name, text, cmap, x, width, height, maxLine, align) =>
				typeof(FormPrint).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null,
					new[] { typeof(HPdfPage), typeof(string), typeof(HPdfFont), typeof(float), typeof(RectangleF), typeof(int), typeof(float), typeof(HPdfTextAlignment) }, null)
				.Invoke(form, new object[] { page, text, doc.GetFont("MS-Gothic", cmap), 10f, new RectangleF(x, 700, width, height), maxLine, 1f, align });
			draw("drawText", "Alpha\nBravo\nCharlie", "90msp-RKSJ-H", 50, 100, 25, 0, HPdfTextAlignment.HPDF_TALIGN_LEFT);
			draw("drawText", "Delta\nEcho\nFoxtrot", "90msp-RKSJ-H", 200, 100, 100, 2, HPdfTextAlignment.HPDF_TALIGN_LEFT);
			draw("drawTextV", "あいうえおかきくけ", "90ms-RKSJ-V", 350, 20, 30, 0, HPdfTextAlignment.HPDF_TALIGN_LEFT);
			draw("drawTextV", "さし", "90ms-RKSJ-V", 450, 10, 60, 0, HPdfTextAlignment.HPDF_TALIGN_CENTER);
			doc.SaveToFile(pdf);
			string text = Tool("pdftotext", "-bbox " + pdf + " -");
			File.Delete(pdf);
			foreach (string shown in new[] { "Alpha", "Bravo", "Delta", "Echo", "あ", "う", "え", "か" }) Assert.Contains(shown, text);
			foreach (string hidden in new[] { "Charlie", "Foxtrot", "き" }) Assert.DoesNotContain(hidden, text);
			// The column's box runs 700 down to 640 points from the page's foot (842 points), so its
			// middle is 172 points from the top.
			Match sa = Regex.Match(text, "yMin=\"([0-9.]+)\" xMax=\"[0-9.]+\" yMax=\"([0-9.]+)\">さ");
			Assert.True(sa.Success, text);
			Assert.InRange((double.Parse(sa.Groups[1].Value, CultureInfo.InvariantCulture) + double.Parse(sa.Groups[2].Value, CultureInfo.InvariantCulture)) / 2, 160, 184);
		}

		static int Pages(string pdf)
		{
			return int.Parse(Regex.Match(Tool("pdfinfo", pdf), @"Pages:\s+(\d+)").Groups[1].Value);
		}

		static string Tool(string name, string args)
		{
			ProcessStartInfo psi = new ProcessStartInfo(name, args) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
			using (Process p = Process.Start(psi))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}

		// PDFOut.exe run with mono from bin/ (or a copy of it) under the test's X display, with its
		// own HOME (so no saved settings leak in; a given one is kept) and an xdg-open on PATH that
		// takes over the file it is asked to show.
		class PdfOut : IDisposable
		{
			readonly Process process;
			readonly string home;
			readonly bool ownHome;
			readonly StringBuilder log = new StringBuilder();
			public readonly string Viewed;

			public PdfOut(params string[] args) : this(null, args)
			{
			}

			public PdfOut(string home, string[] args, string window = "PDF出力", string bin = null)
			{
				ownHome = home == null;
				home = this.home = home ?? Sample.TempFile("");
				Directory.CreateDirectory(home);
				Viewed = Path.Combine(home, "viewed.pdf");
				string opener = Path.Combine(home, "xdg-open");
				File.WriteAllText(opener, "#!/bin/sh\nmv \"$1\" \"" + Viewed + "\"\n");
				Tool("chmod", "+x " + opener);
				ProcessStartInfo psi = new ProcessStartInfo("mono", "PDFOut.exe \"" + string.Join("\" \"", args) + "\"")
				{
					WorkingDirectory = bin ?? Sample.BinFolder,
					UseShellExecute = false,
					RedirectStandardOutput = true,
					RedirectStandardError = true,
				};
				psi.EnvironmentVariables["HOME"] = home;
				psi.EnvironmentVariables.Remove("XDG_DATA_HOME");
				psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
				psi.EnvironmentVariables["PATH"] = home + ":" + Environment.GetEnvironmentVariable("PATH");
				process = Process.Start(psi);
				process.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
				process.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
				display = XOpenDisplay(IntPtr.Zero);
				Assert.True(display != IntPtr.Zero, "no X display");
				WaitForWindow(window);
				Thread.Sleep(1000);
			}

			// Clicks the middle of the control (or form) whose window carries this text, or the point
			// x, y in it.
			public void Click(string name, int x = -1, int y = -1)
			{
				int[] w = WaitForWindow(name);
				XTestFakeMotionEvent(display, -1, w[0] + (x < 0 ? w[2] / 2 : x), w[1] + (y < 0 ? w[3] / 2 : y), UIntPtr.Zero);
				XFlush(display);
				Thread.Sleep(300);
				XTestFakeButtonEvent(display, 1, 1, UIntPtr.Zero);
				XFlush(display);
				Thread.Sleep(100);
				XTestFakeButtonEvent(display, 1, 0, UIntPtr.Zero);
				XFlush(display);
				Thread.Sleep(300);
			}

			// Presses the keys (X keysyms) together, then lets them go.
			public void Keys(params int[] keysyms)
			{
				foreach (int k in keysyms) XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)k), 1, UIntPtr.Zero);
				for (int i = keysyms.Length - 1; i >= 0; i--) XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)keysyms[i]), 0, UIntPtr.Zero);
				XFlush(display);
				Thread.Sleep(100);
			}

			// Types the file name into the save dialog and presses Enter, then waits for the PDF.
			public void Save(string file)
			{
				Assert.Matches("^[a-z0-9/.-]+$", file);
				int[] w = WaitForWindow("PDFファイル保存", 120);
				XTestFakeMotionEvent(display, -1, w[0] + 5, w[1] + 5, UIntPtr.Zero);
				Thread.Sleep(500);
				foreach (char c in file) Keys(c);
				Keys(0xff0d);
				WaitForFile(file);
			}

			public void WaitForExit()
			{
				Assert.True(process.WaitForExit(30000), Log());
			}

			public string WaitForFile(string file)
			{
				for (int i = 0; i < 1200; i++, Thread.Sleep(100))
				{
					if (File.Exists(file) && File.ReadAllText(file, Encoding.ASCII).TrimEnd().EndsWith("%%EOF")) return file;
					Assert.False(process.HasExited, Log());
				}
				throw new TimeoutException(file + " not written\n" + Log());
			}

			// Absolute x, y, width, height of the first mapped window named so (xwininfo's tree).
			int[] WaitForWindow(string name, int seconds = 60)
			{
				Regex line = new Regex("^\\s*(0x[0-9a-f]+) \"" + Regex.Escape(name) + "\": .*?\\s(\\d+)x(\\d+)\\+-?\\d+\\+-?\\d+\\s+\\+(-?\\d+)\\+(-?\\d+)", RegexOptions.Multiline);
				for (int i = 0; i < seconds * 5; i++, Thread.Sleep(200))
				{
					Assert.False(process.HasExited, Log());
					Match m = line.Match(Tool("xwininfo", "-root -tree"));
					if (m.Success && Tool("xwininfo", "-id " + m.Groups[1].Value).Contains("IsViewable"))
					{
						Thread.Sleep(300);
						return new[] { int.Parse(m.Groups[4].Value), int.Parse(m.Groups[5].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value) };
					}
				}
				throw new TimeoutException("window " + name + "\n" + Log());
			}

			string Log()
			{
				lock (log) return log.ToString();
			}

			public void Dispose()
			{
				if (!process.HasExited) process.Kill();
				process.WaitForExit();
				// The next run must not find this one's windows.
				for (int i = 0; i < 50 && Tool("xwininfo", "-root -tree").Contains("\"PDF出力\""); i++) Thread.Sleep(100);
				XCloseDisplay(display);
				if (ownHome) Directory.Delete(home, true);
			}

			readonly IntPtr display;
			[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
			[DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
			[DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
			[DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
			[DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
			[DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, int press, UIntPtr delay);
			[DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, int press, UIntPtr delay);
		}
	}
}
