/*
 * Wraps a ZIP file of cut images, each named after a page and cut number. Reading goes through
 * Open, then ReadFile using a ZipFile. Writing goes through WriteOpen, then WriteFile using a
 * FileStream and a ZipOutputStream. Close releases whichever of these are held, and it is called
 * by the finalizer. Failures are reported by a false or null return, with the reason left in
 * errmsg.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace TalteLix.Catrom
{
    public class CutArchive
    {
        private ZipFile m_zipFile;
        private FileStream m_fs;
        private ZipOutputStream m_zos;
        public string errmsg = "";
        public string fileName = "";

        public CutArchive()
        {
        }

        ~CutArchive()
        {
            Close();
        }
        /// <summary>
        /// Closes the output stream before the file stream beneath it. Whether or not closing
        /// throws, all three references are cleared, so the object can be reopened afterwards.
        /// </summary>
        public bool Close()
        {
            bool ret = true;
            errmsg = "";
            try
            {
                if (m_zos != null)
                {
                    m_zos.Close();
                }

                if (m_fs != null)
                {
                    m_fs.Close();
                }

                if (m_zipFile != null)
                {
                    m_zipFile.Close();
                }
            }
            catch
            {
                errmsg = "zip file stream close error";
                ret = false;
            }
            m_fs = null;
            m_zos = null;
            m_zipFile = null;
            return ret;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. Level 0 means entries are written without
        /// compression.
        /// </summary>
        public bool WriteOpen(string FileName)
        {
            Close();
            m_fs = null;
            m_zos = null;
            errmsg = "";
            // createzip
            try
            {
                m_fs = new FileStream(FileName, System.IO.FileMode.Create, FileAccess.Write, FileShare.Write);
            }
            catch
            {
                errmsg = "create error";
                return false;
            }

            try
            {
                m_zos = new ZipOutputStream(m_fs);
            }
            catch
            {
                errmsg = "ZipOutputStream error";
                return false;
            }

            m_zos.SetLevel(0);
            fileName = FileName;
            return true;
        }

        /// <summary>
        /// A missing file returns false with errmsg left empty, while a file that exists but cannot
        /// be opened as a ZIP sets "open error". A previously opened ZipFile is not closed first.
        /// </summary>
        public bool Open(string FileName)
        {
            errmsg = "";

            try
            {
                if (File.Exists(FileName))
                {
                    m_zipFile = new ZipFile(FileName);
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                errmsg = "open error";
                return false;
            }
            fileName = FileName;

            return true;
        }

        public bool WriteFile(short Page, sbyte Cut, byte[] buffer, string folder)
        {
            return WriteFile(GetFileName(Page, Cut), buffer, folder);
        }

        /// <summary>
        /// Needs a prior successful WriteOpen. The folder becomes the entry's path prefix, with "/"
        /// added when it is missing, so folder "cuts" and file "001203.PNG" give entry
        /// "cuts/001203.PNG".
        /// </summary>
        public bool WriteFile(string filename, byte[] buffer, string folder)
        {
            errmsg = "";
            if (m_fs == null || m_zos == null)
            {
                errmsg = "No Create Open error";
                return false;
            }
            long size = buffer.Length;

            // crc create
            ICSharpCode.SharpZipLib.Checksum.Crc32 crc32 = new ICSharpCode.SharpZipLib.Checksum.Crc32();

            string entryName;
            if (string.IsNullOrEmpty(folder) == true)
            {
                entryName  = filename;
            }
            else
            {
                entryName  = folder ;
                if (folder.Substring(folder.Length -1,1) != "/")
                {
                    entryName  =  entryName  +  "/" ;
                }
                entryName  =  entryName  +  filename;
            }
                
            ZipEntry entry = new ZipEntry(entryName);

            // The CRC and both sizes are set before the entry is written, because a stored entry
            // is not compressed and keeps its data at the original length.
            crc32.Reset();
            crc32.Update(buffer);
            entry.Crc = crc32.Value;
            entry.Size = size;
            entry.CompressedSize = size;
            entry.CompressionMethod = CompressionMethod.Stored;
            entry.DateTime = System.DateTime.Now;

            // zip write
            m_zos.PutNextEntry(entry);
            m_zos.Write(buffer, 0, (int)size);
            m_zos.CloseEntry();
            // Flushing after each entry pushes the data already written down to the file stream.
            m_zos.Flush();

            return true;
        }
        /// <summary>
        /// Copies the entry named by GetFileName into memory in 64 KiB chunks. The name must match
        /// exactly, since the lookup ignores no case. The returned stream's position is at its end,
        /// so a caller must seek to 0 before reading.
        /// </summary>
        public MemoryStream ReadFile(short Page, sbyte Cut)
        {
            errmsg = "";
            if (m_zipFile == null)
            {
                errmsg = "no open error";
                return null;
            }

            string FileName = GetFileName(Page, Cut);

            // get stream
            Stream strm;
            int pos;
            try
            {
                pos = m_zipFile.FindEntry(FileName, false);
                if (pos < 0)
                {
                    errmsg = "zip find error";
                    return null;
                }

                strm = m_zipFile.GetInputStream(pos);

            }
            catch
            {
                errmsg = "zip pos error";
                return null;
            }

            MemoryStream mem = new MemoryStream(65536);
            try
            {
                byte[] buf = new byte[65536];

                int count;
                while ((count = strm.Read(buf, 0, buf.Length)) > 0)
                {
                    mem.Write(buf, 0, count);
                }
            }
            catch
            {
                errmsg = "read error";
                strm.Close();
                return null;
            }

            strm.Close();

            return mem;
        }


        /// <summary>
        /// Page is padded to four digits and Cut to two, so Page 12 and Cut 3 give "001203.PNG".
        /// </summary>
        public static string GetFileName(short Page, sbyte Cut)
        {
            return Page.ToString("0000") + Cut.ToString("00") + ".PNG";
        }
    }
}
