using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Win32 virtual-key codes for Shift and Ctrl, the values GetKeyState takes.
        /// </summary>
        public const int VK_SHIFT = 0x10;
        public const int VK_CONTROL = 0x11;

        /// <summary>
        /// Win32 GetKeyState: the result is negative while the given key is held down, since its
        /// high-order bit is then set.
        /// </summary>
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        public static extern int GetKeyState(int nVirtKey);

        /// <summary>
        /// Returns the icon of the program's executable, or the stock application icon when the
        /// file has none.
        /// </summary>
        public static System.Drawing.Icon GetShellIcon()
        {
            return Icon.ExtractAssociatedIcon(Application.ExecutablePath) ?? SystemIcons.Application;
        }
    }

    public class VerInfoDialog : Form
    {
        /// <summary>
        /// Write-only; the dialog reads the value only through the private Catrom field, and null
        /// is allowed, as both Load and Activated test for it.
        /// </summary>
        public CatRom catrom
        {
            set
            {
                Catrom = value;
            }
        }
        /// <summary>
        /// Starts as an empty CatRom so the dialog can be shown without a caller setting one.
        /// </summary>
        private CatRom Catrom = new CatRom();

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelUpdate;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelThanks;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public VerInfoDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.labelThanks = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelUpdate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(56, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitle.Location = new System.Drawing.Point(72, 16);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(364, 16);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "プログラム内容詳細";
            // 
            // labelVersion
            // 
            this.labelVersion.BackColor = System.Drawing.SystemColors.Control;
            this.labelVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelVersion.Location = new System.Drawing.Point(72, 36);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(158, 16);
            this.labelVersion.TabIndex = 2;
            this.labelVersion.Text = "TalteLix Version xx.x.x";
            // 
            // labelCopyright
            // 
            this.labelCopyright.BackColor = System.Drawing.SystemColors.Control;
            this.labelCopyright.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCopyright.Location = new System.Drawing.Point(72, 56);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(158, 16);
            this.labelCopyright.TabIndex = 3;
            this.labelCopyright.Text = "Copyright xxxx";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(355, 248);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "OK";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelThanks
            // 
            this.labelThanks.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.labelThanks.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelThanks.Location = new System.Drawing.Point(72, 100);
            this.labelThanks.Name = "labelThanks";
            this.labelThanks.Size = new System.Drawing.Size(358, 136);
            this.labelThanks.TabIndex = 5;
            this.labelThanks.Text = "謝辞";
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.labelStatus.BackColor = System.Drawing.SystemColors.Control;
            this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatus.Location = new System.Drawing.Point(236, 36);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(194, 56);
            this.labelStatus.TabIndex = 6;
            // 
            // labelUpdate
            // 
            this.labelUpdate.BackColor = System.Drawing.SystemColors.Control;
            this.labelUpdate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelUpdate.Location = new System.Drawing.Point(72, 76);
            this.labelUpdate.Name = "labelUpdate";
            this.labelUpdate.Size = new System.Drawing.Size(158, 16);
            this.labelUpdate.TabIndex = 7;
            this.labelUpdate.Text = "更新データ未使用";
            // 
            // VerInfoDialog
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(442, 283);
            this.Controls.Add(this.labelUpdate);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelThanks);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerInfoDialog";
            this.ShowInTaskbar = false;
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.VerInfoDialog_Load);
            this.Activated += new System.EventHandler(this.VerInfoDialog_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void VerInfoDialog_Load(object sender, System.EventArgs e)
        {
            string version = System.Windows.Forms.Application.ProductVersion;
            string productName = System.Windows.Forms.Application.ProductName;
            Assembly myAssembly = Assembly.GetEntryAssembly();

            string copyright = "-";
            // When the entry assembly has no such attribute the array is empty and the label shows
            // "-"; the description is read the same way.
            object[] attributes = myAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if ((null != attributes) && (0 < attributes.Length))
            {
                copyright = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }

            string description = "-";
            attributes = myAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            if ((null != attributes) && (0 < attributes.Length))
            {
                description = ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }

            Icon myIcon = NativeMethods.GetShellIcon();
            // The picture box gets a bitmap copy of the icon.
            this.pictureBox1.Image = myIcon.ToBitmap();

            this.Text = productName + " のバージョン情報";
            this.labelTitle.Text = description + " " + productName;
            this.labelVersion.Text = productName + " Version " + version;

            // DateTime.MinValue means no update data has been applied; with no catalogue or no active
            // ROM there is none either.
            if (Catrom == null || Catrom.ActiveRom == null || Catrom.ActiveRom.UpdateDateTime == DateTime.MinValue)
            {
                this.labelUpdate.Text = "更新データ未使用";
            }
            else
            {
                // Shown as month/day and 24-hour time, with no year.
                this.labelUpdate.Text = Catrom.ActiveRom.UpdateDateTime.ToString("MM/dd HH:mm") + " の更新データ";
            }

            this.labelCopyright.Text = copyright;

            // Fixed credit text; each \n starts a new line in the label.
            this.labelThanks.Text = "・ドッキングに関しては Kenta Mori 氏の DockPanel Suite を用いています。\n"
                                  + "・Zipファイルの取り扱いに関しては SharpDevelopプロジェクト の #ziplib を用いています。\n"
                                  + "・PDF出力に関しては、Hiroshi Ueda氏, John Roe 氏の Haru Free PDF Library を用いています。\n"
                                  + "・Haru Free PDF Library により zlib が利用されます。\n"
                                  + "・Haru Free PDF Library により pnglib が利用されます。\n";
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void VerInfoDialog_Activated(object sender, System.EventArgs e)
        {
            // Cleared first because each activation appends with +=; without it the lines would
            // pile up every time the dialog regains focus.
            this.labelStatus.Text = "";

            if (Catrom == null)
            {
                return;
            }
            if (this.Catrom.ActiveRom == null)
            {
                return;
            }

            // The archive counts as in use only when it exists and has a non-empty file name.
            if((this.Catrom.ActiveRom.CutArchive != null) && !string.IsNullOrEmpty(this.Catrom.ActiveRom.CutArchive.fileName))
            {
                this.labelStatus.Text += "サークルカット用アーカイブ利用中\n";
            }
            else
            {
                this.labelStatus.Text += "サークルカット用アーカイブ未使用\n";
            }

            if(Properties.Settings.Default.UnicodeText == true)
            {
                this.labelStatus.Text += "Unicodeテキストを利用中\n";
            }
            else
            {
                this.labelStatus.Text += "ShiftJISテキストを利用中\n";
            }

            // Count is tested first so Circle[0] is never read from an empty list; the line is
            // added only when the first circle's UpdateId is 0 or more, otherwise the status says
            // nothing on this point.
            if(Catrom.ActiveRom.Circle.Count > 0 && 0 <= Catrom.ActiveRom.Circle[0].UpdateId)
            {
                this.labelStatus.Text += "C74以降テキスト形式併用中\n";
            }
        }
    }
}
