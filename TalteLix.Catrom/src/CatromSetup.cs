/*
 * Locates and loads catalogue data for one of the ROM definitions held by a CatRom, then offers
 * static helpers for archives, the recycle bin, shell opening and string conversion. Search looks
 * for a CDATA folder in the parent of the executable's folder, then on a ready CD-ROM drive with a
 * matching volume label, and returns that folder. Read takes such a folder through CDataSearch,
 * which produces a two-digit ROM number followed by the folder, then ReadCatromText and
 * ReadCatromTextFile load the circle text and the map definition. Only after all of that does Read
 * make the ROM active and set its map rectangle.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;

namespace TalteLix.Catrom
{
    public class CatRomSetup
    {
        /// <summary>
        /// Left null by the constructor when initialization fails, so Catrom can return null and
        /// every instance method then depends on a successful start.
        /// </summary>
        public CatRom catrom;
        public CatRom Catrom { get { return catrom; } }
        /// <summary>
        /// Copied onto the ROM's Circle just before its text is read, so it must be set before Read
        /// is called to have any effect.
        /// </summary>
        public bool ConvertUnicodeChar = true;

        public CatRomSetup()
        {
            catrom = new CatRom();
            if (!catrom.Initialize(""))
            {
                MessageBox.Show(catrom.ErrorMessage, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                catrom = null;
            }
        }

        /// <summary>
        /// Returns the two-digit ROM number from the first CDATA file matching C??ROM?.TXT,
        /// followed by fpath. For example, C85ROM1.TXT under D:\data gives "85D:\data". It returns
        /// "" when there is no CDATA folder, no match, an I/O error, a non-numeric number, or a
        /// number outside the first-to-last range of catrom.Roms.
        /// </summary>
        string CDataSearch(string fpath)
        {
            string[] files;
            try
            {
                if (Directory.Exists(Path.Combine(fpath, "CDATA")) == false)
                {
                    return "";
                }
                else
                {
                    files = Directory.GetFiles(Path.Combine(fpath, "CDATA"), "C??ROM?.TXT");
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(fpath + " アクセス時にエラーが発生しました\n\n" + e.Message, "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }

            if (files.Length == 0) return "";

            int no = 0;
            string name = Path.GetFileName(files[0]);

            if (name.Length < 2) return "";
            if (!int.TryParse(name.Substring(1, 2), out no)) return "";

            // Only the first and last entries of Roms are compared, so any number between them
            // counts as covered.
            if (no >= catrom.Roms[0].Info.No && no <= catrom.Roms[catrom.Roms.Length - 1].Info.No)
            {
                return name.Substring(1, 2) + fpath;
            }
            else
            {
                MessageBox.Show("このデータに対応した定義情報がありません\n最新の定義ファイル(catrom.xml)を入手してください", "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return "";
        }

        /// <summary>
        /// Reads circle text from the UData or CData subfolder of the ROM's DataFolder. A single
        /// C{No}ROM.TXT is preferred. Otherwise one file per schedule entry is required, so No 85
        /// with three schedule entries needs C85ROM1.TXT to C85ROM3.TXT. Any missing or unreadable
        /// file stops the read and returns false after a message.
        /// </summary>
        bool ReadCatromTextFile(int no, bool unicodeText)
        {
            string path = catrom.Roms[no].DataFolder;
            string filepath;

            if (unicodeText)
            {
                path = Path.Combine(path, catrom.Roms[no].Info.Path.UData);
            }
            else
            {
                path = Path.Combine(path, catrom.Roms[no].Info.Path.CData);
            }

            catrom.Roms[no].Circle.ConvertUnicodeChar = ConvertUnicodeChar;
            // Info.No is joined without padding, so the file name uses the number exactly as it
            // prints.
            filepath = Path.Combine(path, "C" + catrom.Roms[no].Info.No + "ROM.TXT");
            if (File.Exists(filepath))
            {
                if (!catrom.Roms[no].Circle.ReadFromFile(filepath, catrom.Roms[no].Info))
                {
                    MessageBox.Show(filepath + "の読み込みが失敗しました", "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                for (int i = 0; i < catrom.Roms[no].Info.Schedule.Schedule.Count; i++)
                {
                    filepath = Path.Combine(path, "C" + catrom.Roms[no].Info.No + "ROM" + (i + 1) + ".TXT");
                    if (File.Exists(filepath))
                    {
                        if (!catrom.Roms[no].Circle.ReadFromFile(filepath, catrom.Roms[no].Info))
                        {
                            MessageBox.Show(filepath + "の読み込みが失敗しました", "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(filepath + "が見つかりません", "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// param is the string from CDataSearch: the first two characters are the ROM number,
        /// turned into an index of Roms, and the rest is the folder.
        /// </summary>
        bool ReadCatromText(string param, bool unicodeText)
        {
            int no = catrom.GetArrayKey(param.Substring(0, 2));
            string path = param.Substring(2);

            // A trailing separator is added before the folder goes through
            // CatRom.GetDirectoryName.
            if (path.Substring(path.Length - 1) != Path.DirectorySeparatorChar.ToString())
            {
                path = path + Path.DirectorySeparatorChar;
            }
            catrom.Roms[no].DataFolder = CatRom.GetDirectoryName(path);

            if (ReadCatromTextFile(no, unicodeText) == false) return false;

            // The map file is always taken from the CData folder, even when the circle text came
            // from UData.
            string cdataPath = Path.Combine(catrom.Roms[no].DataFolder, catrom.Roms[no].Info.Path.CData);
            string cmapfilepath = Path.Combine(cdataPath, "C" + catrom.Roms[no].Info.No + "MAP.TXT");
            catrom.Roms[no].MapDefine.Initialize(cmapfilepath, catrom.Roms[no].Info);
            return true;
        }

        /// <summary>
        /// Length above 2 means CDataSearch found a number and a folder follows it; an empty result
        /// skips reading entirely.
        /// </summary>
        public bool Read(string fpath, bool unicodeText)
        {
            string param = CDataSearch(fpath);
            if (param.Length > 2 && ReadCatromText(param, unicodeText))
            {
                catrom.ActiveNo = catrom.GetArrayKey(param.Substring(0, 2));
                catrom.ActiveRom.SetMapRectangle();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the two-digit number plus the drive root for the first ready CD-ROM whose label
        /// starts with "CCC" followed by two digits, such as "85E:\" for label CCC85. A number
        /// outside the Roms range shows a message and the loop moves on to the next drive.
        /// </summary>
        string CDRomSearch()
        {
            DriveInfo[] drives = DriveInfo.GetDrives();

            foreach (var drive in drives)
            {
                if (drive.DriveType == DriveType.CDRom && drive.IsReady)
                {
                    if (drive.VolumeLabel.Length >= 5 && drive.VolumeLabel.Substring(0, 3) == "CCC")
                    {
                        string name = drive.VolumeLabel.Substring(3, 2);
                        int no = 0;
                        if (int.TryParse(name, out no))
                        {
                            if (no >= catrom.Roms[0].Info.No && no <= catrom.Roms[catrom.Roms.Length - 1].Info.No)
                            {
                                return name + drive.Name;
                            }
                            else
                            {
                                MessageBox.Show("このCD-ROMに対応した定義情報がありません\n最新の定義ファイル(catrom.xml)を入手してください", "情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the folder to pass to Read, or "" when none is found. The folder holding the
        /// executable's folder is tried first, then a CD-ROM drive, which must also contain a valid
        /// CDATA folder.
        /// </summary>
        public string Search()
        {
            string fpath = CatRom.GetDirectoryName(Application.ExecutablePath);
            fpath = Path.GetFullPath(fpath + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar);
            if (!string.IsNullOrEmpty(CDataSearch(fpath)))
            {
                return fpath;
            }
            else
            {
                string path = CDRomSearch();
                if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(CDataSearch(path.Substring(2))))
                {
                    // Drops the two-digit number so that only the drive root is returned.
                    return path.Substring(2);
                }
            }
            return "";
        }

        /// <summary>
        /// Attaches a CutArchive to cdrom when its ZipFilename can be opened, but only if an
        /// archive path is defined. The folders are searched from the executable's own folder
        /// upward through each parent, the root included. The loop ends once a folder equals its
        /// own parent. Only after that does it fall back to the Archive folder under DataFolder.
        /// </summary>
        public static bool CheckArchiveFile(CDRom cdrom)
        {
            if (string.IsNullOrEmpty(cdrom.Info.Path.Archive))
            {
                return false;
            }

            CutArchive archive = new CutArchive();
            string searchAppFpath = Application.ExecutablePath;
            while (searchAppFpath != Path.GetFullPath(searchAppFpath + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar))
            {
                searchAppFpath = Path.GetFullPath(searchAppFpath + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar);
                string archiveFilepath = Path.Combine(searchAppFpath, cdrom.ZipFilename);
                if (archive.Open(archiveFilepath))
                {
                    cdrom.CutArchive = archive;
                    return true;
                }
            }

            string archiveFolder = Path.Combine(cdrom.DataFolder, cdrom.Info.Path.Archive);
            string archivePath = Path.Combine(archiveFolder, cdrom.ZipFilename);
            if (!archive.Open(archivePath)) return false;
            cdrom.CutArchive = archive;
            return true;
        }

        /// <summary>
        /// Sends a file or a whole folder to the recycle bin and does nothing when the path is
        /// neither. Only IOException is caught and shown; other exceptions reach the caller.
        /// </summary>
        public static void goTrashbox(string deleteFilename)
        {
            try
            {
                if (File.Exists(deleteFilename))
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(deleteFilename, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                }
                else if (Directory.Exists(deleteFilename))
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(deleteFilename, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(deleteFilename + ")のごみ箱移動が失敗 : " + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a document or an address with the system's program for it. Mono on Linux opens
        /// neither by itself, so xdg-open does there.
        /// </summary>
        public static System.Diagnostics.Process ShellOpen(string target)
        {
            if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
                return System.Diagnostics.Process.Start("xdg-open", "\"" + target + "\"");
            return System.Diagnostics.Process.Start(target);
        }

        public static string StrConv(string convstring, VbStrConv convFlags)
        {
            // Locale id 0 is passed, so the conversion uses the default locale.
            // Widening first: Mono turns half-width katakana into full-width katakana, not
            // hiragana, when Wide and Hiragana are asked for together.
            if ((convFlags & VbStrConv.Wide) != 0)
                convstring = Strings.StrConv(convstring, VbStrConv.Wide, 0);
            return Strings.StrConv(convstring, convFlags, 0);
        }
    }
}
