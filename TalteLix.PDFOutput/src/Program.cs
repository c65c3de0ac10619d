/*
 * Starts the PDF output tool: turns on visual styles, then runs FormPrint as the main form until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace TalteLix.PDFOutput {
  static class Program {
    /// <summary>
    /// アプリケーションのメイン エントリ ポイント
    /// 起動引数(カタログの場所、チェックリスト)はFormPrint_Loadで参照する
    /// </summary>
    [STAThread]
    static void Main() {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new FormPrint());
    }
  }
}
