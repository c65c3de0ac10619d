/*
 * Shows a borderless splash image from PDATA/0001.PNG under the configured data folder, sized to
 * half of the screen's shorter side and centered, and closes it on the first one-second timer tick
 * or on a click. The constructor leaves the form disabled and returns early when the splash
 * setting is off, Shift is held, the data folder setting is empty or the image file is missing.
 * The timer runs only after startTimer is called, and UpdateDateTime shows or hides a date label.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TalteLix.TalteLixGUI
{
	/// <summary>
	/// スプラッシュスクリーン
	/// </summary>
	public partial class FormSplash : Form
	{
		private const int VK_SHIFT = 0x10;	// Shiftキー
		[DllImport("USER32.DLL", CharSet=CharSet.Auto)]
			private static extern int GetKeyState(int nVirtKey);	// キーボードの状態を返す

		private DateTime updateDateTime = DateTime.MinValue;
		/// <summary>
		/// 更新日時
		/// </summary>
		public DateTime UpdateDateTime
		{
			get { return this.updateDateTime; }
			set {
				// When the setting or Shift made the constructor return before
				// InitializeComponent, the label is null and the value is not stored.
				if (labelUpdate == null)
					return;

				if ( value == DateTime.MinValue ) {
					labelUpdate.Text = "";
					labelUpdate.Visible = false;
					return;
				}

				this.updateDateTime = value;
				// The ddd specifier adds the abbreviated day name in the current culture.
				labelUpdate.Text = this.updateDateTime.ToString("更新データ : yyyy/MM/dd(ddd)");
				labelUpdate.Visible = true;
				labelUpdate.Update();
			}
		}

		/// <summary>
		/// 新しいインスタンスの作成
		/// </summary>
		public FormSplash()
		{
			// 「起動時にスプラッシュ表示」チェック無しならば
			// Shiftキーが押されていた場合は、
			// スプラッシュ表示を行わない様にする
			if (!Properties.Settings.Default.DispSplash ||
				(ModifierKeys & Keys.Shift) != 0)
			{
				Enabled = false;
				return;
			}

			// フォーム初期化
			InitializeComponent();

			// 「DATAフォルダ」が空ならばスプラッシュを表示しない
			if (String.IsNullOrEmpty(Properties.Settings.Default.DataFolder))
			{
				Enabled = false;
				return;
			}

			// 画像ファイルは、[DataFolder]/PDATA/0001.PNG
			string pngFile = Properties.Settings.Default.DataFolder;
			pngFile = Path.Combine( pngFile, "PDATA", "0001.PNG" );

			// 画像ファイルが無ければスプラッシュを表示しない
			if (! File.Exists(pngFile))
			{				
				Enabled = false;
				return;
			}

			// スプラッシュ画像を真っ黒になる問題への対策
			// 画面互換のビットマップへ描き写す
			Bitmap splashImage;
			using (Graphics gra = CreateGraphics())
			{
				// 画像ファイル読込
				using (Bitmap img = new Bitmap(pngFile, false))
				{
					// This bitmap takes its resolution from the form's Graphics, and the PNG is
					// redrawn into it at full size.
					splashImage = new Bitmap(img.Width, img.Height, gra);
					using (Graphics imageGra = Graphics.FromImage(splashImage))
					{
						imageGra.DrawImage(img, 0, 0, splashImage.Width, splashImage.Height);
					}
				}
			}

			try {
				BackgroundImage = splashImage;

				// 背景画像サイズに合わせてフォームサイズを設定
				if (Screen.GetBounds(this).Height < Screen.GetBounds(this).Width) {
					// メインディスプレイの方が画像より横長の場合
					Height = Screen.GetBounds(this).Height / 2;
					// Keeps the image's aspect ratio: on a 1080-pixel-high screen, Height is 540,
					// so an 800x600 image gives Width 540 / 600 * 800 = 720.
					float rateSize = Height;
					rateSize /= BackgroundImage.Height;
					rateSize *= BackgroundImage.Width;
					Width = Convert.ToInt32(rateSize);
				} else {
					// メインディスプレイの方が画像より縦長の場合
					Width = Screen.GetBounds(this).Width / 2;
					float rateSize = Width;
					rateSize /= BackgroundImage.Width;
					rateSize *= BackgroundImage.Height;
					Height = Convert.ToInt32(rateSize);
				}

				// 中央に表示する
				Top = Screen.GetBounds(this).Height / 2 - (this.Height / 2);
				Left = Screen.GetBounds(this).Width / 2 - (this.Width / 2);
			} catch (OutOfMemoryException oEx) {
				MessageBox.Show("メモリが不足しています\n" + oEx.Message);
				Application.Exit();
			} catch (IOException) {
				// An IOException leaves the form disabled, the same as the early returns.
				Enabled = false;
			}
		}
		
		/// <summary>
		/// タイマー イベント(1秒)
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			// フォームを閉じる
			Close();
		}

		/// <summary>
		/// フォームのクリック イベント
		/// </summary>
		private void FormSplash_Click(object sender, EventArgs e)
		{
			// タイマーを止める
			timer.Enabled = false;

			// フォームを閉じる
			Close();
		}

		/// <summary>
		/// スプラッシュのタイマー開始
		/// </summary>
		public void startTimer()
		{
			// The timer is null when the constructor returned before InitializeComponent.
			if (null != timer) {
				timer.Enabled = true;
			}
		}
	}
}
