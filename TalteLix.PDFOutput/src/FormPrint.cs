/*
 * A Windows Forms dialog that loads a CD-ROM catalog, an optional checklist CSV, circle output
 * definitions and a map base, then lets the user choose days, blocks, output type, sort order and
 * page alignment before writing a PDF through HPdf. The constructor turns settings strings into
 * dash-style arrays and creates the HPdf document with its fonts. The Load handler finds the
 * catalog path, reads the catalog, fills printAreaRect and restores list check states from strings
 * of '0' and '1' kept in settings. Each radio group stores the chosen button's numeric Tag on the
 * group box, and the execute handler reads those Tags to sort the checklist and call printPdf.
 * Preview PDFs are tracked in tempFiles by viewer process id and deleted once the viewer exits, or
 * when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TalteLix.Catrom;
using TalteLix.PDFOutput.Properties;
using HPdf;
using Microsoft.VisualBasic;

namespace TalteLix.PDFOutput {
  public partial class FormPrint : Form {

    /// <summary>
    /// catrom gets an empty instance before the controls exist, and Load replaces it with the
    /// catalog it reads. The group box Tags are restored here, but the matching radio buttons are
    /// only checked in FormPrint_Shown.
    /// </summary>
    public FormPrint() {
      catrom = new CatRom();
      InitializeComponent();
      grpBoxSort.Tag = Settings.Default.GrpBoxSort;
      grpBoxPageAlign.Tag = Settings.Default.GrpBoxPageAlign;

      setSettingsDefault();

      initializePdf();
    }

    /// <summary>
    /// Rebuilds the dash arrays from settings. LineStyle separates styles with commas and dash
    /// lengths with spaces, so "3 1,2 2" gives lineStyle[0] = {3,1} and lineStyle[1] = {2,2}.
    /// lineStyle must already have a slot for each comma-separated entry. Any token that is not a
    /// ushort becomes 0, including negative numbers and values above 65535, so "3 x" gives {3,0}.
    /// btnExecute_Click calls this again after reloading settings.
    /// </summary>
    private void setSettingsDefault() {
      // アプリケーションの設定を参照、なれば配列に変換
      string[] lineStr;
      string[] dashes;
      string str = Settings.Default.LineStyle;
      lineStr = str.Split(',');
      for (int i = 0; i < lineStr.Length; i++) {
        dashes = lineStr[i].Split(' ');
        lineStyle[i] = new ushort[dashes.Length];
        for (int j = 0; j < dashes.Length; j++) {
          if (!ushort.TryParse(dashes[j], out lineStyle[i][j])) {
            lineStyle[i][j] = 0;
          }
        }
      }

      // 東４５６ブロックの反転配置
      e456Reverse = Settings.Default.E456Reverse;

      // MemoOnlyStyle is a single dash list with no comma split, parsed with the same rule that
      // turns bad tokens into 0.
      str = Settings.Default.MemoOnlyStyle;
      // メモのみカットライン
      dashes = str.Split(' ');
      MemoOnlyStyle = new ushort[dashes.Length];
      for (int j = 0; j < dashes.Length; j++) {
        if (!ushort.TryParse(dashes[j], out MemoOnlyStyle[j])) {
          MemoOnlyStyle[j] = 0;
        }
      }

      // サークルカット縮小化
      cutGrayscale = Settings.Default.CutGrayscale;
      cutHalfSize = Settings.Default.CutHalfSize;

      // 詳細設定
      //// ヘッダーフォントサイズ
      HeaderFontSize = Settings.Default.HeaderFontSize;
      //// ヘッダーフォントに挟まれているライン幅
      HeadFontMargin = Settings.Default.HeadFontMargin;
      //// 上下に挟まれているライン幅
      TopBottomRatio = Settings.Default.TopBottomRatio;
      //// 左右に挟まれているライン幅
      LeftRightRatio = Settings.Default.LeftRightRatio;
    }

    /// <summary>
    /// Orders two rows only by element 1, ignoring case under the current culture.
    /// </summary>
    private int fontSortSub1(List<string> str1, List<string> str2) {
      return string.Compare(str1[1], str2[1], StringComparison.CurrentCultureIgnoreCase);
    }

    /// <summary>
    /// Orders by element 1 and, only on a case-insensitive tie, by element 0. For example,
    /// ["b","X"] and ["a","x"] tie on element 1, so "a" puts the second row first.
    /// </summary>
    private int fontSortSub2(List<string> str1, List<string> str2) {
      int result = string.Compare(str1[1], str2[1], StringComparison.CurrentCultureIgnoreCase);
      if (result == 0) {
        return string.Compare(str1[0], str2[0], StringComparison.CurrentCultureIgnoreCase);
      }
      return result;
    }

    /// <summary>
    /// Rebuilds pdfFonts, which maps a display name to an HPdf font name. It adds the bundled rows
    /// of defaultSelectFonts first (column 0 is the key, column 1 the font name) and makes the
    /// first row the default. It then loads each external font listed in settings into the given
    /// document.
    /// </summary>
    private void initializeFont(HPdfDoc pdf) {
      if (pdf == null) { return; }
      string pdfFontPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + Path.DirectorySeparatorChar;

      // システムフォント読み込み
      if (pdfFonts == null) {
        pdfFonts = new Dictionary<string, string>();
      } else {
        pdfFonts.Clear();
      }
      // ライブラリ同梱フォント読み込み
      for (int i = 0; i < defaultSelectFonts.GetLength(0); i++) {
        pdfFonts.Add(defaultSelectFonts[i, 0], defaultSelectFonts[i, 1]);
      }
      defaultFontName = defaultSelectFonts[0, 1];

      // 外部フォント読み込み
      bool embedFont = Settings.Default.FontImplant;
      // UseFonts entries are separated by ';' and hold "file,index,key". The file is looked up in
      // the system Fonts folder, an empty index loads a plain TrueType file, and a number selects
      // a face inside a collection. For example, "x.ttc,1,Name" loads face 1. Each entry needs all
      // three fields, and a file that is missing is skipped without a message.
      string[] fonts = Settings.Default.UseFonts.Split(';');
      string fontKey;
      bool defaultReplaced = false;
      foreach (var font in fonts) {
        string[] word = font.Split(',');
        if (File.Exists(pdfFontPath + word[0])) {
          if (!string.IsNullOrEmpty(word[1])) {
            fontKey = pdf.LoadTTFontFromFile2(pdfFontPath + word[0]
                                             , System.Convert.ToUInt32(word[1])
                                             , embedFont);
          } else {
            fontKey = pdf.LoadTTFontFromFile(pdfFontPath + word[0], embedFont);
          }
          HPdfFont pdfFont = pdf.GetFont(fontKey, CMapH);
          // Dictionary.Add throws if the display key already exists, including a key used by a
          // bundled font.
          pdfFonts.Add(word[2], pdfFont.GetFontName());
          // Only the first external font that loads replaces the default, and only when embedding
          // is turned on.
          if (!defaultReplaced && embedFont) {
            defaultFontName = pdfFont.GetFontName();
            defaultReplaced = true;
          }
        }
      }
    }

    /// <summary>
    /// Throws away any earlier document before it creates a new one. The Japanese encodings and
    /// fonts are enabled before initializeFont, so the font lookups with CMapH run against a
    /// document that already supports them.
    /// </summary>
    private void initializePdf() {
      if (activePdf != null) {
        activePdf.FreeDocAll();
      }
      activePdf = new HPdfDoc();
      // 日本語フォントのサポート
      activePdf.UseJPEncodings();
      activePdf.UseJPFonts();
      // 圧縮モードを初期化
      // HPDF_COMP_ALL
      activePdf.SetCompressionMode(15u);
      // ドキュメント属性初期化
      activePdf.SetPageMode(HPdfPageMode.HPDF_PAGE_MODE_USE_NONE);

      initializeFont(activePdf);
    }

    private void btnClose_Click(object sender, EventArgs e) {
      Close();
    }

    /// <summary>
    /// Arguments start at index 1 because index 0 is the program path. An argument ending in .csv
    /// (any case) is a checklist file, and any other argument is a catalog folder. If several
    /// arguments of one kind are given, the last one wins.
    /// </summary>
    private void FormPrint_Load(object sender, EventArgs e) {
      CatRomSetup crSetup = new CatRomSetup();
      if (crSetup == null) {
        ErrorClose("初期化に失敗しました");
        return;
      }

      // 起動引数参照
      // -> カタログ
      // -> チェックリスト
      string[] args = Environment.GetCommandLineArgs();
      catromPath = "";
      checkListFile = "";
      for (int i = 1; i < args.Length; i++) {
        string ext = Path.GetExtension(args[i]);
        if (ext.ToUpper() == ".CSV") {
          // チェックリストの起動引数
          if (!File.Exists(args[i])) {
            // 有効なチェックリストが無い
            ErrorClose("チェックリストファイル(" + args[i] + ")が存在しません");
            return;
          }
          checkListFile = args[i];
          // チェックリスト選択UIを無効にする
          cBoxCheckList.Enabled = false;
          btnCheckList.Enabled = false;
        } else {
          // カタログの起動引数
          if (!Directory.Exists(args[i])) {
            // カタログフォルダが存在しない
            ErrorClose("CD-ROMカタログの場所(" + args[i] + ")が正しく指定されていません");
            return;
          }
          catromPath = args[i];
        }
      }

      // カタログの場所を指定
      // -> 起動引数にカタログの場所が指定されているか確認
      // if (カタログありなし)
      // else -> 有効レジストリが存在するか確認
      // if (レジストリありなし)
      // else -> 普通に開くダイアログを表示
      if (String.IsNullOrEmpty(catromPath)) {
        // カタログの場所が指定されていない
        // 有効レジストリがあるか確認
        if (!String.IsNullOrEmpty(Settings.Default.DataFolder)) {
          // A saved folder that no longer exists is cleared, so the automatic search and then the
          // folder dialog still get a chance.
          catromPath = Settings.Default.DataFolder;
          if (!Directory.Exists(catromPath)) {
            catromPath = "";
          }
        }
        if (catromPath == "") {
          catromPath = crSetup.Search();
          if (catromPath == "") {
            DialogResult ret = folderBrowserDialog.ShowDialog();
            if (ret == DialogResult.OK) {
              catromPath = folderBrowserDialog.SelectedPath;
            } else {
              Close();
              // Cancelling the folder dialog ends the whole process with exit code -1.
              System.Environment.Exit(-1);
              return;
            }
          }
        }
      }

      // 読み込んでみる
      crSetup.ConvertUnicodeChar = Settings.Default.UnicodeText;
      // The read is tried first with the configured text mode and then with the opposite one.
      // ConvertUnicodeChar keeps the configured value in both cases. The folder is saved to
      // settings only after a read succeeds.
      if (!crSetup.Read(catromPath, Settings.Default.UnicodeText)) {
        if (!crSetup.Read(catromPath, !Settings.Default.UnicodeText)) {
          ErrorClose("CD-ROMカタログが読み込めません");
          return;
        }
      }
      Settings.Default.DataFolder = catromPath;
      catrom = crSetup.catrom;
      // アーカイブファイルの確認
      CatRomSetup.CheckArchiveFile(catrom.ActiveRom);

      // cutImage and checkList are built from the catalog just read, so they must come after
      // catrom is replaced.
      cutImage = new CircleImage(catrom);
      checkList = new CheckList(catrom.ActiveRom.Info);
      // チェックリストの指定がなければ印刷(文字無)でスタート
      if (!String.IsNullOrEmpty(checkListFile)) {
        if (!readCheckList(checkListFile)) {
          ErrorClose("チェックリストファイル(" + checkListFile + ")の読み込みに失敗しました");
          return;
        }
        cBoxCheckList.Text = checkListFile;
        rdoBtnTypeMap.Checked = true;
      } else {
        rdoBtnTypeBlankMap.Checked = true;
      }

      pdfCircleDef = new PdfCircle();
      if (!pdfCircleDef.init(Path.GetDirectoryName(Application.ExecutablePath))) {
        ErrorClose("サークル出力定義XMLの読み込みに失敗しました");
        return;
      }
      cBoxCutSize.Items.Clear();
      int id = 0;
      int select = 0;
      // Restores the cut size by matching the saved type name. If no name matches, select stays 0
      // and the first size is chosen.
      foreach (var sz in pdfCircleDef.size) {
        cBoxCutSize.Items.Add(sz.type);
        if (sz.type == Properties.Settings.Default.CBoxCutSize) {
          select = id;
        }
        ++id;
      }
      cBoxCutSize.SelectedIndex = select;

      if (!mapBaseRead()) {
        ErrorClose("背景図定義(" + getBaseFilename(catrom.ActiveRom.Info.No) + ")の読み込みに失敗しました");
        return;
      }

      string dayFlags;
      listBoxDay.Items.Clear();
      // 前回実行時のリストボックスの状態場復元
      dayFlags = Settings.Default.ListBoxDay;
      if (dayFlags.Length <= 2) {
        // 異常な値が読み込まれた
        string path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
        CatRomSetup.goTrashbox(path);
        path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming).FilePath;
        CatRomSetup.goTrashbox(path);

        Settings.Default.Reset();
        ErrorClose("CiPon印刷の定義ファイルが破損しています\n定義ファイルを初期化しましたので、プログラムを再起動してください");
        return;
      }
      for (int i = 0; i < catrom.ActiveRom.Info.Schedule.Week.Length; i++) {
        if (dayFlags.Substring(i, 1) == "1") {
          listBoxDay.Items.Add((i + 1).ToString() + "日目", true);
        } else {
          listBoxDay.Items.Add((i + 1).ToString() + "日目", false);
        }
      }

      // Keys 0 to 2 are the map layouts E123, E456 and W12. Keys 3 to 10 are the halls 東1 to 東6
      // and 西1 to 西2. Any other layout or area is skipped, and a repeated key makes Add throw.
      printAreaRect = new Dictionary<int, printArea>();
      string mapName;
      printArea areaItem;

      foreach (CDRom.c_Info.c_Map.c_Layout layout in catrom.ActiveRom.Info.Map.Layout) {
        int areaCode;
        switch (layout.Filename) {
          case "E123":
            areaCode = 0;
            mapName = "東123";
            break;
          case "E456":
            areaCode = 1;
            mapName = "東456";
            break;
          case "W12":
            areaCode = 2;
            mapName = "西12";
            break;
          default:
            continue;
        }
        areaItem = new printArea();
        areaItem.areaName = layout.Name;
        areaItem.mapName = mapName;
        areaItem.rect.X = layout.Rect.X;
        areaItem.rect.Y = layout.Rect.Y;
        areaItem.rect.Width = layout.Rect.Width;
        areaItem.rect.Height = layout.Rect.Height;
        printAreaRect.Add(areaCode, areaItem);
      }

      foreach (CDRom.c_Info.c_AreaInfo.c_Area area in catrom.ActiveRom.Info.Area.Area) {
        int areaCode;
        switch (area.Name) {
          case "東1":
            areaCode = 3;
            break;
          case "東2":
            areaCode = 4;
            break;
          case "東3":
            areaCode = 5;
            break;
          case "東4":
            areaCode = 6;
            break;
          case "東5":
            areaCode = 7;
            break;
          case "東6":
            areaCode = 8;
            break;
          case "西1":
            areaCode = 9;
            break;
          case "西2":
            areaCode = 10;
            break;
          default:
            continue;
        }
        // Puts each hall under the map layout that contains it, so the hall and its layout share
        // the same mapName.
        switch (area.Name) {
          case "東1":
          case "東2":
          case "東3":
            mapName = "東123";
            break;
          case "東4":
          case "東5":
          case "東6":
            mapName = "東456";
            break;
          case "西1":
          case "西2":
            mapName = "西12";
            break;
          default:
            mapName = "";
            break;
        }

        areaItem = new printArea();
        areaItem.areaName = area.Name;
        areaItem.mapName = mapName;
        areaItem.rect.X = area.Rect.X;
        areaItem.rect.Y = area.Rect.Y;
        areaItem.rect.Width = area.Rect.Width;
        areaItem.rect.Height = area.Rect.Height;
        printAreaRect.Add(areaCode, areaItem);
      }

      // チェックボックスの状態を復旧する
      listBoxBlock.Items.Clear();
      // The lookup printAreaRect[i] requires the keys to run without gaps from 0 to Count-1.
      // ListBoxBlock supplies one '0' or '1' per key in the same order.
      for (int i = 0; i < printAreaRect.Count; i++) {
        if (Settings.Default.ListBoxBlock.Substring(i, 1) == "1") {
          listBoxBlock.Items.Add(printAreaRect[i].areaName, true);
        } else {
          listBoxBlock.Items.Add(printAreaRect[i].areaName, false);
        }
      }

      lblStatus.Text = "";
      // Sets the button and panel state for whichever output type radio button was checked above.
      OutTypeChange();
    }

    /// <summary>
    /// The radio buttons are checked only once the form is on screen, using the Tags the
    /// constructor restored.
    /// </summary>
    private void FormPrint_Shown(object sender, EventArgs e) {
      // 起動までにかかっているので表示が崩れる
      GroupBoxInitialize(grpBoxPageAlign);
      GroupBoxInitialize(grpBoxSort);
    }

    public OutlineTextMetric CallOutlineTextMetric(Graphics g) {
      IntPtr hFont = g.GetHdc();
      Font maruFont = new Font("ＭＳ Ｐゴシック", 10);

      // 大きさ取得
      uint uiSize = GetOutlineTextMetrics(hFont, 0, IntPtr.Zero);
      if (uiSize == 0) {
        g.ReleaseHdc(hFont);
        return null;
      }

      // OUTLINETEXTMETRIC取得
      IntPtr pOtm = Marshal.AllocCoTaskMem((int)uiSize);
      try {
        if (GetOutlineTextMetrics(hFont, uiSize, pOtm) != 0) {
          OutlineTextMetric otm = new OutlineTextMetric();
          otm = (OutlineTextMetric)Marshal.PtrToStructure(pOtm,
              typeof(OutlineTextMetric));

          string familyName = Marshal.PtrToStringUni(
              new IntPtr(pOtm.ToInt64() + otm.otmpFamilyName));
          string faceName = Marshal.PtrToStringUni(
              new IntPtr(pOtm.ToInt64() + otm.otmpFaceName));
          string styleName = Marshal.PtrToStringUni(
              new IntPtr(pOtm.ToInt64() + otm.otmpStyleName));
          string fullName = Marshal.PtrToStringUni(
              new IntPtr(pOtm.ToInt64() + otm.otmpFullName));
          // バイナリデータとして保存
          byte[] bytes = new byte[uiSize];
          Marshal.Copy(pOtm, bytes, 0, (int)uiSize);
          File.WriteAllBytes(Path.Combine(Path.GetTempPath(), "dump.bin"), bytes);
        }
      } finally {
        Marshal.FreeCoTaskMem(pOtm);
        g.ReleaseHdc(hFont);
      }
      return null;
    }

    /// <summary>
    /// Close does not stop the calling method, so every caller returns straight after calling this.
    /// </summary>
    private void ErrorClose(string errmsg) {
      MessageBox.Show(errmsg, "エラー"
                     , MessageBoxButtons.OK
                     , MessageBoxIcon.Error);
      Close();
    }

    /// <summary>
    /// Starts the customize program from the executable's folder and passes only the config file
    /// name, not its full path.
    /// </summary>
    private void btnCustmize_Click(object sender, EventArgs e) {
      string customPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                                                       CUSTOMIZE_EXEC_NAME);
      string configFile = Path.GetFileName(Application.ExecutablePath) + ".config";
      Process.Start(customPath, configFile);
    }


    /// <summary>
    /// The Execute and Preview buttons share this handler, and the sender's Name decides which mode
    /// runs.
    /// </summary>
    private void btnExecute_Click(object sender, EventArgs e) {
      // プレビューか印刷か
      bool isPreview = false;
      Button invoker = (Button)sender;
      if (invoker.Name == "btnPreview") {
        isPreview = true;
      }

      // 実効設定値を再読み込み (画面で変えたユーザー設定は先に保存する)
      Settings.Default.Save();
      Settings.Default.Reload();
      setSettingsDefault();

      // 印刷設定の参照
      int align = Convert.ToInt32(grpBoxPageAlign.Tag);
      // A Tag of 0 comes from a radio button whose Tag would not parse, or from no saved value.
      if (align == 0) {
        // 値が無い場合5を設定する
        align = 5;
      }

      // チェックリストの場合、並べ替えからそれを参照する
      if (Convert.ToInt32(grpBoxOutType.Tag) == 2) {
        if (checkList == null || checkList.Circle.Count <= 0) {
          MessageBox.Show("チェックリストがありません", "エラー",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
          return;
        }
        int sortType = Convert.ToInt32(grpBoxSort.Tag);
        switch (sortType) {
          default:
            checkList.SortKey = new int[] { 10, 0, 0 };
            checkList.CircleSort();
            break;
          case 2:
            checkList.SortKey = new int[] { 4, 0, 0 };
            checkList.CircleSort();
            break;
          case 3:
            checkList.SortKey = new int[] { 5, 4, 0 };
            checkList.CircleSort();
            break;
          case 4:
            checkList.SortKey = new int[] { 1, 4, 0 };
            checkList.CircleSort();
            break;
          case 5:
            break;
        }
      }

      // プリント本体呼び出し
      activePdf.NewDoc();
      printPdf(isPreview, align);
    }

    private void executeCheck(object sender, EventArgs e) {
      executeCheck();
    }

    /// <summary>
    /// All three checks always run, so the status line shows the last failure found. With no day
    /// and no block selected, it shows the block message. The status is cleared only when the
    /// buttons move from disabled to enabled.
    /// </summary>
    private void executeCheck() {
      bool checkOK = true;
      lblStatus.Text = "";
      if (listBoxDay.CheckedItems.Count <= 0) {
        lblStatus.Text = "日付が選択されていません";
        checkOK = false;
      }
      if (listBoxBlock.CheckedItems.Count <= 0) {
        lblStatus.Text = "ブロックが選択されていません";
        checkOK = false;
      }
      if (Convert.ToInt32(grpBoxOutType.Tag) == 2 && string.IsNullOrEmpty(cBoxCheckList.Text)) {
        lblStatus.Text = "チェックリストが指定されていません";
        checkOK = false;
      }
      if (checkOK) {
        if (!btnExecute.Enabled) {
          btnExecute.Enabled = true;
          btnPreview.Enabled = true;
          lblStatus.Text = "";
        }
      } else if (btnExecute.Enabled) {
        btnExecute.Enabled = false;
        btnPreview.Enabled = false;
      }
    }

    private void type_Changed(object sender, EventArgs e) {
      groupRadio_Changed(sender, e);
      OutTypeChange();
    }

    private void OutTypeChange() {
      executeCheck();

      // チェックリストエリア有効化判定
      // 切手カットサークル有効化判定
      switch (Convert.ToInt32(grpBoxOutType.Tag)) {
        case 1:
          // 通常スタイル(文字無し)
          pnlMapOption.Enabled = false;
          break;
        case 2:
          // 通常スタイル(文字有り)
          pnlMapOption.Enabled = true;
          break;
      }
    }

    /// <summary>
    /// Copies the sender's numeric Tag onto its group box, where other code reads it with
    /// Convert.ToInt32. A Tag that is not a number stores 0 instead.
    /// </summary>
    private void groupRadio_Changed(object sender, EventArgs e) {
      RadioButton invoker = (RadioButton)sender;

      // Tagに値がセットされていることを確認
      int tag;
      if (!int.TryParse((string)invoker.Tag, out tag)) {
        invoker.Parent.Tag = 0;
        return;
      }

      // 親の状態に値を設定
      invoker.Parent.Tag = tag;

      // Only the sort group changes the page-break boxes: sort 2 allows a page break per block,
      // sort 4 a page break per color, and every other sort disables both.
      if (invoker.Parent.Name == "grpBoxSort") {
        // サークル並べ方による変化
        switch (tag) {
          case 2:
            // ブロック毎に改頁
            chkBoxBlockBreak.Enabled = true;
            chkBoxColorBreak.Enabled = false;
            break;
          case 4:
            // 色毎に改頁
            chkBoxBlockBreak.Enabled = false;
            chkBoxColorBreak.Enabled = true;
            break;
          default:
            chkBoxBlockBreak.Enabled = false;
            chkBoxColorBreak.Enabled = false;
            break;
        }
      }
    }

    /// <summary>
    /// Cancelling leaves the current checklist as it is. TextChanged is raised by hand so the
    /// buttons update before the file is read.
    /// </summary>
    private void btnCheckList_Click(object sender, EventArgs e) {
      openFileDialog.FileName = cBoxCheckList.Text;
      DialogResult ret = openFileDialog.ShowDialog();
      if (ret == DialogResult.Cancel) {
        return;
      }
      cBoxCheckList.Text = openFileDialog.FileName;
      cBoxCheckList.Items.Insert(0, openFileDialog.FileName);
      cBoxCheckList_TextChanged(cBoxCheckList, e);
      readCheckList(cBoxCheckList.Text);
    }

    /// <summary>
    /// Enables or disables the buttons from the text alone. readCheckList can still disable them if
    /// the file fails to load.
    /// </summary>
    private void cBoxCheckList_TextChanged(object sender, EventArgs e) {
      ComboBox invoker = (ComboBox)sender;
      if (!string.IsNullOrEmpty(invoker.Text)) {
        if (!btnExecute.Enabled) {
          btnExecute.Enabled = true;
          btnPreview.Enabled = true;
          lblStatus.Text = "";
        }
      } else if (btnExecute.Enabled) {
        btnExecute.Enabled = false;
        btnPreview.Enabled = false;
        lblStatus.Text = "チェックリストが指定されていません";
      }
    }

    /// <summary>
    /// プレビューで開いたPDFが閉じられて、削除可能な状態になったら
    /// 一時ファイルを削除する
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void pdfExited(object sender, EventArgs e) {
      tempFileCreanUp();
      return;
    }

    /// <summary>
    /// Iterates over a copy because entries are removed from tempFiles inside the loop. Keys are
    /// process ids; a file is deleted only once its viewer has exited, or GetProcessById throws
    /// ArgumentException because the process is already gone. A file that another viewer still
    /// holds open stays in tempFiles, so FormClosing asks before leaving it.
    /// </summary>
    private void tempFileCreanUp() {
      Process targetProcess;
      bool processExited;
      var currentFiles = new Dictionary<int, string>(tempFiles);
      foreach (int id in currentFiles.Keys) {
        processExited = false;
        try {
          targetProcess = Process.GetProcessById(id);
          if (targetProcess != null && targetProcess.HasExited) {
            processExited = true;
          }
        } catch (ArgumentException) {
          processExited = true;
        }
        if (processExited) {
          try {
            File.Delete(tempFiles[id]);
          } catch (IOException) {
            continue;
          }
          tempFiles.Remove(id);
        }
      }
    }

    /// <summary>
    /// Cleans up first and asks only if some files are still held. Choosing OK closes the form and
    /// leaves those files on disk.
    /// </summary>
    private void FormPrint_FormClosing(object sender, FormClosingEventArgs e) {
      tempFileCreanUp();
      if (tempFiles.Count <= 0) {
        e.Cancel = false;
        return;
      }
      DialogResult ret = MessageBox.Show("プレビューを実行中のまま終了すると、プレビューで開いているPDFファイルが削除できません\nこのまま終了してよろしいですか？", "一時ファイルの削除",
                                         MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
      if (ret == DialogResult.OK) {
        e.Cancel = false;
      } else {
        e.Cancel = true;
        return;
      }
    }

    private void lblFont_DoubleClick(object sender, EventArgs e) {
    }

    /// <summary>
    /// Clears the old circles and colors before reading. On failure it clears them again and
    /// disables both output buttons, so nothing half-loaded is left for printing.
    /// </summary>
    private bool readCheckList(string filename) {
      checkList.Circle.Clear();
      listViewCheckColor.Items.Clear();
      if (!checkList.ReadFromFile(filename, catrom.ActiveRom)) {
        checkList.Circle.Clear();
        listViewCheckColor.Items.Clear();
        btnExecute.Enabled = false;
        btnPreview.Enabled = false;
        return false;
      }
      btnExecute.Enabled = true;
      btnPreview.Enabled = true;
      // The image list must be built before the items, because item i uses image i+1 and image 0
      // is the blank placeholder.
      InitilizeCheckMark();

      // カラーリストの作成
      listViewCheckColor.Items.Clear();
      ListViewItem newItem;
      int i;
      string colorName;
      for (i = 0; i < checkList.Color.Count; i++) {
        colorName = checkList.Color[i].Comment;
        if (string.IsNullOrEmpty(colorName)) {
          colorName = "色" + checkList.Color[i].ColorNo;
        }
        newItem = new ListViewItem(colorName, i);
        newItem.ImageIndex = i + 1;
        // Strings.Mid counts from 1, so character i+1 belongs to color i. An empty setting checks
        // every item, and a position past the end of the string gives "", which leaves the item
        // unchecked.
        if (string.IsNullOrEmpty(Settings.Default.ListViewCheckColor) || Strings.Mid(Settings.Default.ListViewCheckColor, (i + 1), 1) == "1") {
          newItem.Checked = true;
        } else {
          newItem.Checked = false;
        }
        listViewCheckColor.Items.Add(newItem);
      }
      // 色名を適当に付けてあるので要注意
      newItem = new ListViewItem("メモのみ");
      if (string.IsNullOrEmpty(Settings.Default.ListViewCheckColor) || Strings.Mid(Settings.Default.ListViewCheckColor, (i + 1), 1) == "1") {
        newItem.Checked = true;
      } else {
        newItem.Checked = false;
      }
      listViewCheckColor.Items.Add(newItem);

      // ファイル名をコンボボックスに格納
      cBoxCheckList.Text = filename;
      cBoxCheckList.Items.Insert(0, filename);
      // チェックリストを選ぶ
      rdoBtnCheckList.Checked = true;

      return true;
    }

    /// <summary>
    /// Image 0 is filled entirely with its own transparency key. Each later image shows the color
    /// and the print color of one checklist color side by side. The loop count comes from the
    /// length of the Colors constant divided by 12, and each step reads checkList.Color[i].
    /// </summary>
    private void InitilizeCheckMark() {
      imageListState.Images.Clear();
      int ImageWidth = 40;
      int ImageHeigth = 16;
      const string Colors = "FF944AFF00FFFFF70000B54A00B5FF9C529C0000FF00FF00FF0000FF944AFF00FFFFF70000B54A00B5FF9C529C0000FF00FF00FF0000";

      Color bgColor;
      Color fgcolor1;
      Color fgcolor2;
      bgColor = Color.FromArgb(Convert.ToInt32("FF010101", 16));
      imageListState.ImageSize = new Size(ImageWidth, ImageHeigth);
      imageListState.Images.Add(DrawStatusCheckMark(ImageWidth, ImageHeigth, bgColor, bgColor, bgColor), bgColor);

      for (int i = 0; i < Colors.Length / 12; i++) {
        // Alpha is forced to 255 so both swatches are opaque. The background then takes the first
        // of black, white and magenta that neither swatch equals, and that background color is
        // also the transparency key passed to Add.
        fgcolor1 = Color.FromArgb(255, Color.FromArgb(checkList.Color[i].Color));
        fgcolor2 = Color.FromArgb(255, Color.FromArgb(checkList.Color[i].PrintColor));
        if (fgcolor1 != Color.Black && fgcolor2 != Color.Black) {
          bgColor = Color.Black;
        } else if (fgcolor1 != Color.White && fgcolor2 != Color.White) {
          bgColor = Color.White;
        } else if (fgcolor1 != Color.Magenta && fgcolor2 != Color.Magenta) {
          bgColor = Color.Magenta;
        } else {
          bgColor = Color.FromArgb(255, 1, 0, 1);
        }
        imageListState.Images.Add(DrawStatusCheckMark(ImageWidth, ImageHeigth, fgcolor1, fgcolor2, bgColor), bgColor);
      }
    }

    /// <summary>
    /// Draws two swatches, each 7/16 of the width, with a gap of 2/16. Each swatch is two
    /// overlapping rectangles inset by 1 pixel, which cuts off the corners. At width 40 the
    /// swatches are 17 wide, start at x 0 and x 22, and leave 1 pixel of background on the right.
    /// </summary>
    private static Bitmap DrawStatusCheckMark(int Width, int Height, Color fgcolor1, Color fgcolor2, Color bgcolor) {
      Bitmap img = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
      Graphics g = Graphics.FromImage(img);

      Brush bg = new SolidBrush(bgcolor);
      g.FillRectangle(bg, 0, 0, img.Width, img.Height);
      bg.Dispose();
      Brush fg = new SolidBrush(fgcolor1);
      int ofsx = 0;
      int width = img.Width * 7 / 16;
      g.FillRectangle(fg, 1 + ofsx, 0, width - 2, img.Height);
      g.FillRectangle(fg, 0 + ofsx, 1, width, img.Height - 2);
      fg.Dispose();
      fg = new SolidBrush(fgcolor2);
      ofsx += width + img.Width * 2 / 16;
      g.FillRectangle(fg, 1 + ofsx, 0, width - 2, img.Height);
      g.FillRectangle(fg, 0 + ofsx, 1, width, img.Height - 2);
      g.Dispose();
      fg.Dispose();

      return img;
    }

    private void listViewCheckColor_BeforeLabelEdit(object sender, LabelEditEventArgs e) {
      lblStatus.Text = "色コメントの編集結果は保存されません";
    }

    /// <summary>
    /// The memo-only item has an index at or past the color count and is ignored. A new comment is
    /// kept only on the color object in memory.
    /// </summary>
    private void listViewCheckColor_AfterLabelEdit(object sender, LabelEditEventArgs e) {
      if (e.CancelEdit) { return; }
      if (e.Item >= checkList.Color.Count) { return; }
      checkList.Color[e.Item].Comment = e.Label;
      lblStatus.Text = "";
    }

    /// <summary>
    /// A radio button is picked out by its type name, and the one whose Tag equals the group's Tag
    /// gets checked.
    /// </summary>
    private void GroupBoxInitialize(GroupBox grp) {
      string className;
      //  適応させたいRadioButtonコントロールを探す
      foreach (Control crl in grp.Controls) {
        className = crl.GetType().ToString();
        if (className == "System.Windows.Forms.RadioButton") {
          RadioButton rdo = (RadioButton)crl;
          if (Convert.ToInt32(grp.Tag) == Convert.ToInt32(rdo.Tag)) {
            rdo.Checked = true;
          }
        }
      }
    }

    /// <summary>
    /// Unlocks the checklist picker that a command-line checklist locked.
    /// </summary>
    private void lblCheckList_DoubleClick(object sender, EventArgs e) {
      cBoxCheckList.Enabled = true;
      btnCheckList.Enabled = true;
    }

    /// <summary>
    /// Pressing Enter reads whatever path has been typed into the box.
    /// </summary>
    private void cBoxCheckList_KeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode != Keys.Return) { return; }
      readCheckList(cBoxCheckList.Text);
    }
  }
}
