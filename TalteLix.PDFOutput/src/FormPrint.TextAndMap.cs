/*
 * Draws wrapped text and map drawings onto HPdf pages for a print form. drawText wraps horizontal
 * text: the page reports how many bytes fit the width, stringCut cuts that many Shift-JIS bytes,
 * and leftCrLfTrim strips one line break before the next line. drawTextV instead fills
 * fixed-length columns, placed right to left. drawMapBase clips the page to the active print area,
 * draws each matching map base object through DrawMap, then restores the graphics state and draws
 * desks. DrawMap maps an object's rectangle for the rotation, filters it by day and sub-area, and
 * draws it by type; Line objects build one path across consecutive calls, so object order matters.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using HPdf;
using TalteLix.Catrom;

namespace TalteLix.PDFOutput
{
	public partial class FormPrint : Form
	{
		/// <summary>
		/// Returns the height used, which is the leading times the lines drawn. Example: Height
		/// 100, fontSize 10, textLead 1.2 gives leading 12 and lineCount 8; maxLine 3 caps it at 3,
		/// so text needing five lines draws three and returns 36.
		/// </summary>
		private float drawText(HPdfPage page, string text, HPdfFont font, float fontSize, RectangleF drawRect, int maxLine, float textLead, HPdfTextAlignment textAlign)
		{
			float left = drawRect.X;
			float top = drawRect.Y;
			
			string strText = text;
			page.SetTextLeading(fontSize * textLead);
			
			string lineText;
			uint fitBytes;
			
			// The cast truncates to whole lines that fit the height. maxLine only lowers this
			// count, and only when it is positive.
			int lineCount = (int)(drawRect.Height / page.GetTextLeading());
			if(maxLine > 0 && maxLine < lineCount) {
				lineCount = maxLine;
			}
			
			// TrimEnd removes any trailing CR, LF or NUL from each cut line so they are not drawn.
			char[] crlfs = new char[]{'\r', '\n', '\0'};
			
			page.BeginText();
			page.SetFontAndSize(font, fontSize);
			// MeasureText with word wrap off returns the number of bytes that fit the width;
			// stringCut turns that byte count into a character prefix.
			fitBytes = page.MeasureText(strText, drawRect.Width, false);
			lineText = stringCut(strText, (int)fitBytes).TrimEnd(crlfs);
			
			// Strings.Mid is 1-based, so lineText.Length + 1 skips exactly the characters drawn. A
			// trimmed line break stays at the front of strText for leftCrLfTrim to remove.
			strText = Strings.Mid(strText, lineText.Length + 1);
			strText = leftCrLfTrim(strText);
			
			// 水平方向寄せ
			switch(textAlign) {
				// Alignment shifts only the first line's start. Later lines from ShowTextNextLine
				// keep this shifted start. Example: width 100 and text width 40 add 60 for right
				// alignment and 30 for center.
				case HPdfTextAlignment.HPDF_TALIGN_RIGHT:
					left += drawRect.Width - page.TextWidth(lineText);
					break;
				case HPdfTextAlignment.HPDF_TALIGN_CENTER:
					left += (drawRect.Width - page.TextWidth(lineText)) / 2;
					break;
				default:
					break;
			}
			
			// top is used directly as the first line's baseline y.
			page.MoveTextPos(left, top);
			page.ShowText(lineText);
			
			int i;
			// The first line is already drawn, so at most lineCount - 1 more follow. i ends one
			// past the loop count, which equals the number of lines shown.
			for(i = 1; !string.IsNullOrEmpty(strText) && i < lineCount; i++)
			{
				fitBytes = page.MeasureText(strText, drawRect.Width, false);
				lineText = stringCut(strText, (int)fitBytes).TrimEnd(crlfs);
				strText = Strings.Mid(strText, lineText.Length + 1);
				strText = leftCrLfTrim(strText);
				page.ShowTextNextLine(lineText);
			}
			
			page.EndText();
			
			return page.GetTextLeading() * i;
		}
		
		/// <summary>
		/// Removes at most one leading line break, in any of four forms. "\r\n\r\nabc" becomes
		/// "\r\nabc", so consecutive breaks are consumed one per call.
		/// </summary>
		private string leftCrLfTrim(string text)
		{
			if(Strings.Left(text, 2) == "\r\n") {text = Strings.Mid(text, 3);}
			else if(Strings.Left(text, 2) == "\n\r") {text = Strings.Mid(text, 3);}
			else if(Strings.Left(text, 1) == "\r") {text = Strings.Mid(text, 2);}
			else if(Strings.Left(text, 1) == "\n") {text = Strings.Mid(text, 2);}
			return text;
		}
		
		
		/// <summary>
		/// Lays text out in columns from the right edge leftward, each holding Height / fontSize
		/// characters, with leading equal to fontSize. Example: Width 60 and fontSize 12 allow 5
		/// columns; Height 48 gives 4 per column, so "ABCDEFGHIJ" becomes ABCD, EFGH and IJ at
		/// right-12, right-24 and right-36, and the method returns 36.
		/// </summary>
		private float drawTextV(HPdfPage page, string text, HPdfFont font, float fontSize, RectangleF drawRect, int maxLine, float textLead, HPdfTextAlignment textAlign)
		{
			string strText = text;
			page.SetTextLeading(fontSize);
			
			page.SetCharSpace(0);
			
			float posBase = drawRect.X + drawRect.Width - page.GetTextLeading();
			float posLine = drawRect.Y;
			
			int lineCount = (int)(drawRect.Width / page.GetTextLeading());
			if(maxLine > 0 && maxLine < lineCount) {
				lineCount = maxLine;
			}
			
			page.BeginText();
			page.SetFontAndSize(font, fontSize);
			// Math.Abs here and on the height lets a rectangle with negative height still yield a
			// positive character count.
			int charsPerColumn = (int)(drawRect.Height / fontSize);
			string columnText = Strings.Left(strText, Math.Abs(charsPerColumn));
			strText = Strings.Mid(strText, columnText.Length + 1);

			// posLine is set once from the first column's length and never changed in the loop, so
			// the shift applies to every column. Right alignment moves only when that column is
			// shorter than the height; center moves by half the difference.
			switch(textAlign) {
				case HPdfTextAlignment.HPDF_TALIGN_RIGHT:
					if(Math.Abs(drawRect.Height) > columnText.Length * page.GetTextLeading()){
						posLine -= Math.Abs(drawRect.Height) - (columnText.Length * page.GetTextLeading());
					}
					break;
				case HPdfTextAlignment.HPDF_TALIGN_CENTER:
					posLine -= (Math.Abs(drawRect.Height) - (columnText.Length * page.GetTextLeading())) / 2;
					break;
				default:
					break;
			}
			
			page.TextOut(posBase, posLine, columnText);
			
			int i;
			for(i = 1; !string.IsNullOrEmpty(strText) && i < lineCount; i++)
			{
				columnText = Strings.Left(strText, Math.Abs(charsPerColumn));
				strText = Strings.Mid(strText, columnText.Length + 1);
				// Each further column sits one leading to the left of the previous one.
				posBase -= page.GetTextLeading();
				page.TextOut(posBase, posLine, columnText);
			}

			page.EndText();
			
			return page.GetTextLeading() * i;
			
		}
		
		/// <summary>
		/// Returns the longest prefix whose Shift-JIS byte count is at most length; length 0
		/// returns the whole string. Example: for "あいA", length 3 gives "あ", because adding "い"
		/// makes 4 bytes, while length 5 gives all three characters.
		/// </summary>
		private string stringCut(string inpstr, int length)
		{
			string strCut;
			int total = 0;
			strCut = "";
			
			Encoding enc = Encoding.GetEncoding("Shift-JIS");
			
			for (int i = 0; i < inpstr.Length; i++)
			{
				if (i >= total)
				{
					if (enc.GetByteCount(strCut + inpstr.Substring(i,1)) <=(length)
					   || length == 0)
					{
						strCut = strCut + inpstr.Substring(i, 1);
					}
					else
					{
						break;
					}
				}
			}
			
			return strCut;
		}
		
		/// <summary>
		/// For odd rotate values the area's width and height swap before scaling. The y value is
		/// flipped because PDF coordinates start at the bottom left. Example: page height 842,
		/// offset Y 100 and height 200 give drawRect.Y 542.
		/// </summary>
		private void drawMapBase(HPdfDoc pdf, HPdfPage page, PointF offset, float scale, int day, int rotate, CheckList outChkList)
		{
			int areaIndex = 0;
			RectangleF viewRect = new RectangleF();
			viewRect.Width = printAreaRect[activeArea].rect.Width;
			viewRect.Height = printAreaRect[activeArea].rect.Height;
			viewRect.X = printAreaRect[activeArea].rect.X;
			viewRect.Y = printAreaRect[activeArea].rect.Y;
			
			page.GSave();
			
			RectangleF drawRect = new RectangleF();
			
			if(rotate % 2 == 0) {
				drawRect.X = offset.X;
				drawRect.Y = offset.Y;
				drawRect.Width = printAreaRect[activeArea].rect.Width * scale;
				drawRect.Height = printAreaRect[activeArea].rect.Height * scale;
				
				drawRect.Y = activePage.size.Height - drawRect.Y;
				drawRect.Y -= drawRect.Height;
			}
			else {
				drawRect.X = offset.X;
				drawRect.Y = offset.Y;
				drawRect.Width = printAreaRect[activeArea].rect.Height * scale;
				drawRect.Height = printAreaRect[activeArea].rect.Width * scale;

				drawRect.Y = activePage.size.Height - drawRect.Y;
				drawRect.Y -= drawRect.Height;
			}
			
			page.SetLineWidth(0.5f);
			page.SetDash(null, 0);
			setColorStroke(page, Color.White);
				
			// 描画領域のクリップ
			page.Rectangle(drawRect.X, drawRect.Y, drawRect.Width, drawRect.Height);
			page.Clip();
			page.Stroke();
			
			// 背面地図
			for(areaIndex = 0; areaIndex < mapBaseGrapics.Count; areaIndex++) {
				if(mapBaseGrapics[areaIndex].area == printAreaRect[activeArea].areaName[0]) {
					DrawMap(day, activeArea, pdf, page, mapBaseGrapics[areaIndex],
					        scale, viewRect, drawRect, rotate);
				}
			}
			
			// Restoring here ends the clip, so desks are drawn without it.
			page.GRestore();

			// 机の描画			
			DrawDesk(day, activeArea, pdf, page, scale,
			         viewRect, drawRect, 0,
			         outChkList);
		}
		
		// スタンプ処理用の描画
		private void DrawMap(int day, int area, HPdfDoc pdf, HPdfPage page,
		                     mapBase drawObject, float scale,
		                     RectangleF viewRect, RectangleF drawRect,
		                     int rotate)
		{

			string areaName= printAreaRect[area].areaName;
			
			const float hankei = 0.2f;
			const float tyuusin = 0.5f;
			string comment = "";
			float fontSize, drawX, drawY;
			
			RectangleF viewRectR = new RectangleF();
			
			// Rotations 1 and 3 swap axes the same way. Rotation 2 mirrors Y within the area
			// height and negates the height. Any other value leaves viewRectR all zero.
			switch(rotate) {
				case 0:
					viewRectR.X = drawObject.rect.X;
					viewRectR.Y = drawObject.rect.Y;
					viewRectR.Width = drawObject.rect.Width;
					viewRectR.Height = drawObject.rect.Height;
					break;
				case 1:
				case 3:
					viewRectR.Y = drawObject.rect.X;
					viewRectR.X = drawObject.rect.Y;
					viewRectR.Height = drawObject.rect.Width;
					viewRectR.Width = drawObject.rect.Height;
					break;
				case 2:
					viewRectR.X = drawObject.rect.X;
					viewRectR.Y = printAreaRect[area].rect.Height - drawObject.rect.Y;
					viewRectR.Width = drawObject.rect.Width;
					viewRectR.Height = -drawObject.rect.Height;
					break;

			}
			
			// Quarter turns in radians, indexed by rotation step.
			float[] textRotateTable = new float[4]
			{0f, (float)(Math.PI / 2f), (float)Math.PI, (float)(Math.PI * (3.0 / 2.0))};

			RectangleF evaluateRect = GetMapRect(viewRectR, scale, new PointF(viewRect.X, viewRect.Y));
			
			evaluateRect = GetPageRect(evaluateRect, drawRect);
			
			// Objects whose mapped position is NaN are not drawn.
			if (float.IsNaN(evaluateRect.X) || float.IsNaN(evaluateRect.Y))
			{
				return;
			}
			
			// A day of 0 shows the object on every day.
			if(drawObject.day != 0 && drawObject.day != day) {
				return;
			}
			
			// Sub-area 1 objects are skipped on the E4, E5, E6 and E456 prints, and sub-area 2
			// objects on the E1, E2, E3 and E123 prints.
			switch(drawObject.subarea) {
				case 1:
					switch((PRINT_AREA)area) {
						case PRINT_AREA.E456:				
						case PRINT_AREA.E4:
						case PRINT_AREA.E5:
						case PRINT_AREA.E6:
							return;
						default:
							break;
					}
					break;
				case 2:
					switch((PRINT_AREA)area) {
						case PRINT_AREA.E123:				
						case PRINT_AREA.E1:
						case PRINT_AREA.E2:
						case PRINT_AREA.E3:
							return;
						default:
							break;
					}
					break;
			}
			
			int textRotateStep = 0;

			switch(drawObject.type) {
				case "Box":
					page.SetLineWidth(1 * scale);
					page.SetDash(null, 0);
					pdfStroke(page, Color.Black, evaluateRect.X, evaluateRect.Y, evaluateRect.Width, evaluateRect.Height);
					break;
				case "Fill":
					page.SetLineWidth(1 * scale);
					page.SetDash(null, 0);
					pdfFill(page, Color.LightGray, evaluateRect.X, evaluateRect.Y, evaluateRect.Width, evaluateRect.Height);
					break;
				// A Start object sets styles and begins a path, unnamed subtypes add points, and
				// Fill or End closes it. One path therefore spans several objects that must arrive
				// in that order.
				case "Line":
					{
						switch(drawObject.subtype) {
							case "Start":
								page.SetLineWidth(1 * scale);
								page.SetDash(null, 0);
								setColorStroke(page, Color.Black);
								setColorFill(page, Color.LightGray);
								page.MoveTo(evaluateRect.X, evaluateRect.Y);
								page.LineTo(evaluateRect.X + evaluateRect.Width, evaluateRect.Y + evaluateRect.Height);
								break;
							case "Fill":
								page.LineTo(evaluateRect.X, evaluateRect.Y);
								page.ClosePathFillStroke();
								break;
							case "End":
								page.LineTo(evaluateRect.X, evaluateRect.Y);
								page.Stroke();
								break;
							default:
							{
								// 連続点の場合
								if(float.IsNaN(evaluateRect.Width) && float.IsNaN(evaluateRect.Height)) {
									page.LineTo(evaluateRect.X, evaluateRect.Y);
								}
								else {
									setColorStroke(page, Color.Black);
									page.SetLineWidth(1 * scale);
									page.SetDash(null, 0);
									page.MoveTo(evaluateRect.X, evaluateRect.Y);
									page.LineTo(evaluateRect.X + evaluateRect.Width, evaluateRect.Y + evaluateRect.Height);
									page.Stroke();
								}
							}
								break;
						}
					}
					break;
				case "Arrow":
					{

						// Triangle vertices: the apex sits halfway across, and base corners are
						// inset by 0.2 of the side. Example for Top with X 0, Y 0, W 10, H 10:
						// (5,0), (8,10), (2,10). Left and Right push the apex or base 0.2 of the
						// width beyond the rectangle.
						float arw1X = 0, arw1Y = 0, arw2X = 0, arw2Y = 0, arw3X = 0, arw3Y = 0;
						
						// 矢印の強度なので決め打ち
						switch(drawObject.subtype) {
							case "Top":
								// 上
								arw1X = evaluateRect.X + evaluateRect.Width * tyuusin;
								arw1Y = evaluateRect.Y;
								arw2X = evaluateRect.X + evaluateRect.Width - evaluateRect.Width * hankei;
								arw2Y = evaluateRect.Y + evaluateRect.Height;
								arw3X = evaluateRect.X + evaluateRect.Width * hankei;
								arw3Y = arw2Y;
								break;
							case "Bottom":
								// 下
								arw1X = evaluateRect.X + evaluateRect.Width * tyuusin;
								arw1Y = evaluateRect.Y + evaluateRect.Height;
								arw2X = evaluateRect.X + evaluateRect.Width * hankei;
								arw2Y = evaluateRect.Y;
								arw3X = evaluateRect.X + evaluateRect.Width - evaluateRect.Width * hankei;
								arw3Y = arw2Y;
								break;
							case "Left":
								// 左向きは東3の入り口なのでエリアをはみ出す
								arw1X = evaluateRect.X - evaluateRect.Width * hankei;
								arw1Y = evaluateRect.Y + evaluateRect.Height * tyuusin;
								arw2X = evaluateRect.X + evaluateRect.Width + evaluateRect.Width * hankei;
								arw2Y = evaluateRect.Y + evaluateRect.Height * hankei;
								arw3X = arw2X;
								arw3Y = evaluateRect.Y + evaluateRect.Height - evaluateRect.Height * hankei;
								break;
							case "Right":
								arw1X = evaluateRect.X + evaluateRect.Width + evaluateRect.Width * hankei;
								arw1Y = evaluateRect.Y + evaluateRect.Height * tyuusin;
								arw2X = evaluateRect.X - evaluateRect.Width * hankei;
								arw2Y = evaluateRect.Y + evaluateRect.Height * hankei;
								arw3X = arw2X;
								arw3Y = evaluateRect.Y + evaluateRect.Height - evaluateRect.Height * hankei;
								break;
						}
						page.SetLineWidth(1.5f * scale);
						page.SetDash(null, 0);
						setColorStroke(page, Color.DarkGray);
						setColorFill(page, Color.LightYellow);
						page.MoveTo(arw1X, arw1Y);
						page.LineTo(arw2X, arw2Y);
						page.LineTo(arw3X, arw3Y);
						page.LineTo(arw1X, arw1Y);
						page.ClosePathFillStroke();
					}
					break;
				case "Pillar":
					page.SetLineWidth(1.5f * scale);
					page.SetDash(null, 0);
					setColorStroke(page, Color.DarkGray);
					setColorFill(page, Color.DarkRed);
					// X and Y are taken as the center and half the width as the radius. Only Fill
					// is called, so just the dark red interior is painted.
					page.Circle(evaluateRect.X, evaluateRect.Y, evaluateRect.Width / 2f);
					page.Fill();
					break;
				case "Door":
					break;
				case "String":
				{
					// These four area names use comment2; every other area uses comment1.
					if(areaName == "東4" || areaName == "東5" || areaName == "東6" || areaName == "東456") {
						comment = drawObject.comment2;
					}
					else {
						comment = drawObject.comment1;
					}
					// テキスト描画
					if(Math.Abs (evaluateRect.Height) <= Math.Abs (evaluateRect.Width)) {
						fontSize = (Math.Abs (evaluateRect.Height) * 0.8f);
					}
					else {
						fontSize = (Math.Abs (evaluateRect.Width) * 0.8f);
					}

					setColorFill(page, Color.Black);
					page.BeginText();
					page.SetFontAndSize(defaultFont, fontSize);
					// TextWidth is measured after SetFontAndSize, so it uses the new font and
					// size. The x value centers the text, and the baseline is offset down by 0.375
					// of the font size.
					drawX = evaluateRect.X + evaluateRect.Width / 2f - page.TextWidth(comment) / 2f;
					drawY = evaluateRect.Y + evaluateRect.Height / 2f - fontSize / 2f * 0.75f;

					// 垂直トランスフォーム
					if (Math.Abs (evaluateRect.Height) > Math.Abs (evaluateRect.Width)) {
						// In the rotated frame, x is offset right by 0.375 of the font size and y
						// centers the text's length along the height.
						drawX = evaluateRect.X + evaluateRect.Width / 2f + fontSize / 2f * 0.75f;
						drawY = evaluateRect.Y + evaluateRect.Height / 2f - page.TextWidth(comment) / 2f;

						// 垂直トランスフォーム
						// 中心で写し込んでいるので 机と符合合わせる必要あり
						switch (((textRotateStep + 1) % 4)) {
							case 0:
							{
								page.SetTextMatrix((float)Math.Cos(textRotateTable[((textRotateStep + 1) % 4)]),
								                   (float)Math.Sin(textRotateTable[((textRotateStep + 1) % 4)]),
								                   -(float)Math.Sin(textRotateTable[((textRotateStep + 1) % 4)]),
								                   (float)Math.Cos(textRotateTable[((textRotateStep + 1) % 4)]),
								                   drawX, drawY);
								break;
							}
							case 1:
							{
								page.SetTextMatrix((float)Math.Cos(textRotateTable[((textRotateStep + 1) % 4)]),
								                   (float)Math.Sin(textRotateTable[((textRotateStep + 1) % 4)]),
								                   -(float)Math.Sin(textRotateTable[((textRotateStep + 1) % 4)]),
								                   (float)Math.Cos(textRotateTable[((textRotateStep + 1) % 4)]),
								                   drawX, drawY);
								break;
							}
							case 2:
							{
								page.SetTextMatrix((float)Math.Cos(textRotateTable[((textRotateStep + 1) % 4)]),
								                   (float)Math.Sin(textRotateTable[((textRotateStep + 1) % 4)]),
								                   -(float)Math.Sin(textRotateTable[((textRotateStep + 1) % 4)]),
								                   (float)Math.Cos(textRotateTable[((textRotateStep + 1) % 4)]),
								                   drawX, drawY);
								break;
							}
							case 3:
							{
								page.SetTextMatrix((float)Math.Cos(textRotateTable[((textRotateStep + 1) % 4)]),
								                   (float)Math.Sin(textRotateTable[((textRotateStep + 1) % 4)]),
								                   -(float)Math.Sin(textRotateTable[((textRotateStep + 1) % 4)]),
								                   (float)Math.Cos(textRotateTable[((textRotateStep + 1) % 4)]),
								                   drawX, drawY);
								break;
							}
						}
						page.ShowText(comment);
					}
					else
					{
						// Horizontal text uses the same centering as the values first computed
						// above.
						drawX = evaluateRect.X + evaluateRect.Width / 2f - page.TextWidth(comment) / 2f;
						drawY = evaluateRect.Y + evaluateRect.Height / 2f - fontSize / 2f * 0.75f;
						page.TextOut(drawX, drawY, comment);
					}
					
					page.EndText();
				}
					break;
			}
		}
	}
}
