/*
 * Draws the desks of one area for one day onto a PDF page. Each desk is drawn only if it is on the
 * area's map, has a block that day and lies within the view; it is then converted to page
 * coordinates. Its matching circles fill the desk half they occupy in the check colour, with an
 * optional line to their list position and an optional name, and an outline and space number are
 * added. Outlines are either stroked per desk or collected and merged into shared edge runs after
 * all desks. The merged result is cached in fields and reused while the same area yields the same
 * outline list.
 */
namespace TalteLix.PDFOutput {
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.Linq;
	using Microsoft.VisualBasic;
	using System.Windows.Forms;
	using HPdf;
	using TalteLix.PDFOutput.Properties;

	public partial class FormPrint : Form
	{
		/// <summary>
		/// 机のサークル、人数の設定
		/// </summary>
		/// <param name="drawRect">フルサイズで、回転補正をしない矩形</param>
		private void DrawDesk(int day, int area, HPdfDoc pdf, HPdfPage page, float scale, RectangleF viewRect, RectangleF drawRect, int rotate, Catrom.CheckList outChkList) {
			// Replaced for every map item in the loop below; each comparison reads the area's own
			// map name again from printAreaRect.
			string taisyou = printAreaRect[area].mapName;	// 対象のマップ名
			RectangleF deskRect = new RectangleF(0, 0, catrom.ActiveRom.Info.Desk.Width - 1, catrom.ActiveRom.Info.Desk.Height - 1);	// 机の大きさ
			// Only rotation 2 changes the desk shape: a negative height makes the rectangle extend
			// upward from the mirrored Y set per desk. With an area height of 1000, a YPos of 100
			// and a desk height of 20 (rectangle height -19), the desk covers 881 to 900, the
			// mirror of 100 to 119.
			switch (rotate) {
				case 0:
					break;
				case 1:
					break;
				case 2:
					deskRect.Height *= -1;
					break;
				case 3:
					break;
			}
			string labelText;
			RectangleF deskOnPage = new RectangleF();
			RectangleF nameRect = default(RectangleF);
			float labelFontSize = 0;
			float px, py;
			HPdfTextAlignment pdfTextAlign;

			// Built once before the loop and indexed by the map item index r in the space-number
			// check near the end.
			List<int> nearCount = nearDeskCount(scale, deskRect);	// 机が向かい合っている地点のリストを作成

			setColorStroke(page, Color.Black);
			setColorFill(page, Color.Black);

			//机の枠線の幅
			setColorStroke(page, Color.Black);
			page.SetLineWidth(0.3f * scale);
			page.SetDash(null, 0);

			// Set false before each desk's circle loop and true once a circle is drawn, so the
			// per-desk outline restores colour, width and dash only when circle drawing changed
			// them.
			bool isDrawn = true;
			PointF startPos = new PointF();
			PointF endPos = new PointF();
			// Width of the lines from a desk half to its circle's list position; zero turns those
			// lines off.
			float lineWidth = (float)this.txtLine.Value;
			// Filled only when DeskLineOptimize is on, in map item order; after the loop it is
			// also compared with the cached list.
			List<RectangleF> deskOutlines = new List<RectangleF>();
			string areaLongName;

			// Each map item is one desk; every filter below uses continue, so a desk that fails
			// one draws nothing.
			for (int r = 0; r < catrom.ActiveRom.MapDefine.MapItem.Count; r++) {
				// エリアが違うか
				taisyou = catrom.ActiveRom.Info.Area.GetAreaString(catrom.ActiveRom.MapDefine.MapItem[r].BlockId, Catrom.CDRom.c_Info.c_AreaInfo.AreaStringType.Map);
				// Only desks whose block maps to the same map name as the requested area are
				// drawn.
				if (printAreaRect[area].mapName != taisyou) continue;

				//その日その場所にブロックがあるなら
				if (SearchBlockByDay(day-1, catrom.ActiveRom.MapDefine.MapItem[r].BlockId)) {
					// Day is one-based in this method but zero-based in the block search and in
					// circle days, hence day - 1.
					px = catrom.ActiveRom.MapDefine.MapItem[r].XPos;
					py = catrom.ActiveRom.MapDefine.MapItem[r].YPos;

					//地図座標で画面に映るか
					if (px > viewRect.Right || py > viewRect.Bottom) continue;
					// Together with the test before it, a desk is skipped only when it lies wholly
					// right of, below, left of or above the view; the test uses the unflipped map
					// position.
					if (px + catrom.ActiveRom.Info.Desk.Width < viewRect.Left || py + catrom.ActiveRom.Info.Desk.Height < viewRect.Top) continue;

					switch (rotate) {
						case 0: break;
						case 1: break;
						case 2:
							// Mirrors Y within the area height, paired with the negative desk
							// height set before the loop.
							py = printAreaRect[area].rect.Height - catrom.ActiveRom.MapDefine.MapItem[r].YPos;
							break;
						case 3:
							break;
					}

					deskRect.X = px;
					deskRect.Y = py;

					// The map rectangle is scaled relative to the view origin and then placed into
					// the page drawing rectangle; a NaN position from that conversion skips the
					// desk.
					RectangleF wmap = GetMapRect(deskRect, scale, new PointF(viewRect.X, viewRect.Y));
					wmap = GetPageRect(wmap, drawRect);
					if (float.IsNaN(wmap.X) || float.IsNaN(wmap.Y)) continue;
					deskOnPage.X = wmap.X; deskOnPage.Y = wmap.Y; deskOnPage.Width = wmap.Width; deskOnPage.Height = wmap.Height;

					//日にちのサークルを配置
					nameRect = new RectangleF();
					// Counts circles drawn on this desk; it caps the loop and feeds the
					// space-number check.
					int chkSerial = 0;
					isDrawn = false;
					// Only circles with the same day, block and space number belong to this desk.
					foreach (Catrom.Circle circle in outChkList.Circle) {
						if (circle.Day != day - 1) continue;
						if (circle.BlockId != catrom.ActiveRom.MapDefine.MapItem[r].BlockId) continue;
						if (circle.SpaceNo != catrom.ActiveRom.MapDefine.MapItem[r].SpaceNo) continue;

						endPos = findMapCirclePos(circle.Day, circle.BlockId, circle.SpaceNo, circle.SpaceNoSub);
						// With the list-paint option checked, a circle with no list position is
						// left out entirely, with no fill and no name.
						if (chkBoxListCirclePaint.Checked && endPos.IsEmpty) continue;

						isDrawn = true;
						chkSerial++;
						//チェック色で塗りつぶす
						if (circle.CheckColor <= 0) {
							// A check colour of zero or less is a memo without colour and uses the
							// memo colour; otherwise CheckColor is a one-based index into the
							// list's colours.
							setColorFill(page, Settings.Default.MemoOnlyColor);
							setColorStroke(page, Settings.Default.MemoOnlyColor);
						} else {
							setColorFill(page, Color.FromArgb(0, Color.FromArgb(outChkList.Color[circle.CheckColor - 1].PrintColor)));
							setColorStroke(page, Color.FromArgb(0, Color.FromArgb(outChkList.Color[circle.CheckColor - 1].PrintColor)));
						}

						//回転対応
						int deskRotation = ((catrom.ActiveRom.MapDefine.MapItem[r].Layout + 4) - rotate) % 4; // 回転補正値
						// Adding 4 before the modulo keeps deskRotation in 0 to 3 when the layout
						// is smaller than the page rotation: layout 1 with rotate 2 gives (1 + 4 -
						// 2) % 4 = 3.
						float fillX = deskOnPage.X;
						float fillY = deskOnPage.Y;
						float fillWidth = deskOnPage.Width;
						float fillHeight = deskOnPage.Height;
						// Each case fills the half chosen by SpaceNoSub, with the halves swapped
						// between opposite rotations, and puts startPos at the centre of that
						// half. For case 0 with SpaceNoSub 1, a desk at Y 20 and height 8: the
						// fill covers 24 to 28 and startPos.Y is 4 + 20 + 2 = 26.
						switch (deskRotation) {
							case 0: {
								if (circle.SpaceNoSub == 0) {
									fillHeight = deskOnPage.Height / 2;
									startPos.Y = 0;
								} else {
									fillY = deskOnPage.Y + (deskOnPage.Height / 2);
									fillHeight = deskOnPage.Height / 2;
									startPos.Y = deskOnPage.Height / 2;
								}
								startPos.X = deskOnPage.X + deskOnPage.Width / 2;
								startPos.Y += deskOnPage.Y + deskOnPage.Height / 4;
								} break;
							// Cases 1 and 3 split the desk across its width instead of its height.
							case 1: {
								if (circle.SpaceNoSub == 0) {
									fillWidth = deskOnPage.Width / 2;
									startPos.X = 0;
								} else {
									fillX = deskOnPage.X + (deskOnPage.Width / 2);
									fillWidth = deskOnPage.Width / 2;
									startPos.X = deskOnPage.Width / 2;
								}
								startPos.X += deskOnPage.X + deskOnPage.Width / 4;
								startPos.Y = deskOnPage.Y + deskOnPage.Height / 2;
								} break;
							case 2: {
								if (circle.SpaceNoSub == 0) {
									fillY = deskOnPage.Y + (deskOnPage.Height / 2);
									fillHeight = deskOnPage.Height / 2;
									startPos.Y = deskOnPage.Height / 2;
								} else {
									fillHeight = deskOnPage.Height / 2;
									startPos.Y = 0;
								}
								startPos.X = deskOnPage.X + deskOnPage.Width / 2;
								startPos.Y += deskOnPage.Y + deskOnPage.Height / 4;
								} break;
							case 3: {
								if (circle.SpaceNoSub == 0) {
									fillX = deskOnPage.X + (deskOnPage.Width / 2);
									fillWidth = deskOnPage.Width / 2;
									startPos.X = deskOnPage.Width / 2;
								} else {
									fillWidth = deskOnPage.Width / 2;
									startPos.X = 0;
								}
								startPos.X += deskOnPage.X + deskOnPage.Width / 4;
								startPos.Y = deskOnPage.Y + deskOnPage.Height / 2;
								} break;
						}
						page.Rectangle(fillX, fillY, fillWidth, fillHeight);
						page.Fill();

						//線を引く
						if (lineWidth > 0 && !endPos.IsEmpty) {
							//色判定
							int colorId = circle.CheckColor - 1;
							// Memo-only circles take the memo line colour and dash; coloured
							// checks take their print colour with full alpha.
							if (colorId < 0) {
								 setColorStroke(page, Settings.Default.MemoOnlyLine);
							} else {
								int c = outChkList.Color[colorId].PrintColor;
								setColorStroke(page, Color.FromArgb(255, Color.FromArgb(c)));
							}

							page.SetLineWidth(lineWidth);
							// The dash is reset to solid first. A per-colour pattern applies only
							// if lineStyle has an entry for that colour whose first value is
							// positive.
							page.SetDash(null, 0);
							if (colorId < 0) {
								page.SetDash(MemoOnlyStyle, 0);
							} else if (lineStyle.Length > colorId) {
								if (lineStyle[colorId].Length > 0 && lineStyle[colorId][0] > 0) {
									page.SetDash(lineStyle[colorId], 0);
								}
							}

							// The line runs from the circle's list position to the centre of its
							// filled half.
							page.MoveTo(endPos.X, endPos.Y);
							page.LineTo(startPos.X, startPos.Y);
							page.Stroke();
						}

						//サークル名を描画
						if (ChkBoxInnerName.Checked) {
							// The name rectangle is twice the desk's length along the desk and
							// half its depth across it, over the circle's half; wall-side blocks
							// shift it by one desk length.
							switch (deskRotation) {
								case 0: {
									// 上
									nameRect.X = deskOnPage.X - deskOnPage.Width;
									nameRect.Y = deskOnPage.Y;
									nameRect.Width = deskOnPage.Width * 2;
									nameRect.Height = deskOnPage.Height / 2;
									if (circle.SpaceNoSub == 0) {
										nameRect.Y = deskOnPage.Y;
									} else {
										nameRect.Y = deskOnPage.Y + (deskOnPage.Height / 2);
									}
									if (IsWallSide(circle.BlockId)) nameRect.X += deskOnPage.Width;
									} break;
								case 1: {
									nameRect.Y = deskOnPage.Y;
									nameRect.Width = deskOnPage.Width / 2;
									nameRect.Height = deskOnPage.Height * 2;
									if (circle.SpaceNoSub == 0) {
										nameRect.X = deskOnPage.X;
									} else {
										nameRect.X = deskOnPage.X + (deskOnPage.Width / 2);
									}
									if (IsWallSide(circle.BlockId)) nameRect.Y -= deskOnPage.Height;
									} break;
								case 2: {
									nameRect.X = deskOnPage.X;
									nameRect.Width = deskOnPage.Width * 2;
									nameRect.Height = deskOnPage.Height / 2;
									if (circle.SpaceNoSub == 0) {
										nameRect.Y = deskOnPage.Y + (deskOnPage.Height / 2);
									} else {
										nameRect.Y = deskOnPage.Y;
									}
									if (IsWallSide(circle.BlockId)) nameRect.X -= deskOnPage.Width;
									} break;
								case 3: {
									nameRect.Y = deskOnPage.Y - deskOnPage.Height;
									nameRect.Width = deskOnPage.Width / 2;
									nameRect.Height = deskOnPage.Height * 2;
									if (circle.SpaceNoSub == 0) {
										nameRect.X = deskOnPage.X + (deskOnPage.Width / 2);
									} else {
										nameRect.X = deskOnPage.X;
									}
									if (IsWallSide(circle.BlockId)) nameRect.Y += deskOnPage.Height;
									} break;
							}

							labelText = circle.CircleName;
							// A quarter of the page desk height; Abs keeps the size positive if
							// the page rectangle has a negative height.
							labelFontSize = System.Math.Abs(wmap.Height * 0.25f);
							setColorFill(page, Color.Black);
							setColorStroke(page, Color.Black);

							// Rotations 0 and 2 write the name horizontally, 1 and 3 vertically
							// with the vertical font; wall-side blocks swap the alignment in every
							// case.
							switch (deskRotation) {
								case 0: {
									if (IsWallSide(circle.BlockId)) {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_RIGHT;
									} else {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_LEFT;
									}
									// Shifts by half the name height, and for SpaceNoSub 1 by a
									// further 0.4 of it: with a name height of 5 the shifts are
									// 2.5 and 2.
									nameRect.Y += nameRect.Height / 2;
									if (circle.SpaceNoSub == 1) nameRect.Y += (nameRect.Height / 2) * 0.8f;

									// Negative character spacing of a tenth of the font size
									// tightens the name.
									page.SetCharSpace(labelFontSize * -0.1f);
									drawText(page, labelText, defaultFont, labelFontSize, nameRect, 2, 0.8f, pdfTextAlign);
									// Horizontal scaling is reset after each name. Char spacing is
									// set again before every draw.
									page.SetHorizontalScalling(100);
									} break;
								case 1: {
									if (IsWallSide(circle.BlockId)) {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_LEFT;
									} else {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_RIGHT;
									}
									// For SpaceNoSub 0 the X moves back by a further 0.4 of the
									// name width; case 3 does this for SpaceNoSub 1.
									nameRect.X += labelFontSize / 2;
									if (circle.SpaceNoSub == 0) nameRect.X -= (nameRect.Width / 2) * 0.8f;

									page.SetCharSpace(labelFontSize * -0.1f);
									drawTextV(page, labelText, defaultFontV, labelFontSize, nameRect, 2, 0.8f, pdfTextAlign);
									page.SetHorizontalScalling(100);
									} break;
								case 2: {
									if (IsWallSide(circle.BlockId)) {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_LEFT;
									} else {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_RIGHT;
									}
									nameRect.Y += nameRect.Height / 2;
									// Same shifts as case 0, but the further shift applies to
									// SpaceNoSub 0, matching the swapped halves.
									if (circle.SpaceNoSub == 0) nameRect.Y += (nameRect.Height / 2) * 0.8f;

									page.SetCharSpace(labelFontSize * -0.1f);
									drawText(page, labelText, defaultFont, labelFontSize, nameRect, 2, 0.8f, pdfTextAlign);
									page.SetHorizontalScalling(100);
									} break;
								case 3: {
									if (IsWallSide(circle.BlockId)) {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_RIGHT;
									} else {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_LEFT;
									}
									nameRect.X += labelFontSize / 2;
									if (circle.SpaceNoSub == 1) nameRect.X -= (nameRect.Width / 2) * 0.8f;

									page.SetCharSpace(labelFontSize * -0.1f);
									drawTextV(page, labelText, defaultFontV, labelFontSize, nameRect, 2, 0.8f, pdfTextAlign);
									page.SetHorizontalScalling(100);
									} break;
							}
						}
						// A desk has two halves, so at most two circles are drawn on it even if
						// more match.
						if (chkSerial >= 2) break;
					}

					if (Settings.Default.DeskLineOptimize) {
						deskOutlines.Add(new RectangleF(wmap.X, wmap.Y, wmap.Width, wmap.Height));
					} else {
						//机の枠線を引く
						if (isDrawn) {
							// Circle drawing changed colour, width and dash, so the black outline
							// state is restored before stroking.
							setColorFill(page, Color.Black);
							setColorStroke(page, Color.Black);
							page.SetLineWidth(0.3f * scale);
							page.SetDash(null, 0);
							isDrawn = false;
						}
						page.Rectangle(wmap.X, wmap.Y, wmap.Width, wmap.Height);
						page.Stroke();
					}

					// シンプル出力
					if (Settings.Default.EconomyDeskDraw != 0) {
						// Values 1 to 7 are bit flags, and any matching flag shows the number; 8
						// or more shows it on every desk. A desk that matches no flag skips only
						// its number, since its outline is already handled.
						if (Settings.Default.EconomyDeskDraw < 8) {
							bool showNumber = false;

							//サークルありを表示しきれるか確認
							if ((Settings.Default.EconomyDeskDraw & 0x01) != 0) {
								// Bit 1 shows the number when the desk has at least one drawn
								// circle.
								if (chkSerial > 0) showNumber = true;
							}

							//机が集まっている箇所を表示しきれるか確認
							areaLongName = catrom.ActiveRom.Info.Area.GetAreaString(catrom.ActiveRom.MapDefine.MapItem[r].BlockId, Catrom.CDRom.c_Info.c_AreaInfo.AreaStringType.LongName);
							// Bit 2 shows the number for blocks whose long name ends in 壁 when
							// nearCount is at most 1, and for other blocks when it is at most 4.
							if ((Settings.Default.EconomyDeskDraw & 0x02) != 0) {
								if (Strings.Right(areaLongName, 1) == "壁") {
									if (nearCount[r] <= 1) showNumber = true;
								} else {
									if (nearCount[r] <= 4) showNumber = true;
								}
							}

							//壁サークルを優先表示
							if ((Settings.Default.EconomyDeskDraw & 0x04) != 0) {
								if (Strings.Right(areaLongName, 1) == "壁") showNumber = true;
							}

							//指定にそぐわないので飛ばす
							if (showNumber == false) continue;
						}

						//スペース番号を描画
						labelText = catrom.ActiveRom.MapDefine.MapItem[r].SpaceNo.ToString("0");
						// The number is 0.8 of the desk height and centred: X subtracts half the
						// text width and Y subtracts half the size times 0.75. With a height of 10
						// the size is 8 and Y lies 3 under the centre.
						labelFontSize = System.Math.Abs(wmap.Height * 0.8f);
						setColorFill(page, Color.Black);
						// The font must be set before TextWidth so the width is measured at this
						// size.
						page.SetFontAndSize(defaultFont, labelFontSize);

						px = wmap.X + (wmap.Width / 2) - (page.TextWidth(labelText) / 2);
						py = wmap.Y + (wmap.Height / 2) - (labelFontSize / 2 * 0.75f);
						pdfTextOut(page, defaultFont, labelFontSize, px, py, labelText);
					}
				}
			}

			// An area with no desk on that day has no outlines to merge.
			if (Settings.Default.DeskLineOptimize && deskOutlines.Count > 0) {
				//机の枠線の幅 (チェック色の線の後)
				setColorStroke(page, Color.Black);
				page.SetLineWidth(0.3f * scale);
				page.SetDash(null, 0);
				//最適化前の情報をキャッシュしておく (同じ机の並びの時だけ使う)
				if (deskCacheArea == area && deskOutlines.SequenceEqual(deskCacheDesks)) {
					// The cache is used only for the same area and an outline list equal item by
					// item, with exact float comparison. Single outlines are stroked again and the
					// merged edges redrawn.
					foreach (RectangleF d in deskSingleCache) {
						page.Rectangle(d.X, d.Y, d.Width, d.Height);
						page.Stroke();
					}
					deskLineDraw(page, deskDrawCache);
				} else {
					// Both the merge tolerance and the neighbour window come from the first desk:
					// tolerance is 1/100 of its width, and the window is 1.5 desk sizes.
					deskSingleCache.Clear();
					// Both values use deskOutlines[0], which exists because the list is not empty
					// here: a first width of 20 gives a tolerance of 0.2 and a window of 30.
					double merge = System.Math.Abs(deskOutlines[0].Width / 100);	// 重複誤差
					List<RectangleF> edges = new List<RectangleF>();	// 修正後作図データ
					float fLeft, fTop, fRight, fBottom;
					float endX, endY;
					float jLeft, jTop;
					int neighbourCount;
					float widthOff = System.Math.Abs(deskOutlines[0].Width * 1.5f);
					float heightOff= System.Math.Abs(deskOutlines[0].Height * 1.5f);

					// 作図データを読み込む
					for (int k = 0; k < deskOutlines.Count; k++) {
						// 今回対象の座標を算出する
						if (deskOutlines[k].Width > 0) {
							// The window spans ±1.5 desk sizes around the desk's smaller corner. A
							// negative width or height moves that corner to X + Width or Y +
							// Height.
							fLeft = deskOutlines[k].X - widthOff;
							fRight = deskOutlines[k].X + widthOff;
						} else {
							fLeft = deskOutlines[k].X + deskOutlines[k].Width - widthOff;
							fRight = deskOutlines[k].X + deskOutlines[k].Width + widthOff;
						}
						if (deskOutlines[k].Height > 0) {
							fTop = deskOutlines[k].Y - heightOff;
							fBottom = deskOutlines[k].Y + heightOff;
						} else {
							fTop = deskOutlines[k].Y + deskOutlines[k].Height - heightOff;
							fBottom = deskOutlines[k].Y + deskOutlines[k].Height + heightOff;
						}
						// 隣り合う座標があるか調べる
						neighbourCount = 0;
						// Counts the other desks whose smaller corner, found the same way, lies
						// inside the window.
						for (int j = 0; j < deskOutlines.Count; j++) {
							if (j != k) {
								if (deskOutlines[j].Width > 0) {
									jLeft = deskOutlines[j].X;
								} else {
									jLeft = deskOutlines[j].X + deskOutlines[j].Width;
								}
								if (deskOutlines[j].Height > 0) {
									jTop = deskOutlines[j].Y;
								} else {
									jTop = deskOutlines[j].Y + deskOutlines[j].Height;
								}

								if (jLeft >= fLeft && jTop >= fTop && jLeft <= fRight && jTop <= fBottom) {
									neighbourCount++;  // 重複したものがあった
								}
							}
						}

						// With fewer than two neighbours the desk is drawn by itself and kept for
						// the cached redraw.
						if (neighbourCount < 2) {
							// 他にもとなり合う数が少ないので、これだけで作図
							page.Rectangle(deskOutlines[k].X, deskOutlines[k].Y, deskOutlines[k].Width, deskOutlines[k].Height);
							page.Stroke();
							deskSingleCache.Add(deskOutlines[k]);
						} else {
							// まとめるための削除座標リスト
							fLeft = deskOutlines[k].X;
							fTop = deskOutlines[k].Y;
							fRight = fLeft + deskOutlines[k].Width;
							fBottom = fTop + deskOutlines[k].Height;
							edges.Add(new RectangleF(fLeft, fTop, fRight, fTop));
							edges.Add(new RectangleF(fRight, fTop, fRight, fBottom));
							edges.Add(new RectangleF(fRight, fBottom, fLeft, fBottom));
							edges.Add(new RectangleF(fLeft, fBottom, fLeft, fTop));
						}
					}
					// 不必要な線をまとめる
					for (int k=0; k<edges.Count-1; k++) {
						// Edge k is compared with each later edge, scanning from the end so
						// removals do not move indices still to be visited; the merged span builds
						// up in fLeft to fBottom.
						fLeft = edges[k].X;
						fTop = edges[k].Y;
						fRight = edges[k].Width;
						fBottom = edges[k].Height;

						for (int n=edges.Count-1; n>k; n--) {
							// An identical edge, or the same edge reversed, within the tolerance
							// is dropped, so a wall shared by two desks is kept once.
							if (System.Math.Abs(fLeft - edges[n].X) < merge && System.Math.Abs(fTop - edges[n].Y) < merge && System.Math.Abs(fRight - edges[n].Width) < merge && System.Math.Abs(fBottom - edges[n].Height) < merge) {
								// 全く同じパターン
								edges.RemoveAt(n);
								continue;
							}
							if (System.Math.Abs(fRight - edges[n].X) < merge && System.Math.Abs(fBottom - edges[n].Y) < merge && System.Math.Abs(fLeft - edges[n].Width) < merge && System.Math.Abs(fTop - edges[n].Height) < merge) {
								// 向きが逆の同じ線
								edges.RemoveAt(n);
								continue;
							}

							// 端点を共有しているか
							bool joined = (System.Math.Abs(fLeft - edges[n].X) < merge && System.Math.Abs(fTop - edges[n].Y) < merge)
								|| (System.Math.Abs(fLeft - edges[n].Width) < merge && System.Math.Abs(fTop - edges[n].Height) < merge)
								|| (System.Math.Abs(fRight - edges[n].X) < merge && System.Math.Abs(fBottom - edges[n].Y) < merge)
								|| (System.Math.Abs(fRight - edges[n].Width) < merge && System.Math.Abs(fBottom - edges[n].Height) < merge);

							// Edges touch when either end of k meets either end of n.
							// Perpendicular pairs stay apart; touching parallel edges are
							// collinear because all edges are axis-aligned, so n is folded into
							// k's span, keeping k's direction, and removed.
							if (joined) {
								// 縦線と横線はまとめない
								if (System.Math.Abs(fLeft - fRight) < merge && System.Math.Abs(edges[n].Y - edges[n].Height) < merge) continue;
								if (System.Math.Abs(fTop - fBottom) < merge && System.Math.Abs(edges[n].X - edges[n].Width) < merge) continue;

								// 縦線どうしをつなげる
								if (System.Math.Abs(fLeft - fRight) < merge && System.Math.Abs(edges[n].X - edges[n].Width) < merge) {
									if (fTop < fBottom) {
										if (fTop > edges[n].Y) fTop = edges[n].Y;
										if (fTop > edges[n].Height) fTop = edges[n].Height;
										if (fBottom < edges[n].Y) fBottom = edges[n].Y;
										if (fBottom < edges[n].Height) fBottom = edges[n].Height;
									} else {
										if (fBottom > edges[n].Y) fBottom = edges[n].Y;
										if (fBottom > edges[n].Height) fBottom = edges[n].Height;
										if (fTop < edges[n].Y) fTop = edges[n].Y;
										if (fTop < edges[n].Height) fTop = edges[n].Height;
									}
								}
								// 横線どうしをつなげる
								if (System.Math.Abs(fTop - fBottom) < merge && System.Math.Abs(edges[n].Y - edges[n].Height) < merge) {
									// From (0,0) to (10,0) joined with (10,0) to (20,0) gives
									// (0,0) to (20,0).
									if (fLeft < fRight) {
										if (fLeft > edges[n].X) fLeft = edges[n].X;
										if (fLeft > edges[n].Width) fLeft = edges[n].Width;
										if (fRight < edges[n].X) fRight = edges[n].X;
										if (fRight < edges[n].Width) fRight = edges[n].Width;
									} else {
										if (fRight > edges[n].X) fRight = edges[n].X;
										if (fRight > edges[n].Width) fRight = edges[n].Width;
										if (fLeft < edges[n].X) fLeft = edges[n].X;
										if (fLeft < edges[n].Width) fLeft = edges[n].Width;
									}
								}
								edges.RemoveAt(n);
							}

							// Written back on every pass, joined or not, so k always holds the
							// latest span.
							edges[k] = new RectangleF(fLeft, fTop, fRight, fBottom);
						}
					}

					//最適化した作図を再確認
					deskDrawCache.Clear();
					// Orders the edges for drawing. After each edge k, the first later edge,
					// searching from the end, that starts at k's end is appended, or one that ends
					// there is appended reversed; it then leaves the list so it is not taken
					// again.
					for (int k=0; k<edges.Count; k++) {
						endX = edges[k].Width;
						endY = edges[k].Height;
						deskDrawCache.Add(edges[k]);

						for (int n=edges.Count-1; n>k; n--) {
							if (System.Math.Abs(endX - edges[n].X) < merge && System.Math.Abs(endY - edges[n].Y) < merge) {
								deskDrawCache.Add(edges[n]);
								edges.RemoveAt(n);
								break;
							} else if (System.Math.Abs(endX - edges[n].Width) < merge && System.Math.Abs(endY - edges[n].Height) < merge) {
								deskDrawCache.Add(new RectangleF(edges[n].Width, edges[n].Height, edges[n].X, edges[n].Y));
								edges.RemoveAt(n);
								break;
							}
						}
					}

					// The cache keys are stored only after a full rebuild; deskOutlines is a new
					// list in every call, so later calls do not change the stored list.
					deskCacheArea = area;
					deskCacheDesks = deskOutlines;
					deskLineDraw(page, deskDrawCache);
				}
			}
		}
	}
}
