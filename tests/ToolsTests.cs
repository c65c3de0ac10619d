/*
 * Runs the DataMake, Customize and CutConv tools as separate mono processes and checks what they
 * leave on disk. Run starts one executable in a chosen working folder, collects its output and
 * fails the test on a timeout or an unexpected exit code. TempFolder supplies the scratch folder
 * each test writes into, and each test deletes that folder in its finally block. The DataMake test
 * works on a copy of bin/, the Customize test on a config file it writes itself, and the CutConv
 * test on a two-cut archive it builds.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using TalteLix.Catrom;
using Xunit;

namespace TalteLix.Tests
{
	// DataMake, Customize and CutConv, each run as its own process (the forms read the process's
	// command line and Customize's OK ends the process).
	[Collection("catalog")]
	public class ToolsTests
	{
		static string Run(string folder, string exe, string args, int code, bool utf8Console = false)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
			{
				WorkingDirectory = folder, UseShellExecute = false,
				RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8, RedirectStandardError = true,
			};
			// Mono writes the console in the C library's charset, which is ASCII when ja_JP is not installed.
			if (utf8Console) info.EnvironmentVariables["LC_ALL"] = "C.UTF-8";
			using (Process p = Process.Start(info))
			{
				// Both pipes are drained asynchronously before the wait, so a tool that writes a
				// lot cannot block on a full pipe while the test waits for it to exit.
				var output = p.StandardOutput.ReadToEndAsync();
				var errors = p.StandardError.ReadToEndAsync();
				if (!p.WaitForExit(30000)) { p.Kill(); throw new TimeoutException(exe + " " + args); }
				// The failure message carries stdout and stderr, so a wrong exit code shows what
				// the tool printed.
				Assert.True(code == p.ExitCode, exe + " " + args + " exit " + p.ExitCode + "\n" + output.Result + errors.Result);
				return output.Result;
			}
		}

		static string TempFolder()
		{
			string folder = Sample.TempFile("");
			Directory.CreateDirectory(folder);
			return folder;
		}

		[Fact]
		public void DataMakeWritesTheCutArchiveBesideItself()
		{
			CDRom rom = Sample.Load().ActiveRom;
			// A copy of bin/, so the archive written beside the executable does not change what other tests read.
			string folder = TempFolder();
			try
			{
				foreach (string file in Directory.GetFiles(Sample.BinFolder))
					File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
				Run(folder, Path.Combine(folder, "FormDriver.exe"), "\"" + Sample.Catalog + "\" datamake", 0);

				string archive = Path.Combine(folder, "CUT087.DAT");
				// Entry names are the page as four digits and the cut as two, so page 12, cut 3
				// gives "001203.PNG". Circles whose page or cut index is below 1 get no entry.
				var expected = Enumerable.Range(0, rom.Circle.Count).Select(i => rom.Circle[i]).Where(c => c.PageNo >= 1 && c.CutIndex >= 1)
					.Select(c => c.PageNo.ToString("0000") + c.CutIndex.ToString("00") + ".PNG");
				using (ZipFile zip = new ZipFile(archive))
				{
					// Both lists are sorted before comparing, so the archive's entry order does
					// not matter, but a missing or extra entry still fails.
					Assert.Equal(expected.OrderBy(n => n), zip.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
					foreach (ZipEntry entry in zip)
						using (Bitmap cut = new Bitmap(zip.GetInputStream(entry)))
							Assert.Equal(new Size(rom.Info.Cut.CutSize.Width, rom.Info.Cut.CutSize.Height), cut.Size);
				}
				CutArchive read = new CutArchive();
				Assert.True(read.Open(archive));
				// Cut 1 of page 1 must be 180×256, with a dark pixel at (100, 120) and a
				// near-white one at (20, 120).
				using (Bitmap cut = new Bitmap(read.ReadFile(1, 1)))
				{
					Assert.Equal(new Size(180, 256), cut.Size);
					Assert.True(cut.GetPixel(100, 120).GetBrightness() < 0.4f);
					Assert.True(cut.GetPixel(20, 120).GetBrightness() > 0.9f);
				}
				read.Close();

				// The iPhone files, with 実行 pressed again while the database is made: one database, built once.
				// The sample has no genre maps (GDATA), so each day's plain map stands in for its genre map.
				string catalog = Path.Combine(folder, "catalog");
				foreach (string file in Directory.GetFiles(Sample.Catalog, "*", SearchOption.AllDirectories))
				{
					// The copy keeps each file's path relative to the sample folder.
					string copy = catalog + file.Substring(Sample.Catalog.Length);
					Directory.CreateDirectory(Path.GetDirectoryName(copy));
					File.Copy(file, copy);
					// The first letter of an LDATA name is swapped for G, so a copy named GDATA…
					// sits beside the original.
					if (Path.GetFileName(file).StartsWith("LDATA")) File.Copy(file, Path.Combine(Path.GetDirectoryName(copy), "G" + Path.GetFileName(file).Substring(1)));
				}
				Run(folder, Path.Combine(folder, "FormDriver.exe"), "\"" + catalog + "\" datamake iphone", 0);
				// The iPhone run writes C87.DB into the same CUT087.DAT, and the database must
				// contain the first circle's name.
				using (ZipFile zip = new ZipFile(archive))
				using (StreamReader db = new StreamReader(zip.GetInputStream(zip.GetEntry("C87.DB")), Encoding.UTF8))
					Assert.Contains(rom.Circle[0].CircleName, db.ReadToEnd());
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void CustomizeSavesOnlyChangedSettings()
		{
			string folder = TempFolder();
			string config = Path.Combine(folder, "TalteLix.exe.config");
			string driver = Path.Combine(Sample.BinFolder, "FormDriver.exe");
			try
			{
				new XElement("configuration", new XElement("applicationSettings", new XElement("TalteLix.TalteLixGUI.Properties.Settings",
					new XElement("setting", new XAttribute("name", "ResumeChecklist"), new XAttribute("serializeAs", "String"), new XElement("value", "True")),
					new XElement("setting", new XAttribute("name", "LargeIconShadow"), new XAttribute("serializeAs", "String"), new XElement("value", "4"))))).Save(config);
				// The original bytes are kept so later runs can be compared byte for byte.
				byte[] original = File.ReadAllBytes(config);

				// The tool's exit code of -1 is seen through the process as -1 & 0xFF, which is
				// 255.
				Run(folder, driver, "TalteLix.exe.config customize", -1 & 0xFF);
				Assert.Equal(original, File.ReadAllBytes(config));
				Assert.False(File.Exists(config + ".bak"));

				// 200 is above the number box's designer maximum of 100.
				Run(folder, driver, "TalteLix.exe.config customize ResumeChecklist=False LargeIconShadow=200", -1 & 0xFF);
				Assert.Equal(original, File.ReadAllBytes(config + ".bak"));
				Dictionary<string, string> saved = XDocument.Load(config).Descendants("setting")
					.ToDictionary(s => s.Attribute("name").Value, s => s.Element("value").Value);
				Assert.Equal("False", saved["ResumeChecklist"]);
				Assert.Equal("200", saved["LargeIconShadow"]);

				// The 初期値 that 初期値に戻す writes is the GUI's own default, for every setting listed.
				File.Copy(Path.Combine(Sample.BinFolder, "TalteLix.exe.config"), config, true);
				// The tool prints one name=value line per setting, and empty lines are dropped.
				string[] listed = Run(folder, driver, "TalteLix.exe.config customize", -1 & 0xFF).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
				SettingsPropertyCollection defaults = Gui.Settings.Properties;
				Assert.Contains("ListViewZoomMax=100", listed);
				// The split stops at the first '=', so a value that itself holds '=' stays whole.
				// Numbers are compared as doubles, so differently written forms of the same number
				// still match.
				Assert.All(listed.Select(l => l.Split(new[] { '=' }, 2)), nv =>
				{
					double number;
					string expected = (string)defaults[nv[0]].DefaultValue;
					if (double.TryParse(nv[1], out number)) Assert.True(number == double.Parse(expected), nv[0] + " " + nv[1] + " " + expected);
					else Assert.Equal(expected, nv[1]);
				});
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void CutConvTurnsTheArchiveIntoJpegs()
		{
			string folder = TempFolder();
			string cutconv = Path.Combine(Sample.BinFolder, "CutConv.exe");
			try
			{
				CutArchive archive = new CutArchive();
				Assert.True(archive.WriteOpen(Path.Combine(folder, "CUT087.DAT")));
				using (Bitmap cut = new Bitmap(180, 256))
				using (MemoryStream png = new MemoryStream())
				{
					cut.Save(png, ImageFormat.Png);
					archive.WriteFile(1, 1, png.ToArray(), "");
					archive.WriteFile(2, 5, png.ToArray(), "");
				}
				archive.Close();

				// An upper-case X in the size is rejected before any CUT folder is made.
				Assert.Contains("サイズの指定方法が不正です", Run(folder, cutconv, "50 89X128", 0, true));
				Assert.False(Directory.Exists(Path.Combine(folder, "CUT")));

				Assert.Contains("全2ファイル Jpeg変換", Run(folder, cutconv, "80 89x128", 0, true));
				string cuts = Path.Combine(folder, "CUT");
				// Each cut becomes a JPEG named by page (four digits) and cut (two digits), so
				// page 2, cut 5 gives 000205.jpg.
				Assert.Equal(new[] { "000101.jpg", "000205.jpg" }, Directory.GetFiles(cuts).Select(Path.GetFileName).OrderBy(n => n));
				using (Bitmap jpeg = new Bitmap(Path.Combine(cuts, "000205.jpg")))
				{
					Assert.Equal(new Size(89, 128), jpeg.Size);
					Assert.Equal(ImageFormat.Jpeg.Guid, jpeg.RawFormat.Guid);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
