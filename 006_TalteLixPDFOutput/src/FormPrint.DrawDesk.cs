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
			// DrawDesk draws one page's desks for the given day; `day` is 1-based here while map
			// items and check-list circles use 0-based days, hence the repeated `day - 1`.
			string taisyou = printAreaRect[area].mapName;	// 対象のマップ名
			RectangleF m = new RectangleF(0, 0, catrom.ActiveRom.Info.Desk.Width - 1, catrom.ActiveRom.Info.Desk.Height - 1);	// 机の大きさ
			switch (rotate) {
				case 0:
					break;
				case 1:
					break;
				case 2:
					// Rotation 2 flips the desk rectangle's height negative, so every later
					// rectangle on this page can have a negative height; the abs() calls and the
					// sign checks in the merge pass depend on this.
					m.Height *= -1;
					break;
				case 3:
					break;
			}
			string axname;
			RectangleF set = new RectangleF();
			RectangleF disp = default(RectangleF);
			float axFontSize = 0;
			float px, py;
			HPdfTextAlignment pdfTextAlign;

			// nearCount is indexed by map item index r, so it must hold one entry per MapItem in
			// the same order.
			List<int> nearCount = nearDeskCount(scale, m);	// 机が向かい合っている地点のリストを作成

			setColorStroke(page, Color.Black);
			setColorFill(page, Color.Black);

			//机の枠線の幅
			setColorStroke(page, Color.Black);
			page.SetLineWidth(0.3f * scale);
			page.SetDash(null, 0);

			bool isDrawn = true;
			PointF startPos = new PointF();
			PointF endPos = new PointF();
			// The line width from txtLine; zero or less turns off the lines from list entries to
			// desks.
			float i = (float)this.txtLine.Value;
			List<RectangleF> optimizeDray = new List<RectangleF>();
			string s;

			for (int r = 0; r < catrom.ActiveRom.MapDefine.MapItem.Count; r++) {
				// エリアが違うか
				taisyou = catrom.ActiveRom.Info.Area.GetAreaString((int)catrom.ActiveRom.MapDefine.MapItem[r].BlockId, Catrom.CDRom.c_Info.c_AreaInfo.AreaStringType.Map);
				// Items outside the page's map are skipped.
				if (printAreaRect[area].mapName != taisyou) continue;

				//その日その場所にブロックがあるなら
				if (SearchBlockByDay(day-1, catrom.ActiveRom.MapDefine.MapItem[r].BlockId) == true) {
					px = catrom.ActiveRom.MapDefine.MapItem[r].XPos;
					py = catrom.ActiveRom.MapDefine.MapItem[r].YPos;

					//地図座標で画面に映るか
					if (px > viewRect.Right || py > viewRect.Bottom) continue;
					// A desk is dropped only when it lies wholly outside viewRect; a desk partly
					// inside is still drawn and may run past the edge.
					if (px + catrom.ActiveRom.Info.Desk.Width < viewRect.Left || py + catrom.ActiveRom.Info.Desk.Height < viewRect.Top) continue;

					switch (rotate) {
						case 0: break;
						case 1: break;
						case 2:
							// Under rotation 2 the Y axis is mirrored inside the area rectangle to
							// match the negative desk height set above.
							py = printAreaRect[area].rect.Height - catrom.ActiveRom.MapDefine.MapItem[r].YPos;
							break;
						case 3:
							break;
					}

					m.X = (float)px;
					m.Y = (float)py;

					RectangleF wmap = GetMapRect(m, scale, new PointF(viewRect.X, viewRect.Y));
					wmap = GetPageRect(wmap, drawRect);
					// GetMapRect or GetPageRect can yield NaN for a desk that cannot be placed;
					// such a desk is skipped entirely, including its outline.
					if (float.IsNaN(wmap.X) || float.IsNaN(wmap.Y)) continue;
					set.X = wmap.X; set.Y = wmap.Y; set.Width = wmap.Width; set.Height = wmap.Height;

					//日にちのサークルを配置
					disp = new RectangleF();
					int chkSerial = 0;
					// isDrawn records that the fill and stroke colours were changed by a checked
					// circle, so black and the outline width must be restored before drawing the
					// outline.
					isDrawn = false;
					foreach (Catrom.Circle l in outChkList.Circle) {
						if (l.Day != day - 1) continue;
						if (l.BlockId != catrom.ActiveRom.MapDefine.MapItem[r].BlockId) continue;
						if (l.SpaceNo != catrom.ActiveRom.MapDefine.MapItem[r].SpaceNo) continue;

						endPos = findMapCirclePos(l.Day, l.BlockId, l.SpaceNo, l.SpaceNoSub);
						// With list-side drawing on, a circle with no list position is neither
						// filled nor counted.
						if (chkBoxListCirclePaint.Checked && endPos.IsEmpty) continue;

						isDrawn = true;
						chkSerial++;
						//チェック色で塗りつぶす
						if (l.CheckColor <= 0) {
							setColorFill(page, Settings.Default.MemoOnlyColor);
							setColorStroke(page, Settings.Default.MemoOnlyColor);
						} else {
							setColorFill(page, Color.FromArgb(0, Color.FromArgb(outChkList.Color[l.CheckColor - 1].PrintColor)));
							setColorStroke(page, Color.FromArgb(0, Color.FromArgb(outChkList.Color[l.CheckColor - 1].PrintColor)));
						}

						//回転対応
						int tmpRot = ((catrom.ActiveRom.MapDefine.MapItem[r].Layout + 4) - rotate) % 4; // 回転補正値
						float oldX = set.X;
						float oldY = set.Y;
						float oldWidth = set.Width;
						float oldHeight = set.Height;
						switch (tmpRot) {
							case 0: {
								// Each desk holds two spaces, and SpaceNoSub 0 or 1 chooses which
								// half is filled. startPos is set to the centre of that half,
								// where the line from the list ends.
								if (l.SpaceNoSub == 0) {
									oldHeight = set.Height / 2;
									startPos.Y = 0;
								} else {
									oldY = set.Y + (set.Height / 2);
									oldHeight = set.Height / 2;
									startPos.Y = set.Height / 2;
								}
								startPos.X = set.X + set.Width / 2;
								startPos.Y += set.Y + set.Height / 4;
								} break;
							case 1: {
								if (l.SpaceNoSub == 0) {
									oldWidth = set.Width / 2;
									startPos.X = 0;
								} else {
									oldX = set.X + (set.Width / 2);
									oldWidth = set.Width / 2;
									startPos.X = set.Width / 2;
								}
								startPos.X += set.X + set.Width / 4;
								startPos.Y = set.Y + set.Height / 2;
								} break;
							case 2: {
								if (l.SpaceNoSub == 0) {
									oldY = set.Y + (set.Height / 2);
									oldHeight = set.Height / 2;
									startPos.Y = set.Height / 2;
								} else {
									oldHeight = set.Height / 2;
									startPos.Y = 0;
								}
								startPos.X = set.X + set.Width / 2;
								startPos.Y += set.Y + set.Height / 4;
								} break;
							case 3: {
								if (l.SpaceNoSub == 0) {
									oldX = set.X + (set.Width / 2);
									oldWidth = set.Width / 2;
									startPos.X = set.Width / 2;
								} else {
									oldWidth = set.Width / 2;
									startPos.X = 0;
								}
								startPos.X += set.X + set.Width / 4;
								startPos.Y = set.Y + set.Height / 2;
								} break;
						}
						page.Rectangle(oldX, oldY, oldWidth, oldHeight);
						page.Fill();

						//線を引く
						if (i > 0 && !endPos.IsEmpty) {
							//色判定
							int colorId = l.CheckColor - 1;
							if (colorId < 0) {
								 setColorStroke(page, Settings.Default.MemoOnlyLine);
							} else {
								int c = outChkList.Color[colorId].PrintColor;
								setColorStroke(page, Color.FromArgb(255, Color.FromArgb(c)));
							}

							page.SetLineWidth(i);
							page.SetDash(null, 0);
							if (colorId < 0) {
								page.SetDash(MemoOnlyStyle, 0);
							} else if (lineStyle.Length > colorId) {
								// A dash pattern is used only when one is defined for this colour
								// and its first element is positive; otherwise the solid line set
								// just above remains.
								if (lineStyle[colorId].Length > 0 && lineStyle[colorId][0] > 0) {
									page.SetDash(lineStyle[colorId], 0);
								}
							}

							page.MoveTo(endPos.X, endPos.Y);
							page.LineTo(startPos.X, startPos.Y);
							page.Stroke();
						}

						//サークル名を描画
						if (ChkBoxInnerName.Checked) {
							switch (tmpRot) {
								case 0: {
									// 上
									disp.X = set.X - set.Width;
									disp.Y = set.Y;
									disp.Width = set.Width * 2;
									disp.Height = set.Height / 2;
									if (l.SpaceNoSub == 0) {
										disp.Y = set.Y;
									} else {
										disp.Y = set.Y + (set.Height / 2);
									}
									if (IsWallSide(l.BlockId)) disp.X += set.Width;
									} break;
								case 1: {
									disp.Y = set.Y;
									disp.Width = set.Width / 2;
									disp.Height = set.Height * 2;
									if (l.SpaceNoSub == 0) {
										disp.X = set.X;
									} else {
										disp.X = set.X + (set.Width / 2);
									}
									if (IsWallSide(l.BlockId)) disp.Y -= set.Height;
									} break;
								case 2: {
									disp.X = set.X;
									disp.Width = set.Width * 2;
									disp.Height = set.Height / 2;
									if (l.SpaceNoSub == 0) {
										disp.Y = set.Y + (set.Height / 2);
									} else {
										disp.Y = set.Y;
									}
									if (IsWallSide(l.BlockId)) disp.X -= set.Width;
									} break;
								case 3: {
									disp.Y = set.Y - set.Height;
									disp.Width = set.Width / 2;
									disp.Height = set.Height * 2;
									if (l.SpaceNoSub == 0) {
										disp.X = set.X + (set.Width / 2);
									} else {
										disp.X = set.X;
									}
									if (IsWallSide(l.BlockId)) disp.Y += set.Height;
									} break;
							}

							axname = l.CircleName;
							// For example, a desk 20 units tall on the page gives a 5 unit name
							// font; abs() covers the negative heights that rotation 2 produces.
							axFontSize = System.Math.Abs(wmap.Height * 0.25f);
							setColorFill(page, Color.Black);
							setColorStroke(page, Color.Black);

							switch (tmpRot) {
								case 0: {
									if (IsWallSide(l.BlockId)) {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_RIGHT;
									} else {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_LEFT;
									}
									disp.Y += disp.Height / 2;
									if (l.SpaceNoSub == 1) disp.Y += (disp.Height / 2) * 0.8f;

									page.SetCharSpace(axFontSize * -0.1f);
									drawText(page, axname, defaultFont, axFontSize, disp, 2, 0.8f, pdfTextAlign);
									// Horizontal scaling is reset after each name, presumably
									// because drawText or drawTextV changes it while fitting the
									// text. Char spacing is set again before every draw.
									page.SetHorizontalScalling(100);
									} break;
								case 1: {
									if (IsWallSide(l.BlockId)) {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_LEFT;
									} else {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_RIGHT;
									}
									disp.X += axFontSize / 2;
									if (l.SpaceNoSub == 0) disp.X -= (disp.Width / 2) * 0.8f;

									page.SetCharSpace(axFontSize * -0.1f);
									drawTextV(page, axname, defaultFontV, axFontSize, disp, 2, 0.8f, pdfTextAlign);
									page.SetHorizontalScalling(100);
									} break;
								case 2: {
									if (IsWallSide(l.BlockId)) {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_LEFT;
									} else {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_RIGHT;
									}
									disp.Y += disp.Height / 2;
									if (l.SpaceNoSub == 0) disp.Y += (disp.Height / 2) * 0.8f;

									page.SetCharSpace(axFontSize * -0.1f);
									drawText(page, axname, defaultFont, axFontSize, disp, 2, 0.8f, pdfTextAlign);
									page.SetHorizontalScalling(100);
									} break;
								case 3: {
									if (IsWallSide(l.BlockId)) {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_RIGHT;
									} else {
										pdfTextAlign = HPdfTextAlignment.HPDF_TALIGN_LEFT;
									}
									disp.X += axFontSize / 2;
									if (l.SpaceNoSub == 1) disp.X -= (disp.Width / 2) * 0.8f;

									page.SetCharSpace(axFontSize * -0.1f);
									drawTextV(page, axname, defaultFontV, axFontSize, disp, 2, 0.8f, pdfTextAlign);
									page.SetHorizontalScalling(100);
									} break;
							}
						}
						// At most two circles per desk are drawn, one for each half.
						if (chkSerial >= 2) break;
					}

					if (Settings.Default.DeskLineOptimize) {
						// With outline merging on, outlines are only gathered here and drawn after
						// the loop. The desk's space number below is still handled as usual.
						optimizeDray.Add(new RectangleF(wmap.X, wmap.Y, wmap.Width, wmap.Height));
					} else {
						//机の枠線を引く
						if (isDrawn) {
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
						if (Settings.Default.EconomyDeskDraw < 8) {
							bool neko = false;

							//サークルありを表示しきれるか確認
							if ((Settings.Default.EconomyDeskDraw & 0x01) != 0) {
								if (chkSerial > 0) neko = true;
							}

							//机が集まっている箇所を表示しきれるか確認
							s = catrom.ActiveRom.Info.Area.GetAreaString((int)catrom.ActiveRom.MapDefine.MapItem[r].BlockId, Catrom.CDRom.c_Info.c_AreaInfo.AreaStringType.LongName);
							if ((Settings.Default.EconomyDeskDraw & 0x02) != 0) {
								if (Strings.Right(s, 1) == "壁") {
									// A block whose display name ends in the wall character counts
									// as a wall. A wall desk needs at most 1 facing neighbour to
									// show its number, and any other desk needs at most 4.
									if (nearCount[r] <= 1) neko = true;
								} else {
									if (nearCount[r] <= 4) neko = true;
								}
							}

							//壁サークルを優先表示
							if ((Settings.Default.EconomyDeskDraw & 0x04) != 0) {
								if (Strings.Right(s, 1) == "壁") neko = true;
							}

							//指定にそぐわないので飛ばす
							if (neko == false) continue;
						}

						//スペース番号を描画
						axname = catrom.ActiveRom.MapDefine.MapItem[r].SpaceNo.ToString("0");
						axFontSize = System.Math.Abs(wmap.Height * 0.8f);
						setColorFill(page, Color.Black);
						page.SetFontAndSize(defaultFont, axFontSize);

						px = wmap.X + (wmap.Width / 2) - (page.TextWidth(axname) / 2);
						// This roughly centres the number vertically, using 0.75 of half the font
						// size as the baseline offset.
						py = wmap.Y + (wmap.Height / 2) - (axFontSize / 2 * 0.75f);
						pdfTextOut(page, defaultFont, axFontSize, (float)px, (float)py, axname);
					}
				}
			}

			// An area with no desk on that day has no outlines to merge.
			if (Settings.Default.DeskLineOptimize && optimizeDray.Count > 0) {
				//机の枠線の幅 (チェック色の線の後)
				setColorStroke(page, Color.Black);
				page.SetLineWidth(0.3f * scale);
				page.SetDash(null, 0);
				//最適化前の情報をキャッシュしておく (同じ机の並びの時だけ使う)
				if (deskCacheArea == area && optimizeDray.SequenceEqual(deskCacheDesks)) {
					foreach (RectangleF d in deskSingleCache) {
						page.Rectangle(d.X, d.Y, d.Width, d.Height);
						page.Stroke();
					}
					deskLineDraw(page, deskDrawCache);
				} else {
					// Both the merge tolerance and the neighbour window come from the first desk:
					// tolerance is 1/100 of its width, and the window is 1.5 desk sizes.
					deskSingleCache.Clear();
					double merge = System.Math.Abs(optimizeDray[0].Width / 100);	// 重複誤差
					List<RectangleF> deskDray = new List<RectangleF>();	// 修正後作図データ
					float fLeft, fTop, fRight, fBottom;
					float f0, f1, f2, f3;
					float jLeft, jTop, jRight, jBottom;
					int hogPlus;
					float widthOff = System.Math.Abs(optimizeDray[0].Width * 1.5f);
					float heightOff= System.Math.Abs(optimizeDray[0].Height * 1.5f);

					// 作図データを読み込む
					for (int k = 0; k < optimizeDray.Count; k++) {
						// 今回対象の座標を算出する
						if (optimizeDray[k].Width > 0) {
							fLeft = optimizeDray[k].X - widthOff;
							fRight = optimizeDray[k].X + widthOff;
						} else {
							fLeft = optimizeDray[k].X + optimizeDray[k].Width - widthOff;
							fRight = optimizeDray[k].X + optimizeDray[k].Width + widthOff;
						}
						if (optimizeDray[k].Height > 0) {
							fTop = optimizeDray[k].Y - heightOff;
							fBottom = optimizeDray[k].Y + heightOff;
						} else {
							fTop = optimizeDray[k].Y + optimizeDray[k].Height - heightOff;
							fBottom = optimizeDray[k].Y + optimizeDray[k].Height + heightOff;
						}
						// 隣り合う座標があるか調べる
						hogPlus = 0;
						for (int j = 0; j < optimizeDray.Count; j++) {
							if (j != k) {
								if (optimizeDray[j].Width > 0) {
									jLeft = optimizeDray[j].X;
								} else {
									jLeft = optimizeDray[j].X + optimizeDray[j].Width;
								}
								if (optimizeDray[j].Height > 0) {
									jTop = optimizeDray[j].Y;
								} else {
									jTop = optimizeDray[j].Y + optimizeDray[j].Height;
								}

								if (jLeft >= fLeft && jTop >= fTop && jLeft <= fRight && jTop <= fBottom) {
									hogPlus++;  // 重複したものがあった
								}
							}
						}

						// A desk with fewer than two neighbours inside the window is stroked at
						// once. The others are broken into four edges stored as (x1, y1, x2, y2)
						// in the RectangleF fields.
						if (hogPlus < 2) {
							// 他にもとなり合う数が少ないので、これだけで作図
							page.Rectangle(optimizeDray[k].X, optimizeDray[k].Y, optimizeDray[k].Width, optimizeDray[k].Height);
							page.Stroke();
							deskSingleCache.Add(optimizeDray[k]);
						} else {
							// まとめるための削除座標リスト
							fLeft = optimizeDray[k].X;
							fTop = optimizeDray[k].Y;
							fRight = fLeft + optimizeDray[k].Width;
							fBottom = fTop + optimizeDray[k].Height;
							deskDray.Add(new RectangleF(fLeft, fTop, fRight, fTop));
							deskDray.Add(new RectangleF(fRight, fTop, fRight, fBottom));
							deskDray.Add(new RectangleF(fRight, fBottom, fLeft, fBottom));
							deskDray.Add(new RectangleF(fLeft, fBottom, fLeft, fTop));
						}
					}
					// 不必要な線をまとめる
					for (int k=0; k<deskDray.Count-1; k++) {
						fLeft = deskDray[k].X;
						fTop = deskDray[k].Y;
						fRight = deskDray[k].Width;
						fBottom = deskDray[k].Height;

						for (int n=deskDray.Count-1; n>k; n--) {
							if (System.Math.Abs(fLeft - deskDray[n].X) < merge && System.Math.Abs(fTop - deskDray[n].Y) < merge && System.Math.Abs(fRight - deskDray[n].Width) < merge && System.Math.Abs(fBottom - deskDray[n].Height) < merge) {
								// 全く同じパターン
								deskDray.RemoveAt(n);
								continue;
							}
							if (System.Math.Abs(fRight - deskDray[n].X) < merge && System.Math.Abs(fBottom - deskDray[n].Y) < merge && System.Math.Abs(fLeft - deskDray[n].Width) < merge && System.Math.Abs(fTop - deskDray[n].Height) < merge) {
								// 向きが逆の同じ線
								deskDray.RemoveAt(n);
								continue;
							}

							// 端点を共有しているか
							bool joined = (System.Math.Abs(fLeft - deskDray[n].X) < merge && System.Math.Abs(fTop - deskDray[n].Y) < merge)
								|| (System.Math.Abs(fLeft - deskDray[n].Width) < merge && System.Math.Abs(fTop - deskDray[n].Height) < merge)
								|| (System.Math.Abs(fRight - deskDray[n].X) < merge && System.Math.Abs(fBottom - deskDray[n].Y) < merge)
								|| (System.Math.Abs(fRight - deskDray[n].Width) < merge && System.Math.Abs(fBottom - deskDray[n].Height) < merge);

							if (joined) {
								// 縦線と横線はまとめない
								if (System.Math.Abs(fLeft - fRight) < merge && System.Math.Abs(deskDray[n].Y - deskDray[n].Height) < merge) continue;
								if (System.Math.Abs(fTop - fBottom) < merge && System.Math.Abs(deskDray[n].X - deskDray[n].Width) < merge) continue;

								// 縦線どうしをつなげる
								if (System.Math.Abs(fLeft - fRight) < merge && System.Math.Abs(deskDray[n].X - deskDray[n].Width) < merge) {
									if (fTop < fBottom) {
										if (fTop > deskDray[n].Y) fTop = deskDray[n].Y;
										if (fTop > deskDray[n].Height) fTop = deskDray[n].Height;
										if (fBottom < deskDray[n].Y) fBottom = deskDray[n].Y;
										if (fBottom < deskDray[n].Height) fBottom = deskDray[n].Height;
									} else {
										if (fBottom > deskDray[n].Y) fBottom = deskDray[n].Y;
										if (fBottom > deskDray[n].Height) fBottom = deskDray[n].Height;
										if (fTop < deskDray[n].Y) fTop = deskDray[n].Y;
										if (fTop < deskDray[n].Height) fTop = deskDray[n].Height;
									}
								}
								// 横線どうしをつなげる
								if (System.Math.Abs(fTop - fBottom) < merge && System.Math.Abs(deskDray[n].Y - deskDray[n].Height) < merge) {
									if (fLeft < fRight) {
										if (fLeft > deskDray[n].X) fLeft = deskDray[n].X;
										if (fLeft > deskDray[n].Width) fLeft = deskDray[n].Width;
										if (fRight < deskDray[n].X) fRight = deskDray[n].X;
										if (fRight < deskDray[n].Width) fRight = deskDray[n].Width;
									} else {
										if (fRight > deskDray[n].X) fRight = deskDray[n].X;
										if (fRight > deskDray[n].Width) fRight = deskDray[n].Width;
										if (fLeft < deskDray[n].X) fLeft = deskDray[n].X;
										if (fLeft < deskDray[n].Width) fLeft = deskDray[n].Width;
									}
								}
								deskDray.RemoveAt(n);
							}

							// Edge k is written back after every n, so extensions add up within
							// one pass over k.
							deskDray[k] = new RectangleF(fLeft, fTop, fRight, fBottom);
						}
					}

					//最適化した作図を再確認
					deskDrawCache.Clear();
					// The merged edges are reordered so each one is followed by an edge starting
					// where it ends, with that edge reversed when needed. This lets deskLineDraw
					// link the segments into chains.
					for (int k=0; k<deskDray.Count; k++) {
						f0 = deskDray[k].X;
						f1 = deskDray[k].Y;
						f2 = deskDray[k].Width;
						f3 = deskDray[k].Height;
						deskDrawCache.Add(deskDray[k]);

						for (int n=deskDray.Count-1; n>k; n--) {
							if (System.Math.Abs(f2 - deskDray[n].X) < merge && System.Math.Abs(f3 - deskDray[n].Y) < merge) {
								deskDrawCache.Add(deskDray[n]);
								deskDray.RemoveAt(n);
								break;
							} else if (System.Math.Abs(f2 - deskDray[n].Width) < merge && System.Math.Abs(f3 - deskDray[n].Height) < merge) {
								deskDrawCache.Add(new RectangleF(deskDray[n].Width, deskDray[n].Height, deskDray[n].X, deskDray[n].Y));
								deskDray.RemoveAt(n);
								break;
							}
						}
					}

					deskCacheArea = area;
					deskCacheDesks = optimizeDray;
					deskLineDraw(page, deskDrawCache);
				}
			}
		}
	}
}
