/*
 * Applies a numbered update archive to the circle records held by a CDRom. The archive name comes
 * from cdrom.Info.No and is looked for beside execfile when that is set. dataUpdate opens the
 * archive through getUpdateZip, which calls ReadFile to copy the UPDATE.TXT entry into memory and
 * then decodes it from Shift_JIS. Each tab-separated line whose first field maps through
 * UpdateId2Id to a circle index overwrites any non-blank field that differs, and stores the set of
 * changed fields, negated, in update. Reading the entry also sets UpdateDateTime to the entry's
 * timestamp.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
namespace TalteLix.Catrom
{
	public class CatromUpdate
	{
		private CDRom	cdrom = null;
		private string	execfile = null;

		public CDRom Cdrom
		{
			get{return cdrom;}
			set{cdrom=value;}
		}

		public string	Execfile
		{
			get{return execfile;}
			set{execfile=value;}
		}

		// 更新ファイルの日付
		public DateTime UpdateDateTime
		{
			get{return updateDateTime;}
			set{updateDateTime=value;}
		}
		private DateTime updateDateTime	= DateTime.MinValue;

		public CatromUpdate( CDRom rom ){
			cdrom = rom;
		}

		// 更新ファイルの取得
		//
		public string getUpdateFile(){
			// For No = 7 this gives "CM007SJIS.ZIP", since the format pads the number to three
			// digits.
			return string.Format( "CM{0:000}SJIS.ZIP", cdrom.Info.No );
		}

		public string getLocalFile(){
			if( execfile == null ){
				return getUpdateFile();
			}
			// Only the directory part of execfile is used. When execfile is null, the bare name is
			// resolved against the current working directory.
			return Path.Combine( Path.GetDirectoryName( execfile ), getUpdateFile() );
		}

		/// <summary>
		/// Returns "" on success and a message string on failure, so callers tell the two cases
		/// apart by whether the result is empty.
		/// </summary>
		public string dataUpdate(){
			string updateText="";
			string zipfile = getLocalFile();
			if( !File.Exists(zipfile) ){
				return "ZIPファイルがありません";
			}

			// 中身
			if( !getUpdateZip( zipfile, ref updateText ) ){
				return "ZIPファイルが壊れています";
			}
			if( updateText.Trim().Length < 1 ){
				return "更新ファイルの中身がありません";
			}
			string[] lines = updateText.Split( '\n' );
			if( lines.Length < 1 ){
				return "更新ファイルの中身がありません";
			}
			foreach( string line in lines ){
				if( line == "" ){
					continue;
				}
				string[] fields = line.Split( '\t' );
				// Fields up to index 17 are read below, so shorter lines are skipped rather than
				// risk an index error.
				if( fields.Length < 18 ){
					continue;
				}
				int upid;
				if( int.TryParse( fields[0], out upid ) ){
				//ここから先はIDチェックOK
					int id = cdrom.UpdateId2Id( upid );
					// A negative index means no matching circle, and the line is ignored.
					if( id >= 0 ){
						int upDiff = 0;
						//PenName
						if( fields[10].Trim()!="" && cdrom.Circle[id].PenName!=fields[10] ){
							cdrom.Circle[id].PenName = fields[10];
							upDiff |= 1024;
						}
						//BookName
						if( fields[11].Trim()!="" && cdrom.Circle[id].BookName!=fields[11] ){
							cdrom.Circle[id].BookName = fields[11];
							upDiff |= 2048;
						}
						//HP
						if( fields[12].Trim()!="" && cdrom.Circle[id].Url!=fields[12] ){
							cdrom.Circle[id].Url = fields[12];
							upDiff |= 4096;
						}
						//Mail
						if( fields[13].Trim()!="" && cdrom.Circle[id].MailAddr!=fields[13] ){
							cdrom.Circle[id].MailAddr = fields[13];
							upDiff |= 8192;
						}
						//Description2
						if( fields[15].Trim() != "" ){
							if( cdrom.Circle[id].Description2=="" ||
								cdrom.Circle[id].Description2!=fields[15] ){
								cdrom.Circle[id].Description2 = fields[15];
								upDiff |= 32768;
							}
						}
						//Circlems
						if( fields[16].Trim()!="" && cdrom.Circle[id].CirclemsUrl!=fields[16] ){
							cdrom.Circle[id].CirclemsUrl = fields[16];
							upDiff |= 65536;
						}
						//RssURL
						if( fields[17].Trim()!="" && cdrom.Circle[id].RssUrl!=fields[17] ){
							cdrom.Circle[id].RssUrl = fields[17];
							upDiff |= 131072;
						}

						// A nonzero set is stored negated. For example, if PenName and Url change,
						// 1024|4096 = 5120 is stored as -5120. An unchanged circle gets 0, which
						// overwrites any earlier value.
						if( upDiff != 0 ){
							upDiff *= -1;
						}
						cdrom.Circle[id].update = upDiff;
					}
				}
			}
			return "";
		}

		/// <summary>
		/// zipを扱う
		/// </summary>
		private bool getUpdateZip( string filename, ref string rbuf ){
			// ZIP読み込み
			if( !File.Exists(filename) ){
				return false;
			}

			ZipFile zipf;
			try{
				zipf = new ZipFile(filename);

			}
			catch( Exception ){
				return false;
			}

			// ReadFile writes the entry timestamp into updateDateTime by ref, which is how
			// UpdateDateTime gets set. The archive can be closed straight away because the data is
			// already in memory.
			MemoryStream strm = ReadFile( zipf, "UPDATE.TXT", ref updateDateTime );
			zipf.Close();
			if( strm == null ){
				return false;
			}

			byte[] readBytes = new byte[ strm.Length ];
			try{
				// ReadFile leaves the position at the end of the stream, so it must be rewound
				// before reading.
				strm.Position = 0;
				strm.Read( readBytes, 0, readBytes.Length );
			}
			catch( System.IO.IOException ){
				return false;
			}
			strm.Dispose();

			// 文字コード変換
 			System.Text.Decoder dcd = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetDecoder();
			bool completed = true;
			int bytesUsed;
			int charsUsed	= 0;
			// Shift_JIS produces at most one char per byte, so twice the byte count is always
			// enough room. Passing flush=true decodes the whole buffer in a single call.
			char[] data = new char[ readBytes.Length * 2 ];
			dcd.Convert( readBytes, 0, readBytes.Length, data, 0, data.Length, true, out bytesUsed, out charsUsed, out completed );
			rbuf = new string(data, 0, charsUsed);

			return true;
		}

		/// <summary>
		/// Returns null when the zip is null, the entry is absent, or any step throws. On success
		/// the caller owns the returned stream.
		/// </summary>
		public MemoryStream ReadFile(ZipFile zipFile, string innerFilename, ref DateTime createDateTime )
		{
			if( zipFile == null ){
				return null;
			}

			Stream stream;
			ZipEntry entry;
			int index;

			try{

				// エントリの存在チェック
				index = zipFile.FindEntry( innerFilename, false );
				// The lookup is case-sensitive because ignoreCase is false, so the entry name must
				// match exactly.
				if( index < 0 ){
					return null;
				}

				// 書庫内のファイルの取得
				entry	= zipFile.GetEntry( innerFilename );
				createDateTime = entry.DateTime;
				stream	= zipFile.GetInputStream( index );

			}
			catch{
				return null;
			}

			// 展開
			MemoryStream strm = new MemoryStream(65536);

			try{
				byte[] readBytes = new byte[65536];
				// Copies the entry in 64 KB chunks until Read returns 0.
				while (true){
					int	len = stream.Read( readBytes, 0, readBytes.Length );
					if( len <= 0 ){
						break;
					}
					strm.Write( readBytes, 0, len );
				}
			}
			catch{
				stream.Close();
				return null;
			}

			stream.Close();

			return strm;
		}

	}
}
