/*
 * Helper routines for the partial FormPrint form that read the active rom's map, area and circle
 * data to support PDF page drawing, plus nested data types. nearDeskCount pairs each map item with
 * the hash of its area long name and counts same-area neighbours inside a window around it.
 * deskLineDraw joins touching line segments into strokes on an HPdf page. IsWallSide and
 * SearchBlockByDay answer lookups against area and circle data, and makeBlockTable builds
 * blockTable lazily on the first SearchBlockByDay call, after which it is reused. The nested
 * sequential-layout classes hold font metric data, and the other classes and the enum describe
 * page layout, print regions and circle positions.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using TalteLix.Catrom;

namespace TalteLix.PDFOutput
{
    public partial class FormPrint : Form
    {
        /// <summary>
        /// Returns one count per map item, in MapItem order: the number of other items whose area
        /// long name has the same hash and whose position lies in a box around the item. The
        /// half-width is (W-1) + (W-1)/2 with integer division. A desk Width of 3 gives 2 + 1 = 3,
        /// so the box spans x-3 to x+3. A Width of 1 gives 0, so only items at the same x count.
        /// </summary>
        private List<int> nearDeskCount(float scale, RectangleF deskRect)
        {
            var result = new List<int>();
            List<Point> deskPoints = new List<Point>();
            List<int> areaHashes = new List<int>();
            foreach (var mapItem in this.catrom.ActiveRom.MapDefine.MapItem)
            {
                Point point = new Point();
                point.x = mapItem.XPos;
                point.y = mapItem.YPos;
                deskPoints.Add(point);
                // Only the hash of the long name is kept, so area equality below is an int
                // comparison, and areaHashes stays index-aligned with deskPoints.
                areaHashes.Add(this.catrom.ActiveRom.Info.Area.GetAreaString(mapItem.BlockId, Catrom.CDRom.c_Info.c_AreaInfo.AreaStringType.LongName).GetHashCode());
            }
            int left;
            int top;
            int right;
            int bottom;
            int areaHash;
            int count;
            int x;
            int y;
            int otherHash;
            foreach (Point basePoint in deskPoints)
            {
                left = basePoint.x - (this.catrom.ActiveRom.Info.Desk.Width - 1 + (this.catrom.ActiveRom.Info.Desk.Width - 1) / 2);
                top = basePoint.y - (this.catrom.ActiveRom.Info.Desk.Height - 1 + (this.catrom.ActiveRom.Info.Desk.Height - 1) / 2);
                right = basePoint.x + (this.catrom.ActiveRom.Info.Desk.Width - 1 + (this.catrom.ActiveRom.Info.Desk.Width - 1) / 2);
                bottom = basePoint.y + (this.catrom.ActiveRom.Info.Desk.Height - 1 + (this.catrom.ActiveRom.Info.Desk.Height - 1) / 2);
                // Point is a class with no equality of its own, so IndexOf finds this exact
                // instance and yields its position for the parallel hash list.
                areaHash = areaHashes[deskPoints.IndexOf(basePoint)];
                count = 0;
                foreach (Point otherPoint in deskPoints)
                {
                    x = otherPoint.x;
                    y = otherPoint.y;
                    otherHash = areaHashes[deskPoints.IndexOf(otherPoint)];
                    // Comparing indexes rather than coordinates excludes only the item itself, so
                    // a second item at the very same position in the same area is still counted.
                    if (deskPoints.IndexOf(otherPoint) != deskPoints.IndexOf(basePoint) && otherHash == areaHash && (x >= left && y >= top && x <= right && y <= bottom))
                    {
                        count++;
                    }
                }
                result.Add(count);
            }
            deskPoints.Clear();
            return result;
        }
        /// <summary>
        /// Each RectangleF encodes a line segment: X,Y is the start and Width,Height is the end
        /// point. Starting from segment i, later segments are appended to the same path as long as
        /// each one starts exactly where the previous one ended, and the path is stroked once the
        /// chain breaks. For example, (0,0)-(5,0) followed by (5,0)-(5,5) draws one polyline, and a
        /// next segment starting at (6,5) ends it.
        /// </summary>
        private void deskLineDraw(HPdf.HPdfPage page, List<RectangleF> drawPos)
        {
            float lastX;
            float lastY;
            for (int i = 0; i < drawPos.Count; i++)
            {
                page.MoveTo(drawPos[i].X, drawPos[i].Y);
                page.LineTo(drawPos[i].Width, drawPos[i].Height);
                lastX = drawPos[i].Width;
                lastY = drawPos[i].Height;
                for (int j = i + 1; j < drawPos.Count; j++)
                {
                    // Exact float equality is required, so endpoints that differ only by rounding
                    // start a new path.
                    if (lastX != drawPos[j].X || lastY != drawPos[j].Y)
                    {
                        break;
                    }
                    page.LineTo(drawPos[j].Width, drawPos[j].Height);
                    lastX = drawPos[j].Width;
                    lastY = drawPos[j].Height;
                }
                // Stroke closes out the current path, so each run is painted as its own stroke.
                page.Stroke();
            }
        }
        /// <summary>
        /// Finds the first area whose Block contains the block's string and reports whether that
        /// area is named one of the three wall names. Later areas are not checked, and a block
        /// found in no area yields false.
        /// </summary>
        private bool IsWallSide(int blockId)
        {
            string blockString = this.catrom.ActiveRom.Info.Area.GetBlockString(blockId);
            for (int i = 0; i < this.catrom.ActiveRom.Info.Area.Area.Count; i++)
            {
                if (this.catrom.ActiveRom.Info.Area.Area[i].Block.IndexOf(blockString) >= 0)
                {
                    string name = this.catrom.ActiveRom.Info.Area.Area[i].Name;
                    return name == "東123壁" || name == "東456壁" || name == "西2壁";
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the day-by-block table on first use. A day or blockId outside its bounds,
        /// including any negative sbyte, throws IndexOutOfRangeException.
        /// </summary>
        private bool SearchBlockByDay(int day, sbyte blockId)
        {
            if (this.blockTable == null)
            {
                this.makeBlockTable();
            }
            return this.blockTable[day, blockId];
        }
        /// <summary>
        /// The table has one row per schedule entry and one column per block, and a cell is true
        /// when at least one circle sits in that block on that day.
        /// </summary>
        private void makeBlockTable()
        {
            int dayCount = this.catrom.ActiveRom.Info.Schedule.Schedule.Count;
            int blockCount = this.catrom.ActiveRom.Info.Area.Block.Length;
            this.blockTable = new bool[dayCount, blockCount];
            for (int i = 0; i < dayCount; i++)
            {
                for (int j = 0; j < blockCount; j++)
                {
                    this.blockTable[i, j] = false;
                }
            }
            for (int i = 0; i < this.catrom.ActiveRom.Circle.Count; i++)
            {
                // The scan stops at the first circle with a negative Day, so no circle after it is
                // marked, whatever its Day.
                if (this.catrom.ActiveRom.Circle[i].Day < 0)
                {
                    break;
                }
                this.blockTable[this.catrom.ActiveRom.Circle[i].Day, this.catrom.ActiveRom.Circle[i].BlockId] = true;
            }
        }
        /// <summary>
        /// Points per millimetre (72 / 25.4), used to express page margins in PDF points.
        /// </summary>
        public static float milli2point = 2.8346457f;
        /// <summary>
        /// Sequential-layout classes that follow the GDI text-metric structures field for field.
        /// CharSet.Unicode marshals the char fields as two-byte UTF-16 values, matching the
        /// wide-character form.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class TextMetric
        {
            public int tmHeight;

            public int tmAscent;

            public int tmDescent;

            public int tmInternalLeading;

            public int tmExternalLeading;

            public int tmAveCharWidth;

            public int tmMaxCharWidth;

            public int tmWeight;

            public int tmOverhang;

            public int tmDigitizedAspectX;

            public int tmDigitizedAspectY;

            public char tmFirstChar;

            public char tmLastChar;

            public char tmDefaultChar;

            public char tmBreakChar;

            public byte tmItalic;

            public byte tmUnderlined;

            public byte tmStruckOut;

            public byte tmPitchAndFamily;

            public byte tmCharSet;

            public byte tmReserved_1;

            public byte tmReserved_2;

            public byte tmReserved_3;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class Panose
        {
            public byte bFamilyType;

            public byte bSerifStyle;

            public byte bWeight;

            public byte bProportion;

            public byte bContrast;

            public byte bStrokeVariation;

            public byte bArmStyle;

            public byte bLetterform;

            public byte bMidline;

            public byte bXHeight;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class Rect
        {
            public int left;

            public int top;

            public int right;

            public int bottom;
        }
        /// <summary>
        /// Besides its interop role, this class is the coordinate holder in nearDeskCount, where
        /// identity comparison lets IndexOf recover list positions.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class Point
        {
            public int x;

            public int y;
        }
        /// <summary>
        /// Field order decides the marshalled layout, including the embedded TextMetric, Panose,
        /// Rect and Point members, so inserting, removing or reordering a field shifts every offset
        /// after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class OutlineTextMetric
        {
            public uint otmSize;

            public TextMetric otmTextMetrics;

            public byte otmFiller;

            public Panose otmPanoseNumber;

            public uint otmfsSelection;

            public uint otmfsType;

            public int otmsCharSlopeRise;

            public int otmsCharSlopeRun;

            public int otmItalicAngle;

            public uint otmEMSquare;

            public int otmAscent;

            public int otmDescent;

            public uint otmLineGap;

            public uint otmsCapEmHeight;

            public uint otmsXHeight;

            public Rect otmrcFontBox;

            public int otmMacAscent;

            public int otmMacDescent;

            public uint otmMacLineGap;

            public uint otmusMinimumPPEM;

            public Point otmptSubscriptSize;

            public Point otmptSubscriptOffset;

            public Point otmptSuperscriptSize;

            public Point otmptSuperscriptOffset;

            public uint otmsStrikeoutSize;

            public int otmsStrikeoutPosition;

            public int otmsUnderscoreSize;

            public int otmsUnderscorePosition;

            public uint otmpFamilyName;

            public uint otmpFaceName;

            public uint otmpStyleName;

            public uint otmpFullName;
        }
        private class mapBase
        {
            public char area;

            public byte day;

            public byte subarea;

            public string type;

            public string subtype;

            public RectangleF rect;

            public string comment1;

            public string comment2;
        }
        /// <summary>
        /// Margins default to 10 mm on every side, converted through milli2point to about 28.35
        /// points, while drawSize and size start as zero sizes.
        /// </summary>
        public class pageSpec
        {
            public PointF marginLT = new PointF(10f * milli2point, 10f * milli2point);

            public PointF marginRB = new PointF(10f * milli2point, 10f * milli2point);
            public SizeF drawSize;
            public SizeF size;
        }
        public class printArea
        {
            public string areaName;
            public string mapName;
            public RectangleF rect;
        }
        /// <summary>
        /// Fields start at -1 so an entry not yet given a day, block or space number can be told
        /// apart from index 0.
        /// </summary>
        public class mapCirclePos
        {
            public int Day = -1;
            public int BlockId = -1;
            public int SpaceNo = -1;
            public int SpaceNoSub = -1;
            public PointF Position;
        }
        public enum PRINT_AREA
        {
            E123,
            E456,
            W12,
            E1,
            E2,
            E3,
            E4,
            E5,
            E6,
            W1,
            W2
        }
    }
}
