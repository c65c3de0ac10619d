/*
 * Shows the map for one circle, picked by id, with checklist entries tinted, the active circle
 * highlighted and crossed by dashed lines, zoomed by a track bar and panned by left-dragging.
 * SetDocument drives the work: it builds the map file name, reloads the background through
 * DrawMapBG only when that name changes, rebuilds the overlay through DrawMapFG when the
 * UpdateCheckList flag is set, and combines both layers at the current scale. DrawMapLine then
 * marks the active circle on the result and sets viewPoint, which SetDocument applies as the
 * scroll position. DrawMapFG needs bg_bmp already loaded. The mouse handlers share MouseButtonDown
 * and MouseDownPoint to turn a drag into scrolling.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TalteLix.Catrom;


namespace TalteLix.TalteLixGUI
{
    public partial class FormMap : FormBase
    {
        /// <summary>
        /// Background of the current map file at its own size, or null when no image file was
        /// found.
        /// </summary>
        private Bitmap bg_bmp;
        /// <summary>
        /// Overlay the same size as bg_bmp, transparent except for the tinted checklist tiles.
        /// </summary>
        private Bitmap fg_bmp;
        private Point viewPoint;
        private ToolStripTrackBar trackBar;
        /// <summary>
        /// Keeps blue, cuts red and green to 0.02 and alpha to 0.4, so white drawn through it
        /// becomes a see-through blue fill for the active circle.
        /// </summary>
        public System.Drawing.Imaging.ColorMatrix ActiveCircleMatrix;
        public CheckList checkList;
        private bool MouseButtonDown;
        /// <summary>
        /// Press point in screen coordinates, shifted by the scroll offset at the time of the
        /// press.
        /// </summary>
        private Point MouseDownPoint;
        /// <summary>
        /// When true, the next SetDocument rebuilds fg_bmp and then clears this flag.
        /// </summary>
        private bool updateCheckList;

        public bool UpdateCheckList
        {
            get { return updateCheckList; }
            set { updateCheckList = value; }
        }

        /// <summary>
        /// Name of the map file last loaded; starting empty makes the first SetDocument load a
        /// file.
        /// </summary>
        private string mapfile = "";
        /// <summary>
        /// -1 means no circle has been shown yet, so zoom changes do not redraw.
        /// </summary>
        private int ActiveCircleId = -1;

        public FormMap(FormMain dockParent)
        {
            DockParent = dockParent;
            InitializeComponent();

            viewPoint = new System.Drawing.Point(0, 0);

            // Zoom runs from 50 to 200 percent and starts at 100, matching the label's initial
            // text.
            trackBar = new ToolStripTrackBar();
            trackBar.TrackBarControl.AutoSize = false;
            trackBar.TrackBarControl.Minimum = 50;
            trackBar.TrackBarControl.Maximum = 200;
            trackBar.TrackBarControl.Value = 100;
            trackBar.TrackBarControl.LargeChange = 10;
            trackBar.TrackBarControl.SmallChange = 1;
            trackBar.TrackBarControl.Size = new System.Drawing.Size(100, this.toolStrip.Size.Height);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.trackBar, });
            this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
            this.toolStripMapZoom.Text = trackBar.TrackBarControl.Value.ToString("0") + "%";

            ActiveCircleMatrix = new System.Drawing.Imaging.ColorMatrix();
            ActiveCircleMatrix.Matrix00 = 0.02f;
            ActiveCircleMatrix.Matrix11 = 0.02f;
            ActiveCircleMatrix.Matrix22 = 1;
            ActiveCircleMatrix.Matrix33 = 0.4f;
            ActiveCircleMatrix.Matrix44 = 1.0f;
        }

        public void RefreshMap()
        {
            // The flag is set before the checks, so even if this returns early the next
            // SetDocument still rebuilds the overlay.
            UpdateCheckList = true;

            if (catrom == null || catrom.ActiveRom == null ||
                ActiveCircleId < 0 || ActiveCircleId >= catrom.ActiveRom.Circle.Count)
            {
                return;
            }
            SetDocument(this.ActiveCircleId);
        }

        /// <summary>
        /// The caller must ensure that catrom.ActiveRom exists and that id is a valid index into
        /// Circle; RefreshMap checks this before calling.
        /// </summary>
        public void SetDocument(int id)
        {
            this.ActiveCircleId = id;
            // A negative page number means the circle has no map, so the label takes the place of
            // the picture.
            if (catrom.ActiveRom.Circle[id].PageNo < 0)
            {
                this.lblNoMap.Visible = true;
                this.pictureBox.Visible = false;
                return;
            }
            if (this.pictureBox.Visible == false)
            {
                this.pictureBox.Visible = true;
                this.lblNoMap.Visible = false;
            }

            string new_mapfile = GetMapFile(id);
            // A different file means the old overlay tiles no longer match, so the overlay is
            // rebuilt as well.
            if (new_mapfile != this.mapfile)
            {
                this.mapfile = new_mapfile;
                DrawMapBG(new_mapfile);
                this.UpdateCheckList = true;
            }

            if (this.UpdateCheckList)
            {
                DrawMapFG();
                this.UpdateCheckList = false;
            }
            // DrawMapBG leaves bg_bmp null when neither a PNG nor a BMP exists, so either layer
            // may be null here.
            if ((bg_bmp == null) || (fg_bmp == null))
            {
                return;
            }

            Bitmap bmp = null;
            // At 100% the result keeps the background size; otherwise it is scaled, e.g. 800x600
            // at 150% gives 1200x900 and at 50% gives 400x300.
            if (this.trackBar.TrackBarControl.Value == 100)
            {
                bmp = new Bitmap(bg_bmp.Width, bg_bmp.Height, bg_bmp.PixelFormat);
            }
            else
            {
                float w = (float)bg_bmp.Width * this.GetScale();
                float h = (float)bg_bmp.Height * this.GetScale();

                bmp = new Bitmap(Convert.ToInt32(w), Convert.ToInt32(h), bg_bmp.PixelFormat);
            }

            Graphics g = Graphics.FromImage(bmp);
            Rectangle r = new Rectangle(0, 0, bmp.Width, bmp.Height);
            // Both layers are stretched to the same rectangle, so the overlay tiles stay over the
            // right spots at any zoom.
            g.DrawImage(bg_bmp, r, 0, 0, bg_bmp.Width, bg_bmp.Height, GraphicsUnit.Pixel);
            g.DrawImage(fg_bmp, r, 0, 0, fg_bmp.Width, fg_bmp.Height, GraphicsUnit.Pixel);
            g.Dispose();

            // Sizing the picture box to the image lets the panel's scroll bars reach the whole
            // map.
            if ((this.pictureBox.Width != bmp.Width) ||
                (this.pictureBox.Height != bmp.Height))
            {
                this.pictureBox.Width = bmp.Width;
                this.pictureBox.Height = bmp.Height;
            }

            // Draws on bmp before it is shown and sets viewPoint, which the next lines apply.
            DrawMapLine(id, bmp);
            if (this.pictureBox.Image != null) this.pictureBox.Image.Dispose();
            this.pictureBox.Image = bmp;
            this.panel.AutoScrollPosition = viewPoint;
            this.panel.Refresh();
        }

        /// <summary>
        /// Turns the track bar percentage into a factor, e.g. 150 becomes 1.5.
        /// </summary>
        private float GetScale()
        {
            float scale = this.trackBar.TrackBarControl.Value;
            scale /= 100.0f;
            return scale;
        }

        public void DrawMapLine(int id, Image bmp)
        {
            Graphics g = this.CreateGraphics();
            // The rectangle is in unscaled map pixels; zero width or height means the circle has
            // no position, so nothing is drawn and viewPoint keeps its old value.
            Rectangle r = catrom.ActiveRom.GetMapRectangle(id);

            if ((r.Width == 0) || (r.Height == 0))
            {
                return;
            }

            // Scales the rectangle to the zoomed image, e.g. (100,50,20,10) at 1.5 becomes
            // (150,75,30,15).
            float scale = this.GetScale();
            r.X = Convert.ToInt32((float)r.X * scale);
            r.Y = Convert.ToInt32((float)r.Y * scale);
            r.Width = Convert.ToInt32((float)r.Width * scale);
            r.Height = Convert.ToInt32((float)r.Height * scale);

            Bitmap white = new Bitmap(r.Width, r.Height, g);
            Graphics wg = Graphics.FromImage(white);
            SolidBrush wb = new SolidBrush(Color.White);
            wg.FillRectangle(wb, 0, 0, white.Width, white.Height);

            g = Graphics.FromImage(bmp);
            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            ia.SetColorMatrix(this.ActiveCircleMatrix);
            // Drawing the white bitmap through ActiveCircleMatrix lays the see-through blue over
            // the circle's spot.
            g.DrawImage(white, r, 0, 0, white.Width, white.Height, GraphicsUnit.Pixel, ia);

            Point[] p = new Point[8];

            // The points form four segments: top edge to 3 px above the spot, 3 px below it to the
            // bottom edge, left edge to 3 px left of it, and 3 px right of it to the right edge,
            // so the lines point at the spot without crossing it.
            int margin = 3;  // マージン
            p[0].X = r.X + (r.Width / 2); p[0].Y = 0;
            p[1].X = r.X + (r.Width / 2); p[1].Y = r.Y - margin;
            p[2].X = r.X + (r.Width / 2); p[2].Y = r.Y + r.Height + margin;
            p[3].X = r.X + (r.Width / 2); p[3].Y = bmp.Height - 1;
            p[4].X = 0; p[4].Y = r.Y + (r.Height / 2);
            p[5].X = r.X - margin; p[5].Y = r.Y + (r.Height / 2);
            p[6].X = r.X + r.Width + margin; p[6].Y = r.Y + (r.Height / 2);
            p[7].X = bmp.Width - 1; p[7].Y = r.Y + (r.Height / 2);

            Pen pen = new Pen(Color.Red);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // Each pass joins points 2i and 2i+1.
            for (int i = 0; i < 4; i++)
            {
                g.DrawLine(pen, p[i * 2], p[(i * 2) + 1]);
            }
            wb.Dispose();
            g.Dispose();

            // The margin is reused as the desk height, so the view scrolls to a point that far
            // above and to the left of the spot.
            margin = catrom.ActiveRom.Info.Desk.Height;
            this.viewPoint.Y = r.Y - margin;
            this.viewPoint.X = r.X - margin;
        }

        public string GetMapFile(int id)
        {
            // The circle's block is turned into a map area string, which picks the map file name.
            string area = catrom.ActiveRom.Info.Area.GetAreaString(
                                catrom.ActiveRom.Circle[id].BlockId, 
                                CDRom.c_Info.c_AreaInfo.AreaStringType.Map);

            // Day is zero-based, so day 0 gives the prefix "1"; the result is both the file to
            // load and the key compared with mapfile.
            int day = catrom.ActiveRom.Circle[id].Day + 1;
            return day.ToString() + catrom.ActiveRom.Info.Map.GetMapFile(area);
        }

        public void DrawMapFG()
        {
            if (bg_bmp == null)
            {
                return;
            }

            Graphics g = this.CreateGraphics();
            // The overlay matches bg_bmp's unscaled size so SetDocument can scale both together.
            this.fg_bmp = new Bitmap(bg_bmp.Width, bg_bmp.Height, g);

            CheckList cl = DockParent.CheckView.checkList;
            Graphics g2 = Graphics.FromImage(fg_bmp);
            SolidBrush b = new SolidBrush(Color.FromArgb(1, 1, 1));

            // The fill colour (1,1,1) is then made transparent, so only the tiles drawn later
            // show.
            g2.FillRectangle(b, 0, 0, fg_bmp.Width, fg_bmp.Height);
            fg_bmp.MakeTransparent(Color.FromArgb(1, 1, 1));

            // With an empty checklist the overlay stays fully transparent.
            if (cl.Circle.Count == 0)
            {
                g.Dispose();
                g2.Dispose();
                b.Dispose();
                return;
            }

            Rectangle r, tileRect = new Rectangle(0, 0, 0, 0);

            // White in the background becomes transparent, so the check colour shows through where
            // each background piece is drawn over a tile.
            bg_bmp.MakeTransparent(Color.White);

            for (int i = 0; i < cl.Circle.Count; i++)
            {
                // CheckColor is a 1-based index into cl.Color; zero or less is warned about and
                // skipped.
                if (cl.Circle[i].CheckColor <= 0)
                {
                    MessageBox.Show("チェックリスト内にチェックしていないデータが混在", "内部エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }

                // Only circles on the map now loaded get a tile.
                if (GetMapFile(cl.Circle[i].Id) != mapfile)
                {
                    continue;
                }

                r = catrom.ActiveRom.GetMapRectangle(cl.Circle[i].Id);
                // A booth with no map position has no tile to tint.
                if ((r.Width == 0) || (r.Height == 0))
                {
                    continue;
                }
                tileRect.Width = r.Width;
                tileRect.Height = r.Height;

                // The tile is made at the unscaled size: fg_bmp keeps the background's unscaled
                // size and is scaled with it when the map is drawn.
                Bitmap tile = new Bitmap(r.Width, r.Height, g);
                g2 = Graphics.FromImage(tile);
                // The stored colour is forced fully opaque with alpha 255.
                b = new SolidBrush(Color.FromArgb(255, Color.FromArgb(cl.Color[cl.Circle[i].CheckColor - 1].Color)));

                g2.FillRectangle(b, 0, 0, tile.Width, tile.Height);
                // The circle's piece of the background is drawn over the colour fill.
                g2.DrawImage(bg_bmp, new Rectangle(0, 0, tile.Width, tile.Height), r.X, r.Y, r.Width, r.Height, GraphicsUnit.Pixel);

                g2 = Graphics.FromImage(fg_bmp);
                // tileRect is the whole tile, copied into the booth rectangle.
                g2.DrawImage(tile, r, tileRect, GraphicsUnit.Pixel);
                tile.Dispose();
            }

            g.Dispose();
            g2.Dispose();
            b.Dispose();
        }

        public void DrawMapBG(string fname)
        {
            // The file name is FileHeader[0] plus fname, resolved under the data folder's MData
            // path.
            string path = catrom.ActiveRom.Info.Map.FileHeader[0] + fname;
            string driveData = System.IO.Path.Combine(catrom.ActiveRom.DataFolder, catrom.ActiveRom.Info.Path.MData);
            Bitmap genre_bmp = null;
            Bitmap orig_bmp = null;

            // ジャンルを重ねるモードの場合
            if (String.IsNullOrEmpty(catrom.ActiveRom.Info.Map.GenreHeader[0]) == false)
            {
                string genre = catrom.ActiveRom.Info.Map.GenreHeader[0] + fname;
                genre = System.IO.Path.Combine(driveData, genre + ".PNG");
                
                if (System.IO.File.Exists(genre))
                {
                    // The genre layer is loaded only when a genre header is set and its PNG
                    // exists; otherwise genre_bmp stays null.
                    genre_bmp = new Bitmap(genre, false);
                }
            }

            path = System.IO.Path.Combine(driveData, path);

            // PNG is preferred; BMP is the fallback, and with neither present nothing is loaded
            // and the previous map is not shown under the new name.
            if (System.IO.File.Exists(path + ".PNG") == false)
            {
                path = path + ".BMP";
                if (System.IO.File.Exists(path) == false)
                {
                    bg_bmp = null;
                    this.pictureBox.Image = null;
                    return;
                }
            }
            else
            {
                path = path + ".PNG";
            }
            
            orig_bmp = new Bitmap(path, false);

            using (Graphics g = this.CreateGraphics())
            {
                // The new bitmap takes its resolution from the form's screen graphics, and it is
                // cleared to white before the map is drawn on it.
                bg_bmp = new Bitmap(orig_bmp.Width, orig_bmp.Height, g);
            }
            Graphics g2 = Graphics.FromImage(bg_bmp);
            
            g2.Clear(Color.White);

            // The genre layer is used only when the setting is on and its image was loaded.
            if ((Properties.Settings.Default.MapGenreOverlay == false) ||
                (genre_bmp == null))
            {
                // ジャンルを重ねない場合
                g2.DrawImage(orig_bmp, 0, 0, orig_bmp.Width, orig_bmp.Height);
                orig_bmp.Dispose();                
            }
            else
            {
                // ジャンルを重ねるモードの場合
                g2.DrawImage(genre_bmp, 0, 0, genre_bmp.Width, genre_bmp.Height);
                g2.DrawImage(orig_bmp, 0, 0, orig_bmp.Width, orig_bmp.Height);

                genre_bmp.Dispose();
                orig_bmp.Dispose();

                // Pixels of colour (1,1,1) in the combined image become transparent.
                bg_bmp.MakeTransparent(Color.FromArgb(1,1,1));
            }
 
            g2.Dispose();
        }

        private void trackBar_ValueChanged(object sender, System.EventArgs e)
        {
            ToolStripTrackBar bar = (ToolStripTrackBar)sender;
            this.toolStripMapZoom.Text = bar.TrackBarControl.Value.ToString("0") + "%";

            // The file name is the same and the flag is not set, so this only scales the image
            // again at the new zoom.
            if (ActiveCircleId >= 0) SetDocument(ActiveCircleId);
        }

        private void pictureBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 右クリックの場合は処理しない
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
            this.MouseButtonDown = false;
        }

        private void pictureBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.MouseButtonDown == false)
            {
                return;
            }
            // 左クリック以外の場合は処理しない
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            Point p = new Point(e.X, e.Y);
            p = pictureBox.PointToScreen(p);

            // The drag distance since the press, negated, becomes the scroll position, so dragging
            // right or down moves the view left or up.
            int x = p.X - this.MouseDownPoint.X;
            int y = p.Y - this.MouseDownPoint.Y;
            x *= -1;
            y *= -1;
            this.panel.AutoScrollPosition = new System.Drawing.Point(x, y);
        }

        private void pictureBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 右クリックの場合は処理しない
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            this.MouseDownPoint = new Point(e.X, e.Y);
            // AutoScrollPosition reads as negative offsets, so subtracting it adds the scrolled
            // distance and gives the press point on the whole map.
            this.MouseDownPoint.X -= this.panel.AutoScrollPosition.X;
            this.MouseDownPoint.Y -= this.panel.AutoScrollPosition.Y;
            this.MouseDownPoint = pictureBox.PointToScreen(MouseDownPoint);
            
            this.MouseButtonDown = true;
        }
    }
}
