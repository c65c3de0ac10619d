/*
 * Lays out the exhibitor list part of a printed map page as a PDF through the HPdf wrapper, inside
 * the FormPrint form. writeHeader fills the document info and writes a header line, with an
 * optional colour legend after it. drawCircle picks a grid size from settings by print area and
 * cut size, then drawCircleMatrix walks the grid cell by cell. It takes checklist entries in order
 * and draws each one either as a row of text columns (drawCircleDetail) or as a cut image with
 * text beside it (drawCircleData). The anchor point of every placed cell is appended to
 * mapCirclePosition, which findMapCirclePos searches later. Layout is worked out top-down and
 * flipped to PDF's bottom-up coordinates just before drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using TalteLix.Catrom;
using System.IO;
using HPdf;
using Microsoft.VisualBasic;

namespace TalteLix.PDFOutput
{
    public partial class FormPrint : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets the document info on activePdf and writes the header at the top-left of
        /// activePage's drawing area, onto page. A legend can follow on the same line. day is
        /// 1-based, because the schedule is read at day - 1, so it must be between 1 and the
        /// schedule length.
        /// </summary>
        private void writeHeader(HPdfDoc pdf, HPdfPage page, int day, int area)
        {
            // The creator is a fixed string, the author is the product name plus version, the
            // title is the ROM name plus a suffix, the subject is the area name and the producer
            // is the current Windows user name.
            activePdf.SetInfoAttr(HPdfInfoType.HPDF_INFO_CREATOR, "TalteLix");
            activePdf.SetInfoAttr(HPdfInfoType.HPDF_INFO_AUTHOR, Path.GetFileName(Application.ProductName) + " " + Application.ProductVersion);
            activePdf.SetInfoAttr(HPdfInfoType.HPDF_INFO_TITLE, catrom.ActiveRom.Info.Name + " マップ");
            activePdf.SetInfoAttr(HPdfInfoType.HPDF_INFO_SUBJECT, printAreaRect[area].areaName);
            activePdf.SetInfoAttr(HPdfInfoType.HPDF_INFO_PRODUCER, Environment.UserName);
            // The creation date is copied field by field from the local clock, but its zone offset
            // is always written as +09:00, whatever the machine's time zone.
            DateTime now = DateTime.Now;
            HPdfDate date = new HPdfDate();
            date.year = now.Year;
            date.month = now.Month;
            date.day = now.Day;
            date.hour = now.Hour;
            date.minutes = now.Minute;
            date.seconds = now.Second;
            date.ind = '+';
            date.off_minutes = 0;
            date.off_hour = 9;
            activePdf.SetInfoDateAttr(HPdfInfoType.HPDF_INFO_CREATION_DATE, date);

            float x = activePage.marginLT.X;
            // In PDF's bottom-up space, drawSize.Height + marginLT.Y is taken as the top of the
            // drawing area. Subtracting the font size puts the baseline one font height below it.
            // For example, 780 + 30 - 12 gives a baseline at 798.
            float y = activePage.drawSize.Height + activePage.marginLT.Y;
            y -= HeaderFontSize;

            // The header joins the ROM name, the day number with its date as month/day and weekday
            // name, and the area name, with three spaces between each part.
            string headerText = catrom.ActiveRom.Info.Name + "   " + string.Format("{0}日目({1:M/d dddd})", day, catrom.ActiveRom.Info.Schedule.Schedule[day - 1].Date) + "   " + printAreaRect[area].areaName;
            page.BeginText();
            page.SetFontAndSize(defaultFont, HeaderFontSize);
            page.TextOut(x, y, headerText);
            page.EndText();

            // Without colour notes, only the header line is written.
            if (!chkBoxColorNotes.Checked)
            {
                return;
            }

            float legendFontSize = 10f;
            // The legend starts after the header's width plus two full-width spaces. Its baseline
            // is measured again from the top edge, so the 10-point text lines up with the top
            // rather than with the header baseline.
            x += page.TextWidth(headerText + "　　");
            y = activePage.drawSize.Height + activePage.marginLT.Y;
            y -= legendFontSize;
            page.SetFontAndSize(defaultFont, legendFontSize);
            // The first checked colour gets no separator. Every later one is preceded by " | ".
            bool needSeparator = false;
            // The list view has one item per checkList.Color entry once a checklist is read and
            // none before that, so a blank map without a checklist gets no legend entries.
            for (int i = 0; i < checkList.Color.Count && i < listViewCheckColor.Items.Count; i++)
            {
                // Only checked items appear in the legend. Index i ties each list view item to
                // checkList.Color[i].
                if (listViewCheckColor.Items[i].Checked)
                {
                    if (needSeparator)
                    {
                        x = writeLegendText(page, " | ", System.Drawing.Color.Black, x, y);
                    }
                    else
                    {
                        needSeparator = true;
                    }
                    // The swatch uses PrintColor with alpha forced to 255. setColorFill ignores
                    // alpha anyway, so only the RGB part counts.
                    x = writeLegendText(page, "■", System.Drawing.Color.FromArgb(0xff, System.Drawing.Color.FromArgb(checkList.Color[i].PrintColor)), x, y);
                    x = writeLegendText(page, ":" + listViewCheckColor.Items[i].Text, System.Drawing.Color.Black, x, y);
                }
            }
        }

        /// <summary>
        /// Writes text with the font already set on the page and returns x advanced by the text
        /// width. Chaining these return values lays the legend pieces end to end. The fill colour
        /// stays set after the call, which is why the separator and label pass Black explicitly.
        /// </summary>
        private float writeLegendText(HPdfPage page, string text, System.Drawing.Color col, float x, float y)
        {
            setColorFill(page, col);
            page.BeginText();
            page.TextOut(x, y, text);
            page.EndText();
            return (x + page.TextWidth(text));
        }

        /// <summary>
        /// Outlines a rectangle given in PDF coordinates, using whatever line width and dash are
        /// current.
        /// </summary>
        private void pdfStroke(HPdfPage page, System.Drawing.Color col, float x, float y, float width, float height)
        {
            setColorStroke(page, col);
            page.Rectangle(x, y, width, height);
            page.Stroke();
        }

        /// <summary>
        /// Writes one run of text in its own text block, so the font change is part of a single
        /// call.
        /// </summary>
        private void pdfTextOut(HPdfPage page, HPdfFont font, float fontSize, float x, float y, string text)
        {
            page.BeginText();
            page.SetFontAndSize(font, fontSize);
            page.TextOut(x, y, text);
            page.EndText();
        }

        private void pdfFill(HPdfPage page, System.Drawing.Color col, float x, float y, float width, float height)
        {
            setColorFill(page, col);
            page.Rectangle(x, y, width, height);
            page.Fill();
        }

        /// <summary>
        /// Makes the rectangle the clipping path and fills it. Under PDF rules the clip stays in
        /// force for later drawing until the graphics state is restored, so callers need a
        /// GSave/GRestore pair around this.
        /// </summary>
        private void pdfClipFill(HPdfPage page, System.Drawing.Color col, float x, float y, float width, float height)
        {
            setColorFill(page, col);
            page.Rectangle(x, y, width, height);
            page.Clip();
            page.Fill();
        }

        private void setColorFill(HPdfPage page, System.Drawing.Color col)
        {
            // PDF colours run from 0 to 1, so each 0–255 channel is divided by 255. For example,
            // LightGray at 211 becomes about 0.827. Alpha is dropped.
            float r = col.R / 255f;
            float g = col.G / 255f;
            float b = col.B / 255f;
            page.SetRGBFill(r, g, b);
        }

        private void setColorStroke(HPdfPage page, System.Drawing.Color col)
        {
            float r = col.R / 255f;
            float g = col.G / 255f;
            float b = col.B / 255f;
            page.SetRGBStroke(r, g, b);
        }

        /// <summary>
        /// Moves a map-space rectangle into view space: it subtracts viewPoint from the position,
        /// then scales both position and size. For example, X 100 with viewPoint.X 40 and scale 2
        /// gives 120.
        /// </summary>
        private static RectangleF GetMapRect(RectangleF drawRect, float scale, PointF viewPoint)
        {
            RectangleF mapRect = new RectangleF
            {
                X = drawRect.X,
                Y = drawRect.Y,
                Width = drawRect.Width,
                Height = drawRect.Height
            };
            mapRect.X -= viewPoint.X;
            mapRect.Y -= viewPoint.Y;
            mapRect.X *= scale;
            mapRect.Y *= scale;
            mapRect.Width *= scale;
            mapRect.Height *= scale;
            return mapRect;
        }

        private RectangleF GetPageRect(RectangleF objRect, RectangleF drawRect)
        {
            RectangleF pageRect = new RectangleF
            {
                X = objRect.X,
                Y = objRect.Y,
                Width = objRect.Width,
                Height = objRect.Height
            };
            pageRect.Y = (activePage.size.Height / 2f) - pageRect.Y;
            pageRect.Y += activePage.size.Height / 2f;
            pageRect.Height = -pageRect.Height;
            pageRect.X += drawRect.X;
            pageRect.Y -= activePage.size.Height - (drawRect.Y + drawRect.Height);
            return pageRect;
        }

        /// <summary>
        /// Draws the list grid for activeArea inside a GSave/GRestore pair and returns how many
        /// checklist entries drawCircleMatrix placed. cutSize comes from the definition picked by
        /// the cut-size combo text.
        /// </summary>
        private int drawCircle(HPdfDoc pdf, HPdfPage page, System.Drawing.PointF offset, float scale, CheckList outChkList)
        {
            int cutSize = pdfCircleDef[cBoxCutSize.Text].cutSize;
            page.GSave();
            RectangleF listRect = new RectangleF();
            listRect.X = offset.X;
            listRect.Y = offset.Y;
            string matrixSpec = "";
            switch ((PRINT_AREA)activeArea)
            {
                // These three areas put the list under the map at full drawing width, running from
                // offset.Y down to the bottom margin. Every other area uses the right-hand share
                // of the width that LeftRightRatio leaves.
                case PRINT_AREA.E123:
                case PRINT_AREA.E456:
                case PRINT_AREA.W12:
                    listRect.Width = activePage.drawSize.Width;
                    listRect.Height = (activePage.size.Height - offset.Y) - activePage.marginLT.Y;
                    // Cut size 0 means no cut image, and its value of 0 is what switches
                    // drawCircleMatrix into text rows. 1 and 3 have their own settings, and any
                    // other value, including 2, uses the M setting. The position of default among
                    // the cases does not change which case matches.
                    switch (cutSize)
                    {
                        case 0:
                            matrixSpec = Properties.Settings.Default.UnderMatrixNone;
                            break;

                        case 1:
                            matrixSpec = Properties.Settings.Default.UnderMatrixCutL;
                            break;

                        default:
                            matrixSpec = Properties.Settings.Default.UnderMatrixCutM;
                            break;

                        case 3:
                            matrixSpec = Properties.Settings.Default.UnderMatrixCutS;
                            break;
                    }
                    break;

                default:
                    listRect.Width = activePage.drawSize.Width * (1f - LeftRightRatio);
                    listRect.Width -= getPageMarginWidth(activeArea);
                    listRect.Height = activePage.drawSize.Height;
                    listRect.Height -= getPageMarginHeight(activeArea);
                    switch (cutSize)
                    {
                        case 0:
                            matrixSpec = Properties.Settings.Default.RightMatrixNone;
                            break;

                        case 1:
                            matrixSpec = Properties.Settings.Default.RightMatrixCutL;
                            break;

                        default:
                            matrixSpec = Properties.Settings.Default.RightMatrixCutM;
                            break;

                        case 3:
                            matrixSpec = Properties.Settings.Default.RightMatrixCutS;
                            break;
                    }
                    break;
            }
            // The chosen setting string is a list of entries per paper size, and getMatrixSize
            // returns the columns × rows for the current selection.
            Size matrixSize = getMatrixSize(matrixSpec);
            RectangleF baseRect = new RectangleF(listRect.X, listRect.Y, listRect.Width, listRect.Height);
            // listRect is flipped to PDF coordinates here but is not used again;
            // drawCircleMatrix gets baseRect in top-down coordinates.
            listRect.Y = activePage.size.Height - listRect.Y;
            listRect.Y -= listRect.Height;
            int placedCount = drawCircleMatrix(pdf, page, baseRect, matrixSize, cutSize, outChkList);
            page.GRestore();
            return placedCount;
        }

        /// <summary>
        /// Builds a lookup key from the first two ':'-separated fields, for example "a:b:c" gives
        /// "a:b:". Fewer than two fields, or a null string, raises an exception. That shows an
        /// error box and ends the process, so nothing after Exit runs.
        /// </summary>
        private string getPaperSize(string strvalue)
        {
            string[] fields;
            string key;
            try
            {
                fields = strvalue.Split(new char[] { ':' });
                key = (fields[0] + ":" + fields[1] + ":").Trim();
            }
            catch (Exception exception)
            {
                MessageBox.Show("定義ファイル(PdfCircle.xml)に誤りがあります : " + strvalue + "\n\n" + exception.Message, "getPaperSizeエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
                key = "5:5:";
            }
            return key;
        }

        /// <summary>
        /// matstr holds ';'-separated entries of the form "p:q:W,H". The first entry whose "p:q:"
        /// key matches the selected combo item supplies W columns and H rows. For example,
        /// "X:Y:4,6;X:Z:3,5" with the key "X:Z:" gives 3 × 5.
        /// </summary>
        private Size getMatrixSize(string matstr)
        {
            string[] entries;
            string selectedKey;
            Size matrixSize;
            string[] dims;
            entries = matstr.Split(new char[] { ';' });
            selectedKey = getPaperSize(cBoxCutSize.Items[cBoxCutSize.SelectedIndex].ToString());
            selectedKey = selectedKey.Trim();
            string paperSize = "";
            matrixSize = new Size(5, 5);
            // Every entry before the match goes through getPaperSize, so a malformed earlier
            // entry, including an empty one left by a trailing ';', ends the process.
            foreach (string entry in entries)
            {
                paperSize = getPaperSize(entry);
                if (paperSize != selectedKey)
                {
                    continue;
                }
                try
                {
                    dims = entry.Split(new char[] { ':' });
                    dims = dims[2].Split(new char[] { ',' });
                    // Convert.ToSByte limits each dimension to -128..127. A value outside that
                    // range, or one that is not a number, is reported and ends the process.
                    matrixSize.Width = Convert.ToSByte(dims[0]);
                    matrixSize.Height = Convert.ToSByte(dims[1]);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("定義ファイル(PdfCircle.xml)に誤りがあります : " + entry + "\n\n" + exception.Message, "getMatrixSizeエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Environment.Exit(-1);
                }
                break;
            }
            // After the loop, paperSize holds the key of the last entry compared, so it differs
            // from selectedKey only when no entry matched. In that case the process exits rather
            // than returning the 5 × 5 default.
            if (paperSize != selectedKey)
            {
                MessageBox.Show("定義ファイル(PdfCircle.xml)に誤りがあります : [" + selectedKey + "]の定義なし", "getMatrixSizeエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }
            return matrixSize;
        }

        /// <summary>
        /// Splits baseRect into equal cells and fills them with consecutive checklist entries,
        /// starting at index 0. It returns the number of entries placed. The order of the cells
        /// comes from the XYOrder character for activeArea. When iconSize is 0, row 0 is a header
        /// row and the cells are text rows. Otherwise each cell shows a cut image.
        /// </summary>
        private int drawCircleMatrix(HPdfDoc pdf, HPdfPage page, RectangleF baseRect, Size count, int iconSize, CheckList outChkList)
        {
            float cellWidth = baseRect.Width / count.Width;
            float cellHeight = baseRect.Height / count.Height;
            float scale = 1f;
            RectangleF cellOffset = new RectangleF(0f, 0f, cellWidth, cellHeight);
            RectangleF cellRect = new RectangleF(0f, 0f, cellWidth, cellHeight);
            char order = Properties.Settings.Default.XYOrder[activeArea];
            int breakMode = 0;
            int breakKey = -1;
            int outerCount;
            int innerCount;
            int column;
            int row;
            // Characters '1' to '4' make rows the outer loop, so cells are filled row by row.
            // Every other character fills column by column.
            switch (order)
            {
                case '1':
                case '2':
                case '3':
                case '4':
                    outerCount = count.Height;
                    innerCount = count.Width;
                    break;

                default:
                    outerCount = count.Width;
                    innerCount = count.Height;
                    break;
            }
            // If both break options are checked, colour break wins because it is assigned last.
            // The key is read from Circle[0], so the checklist needs at least one entry when
            // either option is on.
            if (chkBoxBlockBreak.Enabled && chkBoxBlockBreak.Checked)
            {
                breakMode = 1;
                breakKey = outChkList.Circle[0].BlockId;
            }
            if (chkBoxColorBreak.Enabled && chkBoxColorBreak.Checked)
            {
                breakMode = 2;
                breakKey = outChkList.Circle[0].CheckColor;
            }
            int index = 0;

            // column and row are the cell position after XYOrder is applied; case '6' and any
            // unknown character fall through to the default mapping.
            for (int outer = 0; outer < outerCount; outer++)
            {
                for (int inner = 0; inner < innerCount; inner++)
                {
                    // Examples of the mapping: with 3 rows, '2' turns outer 0 into row 2, so
                    // filling starts at the bottom. '3' fills each row right to left. '5' fills
                    // columns top to bottom, '7' bottom to top, and '8' right to left and bottom
                    // to top.
                    switch (Properties.Settings.Default.XYOrder[activeArea])
                    {
                        case '1':
                            column = inner;
                            row = outer;
                            break;
                        case '2':
                            column = inner;
                            row = (outerCount - outer) - 1;
                            break;
                        case '3':
                            column = (innerCount - inner) - 1;
                            row = outer;
                            break;
                        case '4':
                            column = (innerCount - inner) - 1;
                            row = (outerCount - outer) - 1;
                            break;
                        case '5':
                            column = outer;
                            row = inner;
                            break;
                        case '7':
                            column = outer;
                            row = (innerCount - inner) - 1;
                            break;
                        case '8':
                            column = (outerCount - outer) - 1;
                            row = (innerCount - inner) - 1;
                            break;
                        default:
                            column = (outerCount - outer) - 1;
                            row = inner;
                            break;
                    }
                    cellOffset.Y = row * cellHeight;
                    int id;
                    // In text-row mode, row 0 holds column headings and never takes an entry, so
                    // index does not advance there.
                    if ((row == 0) && (iconSize == 0))
                    {
                        id = -1;
                    }
                    else if (((index >= outChkList.Circle.Count) || (index < 0)) || 
                        ((breakMode == 1) && (breakKey != outChkList.Circle[index].BlockId)) || 
                        ((breakMode == 2) && (breakKey != outChkList.Circle[index].CheckColor)))
                    {
                        // When the list runs out or the block or colour differs from breakKey, the
                        // cell stays blank. Because index then stops advancing, every later cell
                        // in the grid stays blank as well.
                        id = -1;
                    }
                    else
                    {
                        id = outChkList.Circle[index].Id;
                        if (chkBoxEquality.Checked)
                        {
                            // Capacity is the full grid, less the header row in text-row mode. For
                            // example, a 4 × 6 grid with headers holds 20.
                            int pageCapacity = count.Width * count.Height;
                            if (iconSize == 0)
                            {
                                pageCapacity -= count.Width;
                            }
                            // Even spread: pageCount is the number of pages needed at full capacity
                            // and perPage the number of cells used per page. For example, 25
                            // exhibitors with 20 cells per page gives 2 pages and 13 cells per
                            // page, so the last page is not left nearly empty.
                            int pageCount = ((outChkList.Circle.Count + pageCapacity) - 1) / pageCapacity;
                            int perPage = ((outChkList.Circle.Count + pageCount) - 1) / pageCount;
                            // With even spread on, cells past perPage stay blank even when
                            // exhibitors are left, which makes the next page start earlier.
                            if (index >= perPage)
                            {
                                id = -1;
                            }
                        }
                    }
                    // cellRect is worked out top-down and then flipped to its PDF bottom-left
                    // corner. For example, page height 842, base Y 60, row 2 and cell height 30
                    // give a top of 120 and a bottom-left Y of 842 - 120 - 30 = 692.
                    cellOffset.X = column * cellWidth;
                    cellRect.X = cellOffset.X + baseRect.X;
                    cellRect.Y = cellOffset.Y + baseRect.Y;
                    cellRect.Y = activePage.size.Height - cellRect.Y;
                    cellRect.Y -= cellRect.Height;
                    // Each cell saves the graphics state so that its clip is undone by the
                    // GRestore in whichever branch below runs.
                    page.GSave();
                    // Text-row mode shades even rows. Row 0 is always grey as the header band.
                    // Other even rows are light grey only when the cell will be framed.
                    if ((iconSize == 0) && ((row % 2) == 0))
                    {
                        if (row == 0)
                        {
                            pdfFill(page, System.Drawing.Color.Gray, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height);
                        }
                        else if (Properties.Settings.Default.BlankFrame || (id >= 0))
                        {
                            pdfFill(page, System.Drawing.Color.LightGray, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height);
                        }
                    }
                    bool framed = false;
                    // With BlankFrame on, empty cells also get a frame. The rectangle path is only
                    // built here and is painted below, by Clip plus Stroke or by Stroke alone.
                    if (Properties.Settings.Default.BlankFrame || (id >= 0))
                    {
                        framed = true;
                        page.SetLineWidth(0.5f);
                        page.SetDash(null, 0);
                        setColorStroke(page, System.Drawing.Color.Black);
                        page.Rectangle(cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height);
                    }
                    if (id < 0)
                    {
                        // For a blank text-row cell, the frame also becomes the clip, so the
                        // header or empty columns stay inside it. Because id is negative here,
                        // only BlankFrame decides whether an empty non-header row gets its column
                        // separators.
                        if (iconSize == 0)
                        {
                            if (framed)
                            {
                                page.Clip();
                                page.Stroke();
                            }
                            if (row == 0)
                            {
                                // int.MaxValue tells drawCircleDetail to write each column's
                                // heading instead of entry data.
                                drawCircleDetail(pdf, page, scale, cellRect, outChkList, int.MaxValue, index);
                            }
                            else if (Properties.Settings.Default.BlankFrame || (id >= 0))
                            {
                                drawCircleDetail(pdf, page, scale, cellRect, outChkList, -1, index);
                            }
                        }
                        else if (framed)
                        {
                            page.Stroke();
                        }
                        page.GRestore();
                    }
                    else
                    {
                        // For a filled cell, the frame is clipped and stroked first, so the text
                        // or image drawn next cannot spill outside the cell.
                        page.Clip();
                        page.Stroke();
                        if (iconSize == 0)
                        {
                            drawCircleDetail(pdf, page, scale, cellRect, outChkList, id, index);
                        }
                        else
                        {
                            drawCircleData(pdf, page, scale, cellRect, outChkList, id, iconSize);
                        }
                        page.GRestore();
                        // The entry's day, block and space are stored with an anchor point in PDF
                        // coordinates, so findMapCirclePos can find where the entry landed.
                        mapCirclePos item = new mapCirclePos
                        {
                            Day = outChkList.Circle[index].Day,
                            BlockId = outChkList.Circle[index].BlockId,
                            SpaceNo = outChkList.Circle[index].SpaceNo,
                            SpaceNoSub = outChkList.Circle[index].SpaceNoSub
                        };
                        if (iconSize == 0)
                        {
                            switch ((PRINT_AREA)activeArea)
                            {
                                case PRINT_AREA.E123:
                                case PRINT_AREA.E456:
                                case PRINT_AREA.W12:
                                    // In text-row mode the anchor is at the vertical centre, 23
                                    // points in from the left edge for full-width areas and at the
                                    // left edge for the others. In image mode both branches use
                                    // the same point, 10% across and 90% up the cell.
                                    item.Position = new System.Drawing.PointF(cellRect.X + 23f, cellRect.Y + (cellRect.Height / 2f));
                                    mapCirclePosition.Add(item);
                                    break;
                                
                                default:
                                    item.Position = new System.Drawing.PointF(cellRect.X, cellRect.Y + (cellRect.Height / 2f));
                                    mapCirclePosition.Add(item);
                                    break;
                            }
                        }
                        else switch ((PRINT_AREA)activeArea)
                        {
                            case PRINT_AREA.E123:
                            case PRINT_AREA.E456:
                            case PRINT_AREA.W12:
                                item.Position = new System.Drawing.PointF(cellRect.X + (cellRect.Width / 10f), cellRect.Y + (cellRect.Height * 0.9f));
                                mapCirclePosition.Add(item);
                                break;
                            default:
                                item.Position = new System.Drawing.PointF(cellRect.X + (cellRect.Width / 10f), cellRect.Y + (cellRect.Height * 0.9f));
                                mapCirclePosition.Add(item);
                                break;
                        }
                    }
                    // index counts only filled cells, so the returned value is the number of
                    // entries placed on this page.
                    if (id >= 0)
                    {
                        index++;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Linear search that returns the first recorded position with all four keys equal. When
        /// nothing matches it returns PointF.Empty, (0,0), which looks the same as a real point at
        /// the origin.
        /// </summary>
        private PointF findMapCirclePos(int Day, int BlockId, int SpaceNo, int SpaceNoSub)
        {
            foreach (mapCirclePos pos in mapCirclePosition)
            {
                if ((((pos.Day == Day) && (pos.BlockId == BlockId)) && (pos.SpaceNo == SpaceNo)) && (pos.SpaceNoSub == SpaceNoSub))
                {
                    return pos.Position;
                }
            }
            return System.Drawing.PointF.Empty;
        }

        /// <summary>
        /// Draws one text row of columns left to right, one column per definition line. An id of
        /// int.MaxValue writes the headings, and a negative id writes empty columns. Otherwise
        /// column 0 is the 1-based sequence number no + 1, column 1 is a colour swatch for the
        /// entry's CheckColor, and later columns are fields of ROM record id. The loop stops when
        /// the lines run out or x passes the cell's right edge.
        /// </summary>
        private void drawCircleDetail(HPdfDoc pdf, HPdfPage page, float scale, RectangleF rect, CheckList outChkList, int id, int no)
        {
            RectangleF inner = new RectangleF();
            float inset = 1f;
            inner.X = rect.X + inset;
            inner.Y = rect.Y + inset;
            inner.Width = rect.Width - (inset * 2f);
            inner.Height = rect.Height - (inset * 2f);
            page.SetLineWidth(0.2f * scale);
            page.SetDash(null, 0);
            float x = inner.X;
            float y = inner.Y;
            string text;
            float columnWidth;
            string widthSample;
            PdfCircle.SizeDefine define = pdfCircleDef[cBoxCutSize.Text];
            float fontSize = define.fontSize;
            Color fontColor = define.fontColor;
            int index = 0;
            while (true)
            {
                if (index >= define.lines.Count)
                {
                    return;
                }
                if (x > (rect.X + rect.Width))
                {
                    return;
                }
                // Every column after the first is preceded by a vertical rule the full height of
                // the cell.
                if (index > 0)
                {
                    setColorStroke(page, Color.Black);
                    page.MoveTo(x, rect.Y);
                    page.LineTo(x, rect.Y + rect.Height);
                    page.Stroke();
                }
                // A NaN fontScale means no scale is set, so the base size is used. An empty font
                // name falls back to defaultFont, and an empty colour to the size definition's
                // colour.
                float lineFontSize = !float.IsNaN(define.lines[index].fontScale) ? (fontSize * define.lines[index].fontScale) : fontSize;
                HPdfFont font = string.IsNullOrEmpty(define.lines[index].fontName)
                    ? defaultFont
                    : pdf.GetFont(pdfFonts[define.lines[index].fontName], CMapH);
                Color textColor = (define.lines[index].fontColor != Color.Empty)
                    ? define.lines[index].fontColor
                    : fontColor;
                page.SetFontAndSize(font, lineFontSize);
                // The padding is a quarter of one full-width character's width in the current
                // font. It is added before each column and again after it.
                float padding = page.TextWidth("あ") / 4f;
                x += padding;
                y = inner.Y + ((inner.Height - lineFontSize) / 2f);
                // The column width comes from max + 1 full-width characters, halved, less the
                // padding. For example, with max 9 and characters 8 points wide: 10 × 8 / 2 - 2 =
                // 38.
                widthSample = Strings.Space(define.lines[index].max + 1).Replace(" ", "あ");
                columnWidth = (page.TextWidth(widthSample) / 2f) - padding;
                // A column that would cross the right edge is cut back to end at the edge, less
                // the padding.
                if ((x + columnWidth) > (rect.X + rect.Width))
                {
                    columnWidth = (rect.X + rect.Width) - x - padding;
                }
                page.GSave();
                uint textLength = 0;
                HPdfTextAlignment alignment;
                if (id == int.MaxValue)
                {
                    text = define.lines[index].headerString;
                    alignment = HPdfTextAlignment.HPDF_TALIGN_CENTER;
                    setColorFill(page, textColor);
                }
                else if (id < 0)
                {
                    text = "";
                    alignment = HPdfTextAlignment.HPDF_TALIGN_CENTER;
                }
                else
                {
                    switch (index)
                    {
                        case 0:
                            setColorFill(page, textColor);
                            // The "##0" format writes at least one digit, so entry 0 shows as "1".
                            text = (no + 1).ToString("##0");
                            alignment = HPdfTextAlignment.HPDF_TALIGN_RIGHT;
                            break;

                        case 1:
                            {
                                // CheckColor is 1-based. A value of 0 or less means no colour and
                                // draws a white full-width space instead of a swatch.
                                int colorIndex = outChkList.Circle[no].CheckColor - 1;
                                if (colorIndex < 0)
                                {
                                    setColorFill(page, Color.White);
                                    text = "　";
                                }
                                else
                                {
                                    setColorFill(page, System.Drawing.Color.FromArgb(0xff, System.Drawing.Color.FromArgb(outChkList.Color[colorIndex].PrintColor)));
                                    text = "■";
                                }
                                alignment = HPdfTextAlignment.HPDF_TALIGN_CENTER;
                                break;
                            }

                        default:
                            setColorFill(page, textColor);
                            text = Circle.FormatString(catrom.ActiveRom.Info, catrom.ActiveRom.Circle[id], define.lines[index].formatString, false);
                            alignment = HPdfTextAlignment.HPDF_TALIGN_LEFT;
                            break;
                    }
                }
                page.BeginText();
                // The text box runs from y up to y + 75% of the cell height and spans the column
                // width. textLength is not read afterwards.
                page.TextRect(x, y + (rect.Height * 0.75f), x + columnWidth, y, text, alignment, ref textLength);
                page.EndText();
                page.GRestore();
                x += columnWidth + padding;
                index++;
            }
        }

        /// <summary>
        /// In image mode, draws the entry's cut scaled to fit at the left of the cell, then the
        /// definition's text lines stacked to the right of it. Nothing is drawn for a negative id.
        /// </summary>
        private void drawCircleData(HPdfDoc pdf, HPdfPage page, float scale, RectangleF rect, CheckList outChkList, int id, int iconSize)
        {
            float fontSize;
            float lineFontSize;
            string lineText;
            RectangleF cell = new RectangleF();
            float inset = 1f;
            cell.X = rect.X + inset;
            cell.Y = rect.Y + inset;
            cell.Width = rect.Width - (inset * 2f);
            cell.Height = rect.Height - (inset * 2f);
            if (id < 0)
            {
                return;
            }
            float imageInset = 1f;
            SizeF imageSize = catrom.ActiveRom.Info.Cut.CutSize;
            // imageInset is a 1-point inset scaled by the cell-to-cut height ratio, and imageScale is
            // the final scale used for the image and for the title overlay.
            float imageScale = cell.Height / imageSize.Height;
            imageInset *= imageScale;
            imageScale = (cell.Height - (imageInset * 2f)) / imageSize.Height;
            imageSize.Height = cell.Height - (imageInset * 2f);
            imageSize.Width *= imageScale;
            // The image is fitted to the height first and refitted to the width if it is too wide.
            // For example, a 100 × 150 cut in a 60 × 90 cell gives an inset of 0.6 and a scale of
            // 88.8 / 150 = 0.592, so it is 59.2 wide and is kept.
            if (imageSize.Width > cell.Width)
            {
                imageSize = catrom.ActiveRom.Info.Cut.CutSize;
                imageScale = (cell.Width - (imageInset * 2f)) / imageSize.Width;
                imageSize.Width = cell.Width - (imageInset * 2f);
                imageSize.Height *= imageScale;
            }
            Bitmap halfCut = null;
            Bitmap cut = cutImage.GetBitmapImage(catrom.ActiveNo, id, outChkList);
            byte[] buffer;
            HPdfImage image;
            // Half size halves the pixel dimensions with high-quality interpolation before
            // embedding; integer division drops an odd last pixel.
            if (cutHalfSize)
            {
                halfCut = new Bitmap(cut.Width / 2, cut.Height / 2, PixelFormat.Format24bppRgb);
                Rectangle destRect = new Rectangle
                {
                    X = 0,
                    Y = 0,
                    Height = halfCut.Height,
                    Width = halfCut.Width
                };
                Graphics graphics = Graphics.FromImage(halfCut);
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                graphics.DrawImage(cut, destRect);
                // Mode 8 embeds 8-bit grey and mode 4 embeds 4-bit grey. Any other value embeds
                // RGB at 8 bits per component.
                switch (cutGrayscale)
                {
                    case 8:
                        buffer = CircleImage.GetGrayBytes(halfCut);
                        image = pdf.LoadRawImageFromMem(buffer, halfCut.Width, halfCut.Height, HPdfColorSpace.HPDF_CS_DEVICE_GRAY, 8);
                        break;

                    case 4:
                        buffer = CircleImage.GetGrayBytes4(halfCut);
                        image = pdf.LoadRawImageFromMem(buffer, halfCut.Width, halfCut.Height, HPdfColorSpace.HPDF_CS_DEVICE_GRAY, 4);
                        break;

                    default:
                        buffer = CircleImage.GetBytes(halfCut);
                        image = pdf.LoadRawImageFromMem(buffer, halfCut.Width, halfCut.Height, HPdfColorSpace.HPDF_CS_DEVICE_RGB, 8);
                        break;
                }
                graphics.Dispose();
            }
            else
            {
                switch (cutGrayscale)
                {
                    case 8:
                        buffer = CircleImage.GetGrayBytes(cut);
                        image = pdf.LoadRawImageFromMem(buffer, cut.Width, cut.Height, HPdfColorSpace.HPDF_CS_DEVICE_GRAY, 8);
                        break;
                    case 4:
                        buffer = CircleImage.GetGrayBytes4(cut);
                        image = pdf.LoadRawImageFromMem(buffer, cut.Width, cut.Height, HPdfColorSpace.HPDF_CS_DEVICE_GRAY, 4);
                        break;

                    default:
                        buffer = CircleImage.GetBytes(cut);
                        image = pdf.LoadRawImageFromMem(buffer, cut.Width, cut.Height, HPdfColorSpace.HPDF_CS_DEVICE_RGB, 8);
                        break;
                }
            }
            // The image is placed at the cell's bottom-left plus the inset and stretched to
            // imageSize in points, whatever its pixel count.
            page.DrawImage(image, cell.X + imageInset, cell.Y + imageInset, imageSize.Width, imageSize.Height);
            // In grayscale modes the title strip at the top-left of the cut is pasted again in
            // colour over the grey image. Its source size is halved to match halfCut when half
            // size is on.
            if ((cutGrayscale == 4) || (cutGrayscale == 8))
            {
                Size titleSize = new Size();
                if (cutHalfSize)
                {
                    titleSize.Width = catrom.ActiveRom.Info.Cut.TitleSize.Width / 2;
                    titleSize.Height = catrom.ActiveRom.Info.Cut.TitleSize.Height / 2;
                }
                else
                {
                    titleSize.Width = catrom.ActiveRom.Info.Cut.TitleSize.Width;
                    titleSize.Height = catrom.ActiveRom.Info.Cut.TitleSize.Height;
                }
                // The bitmap takes the title's pixel size in the source image, halved to match
                // halfCut. titleSize is then reused as the drawn size in points, scaled from the
                // full title size by imageScale.
                Bitmap titleImage = new Bitmap(titleSize.Width, titleSize.Height, PixelFormat.Format24bppRgb);
                titleSize.Width = (int)(catrom.ActiveRom.Info.Cut.TitleSize.Width * imageScale);
                titleSize.Height = (int)(catrom.ActiveRom.Info.Cut.TitleSize.Height * imageScale);
                Rectangle titleRect = new Rectangle
                {
                    X = 0,
                    Y = 0,
                    Height = titleImage.Height,
                    Width = titleImage.Width
                };
                Graphics titleGraphics = Graphics.FromImage(titleImage);
                titleGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                if (cutHalfSize)
                {
                    // The same rectangle is used as both source and target, so the top-left pixel
                    // block of the cut is copied one to one.
                    titleGraphics.DrawImage(halfCut, titleRect, titleRect, GraphicsUnit.Pixel);
                }
                else
                {
                    titleGraphics.DrawImage(cut, titleRect, titleRect, GraphicsUnit.Pixel);
                }
                byte[] titleBytes = CircleImage.GetBytes(titleImage);
                HPdfImage titlePdfImage = pdf.LoadRawImageFromMem(titleBytes, titleImage.Width, titleImage.Height, HPdfColorSpace.HPDF_CS_DEVICE_RGB, 8);
                // Placing the title at imageSize.Height - titleSize.Height above the image's
                // bottom lines it up with the top edge of the drawn image.
                page.DrawImage(titlePdfImage, cell.X + imageInset, cell.Y + (imageSize.Height - titleSize.Height) + imageInset, titleSize.Width, titleSize.Height);
                titleGraphics.Dispose();
                titleImage.Dispose();
            }
            if (halfCut != null)
            {
                halfCut.Dispose();
            }
            PdfCircle.SizeDefine define = pdfCircleDef[cBoxCutSize.Text];
            // Without definition lines, only the image is drawn. A NaN font size falls back to 10
            // points.
            if (define.lines.Count < 1)
            {
                return;
            }
            if (float.IsNaN(define.fontSize))
            {
                fontSize = 10f;
            }
            else
            {
                fontSize = define.fontSize;
            }
            // The text column starts to the right of the image, with half the font size as a
            // margin on each side, and has the image's height.
            float textMargin = fontSize / 2f;
            string fontName = string.IsNullOrEmpty(define.fontName)
                ? defaultFontName
                : pdfFonts[define.fontName];
            Color textColor = (define.fontColor != Color.Empty)
                ? define.fontColor
                : Color.Black;
            RectangleF textArea = new RectangleF();
            RectangleF lineRect = new RectangleF();
            textArea.X = (cell.X + textMargin) + imageSize.Width;
            textArea.Y = cell.Y;
            textArea.Width = (cell.Width - (textMargin * 2f)) - imageSize.Width;
            textArea.Height = imageSize.Height;
            lineRect.Width = textArea.Width;
            lineRect.X = textArea.X;
            for (int i = 0; i < define.lines.Count; i++)
            {
                if (float.IsNaN(define.lines[i].fontScale))
                {
                    lineFontSize = fontSize;
                }
                else
                {
                    lineFontSize = fontSize * define.lines[i].fontScale;
                }
                // A line with no font name of its own uses the definition's font, or
                // defaultFontName when that is empty too. Its colour falls back to the definition
                // colour, then to black.
                HPdfFont font = string.IsNullOrEmpty(define.lines[i].fontName)
                    ? pdf.GetFont(fontName, CMapH)
                    : pdf.GetFont(pdfFonts[define.lines[i].fontName], CMapH);
                Color color = (define.lines[i].fontColor != Color.Empty)
                    ? define.lines[i].fontColor
                    : textColor;
                setColorFill(page, color);
                // textArea.Y starts at cell.Y and drops by the height each line uses. The next
                // line is therefore placed lower, and drawing stops once the remaining height goes
                // below zero.
                lineRect.Y = textArea.Y + (cell.Height - lineFontSize);
                lineRect.Height = textArea.Height;
                // Each line is its heading string followed by the entry's field, formatted from
                // the line's format string.
                lineText = define.lines[i].headerString + Circle.FormatString(catrom.ActiveRom.Info, catrom.ActiveRom.Circle[id], define.lines[i].formatString, false);
                float usedHeight = drawText(page, lineText, font, lineFontSize, lineRect, define.lines[i].max);
                textArea.Y -= usedHeight;
                textArea.Height -= usedHeight;
                if (textArea.Height < 0f)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Uses a line spacing factor of 1.1 and left alignment, and returns the height the text
        /// used, as reported by the full overload.
        /// </summary>
        private float drawText(HPdfPage page, string text, HPdfFont font, float fontSize, RectangleF drawRect, int maxLine)
        {
            return drawText(page, text, font, fontSize, drawRect, maxLine, 1.1f, HPdfTextAlignment.HPDF_TALIGN_LEFT);
        }
    }
}
