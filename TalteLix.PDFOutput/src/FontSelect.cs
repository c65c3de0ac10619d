/*
 * Modal dialog in which the user picks a PDF font by display name. PdfFonts must be set before
 * SelectFont, because the SelectFont setter searches the dictionary that PdfFonts stored.
 * FontImplant only mirrors a setting in a disabled check box. SelectFont returns the PDF name of
 * the selected entry, or the name last assigned when nothing is selected.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TalteLix.PDFOutput {
  /// <summary>
  /// PDF出力　フォント選択ダイアログ
  /// 表示名の一覧から選び、SelectFontにはPDFのフォント名を返す
  /// </summary>
  public class FontSelect : Form {
    private ListBox listBoxFont = new ListBox();
    private CheckBox chkBoxImplant = new CheckBox();
    private Button btnOK = new Button();
    private Button btnCancel = new Button();
    private Dictionary<string, string> pdfFonts = new Dictionary<string, string>();
    private string selectFont = "";

    public FontSelect() {
      Text = "フォントを指定";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      ClientSize = new Size(260, 222);
      listBoxFont.SetBounds(12, 12, 236, 148);
      // Double-clicking closes the dialog with OK only when an entry is selected.
      listBoxFont.DoubleClick += (sender, e) => { if (listBoxFont.SelectedIndex >= 0) { DialogResult = DialogResult.OK; } };
      // 埋め込みは設定(FontImplant)で切り替えるので表示のみ
      chkBoxImplant.SetBounds(12, 164, 236, 20);
      chkBoxImplant.Text = "外部フォントを埋め込む";
      chkBoxImplant.Enabled = false;
      btnOK.SetBounds(92, 190, 75, 23);
      btnOK.Text = "OK";
      btnOK.DialogResult = DialogResult.OK;
      btnCancel.SetBounds(173, 190, 75, 23);
      btnCancel.Text = "キャンセル";
      btnCancel.DialogResult = DialogResult.Cancel;
      AcceptButton = btnOK;
      CancelButton = btnCancel;
      Controls.AddRange(new Control[] { listBoxFont, chkBoxImplant, btnOK, btnCancel });
    }

    /// <summary>
    /// 表示名→PDFフォント名
    /// </summary>
    public Dictionary<string, string> PdfFonts {
      set {
        pdfFonts = value;
        listBoxFont.Items.Clear();
        // Entries appear in the dictionary's key order, and clearing the list drops any earlier
        // selection.
        foreach (string name in pdfFonts.Keys) {
          listBoxFont.Items.Add(name);
        }
      }
    }

    public bool FontImplant {
      set { chkBoxImplant.Checked = value; }
    }

    /// <summary>
    /// PDFフォント名(選ばれていなければ設定された名前のまま)
    /// </summary>
    public string SelectFont {
      get {
        if (listBoxFont.SelectedItem == null) { return selectFont; }
        return pdfFonts[(string)listBoxFont.SelectedItem];
      }
      set {
        selectFont = value;
        // Each entry whose PDF name equals the value gets selected, so with duplicate PDF names
        // the last match stays selected; with no match the current selection is kept.
        foreach (var font in pdfFonts) {
          if (font.Value == value) {
            listBoxFont.SelectedItem = font.Key;
          }
        }
      }
    }
  }
}
