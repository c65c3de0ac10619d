/*
 * Declares the state of the PDF print form: the catalog and check list being printed, the HPdf
 * document and its fonts, dash patterns for leader lines per check color, and layout ratios. It
 * also holds caches filled while pages are built, for print areas, circle positions, background
 * map shapes and desk outlines. Fonts are paired as display name and PDF font name, the same shape
 * FontSelect takes through PdfFonts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TalteLix.Catrom;
using HPdf;

namespace TalteLix.PDFOutput {
  public partial class FormPrint : Form {
    // カスタマイズ画面
    private const string CUSTOMIZE_EXEC_NAME = "Customize.exe";
    // 横書きのエンコーディング(縦書きは90ms-RKSJ-V)
    private const string CMapH = "90msp-RKSJ-H";

    // ライブラリ同梱の日本語フォント {表示名, PDFフォント名}、先頭が既定
    private string[,] defaultSelectFonts = new string[,] {
      { "ＭＳ Ｐゴシック", "MS-PGothic" },
      { "ＭＳ ゴシック", "MS-Gothic" },
      { "ＭＳ Ｐ明朝", "MS-PMincho" },
      { "ＭＳ 明朝", "MS-Mincho" },
    };

    private CatRom catrom;
    private HPdfDoc activePdf;
    // 表示名→PDFフォント名
    private Dictionary<string, string> pdfFonts;
    private string defaultFontName;
    private HPdfFont defaultFont;
    private HPdfFont defaultFontV;

    // チェック色ごとの支持線の破線(設定LineStyleの各項目、チェック色9色分)
    private ushort[][] lineStyle = new ushort[9][];
    private ushort[] MemoOnlyStyle;
    private bool e456Reverse;
    private int cutGrayscale;
    private bool cutHalfSize;
    private float HeaderFontSize;
    private float HeadFontMargin;
    private float TopBottomRatio;
    private float LeftRightRatio;

    private string catromPath;
    private string checkListFile;
    private CircleImage cutImage;
    private CheckList checkList;
    private PdfCircle pdfCircleDef;

    // 出力範囲(PRINT_AREA)ごとの名前と地図上の矩形
    private Dictionary<int, printArea> printAreaRect;
    // プレビューのPDF (ビューアのプロセスID→ファイル名)
    private Dictionary<int, string> tempFiles = new Dictionary<int, string>();
    private pageSpec activePage = new pageSpec();
    private int activeArea;
    // 頁内のサークル一覧の位置(支持線の起点)
    private List<mapCirclePos> mapCirclePosition = new List<mapCirclePos>();
    // 背景図(BGMap)
    private List<mapBase> mapBaseGrapics;
    // 日付×ブロックの配置表、初回参照時に作成
    private bool[,] blockTable = null;
    // 机の枠線の最適化結果と、その出力範囲(-1は未作成)・元の机の並び・単独で引いた机
    private int deskCacheArea = -1;
    private List<RectangleF> deskDrawCache = new List<RectangleF>();
    private List<RectangleF> deskCacheDesks = new List<RectangleF>();
    private List<RectangleF> deskSingleCache = new List<RectangleF>();

    /// <summary>
    /// Win32 call that fills a buffer of cbData bytes with the outline text metrics of the font
    /// selected into hdc; with IntPtr.Zero as the buffer it returns the size needed, and 0 means
    /// failure.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern uint GetOutlineTextMetrics(IntPtr hdc, uint cbData, IntPtr lpOTM);
  }
}
