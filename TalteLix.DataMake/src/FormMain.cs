/*
 * Builds a cut-image archive from a CD-ROM catalog and can also build a SQLite database that goes
 * into the same archive. On load, the form finds and reads the catalog. The run button then walks
 * every circle: it loads each page image, crops and shrinks the cut, converts it to 16-level gray
 * and writes it as PNG into a temporary archive. When the archive is closed, the temporary file is
 * moved next to the executable. The flag lpstop and the path outfile are shared between the run
 * button, the processing loop and the close handler, so that a run can be stopped and a leftover
 * temporary file deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.SQLite;
using TalteLix.Catrom;

namespace TalteLix.DataMake {
  public partial class FormMain : Form {
    /// <summary>
    /// Win32 edit-control message that installs a word-break callback; used with SendMessage in
    /// NativeMethods.setNoWordWrap.
    /// </summary>
    private const int EM_SETWORDBREAKPROC = 0x00D0;
    /// <summary>
    /// Stop request shared by btnRun_Click (sets it during a run), DataMake (clears it at start,
    /// polls it every circle) and FormMain_FormClosed; a true value also stops the temporary
    /// archive from being moved into place.
    /// </summary>
    private bool lpstop = false;

    /// <summary>
    /// Path of the temporary archive still waiting to be moved; it is empty when nothing is
    /// pending, and saveFile clears it after a successful move so that FormMain_FormClosed does not
    /// delete the output.
    /// </summary>
    private string outfile = "";

    /// <summary>
    /// Placeholder instance that FormMain_Load replaces with the catalog read by CatRomSetup.
    /// </summary>
    private CatRom catrom = new CatRom();

    public FormMain() {
      InitializeComponent();
    }

    // iPhone Catromに使用するデータベースファイルを作成する
    private void createDB(string dbfile) {
      // 以前のファイルを削除する
      CatRomSetup.goTrashbox(dbfile);

      // 新規作成
      SQLiteConnection cdb = new SQLiteConnection(@"Data Source=" + dbfile);

      // The connection is opened and closed in each section, so every block below starts with Open
      // on the same SQLiteConnection object.
      using (SQLiteCommand cmd = cdb.CreateCommand()) {
        cdb.Open();

        // Genre ids written later are 0-based positions in the catalog's genre list, not the
        // catalog's own codes.
        cmd.CommandText = @"CREATE TABLE genre (id   INTEGER,name TEXT,code INTEGER,PRIMARY KEY (id))";
        cmd.ExecuteNonQuery();

        cmd.CommandText = @"CREATE TABLE area (id     INTEGER,name   TEXT,mapId  INTEGER,blocks TEXT,PRIMARY KEY (id))";
        cmd.ExecuteNonQuery();

        cmd.CommandText = @"CREATE TABLE layout (blockId INTEGER,spaceNo INTEGER,xpos    INTEGER,ypos    INTEGER,layout  INTEGER,PRIMARY KEY (blockId, spaceNo))";
        cmd.ExecuteNonQuery();

        cmd.CommandText = @"CREATE TABLE circle (id          INTEGER,updateId    INTEGER,pageNo      INTEGER,cutIndex    INTEGER,day         INTEGER,blockId     INTEGER,spaceNo     INTEGER,spaceNoSub  INTEGER,genreId     INTEGER,circleName  TEXT,circleKana  TEXT,penName     TEXT,bookName    TEXT,url         TEXT,description TEXT,PRIMARY KEY (id))";
        cmd.ExecuteNonQuery();

        // These indexes cover lookups by page, by circle name, and by day plus block.
        cmd.CommandText = @"create index idx_page on circle(pageNo);";
        cmd.ExecuteNonQuery();

        cmd.CommandText = @"create index idx_name on circle(circleName);";
        cmd.ExecuteNonQuery();

        cmd.CommandText = @"create index idx_block on circle(day, blockId);";
        cmd.ExecuteNonQuery();

        cdb.Close();
      }

      // DoEvents repaints the log between stages because the whole build runs on the UI thread.
      AddLog("テーブルを作成しました");
      Application.DoEvents();

      // ジャンル情報をデータベースに保存する
      using (SQLiteCommand cmd = cdb.CreateCommand()) {
        cdb.Open();
        // Counter that gives each genre its list position as id: the first genre gets 0, the
        // second 1, and so on.
        int igenreId = 0;

        foreach (CDRom.c_Info.c_GenreInfo.c_Genre curGenre in catrom.ActiveRom.Info.Genre.Genre) {
          cmd.CommandText = "INSERT INTO genre(id, name, code) VALUES(@id, @name, @code)";
          cmd.Parameters.Clear();
          cmd.Parameters.AddWithValue("@id", igenreId);
          cmd.Parameters.AddWithValue("@name", curGenre.Name);
          cmd.Parameters.AddWithValue("@code", curGenre.Code);
          cmd.ExecuteNonQuery();
          igenreId++;
        }
        cdb.Close();
        AddLog("ジャンルテーブルにデータを格納終了");
        Application.DoEvents();
      }

      // エリア情報をデータベースに保存する
      using (SQLiteCommand cmd = cdb.CreateCommand()) {
        try {
          cdb.Open();

          int id = 0;
          // Seeded from the first area so that the first map gets mapId 0; an empty area list
          // would throw here.
          string map = catrom.ActiveRom.Info.Area.Area[0].Map;
          int mapId = 0;

          foreach (CDRom.c_Info.c_AreaInfo.c_Area area in catrom.ActiveRom.Info.Area.Area) {
            // mapId increments each time an area's Map differs from the one before it, so maps
            // A,A,B,B,A get ids 0,0,1,1,2; a map that comes back later gets a new id rather than
            // its earlier one.
            if (map != area.Map) {
              mapId++;
              map = area.Map;
            }
            cmd.CommandText = "INSERT INTO area(id, name, mapId,blocks) VALUES(@id, @name, @mapId, @blocks)";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@name", area.Name);
            cmd.Parameters.AddWithValue("@mapId", mapId);
            cmd.Parameters.AddWithValue("@blocks", area.Block);
            cmd.ExecuteNonQuery();
            id++;
          }
          cdb.Close();
        }
        finally {
          cmd.Dispose();
        }
        AddLog("エリアテーブルにデータを格納終了");
        Application.DoEvents();
      }

      // マップ配置情報をデータベースに保存する
      using (SQLiteCommand cmd = cdb.CreateCommand()) {
        try {
          cdb.Open();
          // The explicit begin/commit pair wraps all layout inserts in one transaction instead of
          // one per row.
          cmd.CommandText = @"begin";
          cmd.ExecuteNonQuery();

          // The 1 = 2 condition returns no rows but gives the adapter the table's column schema,
          // so Fill creates an empty DataTable with the right columns and the command builder can
          // derive an INSERT from it.
          cmd.CommandText = @"SELECT * FROM layout WHERE 1 = 2";

          // DataAdapterの作成
          SQLiteDataAdapter adapter = new SQLiteDataAdapter();
          adapter.SelectCommand = cmd;

          // データセットへ読み込む
          DataSet ds = new DataSet();
          adapter.Fill(ds, @"layout");
          DataTable table = ds.Tables[@"layout"];

          // データセットを更新
          foreach (CDRom.c_MapDefine.c_MapItem item in catrom.ActiveRom.MapDefine.MapItem) {
            DataRow dr = table.NewRow();
            dr[@"blockId"] = item.BlockId;
            dr[@"spaceNo"] = item.SpaceNo;
            dr[@"xpos"] = item.XPos;
            dr[@"ypos"] = item.YPos;
            dr[@"layout"] = item.Layout;
            table.Rows.Add(dr);
          }

          // UPDATEに使用するコマンドを作成する
          SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);

          // データベースを更新する
          adapter.Update(ds, @"layout");
          cmd.CommandText = @"commit";
          cmd.ExecuteNonQuery();
          cdb.Close();
        }
        finally {
          cmd.Dispose();
        }
        AddLog("マップ配置テーブルにデータを格納終了");
        Application.DoEvents();
      }

      // サークル情報をデータベースに保存する
      using (SQLiteCommand cmd = cdb.CreateCommand()) {
        try {
          cdb.Open();
          // The circle table is filled the same way as layout: an empty schema query, rows added
          // in memory, and then one adapter Update inside a transaction.
          cmd.CommandText = @"begin";
          cmd.ExecuteNonQuery();

          cmd.CommandText = @"SELECT * FROM circle WHERE 1 = 2";

          // DataAdapterの作成
          SQLiteDataAdapter adapter = new SQLiteDataAdapter();
          adapter.SelectCommand = cmd;

          // データセットへ読み込む
          DataSet ds = new DataSet();
          adapter.Fill(ds, @"circle");
          DataTable table = ds.Tables[@"circle"];

          // データセットを更新
          foreach (Circle item in catrom.ActiveRom.Circle) {
            DataRow dr = table.NewRow();
            dr[@"id"] = item.Id;
            dr[@"updateId"] = item.UpdateId;
            dr[@"pageNo"] = item.PageNo;
            dr[@"cutIndex"] = item.CutIndex;
            dr[@"day"] = item.Day;
            dr[@"blockId"] = item.BlockId;
            dr[@"spaceNo"] = item.SpaceNo;
            dr[@"spaceNoSub"] = item.SpaceNoSub;
            dr[@"genreId"] = item.GenreId;
            dr[@"circleName"] = item.CircleName;
            dr[@"circleKana"] = item.CircleKana;
            dr[@"penName"] = item.PenName;
            dr[@"bookName"] = item.BookName;
            dr[@"url"] = item.Url;
            dr[@"description"] = item.Description;
            table.Rows.Add(dr);
          }

          // UPDATEに使用するコマンドを作成する
          SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);

          // データベースを更新する
          adapter.Update(ds, @"circle");
          cmd.CommandText = @"commit";
          cmd.ExecuteNonQuery();
          cdb.Close();
        }
        finally {
          cmd.Dispose();
        }
        AddLog("サークル情報テーブルにデータを格納終了");
        Application.DoEvents();
      }
    }

    private void FormMain_Load(object sender, EventArgs e) {
      CatRomSetup setup = new CatRomSetup();
      // After Environment.Exit the statements below do not run, so the reset and file deletion in
      // this block are never reached.
      if (setup == null) {
        MessageBox.Show("初期化に失敗しました", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
        Environment.Exit(-1);

        TalteLix.DataMake.Properties.Settings.Default.Reset();

        // 設定ファイルを削除する
        string path = System.Configuration.ConfigurationManager.OpenExeConfiguration
                                    (System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
        CatRomSetup.goTrashbox(path);

        // ローミング設定ファイルを削除する
        path = System.Configuration.ConfigurationManager.OpenExeConfiguration
                                    (System.Configuration.ConfigurationUserLevel.PerUserRoaming).FilePath;
        CatRomSetup.goTrashbox(path);

        return;
      }

      // コマンドラインをチェックする
      string[] cmds = System.Environment.GetCommandLineArgs();
      // Argument 0 is the executable itself, so a catalog path given on the command line is at
      // index 1.
      if (1 < cmds.Length) {
        catromPath = cmds[1];
      }

      // 指定がなければ、カタログの場所を得る
      if (string.IsNullOrEmpty(catromPath)) {
        // Order of lookup: command-line path, then automatic search, then a folder dialog;
        // cancelling the dialog ends the process.
        catromPath = setup.Search(); // 自動検出

        if (string.IsNullOrEmpty(catromPath)) {
          // 参照してもらう
          DialogResult r = folderBrowserDialog.ShowDialog();
          if (r == DialogResult.OK)
            catromPath = folderBrowserDialog.SelectedPath;
          else {
            Environment.Exit(-1);
            return;
          }
        }
      }

      // カタログを読み込む
      if (! setup.Read(catromPath, false) && ! setup.Read(catromPath, true)) {
        MessageBox.Show("CD-ROMカタログが読み込めません", "エラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
        Environment.Exit(-1);
        return;
      }

      this.catrom = setup.catrom;
      tbxFolder.Text = catromPath;

      // CutImage is built from the catalog just read, so it must come after this.catrom is
      // assigned.
      this.CutImage = new CircleImage(this.catrom);

      // ステータスを初期化する
      StatusText.Text = "";
      StatusProgressBar.Value = 0;

      // ログ出力欄に改行しないように設定する。
      FormMain.NativeMethods.setNoWordWrap(tbxLog);

      // 起動メッセージ
      tbxLog.Text = "サークルカットアーカイブは、実行ファイルと同じ場所 " + GetOutputFilename();
      if (File.Exists(GetOutputFilename()))
        tbxLog.Text += " に上書きされます";
      else
        tbxLog.Text += " に保存されます";
      
      AddLog("実行ボタンを押してください");
    }

    // 参照ボタン
    private void btnSelectFolder_Click(object sender, EventArgs e) {
      // The dialog starts at the current folder text, and the text box changes only when the user
      // confirms.
      folderBrowserDialog.SelectedPath = tbxFolder.Text;
      DialogResult r = folderBrowserDialog.ShowDialog();
      if (r == DialogResult.OK) {
        tbxFolder.Text = folderBrowserDialog.SelectedPath;
      }
    }

    private string catromPath;
    // カット画像
    public CircleImage CutImage;

    // 実行ボタン
    private void btnRun_Click(object sender, EventArgs e) {

      // btnRun.Tag holds the button's state: "0" (string, from the designer) means ready, 1 means
      // running and 2 means finished. Convert.ToInt32 accepts both the string and the boxed int.
      if (Convert.ToInt32(btnRun.Tag) == 2) {
        this.Close();
        // 終了
        return;
      }

      if (Convert.ToInt32(btnRun.Tag) == 1) {
        // During a run this click only raises the flag; DataMake sees it at its next circle,
        // because its DoEvents call is what lets this handler run at all.
        lpstop = true;
        // 中断
        return;
      }

      // ステータスを初期化する
      StatusText.Text = "";
      StatusProgressBar.Value = 0;

      // ログを一行改行して時刻の開始する
      tbxLog.Text = "" + "\r\n" + "\r\n" + tbxLog.Text;
      tbxLog.Update();

      // Checks only that the folder exists; an empty text also fails here, so the index on the
      // next lines never sees an empty string.
      if (Directory.Exists(tbxFolder.Text) == false) {
        AddLog("CD-ROMカタログが存在しません");
        return;
      }

      string fullpath = tbxFolder.Text;
      if (fullpath[fullpath.Length - 1] != Path.DirectorySeparatorChar)
        fullpath += Path.DirectorySeparatorChar;

      string dbfile = "";

      // The database is built only for the iPhone target, and dbfile stays empty otherwise, which
      // tells DataMake to skip adding the database and map images.
      if (radioButtonIPhone.Checked == true) {
        dbfile = GetIPhoneDBFilename();
        AddLog("iPhone用Zipファイル " + dbfile + " を作成します");
        // The button is disabled during createDB because that method calls DoEvents and no stop
        // check exists there.
        btnRun.Enabled = false;
        createDB(dbfile);
        btnRun.Enabled = true;
      }

      btnRun.Text = "中断(&A)";
      // From here on, a click on the button means stop.
      btnRun.Tag = 1;
      btnRun.Update();

      // ステータスを初期化する
      StatusProgressBar.Value = 0;
      StatusText.Text = "0件(0%)";
      // The progress maximum is the circle count, matching the loop index range in DataMake.
      StatusProgressBar.Maximum = catrom.ActiveRom.Circle.Count;

      // 画像処理
      AddLog("画像処理を開始します");
      AddLog("一時ファイル " + GetTempFilename() + " を利用します");

      // 一時ファイル名を初期化する
      outfile = "";

      // 画像データを作成する
      DataMake(dbfile);

      // The temporary archive becomes the output file only if it exists and the run was not
      // stopped; a stopped run leaves any earlier output untouched, and the temporary file is left
      // for FormMain_FormClosed to delete.
      if (File.Exists(outfile) && lpstop == false) {
        // 一時ファイルを目的のファイル名で保存する (中断したときは元のファイルを残す)
        catrom.ActiveRom.CutArchive.fileName = saveFile(GetOutputFilename(), "DAT", "データファイル (*.DAT)|*.DAT|全てのファイル (*.*)|*.*");
      }

      // iPhone用ファイルのサイズを表示する
      if (radioButtonIPhone.Checked == true && File.Exists(catrom.ActiveRom.CutArchive.fileName)) {
        FileInfo fi = new FileInfo(catrom.ActiveRom.CutArchive.fileName);

        // Rounds bytes to the nearest MB through whole KB: 5,767,168 bytes is 5632 KB, and (5632 +
        // 512) / 1024 = 6. A file under about 0.5 MB gives 0, which the "#,###" format prints as
        // an empty string.
        long size = (fi.Length / 1024 + 512) / 1024;
        AddLog("任意のインターネットURL上に " + Path.GetFileName(catrom.ActiveRom.CutArchive.fileName) +
               " (" + size.ToString("#,###") + "MB) をバイナリ転送してください");
      }

      ///////////////////
      // 処理の終了時
      ///////////////////

      btnRun.Text = "終了(&X)";
      // State 2: the next click closes the form.
      btnRun.Tag = 2;
      btnRun.Update();
    }

    // 出力ファイル
    private string GetOutputFilename() {
      // Appending "\..\" to the executable's path and normalizing it gives the executable's
      // folder, for example C:\App\Maker.exe\..\ becomes C:\App\.
      string exepath = Application.ExecutablePath + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar;
      return Path.Combine(Path.GetFullPath(exepath), catrom.ActiveRom.ZipFilename);
    }

    private string GetIPhoneDBFilename() {
      string exepath = Application.ExecutablePath + Path.DirectorySeparatorChar + ".." + Path.DirectorySeparatorChar;
      // The name is "C" plus the catalog number plus ".DB", so a catalog number of 80 gives C80.DB
      // in the executable's folder.
      return Path.Combine(Path.GetFullPath(exepath), "C" + catrom.ActiveRom.Info.No.ToString() + ".DB");
    }


    private string saveFile(string writeFile, string ext, string filter) {
      // Any existing file at the target is moved away first, so File.Move does not fail because
      // the target exists.
      CatRomSetup.goTrashbox(writeFile);

      if (File.Exists(saveFileDialog.FileName) == false) {
        // On success outfile is cleared so that the close handler does not try to delete the moved
        // file.
        try {
          // 一時ファイルを移動する
          File.Move(outfile, writeFile);
          AddLog("ファイル " + writeFile + " を出力しました");
          outfile = "";
        }
        catch (IOException ex) {
          MessageBox.Show(ex.Message);
          // An empty return value means no output path; btnRun_Click stores it as the archive file
          // name, and its size report then finds no file.
          return "";
        }
      }

      return writeFile;
    }

    // TEMPファイル
    private string GetTempFilename() {
      // The name is fixed, so two instances running at once would share one temporary file.
      return System.IO.Path.Combine(System.IO.Path.GetTempPath(), @"~CATROM.TMP");
    }

    // データー作成の処理
    private void DataMake(string dbfile) {
      CDRom rom = catrom.ActiveRom;
      // outfile is set before WriteOpen so that the close handler can remove a partial file even
      // if the run stops early.
      outfile = GetTempFilename();
      rom.CutArchive = new CutArchive();
      if (! rom.CutArchive.WriteOpen(outfile)) {
        AddLog("ZIPファイルの作成に失敗しました");
        return;
      }

      byte[] buff = null;
      short PageNo;
      // Starts at 0, which no valid page has, so the first circle with a page always loads its
      // page.
      short lastPageNo = 0;
      sbyte PageCut;
      Bitmap pagebmp1 = null;
      Bitmap cutbmp1 = null;
      Bitmap newbmp1 = null;

      // Clearing the flag here means a stop request made before the run starts is ignored.
      lpstop = false;

      int i;
      // サークルごとにカットを格納する
      for (i = 0; i < rom.Circle.Count; i++) {
        // 中断要求があれば終了する
        if (lpstop == true) {
          AddLog("中断します");
          break;
        }

        StatusProgressBar.Value = i;
        // The "0件(" format prints i followed by literal text; for example, i = 250 of 1000 circles
        // gives "250件(" + "25" + "%)".
        StatusText.Text = i.ToString("0件(") + ((i * 100) / rom.Circle.Count).ToString() + "%)";
        // DoEvents lets the stop click and repaints be handled between circles.
        System.Windows.Forms.Application.DoEvents();

        // カットの格納
        PageNo = rom.Circle[i].PageNo;
        PageCut = rom.Circle[i].CutIndex;

        // Circles without a page or a cut (values below 1) add nothing to the archive.
        if (1 <= PageNo && 1 <= PageCut) {
          // The page bitmap is kept between circles and reloaded only when the page number
          // changes, so consecutive circles on the same page share one decode; if the load fails,
          // pagebmp1 stays null and every circle on that page is skipped without another try.
          if (PageNo != lastPageNo) {
            // 新規読み込み
            if (pagebmp1 != null) {
              pagebmp1.Dispose();
            }

            pagebmp1 = ReadPageBitmap(rom, PageNo);
            if (pagebmp1 == null) {
              AddLog("ページ画像(No." + i.ToString() + ", Page:" + PageNo.ToString() + ")の読み込みに失敗しました");
            }

            lastPageNo = PageNo;
          }

          if (pagebmp1 != null) {
            // Each temporary bitmap of the previous circle is disposed just before it is replaced,
            // and the last ones are disposed after the loop.
            if (cutbmp1 != null) cutbmp1.Dispose();
            cutbmp1 = GetCutBitmap(rom, pagebmp1, PageCut);
            if (cutbmp1 == null) {
              AddLog("カット画像(No." + i.ToString() + ", Page:" + PageNo.ToString() + ",Cut:" + PageCut.ToString() + ")の読み込みに失敗しました");
            }
            else {
              if (newbmp1 != null)
                newbmp1.Dispose();

              // 必要情報の格納
              newbmp1 = ResizeBitmap(cutbmp1, rom.Info.Cut.CutSize, 4);

              buff = SaveToBuffer(newbmp1);
              if (buff == null) {
                AddLog("カット画像(No." + i.ToString() + ", Page:" + PageNo.ToString() + ",Cut:" + PageCut.ToString() + ")の保存に失敗しました");
              }
              else {
                // Entries are keyed by page and cut number, so two circles that share a page and
                // cut write the same key.
                if (rom.CutArchive.WriteFile(PageNo, PageCut, buff, "") == false) {
                  AddLog("ZIPファイルへの書き込み失敗(Page=" + PageNo.ToString() + ", Cut=" + PageCut.ToString() + ")");
                }
              }
            }
          }
        }
      }

      if (pagebmp1 != null) pagebmp1.Dispose();
      if (cutbmp1 != null) cutbmp1.Dispose();
      if (newbmp1 != null) newbmp1.Dispose();

      // データベースの格納
      if (dbfile != "" && File.Exists(dbfile) == true) {
        buff = System.IO.File.ReadAllBytes(dbfile);
        if (rom.CutArchive.WriteFile(Path.GetFileName(dbfile), buff, "") == false) {
          AddLog("ZIPファイルへの書き込み失敗(" + dbfile + ")");
        }
        CatRomSetup.goTrashbox(dbfile);

        // For each day and each map layout, two PNGs are added: one named with FileHeader[0] and
        // one with GenreHeader[0], each followed by the day number and the layout's file name. For
        // example, header H, day 2 and file name E give H2E.PNG.
        for (int day = 1; day <= rom.Info.Schedule.Schedule.Count; day++) {
          foreach (CDRom.c_Info.c_Map.c_Layout curLayout in rom.Info.Map.Layout) {
            string mapPath = Path.Combine(rom.DataFolder, catrom.ActiveRom.Info.Path.MData);
            int type = 0; // FileHeaderとGenreHeaderの指す位置をここで指定している
            string f = rom.Info.Map.FileHeader[type].ToString() + day + curLayout.Filename + ".PNG";
            f = Path.Combine(mapPath, f);
            // ReadAllBytes throws if a map image is missing, and nothing here catches it.
            buff = System.IO.File.ReadAllBytes(f);
            if (rom.CutArchive.WriteFile(Path.GetFileName(f), buff, "") == false) {
              AddLog("ZIPファイルへの書き込み失敗(" + f + ")");
            }
            f = rom.Info.Map.GenreHeader[type].ToString() + day + curLayout.Filename + ".PNG";
            f = Path.Combine(mapPath, f);
            buff = System.IO.File.ReadAllBytes(f);
            if (rom.CutArchive.WriteFile(Path.GetFileName(f), buff, "") == false) {
              AddLog("ZIPファイルへの書き込み失敗(" + f + ")");
            }
            AddLog(day.ToString() + "日目" + curLayout.Name + "のマップ画像を追加");
          }
        }
      }

      // ZIPの終了
      if (rom.CutArchive.Close() == false) {
        AddLog("ZIPファイルのCloseに失敗しました");
      }

      // After the loop i equals the number of circles handled: the full count on completion, or
      // the index where the stop request was seen.
      StatusProgressBar.Value = i;
      StatusText.Text = i.ToString("0件(") + ((i * 100) / rom.Circle.Count).ToString() + "%)";

      AddLog("画像処理を終了しました");
    }

    // ページ情報の読み込み
    private Bitmap ReadPageBitmap(CDRom rom, int page) {
      string folder = System.IO.Path.Combine(rom.DataFolder, rom.Info.Path.PData);
      string filename = System.IO.Path.Combine(folder, page.ToString("0000") + ".PNG");
      Bitmap newbmp;

      try {
        // The page is redrawn into a new bitmap made compatible with the form's Graphics; this
        // lets the bitmap loaded from file be disposed right away, which releases the file lock
        // GDI+ keeps on it.
        using (Graphics g = this.CreateGraphics()) {
          using (Bitmap oldbmp = new Bitmap(filename, false)) {
            newbmp = new Bitmap(oldbmp.Width, oldbmp.Height, g);
            using (Graphics gpage = Graphics.FromImage(newbmp)) {
              gpage.DrawImage(oldbmp, 0, 0);
            }
          }
        }
      }
      catch (ArgumentException e1) {
        AddLog(filename + " " + e1.Message);
        return null;
      }

      return newbmp;
    }

    private static byte[] SaveToBuffer(Bitmap bmp) {
      byte[] buff;

      MemoryStream stream = new MemoryStream();
      // The bitmap is encoded as PNG in memory, and the bytes become the archive entry's content.
      bmp.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
      buff = new byte[stream.Length];
      stream.ToArray().CopyTo(buff, 0);
      stream.Close();

      return buff;
    }
    // カット情報を取り出す
    private static Bitmap GetCutBitmap(CDRom rom, Bitmap pagebmp, int cut) {
      // The output always has the catalog's cut size; the cut rectangle for the given index is
      // copied from the page to the top-left corner.
      Bitmap newbmp = new Bitmap(rom.Info.Cut.CutSize.Width, rom.Info.Cut.CutSize.Height);
      Rectangle rect = rom.Info.Cut.GetCutRectangle(cut);

      Graphics g = Graphics.FromImage(newbmp);
      g.DrawImage(pagebmp, 0, 0, rect, GraphicsUnit.Pixel);
      g.Dispose();

      return newbmp;
    }

    // 画像のビット数を変換
    private static Bitmap ResizeBitmap(Bitmap cutbmp, Size newsize, int depth) {
      // The cut is first scaled into 32-bit RGB with bicubic filtering, because the ReFormat
      // methods read 4 bytes per source pixel.
      Bitmap newbmp = new Bitmap(newsize.Width, newsize.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
      Rectangle srcRect = new Rectangle(0, 0, cutbmp.Width, cutbmp.Height);
      Rectangle destRect = new Rectangle(0, 0, newsize.Width, newsize.Height);
      Graphics g = Graphics.FromImage(newbmp);
      g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
      g.DrawImage(cutbmp, destRect, srcRect, GraphicsUnit.Pixel);
      g.Dispose();

      // The 32-bit intermediate is handed to the converter, which disposes it and returns a new
      // bitmap; for 32 or any other depth, the intermediate itself is returned.
      switch (depth) {
        case  1: return ReFormat1bpp(newbmp);
        case  4: return ReFormat4bpp(newbmp);
        case  8: return ReFormat8bpp(newbmp);
        case 16: return ReFormatBpp(newbmp, System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
        case 24: return ReFormatBpp(newbmp, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        case 32: return newbmp;
        default: return newbmp;
      }
    }

    // モノクロ画像に変換する
    private static Bitmap ReFormat1bpp(Bitmap cutbmp) {
      Bitmap newbmp = new Bitmap(cutbmp.Size.Width, cutbmp.Size.Height, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
      Rectangle rect = new Rectangle(0, 0, newbmp.Width, newbmp.Height);
      System.Drawing.Imaging.ColorPalette pal = newbmp.Palette;
      pal.Entries[0] = Color.FromArgb(0, 0, 0);
      pal.Entries[1] = Color.FromArgb(255, 255, 255);
      System.Drawing.Imaging.BitmapData srcData = cutbmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, cutbmp.PixelFormat);
      System.Drawing.Imaging.BitmapData dstData = newbmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, newbmp.PixelFormat);

      IntPtr ptrDst = dstData.Scan0;
      int bytes = Math.Abs(dstData.Stride);
      Byte[] dstRgb = new byte[bytes * newbmp.Height];

      IntPtr ptrSrc = srcData.Scan0;
      bytes = Math.Abs(srcData.Stride);
      Byte[] srcRgb = new byte[bytes * srcData.Height];

      Marshal.Copy(ptrDst, dstRgb, 0, dstRgb.Length);
      Marshal.Copy(ptrSrc, srcRgb, 0, srcRgb.Length);

      int dstVal = 0;
      int srcVal = 0;

      for (int i = 0; i < dstRgb.Length; i++) dstRgb[i] = 0;

      for (int y = 0; y < srcData.Height; y++) {
        dstVal = y * dstData.Stride;
        srcVal = y * srcData.Stride;
        for (int x = 0; x < srcData.Width; x++) {
          // Takes the top bit of the first byte of each 4-byte pixel (blue in GDI+'s 32-bit
          // layout) and shifts it to the pixel's bit in the byte, leftmost pixel in the high bit:
          // x = 0 sets 0x80, and x = 3 sets 0x10.
          dstRgb[dstVal] |= (byte)(((srcRgb[srcVal] & 0x80) >> (x % 8)));
          // The destination byte advances after every 8 pixels, and each row restarts at its own
          // stride offset, so padding at the end of a row stays 0.
          if ((x % 8) == 7) dstVal++;
          srcVal += 4;
        }
      }

      Marshal.Copy(dstRgb, 0, ptrDst, dstRgb.Length);
      Marshal.Copy(srcRgb, 0, ptrSrc, srcRgb.Length);

      cutbmp.UnlockBits(srcData);
      newbmp.UnlockBits(dstData);
      // The source bitmap is disposed here, so the caller must not use it again.
      cutbmp.Dispose();

      return newbmp;
    }

    private static System.Drawing.Imaging.ColorPalette GrayPalette4bpp(System.Drawing.Imaging.ColorPalette pal) {
      for (int i = 0; i < 16; i++) {
        // Multiplying by 17 spreads 16 steps evenly over 0..255: index 0 is 0, index 1 is 17 and
        // index 15 is 255.
        pal.Entries[i] = Color.FromArgb(i * 17, i * 17, i * 17);
      }
      return pal;
    }

    // モノクロ画像に変換する
    private static Bitmap ReFormat4bpp(Bitmap cutbmp) {
      Bitmap newbmp = new Bitmap(cutbmp.Size.Width, cutbmp.Size.Height, System.Drawing.Imaging.PixelFormat.Format4bppIndexed);
      Rectangle rect = new Rectangle(0, 0, newbmp.Width, newbmp.Height);
      System.Drawing.Imaging.ColorPalette pal = newbmp.Palette;

      // An indexed bitmap's palette must be assigned back through the Palette property for the
      // edited entries to take effect.
      newbmp.Palette = GrayPalette4bpp(pal);

      System.Drawing.Imaging.BitmapData srcData = cutbmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, cutbmp.PixelFormat);
      System.Drawing.Imaging.BitmapData dstData = newbmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, newbmp.PixelFormat);

      IntPtr ptrDst = dstData.Scan0;
      int bytes = Math.Abs(dstData.Stride);
      Byte[] dstRgb = new byte[bytes * newbmp.Height];

      IntPtr ptrSrc = srcData.Scan0;
      bytes = Math.Abs(srcData.Stride);
      Byte[] srcRgb = new byte[bytes * srcData.Height];

      Marshal.Copy(ptrDst, dstRgb, 0, dstRgb.Length);
      Marshal.Copy(ptrSrc, srcRgb, 0, srcRgb.Length);

      int dstVal = 0;
      int srcVal = 0;

      int width = srcData.Width;
      int height = srcData.Height;

      for (int y = 0; y < height; y++) {
        dstVal = y * dstData.Stride;
        srcVal = y * srcData.Stride;

        for (int x = 0; x < width; x++) {
          // Two pixels share a byte: an even x puts the top 4 bits of the source's first byte in
          // the high nibble, and an odd x puts them in the low nibble and moves to the next byte.
          // For example, source bytes 0xC3 then 0x5A give 0xC5.
          if ((x % 2) == 0) {
            dstRgb[dstVal] = (byte)(srcRgb[srcVal] & 0xF0);
          }
          else {
            dstRgb[dstVal] |= (byte)(srcRgb[srcVal] >> 4);
            dstVal++;
          }
          srcVal += 4;
        }
      }

      Marshal.Copy(dstRgb, 0, ptrDst, dstRgb.Length);
      Marshal.Copy(srcRgb, 0, ptrSrc, srcRgb.Length);

      cutbmp.UnlockBits(srcData);
      newbmp.UnlockBits(dstData);
      cutbmp.Dispose();

      return newbmp;
    }

    private static System.Drawing.Imaging.ColorPalette GrayPalette8bpp(System.Drawing.Imaging.ColorPalette pal) {
      for (int i = 0; i < 256; i++) {
        // An identity gray ramp, so each stored index equals its brightness from 0 to 255.
        pal.Entries[i] = Color.FromArgb(i, i, i);
      }
      return pal;
    }
    // モノクロ画像に変換する
    private static Bitmap ReFormat8bpp(Bitmap cutbmp) {
      Bitmap newbmp = new Bitmap(cutbmp.Size.Width, cutbmp.Size.Height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
      Rectangle rect = new Rectangle(0, 0, newbmp.Width, newbmp.Height);
      System.Drawing.Imaging.ColorPalette pal = newbmp.Palette;

      newbmp.Palette = GrayPalette8bpp(pal);

      System.Drawing.Imaging.BitmapData srcData = cutbmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, cutbmp.PixelFormat);
      System.Drawing.Imaging.BitmapData dstData = newbmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, newbmp.PixelFormat);

      IntPtr ptrDst = dstData.Scan0;
      int bytes = Math.Abs(dstData.Stride);
      Byte[] dstRgb = new byte[bytes * newbmp.Height];

      IntPtr ptrSrc = srcData.Scan0;
      bytes = Math.Abs(srcData.Stride);
      Byte[] srcRgb = new byte[bytes * srcData.Height];

      Marshal.Copy(ptrDst, dstRgb, 0, dstRgb.Length);
      Marshal.Copy(ptrSrc, srcRgb, 0, srcRgb.Length);

      int dstVal = 0;
      int srcVal = 0;

      for (int y = 0; y < srcData.Height; y++) {
        dstVal = y * dstData.Stride;
        srcVal = y * srcData.Stride;
        for (int x = 0; x < srcData.Width; x++) {
          // The first byte of each 4-byte source pixel is used directly as the gray index, and the
          // other three are skipped.
          dstRgb[dstVal] = srcRgb[srcVal];
          dstVal++;
          srcVal += 4;
        }
      }

      Marshal.Copy(dstRgb, 0, ptrDst, dstRgb.Length);
      Marshal.Copy(srcRgb, 0, ptrSrc, srcRgb.Length);

      cutbmp.UnlockBits(srcData);
      newbmp.UnlockBits(dstData);
      cutbmp.Dispose();

      return newbmp;
    }

    private static Bitmap ReFormatBpp(Bitmap cutbmp, System.Drawing.Imaging.PixelFormat pfm) {
      // Clone with a pixel format converts the whole image to that format, and the source is then
      // disposed, as in the other converters.
      Bitmap newbmp = cutbmp.Clone(new Rectangle(0, 0, cutbmp.Width, cutbmp.Height), pfm);
      cutbmp.Dispose();

      return newbmp;
    }

    // ログを出力する ログボックス
    private void AddLog(string msg) {
      // New lines are put in front so that the newest message is at the top, matching the label
      // above the log box.
      tbxLog.Text = DateTime.Now.ToString("HH:mm:ss ") + msg + "\r\n" + tbxLog.Text;
    }

    private void lblFolder_DoubleClick(object sender, EventArgs e) {
      // Double-clicking the label is the only shown way to make the folder box editable and the
      // browse button visible.
      tbxFolder.Enabled = true;
      btnSelectFolder.Visible = true;
    }

    // 終了
    private void FormMain_FormClosed(object sender, FormClosedEventArgs e) {
      // Frees the handle that kept the word-break delegate alive while the edit control held a
      // pointer to it.
      setNoWordWrapGC.Free();
      lpstop = true;

      // The only thing left to clean up is a temporary archive that was not moved into place, for
      // example after a stopped run.
      if (string.IsNullOrEmpty(outfile)) return;
      if (System.IO.File.Exists(outfile) == false) return;

      try {
        System.IO.File.Delete(outfile);
      } catch (IOException IOEx) {
        MessageBox.Show(IOEx.Message);
      }
    }

    #region 折り返しを無効化するためのコードです。
    private delegate int WordBreakProc(IntPtr lpch, int ichCurrent, int cch, int code);

    /// <summary>
    /// A SendMessage overload whose lParam is a delegate, so that the marshaller passes a native
    /// function pointer to the callback.
    /// </summary>
    [DllImport("USER32.DLL", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWndControl, int msgId,
                                             IntPtr wParam, WordBreakProc lParam);

    internal static class NativeMethods {
      public static void setNoWordWrap(object control) {
        Control cntl = control as Control;
        WordBreakProc wbp = new WordBreakProc(LocalWordBreakProc);
        // The GCHandle keeps the delegate from being collected while native code can still call
        // it; it is stored in a static field and freed when the form closes.
        FormMain.setNoWordWrapGC = GCHandle.Alloc(wbp);

        SendMessage(cntl.Handle, EM_SETWORDBREAKPROC, IntPtr.Zero, wbp);
      }
    }

    /// <summary>
    /// Returning 0 for every request gives the edit control no break positions.
    /// </summary>
    private static int LocalWordBreakProc(IntPtr lpch, int ichCurrent, int cch, int code) {
      return 0;
    }

    private static GCHandle setNoWordWrapGC;
    #endregion
  }
}
