using System;
using System.IO;
using TalteLix.Catrom;

namespace TalteLix.Tests
{
	// Paths of the build output and the sample catalogue, shared by the tests.
	static class Sample
	{
		public static readonly string BinFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
		public static readonly string Root = Path.GetFullPath(Path.Combine(BinFolder, ".."));
		public static readonly string Catalog = Path.Combine(Root, "stubs", "catalog");

		// Loads the sample the way the GUI does: catrom.xml from the current folder, the day files,
		// the map definition, the cut archive.
		public static CatRom Load()
		{
			Directory.SetCurrentDirectory(BinFolder);
			CatRom catrom = new CatRom();
			if (!catrom.Initialize("")) throw new InvalidOperationException(catrom.ErrorMessage);
			catrom.ActiveNo = catrom.GetArrayKey("87");
			CDRom rom = catrom.ActiveRom;
			rom.DataFolder = Catalog;
			string cdata = Path.Combine(Catalog, rom.Info.Path.CData);
			for (int i = 0; i < rom.Info.Schedule.Schedule.Count; i++)
			{
				if (!rom.Circle.ReadFromFile(Path.Combine(cdata, "C87ROM" + (i + 1) + ".TXT"), rom.Info))
					throw new InvalidOperationException("day file " + (i + 1));
			}
			rom.MapDefine.Initialize(Path.Combine(cdata, "C87MAP.TXT"), rom.Info);
			rom.SetMapRectangle();
			CatRomSetup.CheckArchiveFile(rom);
			return catrom;
		}

		public static string TempFile(string ext)
		{
			return Path.Combine(Path.GetTempPath(), "taltelix-test-" + Guid.NewGuid().ToString("N") + ext);
		}
	}
}
