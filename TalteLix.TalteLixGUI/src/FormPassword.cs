/*
 * Modal password prompt with a masked text box, where Enter and Esc act as OK and Cancel.
 * passwordString reads the text box directly, so it returns what was typed whichever button closed
 * the dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalteLix.TalteLixGUI
{
	/// <summary>
	/// パスワード入力ダイアログ
	/// </summary>
	public class FormPassword : Form
	{
		private TextBox textBox = new TextBox();

		/// <summary>入力されたパスワード（""は指定なし）</summary>
		public string passwordString
		{
			get { return textBox.Text; }
		}

		public FormPassword()
		{
			Text = "パスワード";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(260, 90);
			Label label = new Label();
			label.Text = "パスワードを入力してください";
			label.SetBounds(12, 10, 236, 16);
			// Each typed character is shown as '*', while Text keeps the real characters.
			textBox.PasswordChar = '*';
			textBox.SetBounds(12, 30, 236, 20);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(92, 60, 75, 23);
			Button cancel = new Button();
			cancel.Text = "キャンセル";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(173, 60, 75, 23);
			Controls.AddRange(new Control[] { label, textBox, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}
	}
}
