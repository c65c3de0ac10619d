/*
 * Supplies circle cut images through a cache of bitmaps keyed by ROM number and circle id. On a
 * miss, the cut is read as a single image from the ROM's cut archive, or clipped out of a whole
 * page image, after which the page's cuts that belong to circles are cached. The cache is a list
 * kept newest first and trimmed from its end, and lookups go through a predicate that reads two
 * fields set just before each search. GetBitmapImage with a check list draws a placeholder when no
 * cut is found and a check-colour tint over the cut. Static helpers turn 24-bit bitmaps into RGB,
 * grayscale or packed 4-bit byte arrays, or into a 4-bit indexed bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace TalteLix.Catrom
{
    /// <summary>
    /// サークルごとのイメージ取得クラス
    /// </summary>
    public class CircleImage
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="catrom">親のCatromクラスをセット</param>
        public CircleImage(CatRom catrom)
        {
            m_catrom = catrom;
            // The eviction threshold is 360, the same value the other constructor gives for a
            // cacheSize of 10 (36 × 10).
            m_CacheSize = 360;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="catrom">親のCatromクラスをセット</param>
        /// <param name="cacheSize">キャッシュ数cacheSize枚×サークル数やや多め</param>
        public CircleImage(CatRom catrom, int cacheSize)
        {
            m_catrom = catrom;
            // The count is scaled by 36, so a cacheSize of 5 gives a threshold of 180 cached cuts;
            // zero or a negative value makes CacheItemAdd trim the list back to a single entry on
            // each add.
            m_CacheSize = 36 * cacheSize;
        }

        /// <summary>
        /// 親のCatromクラスプロパティ
        /// </summary>
        public CatRom Catrom
        {
            get
            {
                return m_catrom;
            }
        }

        /// <summary>
        /// サークルのイメージをビットマップで取得
        /// </summary>
        /// <param name="no">ロム番号</param>
        /// <param name="id">登録番号</param>
        /// <returns>サークルイメージのビットマップ</returns>
        public Bitmap GetBitmapImage(int no, int id, CheckList checkList)
        {
            // Passing no Graphics makes the returned copy a plain 24-bit RGB bitmap.
            return GetBitmapImage(no, id, checkList, null);
        }

        /// <summary>
        /// サークルのイメージをビットマップで取得
        /// </summary>
        /// <param name="no">ロム番号</param>
        /// <param name="id">登録番号</param>
        /// <param name="grph">Graphics</param>
        /// <returns>サークルイメージのビットマップ</returns>
        public Bitmap GetBitmapImage(int no, int id, CheckList checkList, Graphics grph)
        {
            Bitmap bmp = null;
            Bitmap ret;
            Graphics g;
            SolidBrush brs;
            string txt;
            Font fnt;
            int offsetX;
            int offsetY;
            Point pos = new Point();
            SizeF measure;

            // A cut is only looked up when the circle has both a page and a cut position; the test
            // reads the active ROM's circle table, while the lookup itself uses no.
            if (this.Catrom.ActiveRom.Circle[id].PageNo > 0 && this.Catrom.ActiveRom.Circle[id].CutIndex > 0)
            {
                bmp = GetBitmapImage(no, id);
            }

            if (bmp == null)
            {
                // Reaching here with a page and cut set means the image could not be loaded, which
                // is drawn gray; a circle without them gets the white variant.
                if (this.Catrom.ActiveRom.Circle[id].PageNo > 0 && this.Catrom.ActiveRom.Circle[id].CutIndex > 0)
                {
                    txt = "カット不明";
                    brs = new SolidBrush(Color.Gray); // カット不明ブラシ
                }
                else
                {
                    txt = "イメージ無し";
                    brs = new SolidBrush(Color.White); // イメージ無しブラシ
                }
                // The placeholder takes the active ROM's cut size and is first filled black.
                bmp = new Bitmap((Catrom.ActiveRom.Info.Cut.CutSize.Width), (Catrom.ActiveRom.Info.Cut.CutSize.Height));
                // イメージなしビットマップを書く
                g = Graphics.FromImage(bmp);
                fnt = new Font("ＭＳ ゴシック", 12);
                g.FillRectangle(new SolidBrush(Color.Black), 0, 0, bmp.Width, bmp.Height); // ブラックブラシ
                offsetX = Catrom.ActiveRom.Info.Cut.FrameSize.Width;
                offsetY = Catrom.ActiveRom.Info.Cut.FrameSize.Height;
                // The inner rectangle is inset by the frame size on each side: a 200×280 cut with
                // a 2×2 frame gets a 196×276 fill starting at (2,2), leaving a black border.
                g.FillRectangle(brs, offsetX, offsetY, (bmp.Width - offsetX * 2), (bmp.Height - offsetY * 2));
                brs.Dispose();
                brs = new SolidBrush(Color.Black); // イメージ無しは黒文字
                // Text is centred by starting at the midpoint and stepping back half the measured
                // string size: a 200×280 bitmap and a 96×16 string give (100−48, 140−8) = (52,
                // 132).
                pos.X = (int)(bmp.Width / 2.0);
                pos.Y = (int)(bmp.Height / 2.0);
                measure = g.MeasureString(txt, fnt);
                pos.X -= (int)(measure.Width / 2.0);
                pos.Y -= (int)(measure.Height / 2.0);
                g.DrawString(txt, fnt, brs, pos);
                brs.Dispose();
                g.Dispose();
            }

            // 色付けのためにビットマップを作り直す
            if (grph == null)
            {
                // The image is redrawn into a new bitmap so the tint can be painted without
                // altering the cached cut, which the cache still owns; with a Graphics the copy
                // takes that device's resolution.
                ret = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb);
            }
            else
            {
                ret = new Bitmap(bmp.Width, bmp.Height, grph);
            }
            g = Graphics.FromImage(ret);
            g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
            // The tint is applied only when the circle has a positive check colour, a check list
            // is given and that list holds at least nine colours; otherwise the plain copy is
            // returned.
            if (m_catrom.ActiveRom.Circle[id].CheckColor <= 0)
            {
                return ret;
            }
            if(checkList == null)
            {
                return ret;
            }
            if(checkList.Color.Count < 9)
            {
                return ret;
            }

            Bitmap titleBmp;
            if (grph == null)
            {
                // The title area is a square whose side is the title height, taken from the
                // top-left corner of the cut.
                titleBmp = new Bitmap(m_catrom.ActiveRom.Info.Cut.TitleSize.Height, m_catrom.ActiveRom.Info.Cut.TitleSize.Height, PixelFormat.Format24bppRgb);
            }
            else
            {
                titleBmp = new Bitmap(m_catrom.ActiveRom.Info.Cut.TitleSize.Height, m_catrom.ActiveRom.Info.Cut.TitleSize.Height, grph);
            }
            g = Graphics.FromImage(titleBmp);
            // The square is copied from the source image rather than the copy, so the original
            // title pixels feed the colour-key pass.
            g.DrawImage(bmp, new Rectangle(0, 0, titleBmp.Width, titleBmp.Height), new Rectangle(0, 0, titleBmp.Width, titleBmp.Height), GraphicsUnit.Pixel);

            g = Graphics.FromImage(ret);
            // CheckColor is 1-based, so a value of 3 picks checkList.Color[2]; the stored colour's
            // alpha is replaced by 255 so the fill is opaque.
            brs = new SolidBrush(Color.FromArgb(255, Color.FromArgb(checkList.Color[(m_catrom.ActiveRom.Circle[id].CheckColor - 1)].Color)));
            g.FillRectangle(brs, 0, 0, titleBmp.Width, titleBmp.Height);
            ImageAttributes attr = new ImageAttributes();
            // Pixels whose red, green and blue all lie between 127 and 255 become transparent when
            // the title square is drawn back, so light pixels show the check colour underneath
            // while darker ones, such as text, keep their own colour.
            attr.SetColorKey(Color.FromArgb(127, 127, 127), Color.FromArgb(255, 255, 255));
            g.DrawImage(titleBmp, new Rectangle(0, 0, titleBmp.Width, titleBmp.Height),
                                                0, 0, titleBmp.Width, titleBmp.Height, GraphicsUnit.Pixel, attr);
            g.Dispose();
            brs.Dispose();
            titleBmp.Dispose();

            return ret;
        }

        /// <summary>
        /// サークルのイメージをビットマップで取得
        /// </summary>
        /// <param name="no">ロム番号</param>
        /// <param name="id">登録番号</param>
        /// <returns>サークルイメージのビットマップ</returns>
        public Bitmap GetBitmapImage(int no, int id)
        {
            // A cache hit returns at once and leaves the entry's position in the list unchanged.
            Bitmap bmp = FindCut(no, id);
            if (bmp != null)
            {
                return bmp;
            }
            // Loading caches the requested cut and, when it is clipped from a page, the other cuts
            // of that page too; a circle with no page caches nothing, so the second lookup returns
            // null.
            GetImage(no, id);
            bmp = FindCut(no, id);
            if (bmp == null)
            {
                return null;
            }
            // FindItemSub reads these fields, so they are set before Find. When a whole page was
            // clipped, its cuts were inserted one by one at the front, so the requested cut may
            // sit behind later ones; it is moved to index 0, farthest from eviction.
            m_find_id = id; m_find_no = no;
            c_CutCacheBitmap item = m_CutCacheBitmap.Find(FindItemSub);
            if (m_CutCacheBitmap.IndexOf(item) != 0)
            {
                m_CutCacheBitmap.Remove(item);
                m_CutCacheBitmap.Insert(0, item);
            }
            return bmp;
        }

        /// <summary>
        /// ページを展開
        /// </summary>
        /// <param name="no">ロム番号</param>
        /// <param name="page">ページ番号</param>
        /// <returns>ページのビットマップ</returns>
        public Bitmap ReadPageBitmap(int no, int page)
        {
            string folderPath;
            string path;

            // A PNG folder takes priority: when PData is set, pages are read as PNG files from it,
            // otherwise as JPG files from the JData folder, both under the ROM's data folder.
            if (Catrom.Roms[no].Info.Path.PData != null)
            {
                folderPath = Path.Combine(Catrom.Roms[no].DataFolder, Catrom.Roms[no].Info.Path.PData);
            }
            else
            {
                folderPath = Path.Combine(Catrom.Roms[no].DataFolder, Catrom.Roms[no].Info.Path.JData);
            }

            if (Catrom.Roms[no].Info.Path.PData != null)
            {
                // Page numbers are zero-padded to four digits, so page 7 becomes 0007.PNG.
                path = Path.Combine(folderPath, page.ToString("0000") + ".PNG");
            }
            else
            {
                path = Path.Combine(folderPath, page.ToString("0000") + ".JPG");
            }

            Bitmap bmp = null;
            try
            {
                // A Bitmap created from a file keeps that file open until the bitmap is disposed,
                // which ClipPageBitmapToCut does right after clipping.
                bmp = new Bitmap(path);
            }
            catch
            {
                // 読み込めなかったらイメージ無しビットマップを作る
                int x, y;
                Graphics g;
                Font fnt;
                SolidBrush brs;
                string txt;
                SizeF measure;
                Point pos = new Point();

                // Any exception while loading yields a white placeholder page of fixed size, with
                // the text drawn at the centre of each cell of a 6 × 6 grid.
                bmp = new Bitmap(1096, 1600, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                g = Graphics.FromImage(bmp);
                fnt = new Font("ＭＳ ゴシック", 12);
                brs = new SolidBrush(Color.White); // 白ブラシ
                g.FillRectangle(brs, 0, 0, bmp.Width, bmp.Height);
                brs.Dispose();
                brs = new SolidBrush(Color.Black); // イメージ無しは黒文字
                txt = "イメージ無し";
                measure = g.MeasureString(txt, fnt);
                for (y = 0; y < 6; y++)
                {
                    for (x = 0; x < 6; x++)
                    {
                        // Each label is centred on a cut laid out from the active ROM's cut size,
                        // position and offset: a cut width of 200, a Pos.X of 40 and an Offset.X
                        // of 0 give 200·2 + 100 + 40 = 540 for column 2, minus half the text
                        // width.
                        pos.X = Catrom.ActiveRom.Info.Cut.CutSize.Width;
                        pos.X = pos.X * x + (int)(pos.X / 2.0);
                        pos.X += Catrom.ActiveRom.Info.Cut.Pos.X;
                        pos.X += Catrom.ActiveRom.Info.Cut.Offset.X;
                        pos.X -= (int)(measure.Width / 2.0);
                        pos.Y = Catrom.ActiveRom.Info.Cut.CutSize.Height;
                        pos.Y = pos.Y * y + (int)(pos.Y / 2.0);
                        pos.Y += Catrom.ActiveRom.Info.Cut.Pos.Y;
                        pos.Y += Catrom.ActiveRom.Info.Cut.Offset.Y;
                        pos.Y -= (int)(measure.Height / 2.0);
                        g.DrawString(txt, fnt, brs, pos);
                    }
                }
                brs.Dispose();
                g.Dispose();
            }

            return bmp;
        }

        /// <summary>
        /// パレットから近似色を探す
        /// </summary>
        /// <param name="pal">パレット配列</param>
        /// <returns>近似色インデックス</returns>
        public static int GetPaletteIndex(uint[] pal, byte r, byte g, byte b)
        {
            int i;
            uint c;
            // The colour is packed as 0xAARRGGBB with alpha forced to 255, so (255, 0, 0) becomes
            // 0xFFFF0000; a slot with zero alpha counts as free.
            c = ((uint)(r * 65536 + g * 256 + b)) | 0xFF000000;
            for (i = 0; i < pal.Length; i++)
            {
                if (pal[i] == c)
                    return i;
            }
            // With no exact match, the first free slot is claimed by writing the colour into the
            // caller's array, which is how the palette fills up across calls.
            for (i = 0; i < pal.Length; i++)
            {
                if ((pal[i] & 0xFF000000) == 0)
                {
                    pal[i] = c;
                    return i;
                }
            }
            // When every slot is used, the nearest colour in the palette is taken.
            int n = 0;
            int dmin = int.MaxValue;
            for (i = 0; i < pal.Length; i++)
            {
                int dr = (int)((pal[i] >> 16) & 0xFF) - r;
                int dg = (int)((pal[i] >> 8) & 0xFF) - g;
                int db = (int)(pal[i] & 0xFF) - b;
                int d = dr * dr + dg * dg + db * db;
                // Distance is the squared RGB difference, and the strict comparison keeps the
                // lowest index on ties.
                if (d < dmin)
                {
                    dmin = d;
                    n = i;
                }
            }
            return n;
        }

        /// <summary>
        /// Format24bppRgb形式のビットマップをbyte配列に変換
        /// </summary>
        /// <param name="src">ビットマップデータ</param>
        /// <returns>byte配列</returns>
        public static byte[] GetBytes(Bitmap src)
        {
            byte[] ret = null;
            if (src == null)
            {
                return ret;
            }
            int width;
            int height;
            Rectangle rect;
            int y;
            int x;
            BitmapData srcData;
            IntPtr srcPtr;
            int widthByte;
            int widthOffset;
            byte[] srcArray;
            int p;
            int q;

            width = src.Width;
            height = src.Height;
            rect = new Rectangle(0, 0, src.Width, src.Height);
            srcData = src.LockBits(rect, ImageLockMode.ReadOnly, src.PixelFormat);
            srcPtr = srcData.Scan0;
            // The source must be Format24bppRgb, because rows are taken as width × 3 bytes padded
            // up to a multiple of four: a width of 5 gives 15 data bytes, a 16-byte row and one
            // padding byte skipped per row.
            widthByte = (((((src.Width * 3) + 3) / 4)) * 4);
            widthOffset = widthByte - (src.Width * 3);
            srcArray = new byte[widthByte * src.Height];
            // The result has no row padding and holds R, G, B per pixel, reversed from the B, G, R
            // order in memory, so its length is width × height × 3.
            ret = new byte[width * height * 3];
            Marshal.Copy(srcPtr, srcArray, 0, widthByte * src.Height);
            p = 0; q = 0;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    ret[q++] = srcArray[p + 2];
                    ret[q++] = srcArray[p + 1];
                    ret[q++] = srcArray[p + 0];
                    p += 3;
                }
                p += widthOffset;
            }
            src.UnlockBits(srcData);
            return ret;
        }

        /// <summary>
        /// Format24bppRgb形式のビットマップをbyte配列に変換
        /// </summary>
        /// <param name="src">ビットマップデータ</param>
        /// <returns>byte配列</returns>
        public static byte[] GetGrayBytes(Bitmap src)
        {
            byte[] ret = null;
            if (src == null)
            {
                return ret;
            }
            int width;
            int height;
            Rectangle rect;
            int y;
            int x;
            BitmapData srcData;
            IntPtr srcPtr;
            int widthByte;
            int widthOffset;
            byte[] srcArray;
            int p;
            int q;

            width = src.Width;
            height = src.Height;
            rect = new Rectangle(0, 0, src.Width, src.Height);
            srcData = src.LockBits(rect, ImageLockMode.ReadOnly, src.PixelFormat);
            srcPtr = srcData.Scan0;
            widthByte = ((src.Width * 3 + 3) / 4) * 4;
            widthOffset = widthByte - (src.Width * 3);
            srcArray = new byte[widthByte * src.Height];
            // One byte per pixel with no row padding; for example R 100, G 200, B 50 gives 29.891
            // + 117.322 + 5.724 = 152.937, stored as 152.
            ret = new byte[width * height];
            Marshal.Copy(srcPtr, srcArray, 0, widthByte * src.Height);
            p = 0; q = 0;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    // The bytes are B,G,R in memory, so the red weight goes to the third byte;
                    // the result is truncated to a byte.
                    ret[q++] = (byte)(
                                    0.29891F * srcArray[p + 2] +
                                    0.58661F * srcArray[p + 1] +
                                    0.11448F * srcArray[p + 0]
                                    );
                    p += 3;
                }
                p += widthOffset;
            }
            src.UnlockBits(srcData);
            return ret;
        }

        /// <summary>
        /// Format24bppRgb形式のビットマップをbyte配列に変換
        /// </summary>
        /// <param name="src">ビットマップデータ</param>
        /// <returns>byte配列</returns>
        public static byte[] GetGrayBytes4(Bitmap src)
        {
            byte[] ret = null;
            if (src == null)
            {
                return ret;
            }

            int width;
            int height;
            Rectangle rect;
            int y;
            int x;
            BitmapData srcData;
            IntPtr srcPtr;
            int widthByte;
            int widthOffset;
            byte[] srcArray;
            int p;
            int q;
            int v;
            int lowNibble;

            width = src.Width;
            height = src.Height;

            rect = new Rectangle(0, 0, src.Width, src.Height);
            srcData = src.LockBits(rect, ImageLockMode.ReadOnly, src.PixelFormat);
            srcPtr = srcData.Scan0;
            widthByte = ((src.Width * 3 + 3) / 4) * 4;
            widthOffset = widthByte - (src.Width * 3);
            srcArray = new byte[widthByte * src.Height];
            // Rows are packed back to back at width / 2 rounded up bytes each, so only part of
            // this array is written and the rest stays zero; a width of 5 reserves 6 bytes per
            // row, of which each row uses 3.
            ret = new byte[((width / 2) + 1) * 2 * height];
            Marshal.Copy(srcPtr, srcArray, 0, widthByte * src.Height);
            p = 0; q = 0; lowNibble = 0;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    // Even pixels keep the top four bits of their gray value in the high nibble,
                    // and the next pixel's top four bits fill the low nibble and finish the byte,
                    // so gray values 0xB7 then 0x4C pack to 0xB4.
                    if (lowNibble == 0)
                    {
                        ret[q] = (byte)(
                                        0.29891F * srcArray[p + 2] +
                                        0.58661F * srcArray[p + 1] +
                                        0.11448F * srcArray[p + 0]
                                        );
                        ret[q] = (byte)(ret[q] & 0xF0);
                        lowNibble = 1;
                    }
                    else
                    {
                        v = (byte)(
                            0.29891F * srcArray[p + 2] +
                            0.58661F * srcArray[p + 1] +
                            0.11448F * srcArray[p + 0]
                            );
                        v = v >> 4;
                        v = v & 0x0F;
                        ret[q] = (byte)(ret[q] | v);
                        lowNibble = 0;
                        q++;
                    }
                    p += 3;
                }
                // For an odd width, the last pixel of a row fills only the high nibble, so q is
                // advanced here to start every row on a fresh byte.
                if (lowNibble == 1)
                {
                    lowNibble = 0;
                    q++;
                }
                p += widthOffset;
            }
            src.UnlockBits(srcData);
            return ret;
        }

        /// <summary>
        /// Format24bppRgb形式のビットマップをFormat4bppIndexed形式のビットマップに変換
        /// </summary>
        /// <param name="src">ビットマップデータ</param>
        /// <returns>Format4bppIndexed形式のビットマップ</returns>
        public static Bitmap PixelFormat24To4(Bitmap src)
        {
            if (src == null)
            {
                // A null source yields a blank 1×1 indexed bitmap instead of null.
                return new Bitmap(1, 1, PixelFormat.Format4bppIndexed);
            }
            Bitmap bi = new Bitmap(src.Width, src.Height, PixelFormat.Format4bppIndexed);
            int width;
            int height;
            Rectangle rect;
            int y;
            int x;
            BitmapData srcData;
            BitmapData dstData;
            IntPtr srcPtr;
            IntPtr dstPtr;
            int widthByteSrc;
            int widthByteDst;
            int widthOffsetSrc;
            int widthOffsetDst;
            byte[] srcArray;
            byte[] dstArray;
            int p;
            int q;
            ColorPalette pal;
            uint[] pl;
            int i;
            Color[] color;
            byte colorIndex;

            width = src.Width;
            height = src.Height;
            rect = new Rectangle(0, 0, src.Width, src.Height);
            srcData = src.LockBits(rect, ImageLockMode.ReadOnly, src.PixelFormat);
            dstData = bi.LockBits(rect, ImageLockMode.ReadWrite, bi.PixelFormat);
            srcPtr = srcData.Scan0;
            dstPtr = dstData.Scan0;
            widthByteSrc = (((((src.Width * 3) + 3) / 4)) * 4);
            // Rows of 4-bit pixels hold two pixels per byte and are padded to a multiple of four
            // bytes; ((width + 7) / 8) × 4 gives that, for example 4 bytes for a width of 5.
            widthByteDst = ((src.Width + 7) / 8) * 4;
            widthOffsetSrc = widthByteSrc - (src.Width * 3);
            // The offset subtracts width / 2 rounded down because q only advances after odd
            // pixels: for a width of 5, q moves 2 during the row (the fifth pixel's high nibble is
            // written but q stays), and adding 4 − 2 lands on byte 4, the next row.
            widthOffsetDst = widthByteDst - (src.Width / 2);
            srcArray = new byte[widthByteSrc * src.Height];
            dstArray = new byte[widthByteDst * src.Height];

            //Format4bppIndexedのカラーパレット情報を取得
            pal = bi.Palette;
            // The working palette has one slot per entry of the indexed bitmap's palette, and
            // every slot after the first starts at zero, which GetPaletteIndex treats as free.
            pl = new uint[pal.Entries.Length];
            // Slot 0 starts as opaque black, so GetPaletteIndex treats it as used and black always
            // maps to index 0.
            pl[0] = 0XFF000000;

            Marshal.Copy(srcPtr, srcArray, 0, widthByteSrc * src.Height);
            p = 0;  //元画像のバイト単位index
            q = 0;  //書き込む先のバイト単位index

            for (y = 0; y < height; y++)
            {
                // The first distinct colours claim free slots in scan order; once every slot is
                // taken, later colours map to the nearest existing entry.
                for (x = 0; x < width; x++)
                {
                    //パレットから近似色を探し、格納
                    colorIndex = (byte)GetPaletteIndex(pl, srcArray[p + 2], srcArray[p + 1], srcArray[p + 0]);

                    //置き換える色を保持
                    switch (x % 2)
                    {
                        case 0:
                            dstArray[q] = colorIndex; //偶数回目の処理のとき
                            // Even pixels put their index in the high nibble by multiplying by 16,
                            // and odd pixels add theirs into the low nibble, so indices 3 then 10
                            // give 0x3A.
                            dstArray[q] *= 16;
                            break;
                        case 1:
                            dstArray[q] += colorIndex; //奇数回目の処理のとき
                            q++;
                            break;
                    }
                    p += 3;
                }
                p += widthOffsetSrc;
                q += widthOffsetDst;
            }

            Marshal.Copy(dstArray, 0, dstPtr, widthByteDst * src.Height);

            //取得したパレット情報をFormat4bppIndexedのパレットに入れなおす
            color = pal.Entries;
            // Slots never claimed remain 0, which becomes fully transparent black.
            for (i = 0; i < pal.Entries.Length; i++)
            {
                // The stored value is passed whole, so used slots keep their full alpha.
                color[i] = Color.FromArgb((int)pl[i]);
            }
            // Bitmap.Palette hands out a copy, so the edited entries take effect only when the
            // palette is assigned back.
            bi.Palette = pal;

            src.UnlockBits(srcData);
            bi.UnlockBits(dstData);

            return bi;
        }

        /// <summary>
        /// ページビットマップから所定のカットを切り抜く
        /// </summary>
        /// <param name="no">ロム番号</param>
        /// <param name="pgbmp">カット切り抜きをするページのビットマップイメージ</param>
        /// <returns>抜き出したカットのBitmap配列</returns>
        public Bitmap[] ClipCut(int no, Image pgbmp)
        {
            Bitmap[] bmp;
            Bitmap bmp2;  // カット切り出し用ビットマップ
            int i;  // カットIndex
            Rectangle rect = new Rectangle();
            Graphics g;  // カット切り出し専用Graphics

            // Every page yields 36 cuts, numbered 1 to 36 when passed to GetCutRectangle, and each
            // rectangle comes from the given ROM's cut layout.
            bmp = new Bitmap[36];

            for (i = 0; i < 36; i++)
            {
                rect = Catrom.Roms[no].Info.Cut.GetCutRectangle(i + 1);
                // カット切り出し用ビットマップを作る
                bmp2 = new Bitmap(rect.Width, rect.Height, PixelFormat.Format24bppRgb);
                g = Graphics.FromImage(bmp2);
                // Each cut is copied into its own 24-bit bitmap, so the page image can be disposed
                // afterwards; the caller owns the returned bitmaps.
                g.DrawImage(pgbmp, new Rectangle(0, 0, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
                g.Dispose();
                bmp[i] = bmp2;
            }

            return bmp;
        }

        /// <summary>
        /// サークルのイメージを取得
        /// </summary>
        /// <param name="no">ロム番号</param>
        /// <param name="id">登録番号</param>
        public void GetImage(int no, int id)
        {
            // Without a cut archive the cut is clipped from the page image; with one it is read
            // directly, falling back to the page when the archive returns nothing.
            if (this.Catrom.Roms[no].CutArchive == null)
            {
                ClipPageBitmapToCut(no, id);
                return;
            }
            GetImageArchive(no, id);
        }

        /// <summary>
        /// サークルのイメージをアーカイブから直接とり、キャッシュに入れる
        /// </summary>
        /// <param name="no">ロム番号</param>
        /// <param name="id">登録番号</param>
        public void GetImageArchive(int no, int id)
        {
            short page;
            sbyte cutIndex;
            MemoryStream ms;
            c_CutCacheBitmap newitem;

            page = this.Catrom.Roms[no].Circle[id].PageNo;
            cutIndex = this.Catrom.Roms[no].Circle[id].CutIndex;

            // The archive is queried by the circle's page number and cut index.
            ms = this.Catrom.Roms[no].CutArchive.ReadFile(page, cutIndex);

            if (ms == null)
            {
                ClipPageBitmapToCut(no, id);
            }
            else
            {
                // The stream is not disposed here, because a Bitmap built from a stream needs that
                // stream kept open for the bitmap's lifetime.
                Bitmap bmp = new Bitmap(ms);

                newitem = new c_CutCacheBitmap(no, id, bmp);
                CacheItemAdd(newitem);
            }
        }

        /// <summary>
        /// ページビットマップから所定のカットを切り抜き、キャッシュに入れる
        /// </summary>
        /// <param name="no">ロム番号</param>
        /// <param name="id">登録番号</param>
        public void ClipPageBitmapToCut(int no, int id)
        {
            int page;
            Bitmap pgBmp;
            Bitmap[] cutBmp;
            int i;
            int cutId;
            c_CutCacheBitmap newitem;

            page = this.Catrom.Roms[no].Circle[id].PageNo;
            // A circle without a page caches nothing, which GetBitmapImage reports as null.
            if (page <= 0)
            {
                return;
            }
            pgBmp = ReadPageBitmap(no, page);
            cutBmp = ClipCut(no, pgBmp);
            // The page is disposed once clipped, since each cut is an independent copy, and
            // disposing also releases the page file.
            pgBmp.Dispose();

            for (i = 0; i < 36; i++)
            {
                // Each cut position is mapped back to the circle registered there; a negative
                // result means no circle, and that cut is not cached.
                cutId = this.Catrom.Roms[no].Circle.PageCut2Id(page, i + 1);
                if (cutId >= 0)
                {
                    // Every circle on the page is cached, so later requests for its neighbours are
                    // served without reading the page again.
                    newitem = new c_CutCacheBitmap(no, cutId, cutBmp[i]);
                    CacheItemAdd(newitem);
                }
            }
        }

        /// <summary>
        /// カットキャッシュからサークルのイメージを探す
        /// </summary>
        /// <param name="no">ロム番号</param>
        /// <param name="id">登録番号</param>
        public Bitmap FindCut(int no, int id)
        {
            c_CutCacheBitmap cache;
            Bitmap bmp = null;

            // The predicate reads these fields, so they must be set before Find, which returns the
            // matching entry nearest the front of the list.
            m_find_no = no; m_find_id = id;
            cache = m_CutCacheBitmap.Find(FindItemSub);
            if (cache != null)
            {
                // The bitmap stays owned by the cache and is disposed when its entry is evicted,
                // so it is only valid while that entry remains.
                bmp = cache.m_bmp;
            }
            return bmp;
        }

        public bool FindItemSub(c_CutCacheBitmap item)
        {
            // An entry matches when both the ROM number and circle id equal the values last stored
            // by FindCut or GetBitmapImage; entries with the same key are not merged on insert, so
            // the newest one is found first.
            if ((item.m_id == m_find_id)
            && (item.m_no == m_find_no))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// カットキャッシュに記録を追加します
        /// </summary>
        /// <param name="item"></param>
        public void CacheItemAdd(c_CutCacheBitmap item)
        {
            // キャッシュがあふれていたせ最後の記録を削除
            if (m_CutCacheBitmap.Count > m_CacheSize)
            {
                // The oldest entry sits at the end and its bitmap is disposed as it leaves. Only
                // one entry is removed, and only when the list already exceeds the threshold, so
                // after the insert at the front the list settles at threshold + 1 entries.
                m_CutCacheBitmap[m_CutCacheBitmap.Count - 1].m_bmp.Dispose();
                m_CutCacheBitmap.RemoveAt(m_CutCacheBitmap.Count - 1);
            }
            // 一番目の記録を追加
            m_CutCacheBitmap.Insert(0, item);
        }
        /// <summary>
        /// イメージイベントキャッシュクラス
        /// </summary>
        public class c_CutCacheBitmap
        {
            /// <summary>
            /// Each entry pairs a ROM number and circle id with the cut bitmap the cache owns.
            /// </summary>
            public int m_no;
            public int m_id;
            public Bitmap m_bmp;
            public c_CutCacheBitmap()
            {
            }
            public c_CutCacheBitmap(int no, int id, Bitmap bmp)
            {
                m_no = no;
                m_id = id;
                m_bmp = bmp;
            }
        }

        /// <summary>カット数</summary>
        private int m_CacheSize;
        /// <summary>
        /// Ordered newest first: inserts go to index 0, GetBitmapImage moves freshly loaded cuts
        /// there, and eviction takes the last entry.
        /// </summary>
        private List<c_CutCacheBitmap> m_CutCacheBitmap = new List<c_CutCacheBitmap>();
        /// <summary>
        /// Search key for FindItemSub, set just before each Find call.
        /// </summary>
        private int m_find_no;
        private int m_find_id;
        /// <summary>
        /// Parent object whose active ROM and ROM list supply the circle tables, cut layout and
        /// data paths.
        /// </summary>
        public CatRom m_catrom;
    }
}
