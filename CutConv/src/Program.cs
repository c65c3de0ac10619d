/*
 * Converts the highest-numbered CUTnnn.DAT zip archive in the current directory into JPEG images.
 * Main reads optional quality and size arguments into static fields, then extructZip unpacks every
 * entry into a CUT subfolder while CompletedFile counts progress. SaveImage then resizes each
 * extracted PNG, writes it as a JPEG and deletes the PNG. quality must be set before the first
 * SaveImage call, because the encoder parameters are built once and reused.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace CutConv
{
	internal class Program
	{
		private static void Main(string[] args)
		{
			// カレントディレクトリ取得
			var cd = Path.GetFullPath(Environment.CurrentDirectory);
			// カットデータ対象ファイル取得
			var findFiles = Directory.GetFiles(cd, "CUT???.DAT");
			// Any CUT???.DAT match is enough to continue here; the file actually used is chosen
			// later.
			if (findFiles.Count() < 1)
			{
				writeLineAbort();
				return;
			}

			// 引数0
			if (args.Count() >= 1)
			{
				// ヘルプ
				if (args[0] == "-h" || args[0] == "-H" || args[0] == "-?")
				{
					writeLineAbort();
					return;
				}
				else if (args[0] == "/h" || args[0] == "/H" || args[0] == "/?")
				{
					writeLineAbort();
					return;
				}
				// TryParse writes straight into the static quality field, so with no argument it
				// stays at 50; for example "30" gives quality 30.
				if (!int.TryParse(args[0], out quality))
				{
					Console.WriteLine("引数エラー:圧縮率の指定が数値ではありません");
					return;
				}
				if (quality < 0 || quality > 100)
				{
					Console.WriteLine("引数エラー:圧縮率の範囲が無効です");
					return;
				}
			}
			// 引数1
			if (args.Count() >= 2)
			{
				// The size must be "WxH". "89x128" splits into two parts, while "89" or "89x128x1"
				// fail the length check.
				var szStr = args[1].Split('x');
				if (szStr.Length != 2)
				{
					Console.WriteLine("引数エラー:サイズの指定方法が不正です");
					return;
				}
				var width = 0;
				var height = 0;
				if (!int.TryParse(szStr[0], out width))
				{
					Console.WriteLine("引数エラー:サイズの幅が数値ではありません");
					return;
				}
				if (!int.TryParse(szStr[1], out height))
				{
					Console.WriteLine("引数エラー:サイズの高さが数値ではありません");
					return;
				}
				if (width <= 0 || width > 356)
				{
					Console.WriteLine("引数エラー:サイズの幅の範囲が無効です");
					return;
				}
				if (height <= 0 || height > 510)
				{
					Console.WriteLine("引数エラー:サイズの高さの範囲が無効です");
					return;
				}
				// Reached only when both dimensions are valid; otherwise sz keeps 178x255.
				sz.Width = width;
				sz.Height = height;
			}

			// カットデータ展開
			var cpzFilename = "";
			int i;
			// Scans downward so the highest-numbered existing file between CUT099.DAT and
			// CUT076.DAT wins; with CUT080 and CUT077 present, CUT080 is used.
			for (i=99; i>=76; i--)
			{
				cpzFilename = string.Format("CUT{0:d3}.DAT", i);
				if (File.Exists(Path.Combine(cd, cpzFilename)))
				{
					// 見つかったら抜ける
					break;
				}
			}
			// i ends at 75 only when no number matched, so a file outside that range that passed
			// the earlier glob still aborts here.
			if (i < 76)
			{
				writeLineAbort();
				return;
			}

			// フルパス化
			cpzFilename = Path.Combine(cd, cpzFilename);
			// 解凍後フォルダ
			var outF = Path.Combine(".", "CUT");
			// The relative target folder resolves against the current directory, the same place cd
			// points to.
			extructZip(cpzFilename, outF);

			// 展開後のPNGを探して処理する
			convertCount = 0;
			// Runs after extraction finishes; each PNG is deleted once its JPEG is written.
			foreach (var file in Directory.GetFiles(outF, "*.PNG"))
			{
				// ファイル毎に加工
				SaveImage(file);
				convertCount++;
				// Prints progress every 100 files; after 250 files, lines appear at 100 and 200.
				if (convertCount % 100 == 0) Console.WriteLine(convertCount + "ファイル Jpeg変換");
			}
			Console.WriteLine("全" + convertCount + "ファイル Jpeg変換");
		}

		/// <summary>
		/// Resets extractCount, extracts every entry with timestamps restored, then prints the
		/// total counted by CompletedFile.
		/// </summary>
		public static void extructZip(string zipfile, string targetDirectory)
		{
			// File filter ("" = every entry)
			string fileFilter = "";

			// 解凍時のイベント
			FastZipEvents ev = new FastZipEvents();
			// FastZip raises this after each extracted entry, which is the only place extractCount
			// grows.
			ev.CompletedFile = CompletedFile;

			// 解凍用クラスの生成
			FastZip fz = new FastZip(ev);
			fz.RestoreDateTimeOnExtract = true;

			// ZIPアーカイブの解凍処理
			extractCount = 0;
			// An empty file filter is passed, so every entry is extracted.
			fz.ExtractZip(zipfile, targetDirectory, fileFilter);
			Console.WriteLine("全" + extractCount + "ファイル展開");

			// メモリ開放
			ev = null;
			fz = null;
		}
		static int extractCount = 0;
		private static void CompletedFile(object sender, ICSharpCode.SharpZipLib.Core.ScanEventArgs e)
		{
			// 解凍したファイル件数のカウントアップ
			extractCount++;
			if (extractCount % 100 == 0) Console.WriteLine(extractCount + "ファイル展開");
		}

		/// <summary>
		/// Printed both for the help flags and when no usable input archive is found.
		/// </summary>
		public static void writeLineAbort()
		{
			Console.WriteLine(
@"CiPonカットアーカイブ変換
Usage: [圧縮率] [サイズ] 
圧縮率は0～100までの値で、数が少ないほど高圧縮低品質。指定無しでは50
サイズは 横x縦で指定、例として1/4サイズは89x128。 指定無しでは原寸の178x255
入力ファイルはカレントフォルダの CUTxxx.DAT が対象出力ファイルはカレントフォルダの CUT フォルダに出力される");
		}
		public static void SaveImage(string fileName)
		{
			var orgBmp = new Bitmap(fileName);
			// サイズが原寸では無い
			Bitmap outBmp;
			// A source already at sz is copied as is; otherwise the whole source is scaled into a
			// 24-bit bitmap of sz, for example 178x255 down to 89x128.
			if (sz.Width == orgBmp.Width && sz.Height == orgBmp.Height)
				outBmp = new Bitmap(orgBmp);
			else
			{
				outBmp = new Bitmap(sz.Width, sz.Height, PixelFormat.Format24bppRgb);
				var g = Graphics.FromImage(outBmp);
				g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				// 描画
				g.DrawImage(orgBmp,
					new Rectangle(0, 0, outBmp.Width, outBmp.Height),
					new Rectangle(0, 0, orgBmp.Width, orgBmp.Height),
					GraphicsUnit.Pixel
					);
				g.Dispose();
			}
			// 変換後は不要
			orgBmp.Dispose();

			// 保存するときの形式を指定する
			if (eps == null)
			{// 初回だけ作成
				// Built only on the first call, so later changes to quality have no effect; the
				// encoder and the extension are cached the same way just below.
				eps = new EncoderParameters(1);
				// 圧縮率(0～100)
				ep = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
				// EncoderParameterの配列に指定
				eps.Param[0] = ep;
			}
			// Jpeg形式
			if (ici == null)
				ici = GetEncoderInfo("image/jpeg");

			// 拡張子を取得する("".jpg")
			if (ext == "")
				ext = Path.GetExtension(ici.FilenameExtension.Split(';')[0]).ToLower();

			//拡張子をつける
			string outPutFileName = Path.ChangeExtension(fileName, ext);

			// ファイル書き出し
			outBmp.Save(outPutFileName, ici, eps);

			//リソースを解放する
			outBmp.Dispose();

			// PNG消す
			File.Delete(fileName);
		}

		// 指定されたタイプのイメージ エンコーダに関する情報を返す 
		static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			//GDI+ に組み込まれたイメージ エンコーダに関する情報をすべて取得 
			ImageCodecInfo[] encs = ImageCodecInfo.GetImageEncoders();

			//指定されたタイプを探す 
			foreach (ImageCodecInfo enc in encs)
			{
				// Exact, case-sensitive match; returns null if no encoder has that MIME type.
				if (enc.MimeType == mimeType)
					return enc;
			}
			return null;
		}
		static int convertCount = 0;
		static ImageCodecInfo ici = null;
		static EncoderParameters eps = null;
		static EncoderParameter ep = null;
		/// <summary>
		/// Empty means the extension has not been derived yet; SaveImage fills it from the
		/// encoder's first filename pattern, lowercased.
		/// </summary>
		static string ext = "";
		/// <summary>
		/// Defaults to 50; Main accepts only 0 to 100.
		/// </summary>
		static int quality = 50;
		/// <summary>
		/// Default output size; Main accepts widths from 1 to 356 and heights from 1 to 510.
		/// </summary>
		static Size sz = new Size(178, 255);
	}
}
