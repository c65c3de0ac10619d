/*
 * Entry point of the data maker: turns on visual styles, then runs FormMain until the user closes
 * it.
 */
using System;
using System.Windows.Forms;

namespace TalteLix.DataMake {
  static class Program {
    // カタログのフォルダはフォームがコマンドラインから読む
    [STAThread]
    static void Main() {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new FormMain());
    }
  }
}
