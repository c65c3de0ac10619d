/*
 * Builds a PDF print-out for the checked days and areas and stores the dialog's choices between
 * runs. printPdf calls printMapAndCircle or printBlankMap. Both loop over each checked day and
 * area, call newPage to add a sized page and reset activePage, and use getMapScale and
 * getMapOffset to place the map for drawMapBase. The map-and-booth path also filters booths by
 * day, check colour and area through checkBlockIndex and getBlockIndex, then lays them out with
 * drawCircle. activePage, activeArea and mapCirclePosition are form state reset for each page, so
 * newPage must run before the margin, scale and offset helpers read activePage. mapBaseRead loads
 * the background map records, and FormClosed writes the check states back into Settings.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using TalteLix.Catrom;
using TalteLix.PDFOutput.Properties;
using HPdf;
namespace TalteLix.PDFOutput
{
	public partial class FormPrint : Form
	{
		private void FormPrint_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A start that ended on an error before the area list was filled leaves the saved settings alone.
			if (listBoxBlock.Items.Count == 0)
			{
				return;
			}
			// Each check state is stored as one character per item, in list order. For example,
			// three days with the first and third checked give "101".
			Settings.Default.ListBoxDay = "";
			int i = 0;
			while (i < listBoxDay.Items.Count)
			{
				if (listBoxDay.GetItemChecked(i))
				{
					Settings.Default.ListBoxDay += "1";
				}
				else
				{
					Settings.Default.ListBoxDay += "0";
				}
				i++;
			}
			Settings.Default.ListBoxBlock = "";
			i = 0;
			while (i < listBoxBlock.Items.Count)
			{
				if (listBoxBlock.GetItemChecked(i))
				{
					Settings.Default.ListBoxBlock += "1";
				}
				else
				{
					Settings.Default.ListBoxBlock += "0";
				}
				i++;
			}
			Settings.Default.ListViewCheckColor = "";
			i = 0;
			while (i < listViewCheckColor.Items.Count)
			{
				if (listViewCheckColor.Items[i].Checked)
				{
					Settings.Default.ListViewCheckColor += "1";
				}
				else
				{
					Settings.Default.ListViewCheckColor += "0";
				}
				i++;
			}
			// The group boxes keep the chosen option number in Tag, and that number is what gets
			// saved.
			Settings.Default.GrpBoxPageAlign = Convert.ToInt32(grpBoxPageAlign.Tag);
			Settings.Default.GrpBoxSort = Convert.ToInt32(grpBoxSort.Tag);
			// With nothing selected, the saved paper size is kept as it was.
			if (cBoxCutSize.SelectedItem != null)
			{
				Settings.Default.CBoxCutSize = cBoxCutSize.SelectedItem.ToString();
			}
			Settings.Default.Save();
		}

		private void btnFontSelect_Click(object sender, EventArgs e)
		{
			FontSelect fontSelect = new FontSelect();
			fontSelect.PdfFonts = pdfFonts;
			fontSelect.FontImplant = Settings.Default.FontImplant;
			if (!string.IsNullOrEmpty(defaultFontName))
			{
				fontSelect.SelectFont = defaultFontName;
			}
			DialogResult dialogResult = fontSelect.ShowDialog(this);
			// SelectFont is read before Dispose, because the dialog object is no longer used after
			// that.
			string selectFont = fontSelect.SelectFont;
			fontSelect.Dispose();
			// On Cancel the previous font name is kept.
			if (dialogResult != DialogResult.Cancel)
			{
				defaultFontName = selectFont;
			}
		}

		private void MenuItemColorChange_Click(object sender, EventArgs e)
		{
			if (listViewCheckColor.SelectedItems.Count != 1)
			{
				return;
			}
			int index = listViewCheckColor.SelectedItems[0].Index;
			// PrintColor holds only RGB, so alpha is forced to 255 before it is shown in the
			// dialog.
			colorDialog.Color = Color.FromArgb(255, Color.FromArgb(checkList.Color[index].PrintColor));
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				Color backColor = Color.FromArgb(Convert.ToInt32("FF010101", 16));
				int width = 40;
				int height = 16;
				imageListState.ImageSize = new Size(width, height);
				// The extra image is drawn in one colour only, and that same colour is passed as
				// its transparent colour.
				imageListState.Images.Add(DrawStatusCheckMark(width, height, backColor, backColor, backColor), backColor);
				Color baseColor = Color.FromArgb(255, Color.FromArgb(checkList.Color[index].Color));
				Color printColor = colorDialog.Color;
				// The background is chosen to differ from both the base colour and the print
				// colour. It tries black, then white, then magenta, then a fixed fallback.
				if (baseColor != Color.Black && printColor != Color.Black)
				{
					backColor = Color.Black;
				}
				else if (baseColor != Color.White && printColor != Color.White)
				{
					backColor = Color.White;
				}
				else if (baseColor != Color.Magenta && printColor != Color.Magenta)
				{
					backColor = Color.Magenta;
				}
				else
				{
					backColor = Color.FromArgb(255, 1, 0, 1);
				}
				// The check-mark images start at index 1, so colour entry index uses image index +
				// 1.
				imageListState.Images[index + 1] = DrawStatusCheckMark(width, height, baseColor, printColor, backColor);
				// Alpha is masked off so only 24-bit RGB is kept. For example, opaque red FFFF0000
				// is stored as 0xFF0000.
				checkList.Color[index].PrintColor = (printColor.ToArgb() & 0xFFFFFF);
				listViewCheckColor.Refresh();
				lblStatus.Text = "印刷色の変更は保存されません";
			}
		}

		private void MenuItemNameEdit_Click(object sender, EventArgs e)
		{
			if (listViewCheckColor.SelectedItems.Count == 1)
			{
				listViewCheckColor.SelectedItems[0].BeginEdit();
			}
		}

		private void contextMenuStrip_Opened(object sender, EventArgs e)
		{
			bool enabled;
			// The list has one more row than checkList.Color, used for booths with no colour. That
			// row, or any multi-selection, disables recolouring and renaming.
			if (listViewCheckColor.SelectedItems.Count != 1 || listViewCheckColor.SelectedItems[0].Index >= checkList.Color.Count)
			{
				enabled = false;
			}
			else
			{
				enabled = true;
			}
			MenuItemColorChange.Enabled = enabled;
			MenuItemNameEdit.Enabled = enabled;
		}

		private void printPdf(bool preview, int align)
		{
			if (activePdf == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(defaultFontName))
			{
				// A fallback font name is set when none was chosen, because newPage fetches fonts
				// by this name.
				defaultFontName = "MS-PGothic";
			}
			// Output type 2 draws the map with booths; any other type draws only the empty maps.
			if (Convert.ToInt32(grpBoxOutType.Tag) == 2)
			{
				// A result below 1 means no booth passed the filters, so there is nothing to save.
				if (printMapAndCircle(preview, align) < 1)
				{
					MessageBox.Show("出力内容がありません", "PDF出力", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			else
			{
				printBlankMap(preview, align);
			}
			string fileName;
			if (preview)
			{
				fileName = Path.GetTempFileName();
				// GetTempFileName creates an empty file. It is removed, and ".PDF" is added so the
				// viewer sees a PDF extension.
				File.Delete(fileName);
				fileName += ".PDF";
			}
			else
			{
				if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
				fileName = saveFileDialog.FileName;
			}
			// Any existing file is removed before saving. Preview files are deleted outright,
			// while a chosen file is handed to CatRomSetup.goTrashbox; a failure stops the save.
			if (File.Exists(fileName))
			{
				try
				{
					if (preview)
					{
						File.Delete(fileName);
					}
					else
					{
						CatRomSetup.goTrashbox(fileName);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("ファイル削除に失敗しました\n" + ex.Message, fileName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			try
			{
				activePdf.SaveToFile(fileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show("PDFファイル保存に失敗しました\n" + ex.Message, fileName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (preview)
			{
				// The preview file is kept in tempFiles under the viewer's process id, and
				// pdfExited is raised on the UI thread through SynchronizingObject. On Linux
				// xdg-open opens it and may end before the viewer has read the file, so the file is
				// left for FormClosing to remove. A viewer already running may take the file
				// without a new process; then no process comes back and the file is left.
				Process process = CatRomSetup.ShellOpen(fileName);
				if (process == null)
				{
					return;
				}
				tempFiles.Add(process.Id, fileName);
				if (Environment.OSVersion.Platform == PlatformID.Unix)
				{
					return;
				}
				process.EnableRaisingEvents = true;
				process.SynchronizingObject = this;
				process.Exited += pdfExited;
			}
		}

		private int printMapAndCircle(bool preview, int align)
		{
			HPdfPage page;
			int pageCount = 0;
			// workList is the working set for one area; it takes copies of the colour entries,
			// set to the print colour and the list view's edited name.
			CheckList workList = new CheckList(catrom.ActiveRom.Info);
			CheckList areaList = new CheckList(catrom.ActiveRom.Info);
			workList.Color.Clear();
			// Each colour entry in workList takes the print colour as its colour and the list
			// view's row text as its name.
			for (int i = 0; i < this.checkList.Color.Count; i++)
			{
				// Copies, so setting Color and Comment here leaves this.checkList.Color as it is.
				workList.Color.Add(new CheckList.c_Color { PrintColor = this.checkList.Color[i].PrintColor, ColorNo = this.checkList.Color[i].ColorNo });
				workList.Color[i].Color = workList.Color[i].PrintColor;
				workList.Color[i].Comment = listViewCheckColor.Items[i].Text;
			}
			// i is the 1-based day number used in headers and status text, and i - 1 is its list
			// index.
			for (int i = 1; i <= listBoxDay.Items.Count; i++)
			{
				if (!listBoxDay.GetItemChecked(i - 1))
				{
					continue;
				}
				for (int j = 0; j < listBoxBlock.Items.Count; j++)
				{
					if (!listBoxBlock.GetItemChecked(j))
					{
						continue;
					}
					// Sort option 5 re-sorts checkList for each area. The area's character in
					// XYOrder picks one of eight pairings of keys 11 and 12, each with a sign. Any
					// other character leaves both keys at 0.
					if (Convert.ToInt32(grpBoxSort.Tag) == 5)
					{
						this.checkList.SortKey = new int[3];
						switch (Settings.Default.XYOrder[j])
						{
						case '1':
							this.checkList.SortKey[0] = 12;
							this.checkList.SortKey[1] = 11;
							break;
						case '2':
							this.checkList.SortKey[0] = -12;
							this.checkList.SortKey[1] = 11;
							break;
						case '3':
							this.checkList.SortKey[0] = 12;
							this.checkList.SortKey[1] = -11;
							break;
						case '4':
							this.checkList.SortKey[0] = -12;
							this.checkList.SortKey[1] = -11;
							break;
						case '5':
							this.checkList.SortKey[0] = 11;
							this.checkList.SortKey[1] = 12;
							break;
						case '6':
							this.checkList.SortKey[0] = -11;
							this.checkList.SortKey[1] = 12;
							break;
						case '7':
							this.checkList.SortKey[0] = 11;
							this.checkList.SortKey[1] = -12;
							break;
						case '8':
							this.checkList.SortKey[0] = -11;
							this.checkList.SortKey[1] = -12;
							break;
						}
						this.checkList.CircleSort();
					}
					lblStatus.Text = $"{i}日目 {printAreaRect[j].areaName} のデータを抽出中";
					lblStatus.Update();
					workList.Circle.Clear();
					for (int checkListNo = 0; checkListNo < this.checkList.Circle.Count; checkListNo++)
					{
						// Circle.Day is zero-based, so it is compared with i - 1.
						if (this.checkList.Circle[checkListNo].Day != i - 1)
						{
							continue;
						}
						// CheckColor n > 0 is kept only if list row n - 1 is checked. CheckColor 0
						// uses the extra row at index Color.Count. Negative values are skipped.
						if (this.checkList.Circle[checkListNo].CheckColor > 0)
						{
							if (!listViewCheckColor.Items[this.checkList.Circle[checkListNo].CheckColor - 1].Checked)
							{
								continue;
							}
						}
						else if (this.checkList.Circle[checkListNo].CheckColor != 0 || !listViewCheckColor.Items[this.checkList.Color.Count].Checked)
						{
							continue;
						}
						int blockIndex = checkBlockIndex(checkListNo, j);
						if (blockIndex < 0)
						{
							continue;
						}
						// A booth whose block index is the E123 or E456 group, drawn on a
						// single-area page, is kept only within that area's SpaceNo range. The
						// ranges run in opposite orders: E1 and E6 take 1–36, E2 and E5 take
						// 37–52, E3 and E4 take 53–88. All other pairs pass through.
						switch ((PRINT_AREA)blockIndex)
						{
						case PRINT_AREA.E123:
							switch ((PRINT_AREA)j)
							{
							case PRINT_AREA.E1:
								if (this.checkList.Circle[checkListNo].SpaceNo >= 1 && this.checkList.Circle[checkListNo].SpaceNo <= 36)
								{
									break;
								}
								continue;
							case PRINT_AREA.E2:
								if (this.checkList.Circle[checkListNo].SpaceNo >= 37 && this.checkList.Circle[checkListNo].SpaceNo <= 52)
								{
									break;
								}
								continue;
							case PRINT_AREA.E3:
								if (this.checkList.Circle[checkListNo].SpaceNo >= 53 && this.checkList.Circle[checkListNo].SpaceNo <= 88)
								{
									break;
								}
								continue;
							}
							break;
						case PRINT_AREA.E456:
							switch ((PRINT_AREA)j)
							{
							case PRINT_AREA.E4:
								if (this.checkList.Circle[checkListNo].SpaceNo >= 53 && this.checkList.Circle[checkListNo].SpaceNo <= 88)
								{
									break;
								}
								continue;
							case PRINT_AREA.E5:
								if (this.checkList.Circle[checkListNo].SpaceNo >= 37 && this.checkList.Circle[checkListNo].SpaceNo <= 52)
								{
									break;
								}
								continue;
							case PRINT_AREA.E6:
								if (this.checkList.Circle[checkListNo].SpaceNo >= 1 && this.checkList.Circle[checkListNo].SpaceNo <= 36)
								{
									break;
								}
								continue;
							}
							break;
						}
						workList.Circle.Add(this.checkList.Circle[checkListNo]);
					}
					// An area with no matching booths gets no page.
					if (workList.Circle.Count <= 0)
					{
						continue;
					}
					// areaList is a fixed copy of this area's booths for drawMapBase, because
					// workList.Circle shrinks as pages are filled.
					areaList.Circle.Clear();
					areaList.Color.Clear();
					CheckList.c_Circle[] circles = new CheckList.c_Circle[workList.Circle.Count];
					workList.Circle.CopyTo(circles, 0);
					areaList.Circle.AddRange(circles);
					CheckList.c_Color[] colors = new CheckList.c_Color[workList.Color.Count];
					workList.Color.CopyTo(colors, 0);
					areaList.Color.AddRange(colors);
					DateTime nextStatusUpdate = DateTime.Now;
					int doneCount = 0;
					int count = workList.Circle.Count;
					while (true)
					{
						// Status text and DoEvents run at most once a second while pages are
						// built.
						if (DateTime.Now > nextStatusUpdate)
						{
							lblStatus.Text = string.Format("{0}日目 {1} のデータを作成中({2}/{3}件) 計{4}枚", i, printAreaRect[j].areaName, doneCount, count, pageCount);
							lblStatus.Update();
							Application.DoEvents();
							nextStatusUpdate = DateTime.Now.AddSeconds(1.0);
						}
						activeArea = j;
						page = newPage(activePdf);
						float mapScale = getMapScale(activeArea);
						PointF mapOffset = getMapOffset(activeArea, mapScale, align);
						pageCount++;
						writeHeader(activePdf, page, i, activeArea);
						mapCirclePosition.Clear();
						PointF position = default(PointF);
						// PDF coordinates start at the bottom left. Booth placement starts past
						// the margins: above the map's share of the height for wide areas, or
						// right of the map's share of the width for the others.
						position.X = activePage.marginLT.X + getPageMarginWidth(activeArea);
						position.Y = activePage.marginRB.Y + getPageMarginHeight(activeArea);
						switch ((PRINT_AREA)activeArea)
						{
						case PRINT_AREA.E123:
						case PRINT_AREA.E456:
						case PRINT_AREA.W12:
							position.Y += (activePage.drawSize.Height - getPageMarginHeight(activeArea)) * TopBottomRatio;
							break;
						default:
							position.X += (activePage.drawSize.Width - getPageMarginWidth(activeArea)) * LeftRightRatio;
							break;
						}
						int placedCount = drawCircle(activePdf, page, position, mapScale, workList);
						// When the E456 reverse option is on, areas E456, E4, E5 and E6 draw the base
						// map in mode 2 instead of mode 0; the same rule is used in printBlankMap.
						if (e456Reverse && ((PRINT_AREA)j == PRINT_AREA.E456 || (PRINT_AREA)j == PRINT_AREA.E4 || (PRINT_AREA)j == PRINT_AREA.E5 || (PRINT_AREA)j == PRINT_AREA.E6))
						{
							drawMapBase(activePdf, page, mapOffset, mapScale, i, 2, areaList);
						}
						else
						{
							drawMapBase(activePdf, page, mapOffset, mapScale, i, 0, areaList);
						}
						// drawCircle reports how many booths from the front of workList fit on
						// this page. When all remaining booths fit, the area is done; otherwise
						// those placed are removed and a new page takes the rest.
						if (placedCount >= workList.Circle.Count)
						{
							break;
						}
						doneCount += placedCount;
						while (placedCount > 0)
						{
							workList.Circle.RemoveAt(0);
							placedCount--;
						}
					}
				}
			}
			lblStatus.Text = $"計{pageCount}枚出力しました";
			lblStatus.Update();
			return pageCount;
		}

		private int checkBlockIndex(int checkListNo, int checkArea)
		{
			// The booth's block index is returned as-is when it equals the page area. Otherwise,
			// group pages E123, E456 and W12 accept their member areas (3–5, 6–8, 9–10). Single
			// pages E1–E3, E4–E6 and W1–W2 accept only their group's block (0, 1, 2). Any other
			// case gives -1.
			int blockIndex = getBlockIndex(checkListNo);
			if (blockIndex == checkArea)
			{
				return blockIndex;
			}
			int result = -1;
			switch ((PRINT_AREA)checkArea)
			{
			case PRINT_AREA.E123:
				if (blockIndex == 3 || blockIndex == 4 || blockIndex == 5)
				{
					result = blockIndex;
				}
				break;
			case PRINT_AREA.E456:
				if (blockIndex == 6 || blockIndex == 7 || blockIndex == 8)
				{
					result = blockIndex;
				}
				break;
			case PRINT_AREA.W12:
				if (blockIndex == 9 || blockIndex == 10)
				{
					result = blockIndex;
				}
				break;
			case PRINT_AREA.E1:
			case PRINT_AREA.E2:
			case PRINT_AREA.E3:
				if (blockIndex == 0)
				{
					result = blockIndex;
				}
				break;
			case PRINT_AREA.E4:
			case PRINT_AREA.E5:
			case PRINT_AREA.E6:
				if (blockIndex == 1)
				{
					result = blockIndex;
				}
				break;
			case PRINT_AREA.W1:
			case PRINT_AREA.W2:
				if (blockIndex == 2)
				{
					result = blockIndex;
				}
				break;
			}
			return result;
		}

		private int getBlockIndex(int checkListNo)
		{
			// The first area whose Block text contains the booth's block string and whose name is
			// listed below decides the index. If no area matches, the result is -1.
			int blockId = checkList.Circle[checkListNo].BlockId;
			string blockString = catrom.ActiveRom.Info.Area.GetBlockString(blockId);
			for (int i = 0; i < catrom.ActiveRom.Info.Area.Area.Count; i++)
			{
				if (catrom.ActiveRom.Info.Area.Area[i].Block.IndexOf(blockString) >= 0)
				{
					switch (catrom.ActiveRom.Info.Area.Area[i].Name)
					{
					case "東123壁":
						return 0;
					case "東456壁":
						return 1;
					case "東1":
						return 3;
					case "東2":
						return 4;
					case "東3":
						return 5;
					case "東4":
						return 6;
					case "東5":
						return 7;
					case "東6":
						return 8;
					case "西1壁":
					case "西1":
						return 9;
					case "西2壁":
					case "西2":
						return 10;
					}
				}
			}
			return -1;
		}

		private void printBlankMap(bool preview, int align)
		{
			HPdfPage page;
			// An empty list makes drawMapBase draw the map alone, with no booths marked.
			CheckList emptyList = new CheckList(catrom.ActiveRom.Info);
			emptyList.Color.Clear();
			emptyList.Circle.Clear();
			int pageCount = 0;
			for (int i = 1; i <= listBoxDay.Items.Count; i++)
			{
				if (!listBoxDay.GetItemChecked(i - 1))
				{
					continue;
				}
				for (int j = 0; j < listBoxBlock.Items.Count; j++)
				{
					if (!listBoxBlock.GetItemChecked(j))
					{
						continue;
					}
					pageCount++;
					lblStatus.Text = $"{i}日目 {printAreaRect[j].areaName} のデータを作成中 計{pageCount}枚";
					lblStatus.Update();
					activeArea = j;
					page = newPage(activePdf);
					float mapScale = getMapScale(activeArea);
					PointF mapOffset = getMapOffset(activeArea, mapScale, align);
					writeHeader(activePdf, page, i, activeArea);
					mapCirclePosition.Clear();
					if (e456Reverse)
					{
						switch ((PRINT_AREA)j)
						{
						case PRINT_AREA.E456:
						case PRINT_AREA.E4:
						case PRINT_AREA.E5:
						case PRINT_AREA.E6:
							drawMapBase(activePdf, page, mapOffset, mapScale, i, 2, emptyList);
							// continue skips the mode-0 draw below, so each page draws its map
							// exactly once.
							continue;
						}
					}
					drawMapBase(activePdf, page, mapOffset, mapScale, i, 0, emptyList);
				}
			}
			lblStatus.Text = $"計{pageCount}枚出力しました";
		}

		private string getBaseFilename(int no)
		{
			// For example, a ROM number of 85 gives "BGMap85.txt", which is resolved against the
			// current directory.
			return string.Format("BGMap{0}", no.ToString()) + ".txt";
		}

		private bool mapBaseRead()
		{
			mapBaseGrapics = new List<mapBase>();
			try
			{
				string baseFilename = getBaseFilename(catrom.ActiveRom.Info.No);
				// The file is read as Shift_JIS, and each line is one background record.
				string[] lines = File.ReadAllLines(baseFilename, Encoding.GetEncoding("SHIFT_JIS"));
				for (int i = 0; i < lines.Length; i++)
				{
					// A line starting with '#' is a comment. An empty line makes the index throw,
					// so the whole read returns false.
					if (lines[i][0] == '#')
					{
						continue;
					}
					// Eleven tabs are appended so fields 0–10 always exist, even when a line has
					// fewer columns.
					string[] fields = (lines[i] + "\t\t\t\t\t\t\t\t\t\t\t").Split('\t');
					mapBase item = new mapBase();
					item.area = fields[0][0];
					item.day = (byte)Convert.ToInt32(fields[1]);
					item.subarea = (byte)Convert.ToInt32(fields[2]);
					item.type = fields[3];
					item.subtype = fields[4];
					item.rect = default(RectangleF);
					item.rect.X = Convert.ToSingle(fields[5]);
					item.rect.Y = Convert.ToSingle(fields[6]);
					if (fields[7] == "")
					{
						item.rect.Width = float.NaN;
					}
					else
					{
						// Columns 7 and 8 hold the far corner, so width and height are end minus
						// start. An empty column gives NaN.
						item.rect.Width = Convert.ToSingle(fields[7]) - item.rect.X;
					}
					if (fields[8] == "")
					{
						item.rect.Height = float.NaN;
					}
					else
					{
						item.rect.Height = Convert.ToSingle(fields[8]) - item.rect.Y;
					}
					item.comment1 = fields[9];
					item.comment2 = fields[10];
					mapBaseGrapics.Add(item);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private float getMapScale(int area)
		{
			float drawWidth = activePage.drawSize.Width - getPageMarginWidth(area);
			float drawHeight = activePage.drawSize.Height - getPageMarginHeight(area);
			// Wide areas give the map TopBottomRatio of the height, capped so the map is never
			// wider than the page. The others give it LeftRightRatio of the width, capped by the
			// height. For example, a drawable height of 500 with a ratio of 0.5 and a map height
			// of 125 gives 2, unless the width scale is smaller.
			float widthScale = drawWidth / printAreaRect[area].rect.Width;
			float heightScale = drawHeight / printAreaRect[area].rect.Height;
			float result;
			switch ((PRINT_AREA)area)
			{
			case PRINT_AREA.E123:
			case PRINT_AREA.E456:
			case PRINT_AREA.W12:
			{
				result = drawHeight * TopBottomRatio / printAreaRect[area].rect.Height;
				if (result > widthScale)
				{
					result = widthScale;
				}
				break;
			}
			default:
			{
				result = drawWidth * LeftRightRatio / printAreaRect[area].rect.Width;
				if (result > heightScale)
				{
					result = heightScale;
				}
				break;
			}
			}
			return result;
		}

		private PointF getMapOffset(int area, float scale, int align)
		{
			float drawWidth = activePage.drawSize.Width - getPageMarginWidth(area);
			float drawHeight = activePage.drawSize.Height - getPageMarginHeight(area);
			switch ((PRINT_AREA)area)
			{
			case PRINT_AREA.E123:
			case PRINT_AREA.E456:
			case PRINT_AREA.W12:
				drawHeight *= TopBottomRatio;
				break;
			default:
				drawWidth *= LeftRightRatio;
				break;
			}
			// Spare space is the map's share of the drawable area minus the scaled map. align
			// shares it out, and page and frame margins are added last.
			float spareWidth = drawWidth - printAreaRect[area].rect.Width * scale;
			float spareHeight = drawHeight - printAreaRect[area].rect.Height * scale;
			PointF offset = new PointF(0f, 0f);
			// align is a keypad-style alignment: 1-3 left/centre/right across; 4-6 centre
			// vertically; 7-9 offset Y 0; others use the full spare height.
			switch (align)
			{
			case 1:
			case 4:
			case 7:
				offset.X = 0f;
				break;
			case 2:
			case 5:
			case 8:
				offset.X = spareWidth / 2f;
				break;
			case 3:
			case 6:
			case 9:
				offset.X = spareWidth;
				break;
			}
			switch (align)
			{
			case 4:
			case 5:
			case 6:
				offset.Y = spareHeight / 2f;
				break;
			case 7:
			case 8:
			case 9:
				offset.Y = 0f;
				break;
			default:
				// With the bottom-left origin, taking the full spare height puts the map at the
				// top of its share, while 0 puts it at the bottom.
				offset.Y = spareHeight;
				break;
			}
			offset.X += getPageMarginWidth(area);
			offset.Y += getPageMarginHeight(area);
			offset.X += activePage.marginLT.X;
			offset.Y += activePage.marginRB.Y;
			return offset;
		}

		private float getPageMarginHeight(int area)
		{
			// Every page reserves height for the header line. Wide areas add the frame margin to
			// the height, and the other areas add it to the width.
			float margin = HeaderFontSize * HeadFontMargin;
			switch ((PRINT_AREA)area)
			{
			case PRINT_AREA.E123:
			case PRINT_AREA.E456:
			case PRINT_AREA.W12:
				margin += Settings.Default.MapFrameMargin;
				break;
			}
			return margin;
		}

		private float getPageMarginWidth(int area)
		{
			switch ((PRINT_AREA)area)
			{
			case PRINT_AREA.E123:
			case PRINT_AREA.E456:
			case PRINT_AREA.W12:
				return 0f;
			default:
				return Settings.Default.MapFrameMargin;
			}
		}

		private HPdfPage newPage(HPdfDoc pdf)
		{
			HPdfPage page = pdf.AddPage();
			HPdfPageSizes size = HPdfPageSizes.HPDF_PAGE_SIZE_A4;
			HPdfPageDirection direction = HPdfPageDirection.HPDF_PAGE_LANDSCAPE;
			float shortSide = 0f;
			float longSide = 0f;
			// The paper-size text is a size name, optionally followed by ':' and an orientation. A
			// second field of "縦" selects portrait; anything else is landscape, and unknown names
			// fall back to A4.
			string[] fields = cBoxCutSize.Text.Split(':');
			if (fields.Length != 0)
			{
				switch (fields[0])
				{
				case "A5":
					size = HPdfPageSizes.HPDF_PAGE_SIZE_A5;
					break;
				case "A6":
					// HPDF_PAGE_SIZE_EOF marks a size that has no preset, set below from the
					// explicit side lengths.
					size = HPdfPageSizes.HPDF_PAGE_SIZE_EOF;
					shortSide = 297.638f;
					longSide = 419.528f;
					break;
				case "B4":
					size = HPdfPageSizes.HPDF_PAGE_SIZE_B4;
					break;
				case "B5":
					size = HPdfPageSizes.HPDF_PAGE_SIZE_B5;
					break;
				case "B6":
					size = HPdfPageSizes.HPDF_PAGE_SIZE_EOF;
					shortSide = 354.3305f;
					longSide = 498.898f;
					break;
				case "A3":
					size = HPdfPageSizes.HPDF_PAGE_SIZE_A3;
					break;
				default:
					size = HPdfPageSizes.HPDF_PAGE_SIZE_A4;
					break;
				}
			}
			else
			{
				size = HPdfPageSizes.HPDF_PAGE_SIZE_A4;
			}
			if (fields.Length >= 2 && fields[1] == "縦")
			{
				direction = HPdfPageDirection.HPDF_PAGE_PORTRAIT;
			}
			else
			{
				direction = HPdfPageDirection.HPDF_PAGE_LANDSCAPE;
			}
			if (size != HPdfPageSizes.HPDF_PAGE_SIZE_EOF)
			{
				page.SetSize(size, direction);
			}
			else if (direction == HPdfPageDirection.HPDF_PAGE_PORTRAIT)
			{
				page.SetWidth(shortSide);
				page.SetHeight(longSide);
			}
			else
			{
				page.SetWidth(longSide);
				page.SetHeight(shortSide);
			}
			// Fonts are fetched again for each page, using the horizontal CMap and the vertical
			// "90ms-RKSJ-V" encoding.
			defaultFont = pdf.GetFont(defaultFontName, CMapH);
			defaultFontV = pdf.GetFont(defaultFontName, "90ms-RKSJ-V");
			page.SetFontAndSize(defaultFont, 10f);
			if (Settings.Default.LineJoinHiQuality)
			{
				page.SetLineJoin(HPdfLineJoin.HPDF_ROUND_JOIN);
				page.SetLineCap(HPdfLineCap.HPDF_ROUND_END);
			}
			// Margins are set in millimetres and converted to points with milli2point.
			// getMapScale, getMapOffset and the page loops read activePage after this call.
			activePage.marginLT.Y = Settings.Default.上余白mm * milli2point;
			activePage.marginRB.Y = Settings.Default.下余白mm * milli2point;
			activePage.marginLT.X = Settings.Default.左余白mm * milli2point;
			activePage.marginRB.X = Settings.Default.右余白mm * milli2point;
			activePage.size.Width = page.GetWidth();
			activePage.size.Height = page.GetHeight();
			activePage.drawSize.Width = page.GetWidth();
			// drawSize is the page size minus the margins, for example A4 landscape 841.89 wide
			// minus 10 mm + 10 mm (28.35 + 28.35 points) gives 785.2.
			activePage.drawSize.Width -= activePage.marginLT.X + activePage.marginRB.X;
			activePage.drawSize.Height = page.GetHeight();
			activePage.drawSize.Height -= activePage.marginLT.Y + activePage.marginRB.Y;
			return page;
		}
	}
}
