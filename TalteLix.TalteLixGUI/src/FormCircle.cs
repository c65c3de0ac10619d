/*
 * Shows the selected circle in a docked window: its HTML description is rendered in a WebBrowser
 * from an XSLT template, its cut image appears in a PictureBox, and its check memo can be edited.
 * SetDocument loads a circle by index from the active ROM and records it as ActiveId. The color
 * buttons, memo handlers and image resizing do nothing while ActiveId is negative. Color clicks
 * and memo edits write back to the circle and the parent's check view, then refresh the other
 * docked views through DockParent. Splitter positions are restored when the window is shown, saved
 * on closing, and snapped to the cut size plus 4 pixels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;

namespace TalteLix.TalteLixGUI
{
	/// <summary>
	/// ドッキングWindow（サークル情報）
	/// </summary>
	public class FormCircle : FormBase
	{
		/// <summary>
		/// XSLT template text, fixed at construction and passed to CreateHTML for every circle
		/// shown.
		/// </summary>
		string circleXSLT;
		private System.ComponentModel.IContainer components;
		private ToolStripContainer toolStripContainer;
		private PictureBox pictureBox;
		private TextBox textBox;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStrip toolStrip3;
		private WebBrowser webBrowser;
		private ToolTip toolTip;
		private SplitContainer splitContainerH;
		private SplitContainer splitContainerV;
		private Label labelMemo;

		public ToolStrip ColorStrip { get { return toolStrip3; } }
		public ToolStrip ColorContextMenu { get { return contextMenu; } }

		/// <summary>
		/// Index into catrom.ActiveRom.Circle of the displayed circle; it stays -1 until
		/// SetDocument first completes.
		/// </summary>
		int ActiveId = -1;

		public Process linkProcess = new Process();
		
		public FormCircle(FormMain dockParent)
		{
			DockParent = dockParent;

			InitializeComponent();

			// カラーボタンにメニュー名を設定する
			DockParent.MakeColorToolbarButton(toolStrip3, contextMenu, new EventHandler(toolStripColor_Click));

			// A template file on disk takes precedence; the embedded default is used only when
			// that file is absent.
			if (System.IO.File.Exists(Properties.Resources.TemplateXslt)) {
				circleXSLT = System.IO.File.ReadAllText(Properties.Resources.TemplateXslt);
			} else {
				circleXSLT = Properties.Resources.TemplateDefault;
			}
		}

		public string FormatCircle(Catrom.Circle ccl)
		{
			return Catrom.Circle.CreateHTML(catrom.ActiveRom.Info, ccl, circleXSLT);
		}

		public void RefreshCircle()
		{
			// Re-renders only when a ROM is loaded and ActiveId is inside its circle list;
			// otherwise nothing happens, for example when the active ROM has fewer circles than
			// the stored index.
			if (catrom == null || catrom.ActiveRom == null || ActiveId < 0 || ActiveId >= catrom.ActiveRom.Circle.Count)
			{
				return;
			}

			SetDocument(ActiveId);
		}

		// カット画像をクリップボードへコピー
		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			if (pictureBox.Image != null)
			{
				// Puts a new Bitmap copy on the clipboard rather than the picture box's own image,
				// which is disposed when the next circle or size is shown.
				Clipboard.SetImage(new Bitmap(pictureBox.Image));
			}
		}

		public void SetDocument(int id)
		{
			// Stops once the browser is disposed; id itself is not range-checked, so callers must
			// pass a valid index.
			if (webBrowser == null || webBrowser.IsDisposed)
			{
				return;
			}

			Catrom.Circle ccl = catrom.ActiveRom.Circle[id];
			webBrowser.DocumentText = FormatCircle(ccl);
			ActiveId = id;

			// メモにサークル情報のチェック欄を表示
			textBox.Text = ccl.CheckMemo;

			// カット画像を表示する
			Bitmap original = DockParent.Cutimage.GetBitmapImage(catrom.ActiveNo, id, DockParent.CheckView.checkList);
			// The previous image is disposed and the box receives its own copy of the cut; the
			// bitmap returned by Cutimage is not disposed here.
			if (pictureBox.Image != null) pictureBox.Image.Dispose();
			pictureBox.Image = new Bitmap(original);

			// 色付きボタンを押した直後のリフレッシュをOFFにする
			DockParent.CheckView.SetLastSelect(id);
		}

		/// <summary>
		/// Tag carries the color index, and the sender is told apart by the last segment of its
		/// type name. A menu item sets the color directly, while a toolbar button toggles it: with
		/// the circle at color 3, button 3 clears it to 0 and button 2 sets 2. Any other sender is
		/// ignored.
		/// </summary>
		void toolStripColor_Click(object sender, EventArgs e)
		{
			if (ActiveId < 0)
			{
				return;
			}

			int colorIndex = 0;
			string[] typeNameParts = sender.GetType().ToString().Split('.');

			switch (typeNameParts[typeNameParts.Length - 1])
			{
				case "ToolStripMenuItem":
					ToolStripMenuItem menu = (ToolStripMenuItem)sender;
					colorIndex = Convert.ToInt32(menu.Tag);
					break;
				case "ToolStripButton":
					ToolStripButton button = (ToolStripButton)sender;
					colorIndex = Convert.ToInt32(button.Tag);
					if (catrom.ActiveRom.Circle[ActiveId].CheckColor == colorIndex)
					{
						colorIndex = 0;
					}
					break;
				default:
					return;
			}

			// The check view is updated first so that the main list reselection and the map redraw
			// show the new color.
			DockParent.CheckView.CheckCircle(ActiveId, colorIndex);
			DockParent.MainView.SelectItem(ActiveId, this, true);
			DockParent.MapView.RefreshMap();
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			if (ActiveId < 0)
			{
				return;
			}

			// Filling the box with the shown circle's memo is no edit.
			if (catrom.ActiveRom.Circle[ActiveId].CheckMemo == textBox.Text) return;
			// A typed memo marks the list unsaved at once: Mono raises no Leave towards another docked view.
			DockParent.CheckView.SetSaveStatus(false);
			catrom.ActiveRom.Circle[ActiveId].CheckMemo = textBox.Text;
			// The checklist holds copies: a checked circle's entry takes the memo too.
			if (catrom.ActiveRom.Circle[ActiveId].CheckColor > 0) DockParent.CheckView.checkList.AddCircle(catrom.ActiveRom.Circle[ActiveId]);
			
			// With SyncMemo on, every keystroke refreshes all three lists; with it off, the
			// refresh waits for textBox_Leave.
			if (!Properties.Settings.Default.SyncMemo)
			{
				return;
			}

			DockParent.MainView.RefreshListView();
			DockParent.CheckView.RefreshListView();
			DockParent.CheckView.SetSaveStatus(false);
			DockParent.SearchView.RefreshListView();
		}

		private void textBox_Leave(object sender, EventArgs e)
		{
			if (ActiveId < 0)
			{
				return;
			}

			// This is the counterpart of TextChanged, so it refreshes only when SyncMemo is off.
			if (Properties.Settings.Default.SyncMemo)
			{
				return;
			}

			DockParent.MainView.RefreshListView();
			DockParent.CheckView.RefreshListView();
			DockParent.CheckView.SetSaveStatus(false);
			DockParent.SearchView.RefreshListView();
		}

		private void webBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the browser from opening its own window; the link is taken from the
			// status text and handed to ExecBrowser, and an empty status opens nothing.
			e.Cancel = true;
			WebBrowser wb = (WebBrowser)sender;
			string url = wb.StatusText;
			if (!string.IsNullOrEmpty(url))
			{
				FormListView.ExecBrowser(url);
			}
		}

		private void pictureBox_DoubleClick(object sender, EventArgs e)
		{
			// Fits the image panel to the cut at full size; the extra 4 pixels match the margin
			// that pictureBox_Resize subtracts.
			splitContainerH.SplitterDistance = catrom.ActiveRom.Info.Cut.CutSize.Height + 4;
			splitContainerV.SplitterDistance = catrom.ActiveRom.Info.Cut.CutSize.Width + 4;
		}

		public override void InitializeData(Catrom.CatRom ctrm)
		{
			base.InitializeData(ctrm);

			// 画像が適切に表示される最小幅を調整
			splitContainerH.Panel1MinSize = catrom.ActiveRom.Info.Cut.CutSize.Height / 3;
			// The minimums are a third of the cut, so a cut 210 pixels high allows the top panel
			// down to 70.
			splitContainerV.Panel1MinSize = catrom.ActiveRom.Info.Cut.CutSize.Width / 3;
		}

		private void FormCircle_Shown(object sender, EventArgs e)
		{
			splitContainerH.SplitterDistance = Properties.Settings.Default.CircleSplitDistanceH;
			splitContainerV.SplitterDistance = Properties.Settings.Default.CircleSplitDistanceV;
		}

		private void FormCircle_FormClosing(object sender, FormClosingEventArgs e)
		{
			Properties.Settings.Default.CircleSplitDistanceV = splitContainerV.SplitterDistance;
			Properties.Settings.Default.CircleSplitDistanceH = splitContainerH.SplitterDistance;
		}

		/// <summary>
		/// Scales the cut into the panel, keeping its aspect ratio. For a 200x150 inner area and a
		/// 100x150 cut, vRatio is 2 and hRatio is 1, so the width becomes 100 and the vertical
		/// splitter moves to 104. For a 100x300 area, height becomes 150 and no splitter moves.
		/// </summary>
		private void pictureBox_Resize(object sender, EventArgs e)
		{
			if (ActiveId < 0)
			{
				return;
			}

			int width = splitContainerV.SplitterDistance - 4;
			int height = splitContainerH.SplitterDistance - 4;
			float scaledWidth, scaledHeight;

			float vRatio = (float)width / catrom.ActiveRom.Info.Cut.CutSize.Width;
			float hRatio = (float)height / catrom.ActiveRom.Info.Cut.CutSize.Height;
			if (vRatio < hRatio)
			{
				scaledHeight = vRatio;
				scaledHeight *= catrom.ActiveRom.Info.Cut.CutSize.Height;
				height = (int)Math.Round(scaledHeight);
			}
			else
			{
				scaledWidth = hRatio;
				scaledWidth *= catrom.ActiveRom.Info.Cut.CutSize.Width;
				width = (int)Math.Round(scaledWidth);
				splitContainerV.SplitterDistance = width + 4;
			}

			Bitmap original = DockParent.Cutimage.GetBitmapImage(catrom.ActiveNo, ActiveId, DockParent.CheckView.checkList);
			Bitmap resized = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(resized);
			g.InterpolationMode = InterpolationMode.High;
			g.DrawImage(original, 0, 0, width, height);
			g.Dispose();
			// Graphics is released after drawing, and the old image is disposed before the new one
			// is assigned.
			if (pictureBox.Image != null) pictureBox.Image.Dispose();
			pictureBox.Image = resized;
		}

		private void splitContainerH_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (catrom == null)
			{
				return;
			}

			// Snaps to the cut height when within 7 pixels: with a height of 210, distances 207 to
			// 221 become 214. Re-setting 214 falls inside the same range, so the snap is stable.
			SplitContainer hContainer = (SplitContainer)sender;
			int dist = hContainer.SplitterDistance - 4;
			if (dist > catrom.ActiveRom.Info.Cut.CutSize.Height - 8 && dist < catrom.ActiveRom.Info.Cut.CutSize.Height + 8)
			{
				hContainer.SplitterDistance = catrom.ActiveRom.Info.Cut.CutSize.Height + 4;
			}
		}

		private void splitContainerV_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (catrom == null)
			{
				return;
			}

			// Same snap as the horizontal splitter, measured against the cut width.
			SplitContainer vContainer = (SplitContainer)sender;
			int dist = vContainer.SplitterDistance - 4;
			if (dist > catrom.ActiveRom.Info.Cut.CutSize.Width - 8 && dist < catrom.ActiveRom.Info.Cut.CutSize.Width + 8)
			{
				vContainer.SplitterDistance = catrom.ActiveRom.Info.Cut.CutSize.Width + 4;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the context menu and tooltip.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the top of the horizontal split holds the image and browser side by
		/// side, and the bottom holds the memo label and box. Both first panels are fixed, so
		/// window resizing changes only the browser and memo areas.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCircle));
			this.toolStripContainer = new ToolStripContainer();
			this.splitContainerH = new SplitContainer();
			this.splitContainerV = new SplitContainer();
			this.pictureBox = new PictureBox();
			this.contextMenu = new ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new ToolStripMenuItem();
			this.webBrowser = new WebBrowser();
			this.labelMemo = new Label();
			this.textBox = new TextBox();
			this.toolStrip3 = new ToolStrip();
			this.toolTip = new ToolTip(this.components);
			this.toolStripContainer.ContentPanel.SuspendLayout();
			this.toolStripContainer.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer.SuspendLayout();
			this.splitContainerH.Panel1.SuspendLayout();
			this.splitContainerH.Panel2.SuspendLayout();
			this.splitContainerH.SuspendLayout();
			this.splitContainerV.Panel1.SuspendLayout();
			this.splitContainerV.Panel2.SuspendLayout();
			this.splitContainerV.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer
			// 
			this.toolStripContainer.ContentPanel.Controls.Add(this.splitContainerH);
			this.toolStripContainer.ContentPanel.Size = new Size(292, 366);
			this.toolStripContainer.Dock = DockStyle.Fill;
			this.toolStripContainer.Location = new Point(0, 0);
			this.toolStripContainer.Name = "toolStripContainer";
			this.toolStripContainer.Size = new Size(292, 391);
			this.toolStripContainer.TabIndex = 0;
			this.toolStripContainer.Text = "toolStripContainer1";
			this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip3);
			// 
			// splitContainerH
			// 
			this.splitContainerH.BackColor = SystemColors.ControlDarkDark;
			this.splitContainerH.Dock = DockStyle.Fill;
			this.splitContainerH.FixedPanel = FixedPanel.Panel1;
			this.splitContainerH.Location = new Point(0, 0);
			this.splitContainerH.Name = "splitContainerH";
			this.splitContainerH.Orientation = Orientation.Horizontal;
			this.splitContainerH.Panel1.BackColor = SystemColors.ControlDarkDark;
			this.splitContainerH.Panel1.Controls.Add(this.splitContainerV);
			this.splitContainerH.Panel2.BackColor = SystemColors.Control;
			this.splitContainerH.Panel2.Controls.Add(this.labelMemo);
			this.splitContainerH.Panel2.Controls.Add(this.textBox);
			this.splitContainerH.Size = new Size(292, 366);
			this.splitContainerH.SplitterDistance = 183;
			this.splitContainerH.TabIndex = 1;
			this.splitContainerH.SplitterMoved += new SplitterEventHandler(this.splitContainerH_SplitterMoved);
			// 
			// splitContainerV
			// 
			this.splitContainerV.Dock = DockStyle.Fill;
			this.splitContainerV.FixedPanel = FixedPanel.Panel1;
			this.splitContainerV.Location = new Point(0, 0);
			this.splitContainerV.Name = "splitContainerV";
			this.splitContainerV.Panel1.BackColor = SystemColors.Control;
			this.splitContainerV.Panel1.Controls.Add(this.pictureBox);
			this.splitContainerV.Panel2.BackColor = SystemColors.Control;
			this.splitContainerV.Panel2.Controls.Add(this.webBrowser);
			this.splitContainerV.Size = new Size(292, 183);
			this.splitContainerV.SplitterDistance = 97;
			this.splitContainerV.TabIndex = 2;
			this.splitContainerV.SplitterMoved += new SplitterEventHandler(this.splitContainerV_SplitterMoved);
			// 
			// pictureBox
			// 
			this.pictureBox.BackgroundImageLayout = ImageLayout.None;
			this.pictureBox.BorderStyle = BorderStyle.Fixed3D;
			this.pictureBox.ContextMenuStrip = this.contextMenu;
			this.pictureBox.Dock = DockStyle.Fill;
			this.pictureBox.Location = new Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new Size(97, 183);
			this.pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureBox.TabIndex = 1;
			this.pictureBox.TabStop = false;
			this.pictureBox.DoubleClick += new EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox.Resize += new EventHandler(this.pictureBox_Resize);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new ToolStripItem[] {
				this.toolStripMenuItem1});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new Size(178, 26);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.ShortcutKeyDisplayString = "Ctrl+C";
			this.toolStripMenuItem1.Size = new Size(177, 22);
			this.toolStripMenuItem1.Text = "コピー(&C)";
			this.toolStripMenuItem1.Click += new EventHandler(this.toolStripMenuItem1_Click);
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = DockStyle.Fill;
			this.webBrowser.Location = new Point(0, 0);
			this.webBrowser.MinimumSize = new Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new Size(191, 183);
			this.webBrowser.TabIndex = 3;
			this.webBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser_NewWindow);
			// 
			// labelMemo
			// 
			this.labelMemo.BackColor = SystemColors.ControlDark;
			this.labelMemo.BorderStyle = BorderStyle.Fixed3D;
			this.labelMemo.Dock = DockStyle.Top;
			this.labelMemo.Location = new Point(0, 0);
			this.labelMemo.Name = "labelMemo";
			this.labelMemo.Size = new Size(292, 16);
			this.labelMemo.TabIndex = 4;
			this.labelMemo.Text = "メモ";
			// 
			// textBox
			// 
			this.textBox.AcceptsReturn = true;
			this.textBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Left)
				| AnchorStyles.Right)));
			this.textBox.ContextMenuStrip = this.contextMenu;
			this.textBox.Location = new Point(0, 16);
			this.textBox.Multiline = true;
			this.textBox.Name = "textBox";
			this.textBox.Size = new Size(292, 160);
			this.textBox.TabIndex = 5;
			this.textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.textBox.Leave += new EventHandler(this.textBox_Leave);
			// 
			// toolStrip3
			// 
			this.toolStrip3.Dock = DockStyle.None;
			this.toolStrip3.Location = new Point(3, 0);
			this.toolStrip3.Name = "toolStrip3";
			this.toolStrip3.Size = new Size(43, 25);
			this.toolStrip3.TabIndex = 6;
			// 
			// FormCircle
			// 
			this.ClientSize = new Size(292, 391);
			this.Controls.Add(this.toolStripContainer);
			this.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormCircle";
			this.TabText = "サークル情報";
			this.Text = "サークル情報";
			this.Shown += new EventHandler(this.FormCircle_Shown);
			this.FormClosing += new FormClosingEventHandler(this.FormCircle_FormClosing);
			this.toolStripContainer.ContentPanel.ResumeLayout(false);
			this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer.TopToolStripPanel.PerformLayout();
			this.toolStripContainer.ResumeLayout(false);
			this.toolStripContainer.PerformLayout();
			this.splitContainerH.Panel1.ResumeLayout(false);
			this.splitContainerH.Panel2.ResumeLayout(false);
			this.splitContainerH.Panel2.PerformLayout();
			this.splitContainerH.ResumeLayout(false);
			this.splitContainerV.Panel1.ResumeLayout(false);
			this.splitContainerV.Panel1.PerformLayout();
			this.splitContainerV.Panel2.ResumeLayout(false);
			this.splitContainerV.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
