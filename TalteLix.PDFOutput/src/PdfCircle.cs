/*
 * Reads text-layout definitions from a PdfCircle.xml file in a given folder and keeps one
 * SizeDefine per Column element, each with font defaults and an ordered list of paragraph line
 * formats. The indexer finds a definition by its Type string through sizeIndex, which init fills
 * alongside the size list. init must return true before the indexer is used. Paragraph Contents
 * and Header text are passed through Circle.CreateFormat before they are stored.
 */
namespace TalteLix.PDFOutput {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Schema;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml.Linq;
    using System.IO;
    using System.Drawing;

    public class PdfCircle
    {
        private const string FileName = "PdfCircle.xml";
        private const string RootName = "PdfCircle";

        private XDocument pdfCircleDef;

        /// <summary>
        /// Maps each column's Type to its position in size; it is filled in the same loop pass that
        /// appends to size.
        /// </summary>
        private Dictionary<string, int> sizeIndex = new Dictionary<string, int>();

        public PdfCircle()
        {
            this.pdfCircleDef=null;
        }

        /// <summary>
        /// Stays null until init gets past the file load.
        /// </summary>
        public List<SizeDefine> size;
        public class SizeDefine {
            public string type;
            public int cutSize;
            public string fontName;
            public float fontSize;
            public Color fontColor;

            public int maxLine;

            public List<CircleLine> lines;

            public class CircleLine {
                public float fontScale;
                public string fontName;
                public Color fontColor;
                public int max;
                public string formatString;
                public string headerString;
            }
        }
        /// <summary>
        /// The key is the Type attribute value, not a cut size; an unknown key makes the dictionary
        /// lookup throw KeyNotFoundException.
        /// </summary>
        public SizeDefine this[string CutSize]
        {
            get { return this.size[this.sizeIndex[CutSize]]; }
        }


        /// <summary>
        /// Returns false when the folder is missing, the file fails to load, or the root element is
        /// absent. Columns without a Type are skipped. The size list and sizeIndex are replaced on
        /// each call.
        /// </summary>
        public bool init(string filepath) {
            if(string.IsNullOrEmpty(filepath)) { return false; }
            if(!Directory.Exists(filepath)) { return false; }

            try {
                // If the load throws (missing file or malformed XML), init returns before the
                // clearing below, so the data from an earlier successful call stays in place.
                this.pdfCircleDef = XDocument.Load(Path.Combine(filepath, FileName));
            } catch(Exception) {
                return false;
            }

            size = new List<SizeDefine> ();
            sizeIndex.Clear();
            XElement root = this.pdfCircleDef.Element(RootName);
            // By this point size and sizeIndex are already empty, so a wrong root element leaves
            // nothing loaded.
            if (root == null) { return false; }
            foreach (XElement pdfCircleColumn in root.Elements("Column")) {
                SizeDefine Define = new SizeDefine ();
                // Columns are skipped before any index is reserved, so positions stay contiguous.
                if(pdfCircleColumn.Attribute("Type") == null) { continue; }

                Define.type = pdfCircleColumn.Attribute("Type").Value;
                // size.Count is the index this Define gets at the size.Add below. A duplicate Type
                // makes Dictionary.Add throw, and init does not catch it.
                this.sizeIndex.Add(Define.type, this.size.Count);

                Define.cutSize = 2;
                // TryParse writes 0 on failure, so the default is restored. For example, "abc"
                // gives 0 and is reset to 2, an empty value keeps 2, and "3" gives 3.
                if(pdfCircleColumn.Attribute("CutSize") != null && pdfCircleColumn.Attribute("CutSize").Value != "" && !int.TryParse(pdfCircleColumn.Attribute("CutSize").Value, out Define.cutSize)) {
                    Define.cutSize = 2;
                }


                Define.fontSize = 10;
                Define.fontName = "";
                Define.fontColor = Color.Black;
                Define.maxLine = 0;
                if(pdfCircleColumn.Attribute("FontSize") != null && !float.TryParse(pdfCircleColumn.Attribute("FontSize").Value, out Define.fontSize)) {
                    Define.fontSize = 10;
                }

                if(pdfCircleColumn.Attribute("FontName") != null) {
                    Define.fontName = pdfCircleColumn.Attribute("FontName").Value;
                }

                if(pdfCircleColumn.Attribute("FontColor") != null && pdfCircleColumn.Attribute("FontColor").Value != "") {
                    // Only exactly six hex digits are accepted. The "FF" prefix adds full alpha,
                    // so "FF0000" becomes 0xFFFF0000, which is opaque red.
                    Match m = Regex.Match(pdfCircleColumn.Attribute("FontColor").Value, "^[0-9a-fA-F]{6}$");
                    if(m.Success) {
                        try {
                            Define.fontColor = Color.FromArgb(Convert.ToInt32("FF" + pdfCircleColumn.Attribute("FontColor").Value, 16));
                        }
                        catch(Exception) {
                        }
                    }
                }

                // XML attribute names are case-sensitive, so this one must be spelled "maxLine",
                // unlike the capitalised names around it.
                if(pdfCircleColumn.Attribute("maxLine") != null && !int.TryParse(pdfCircleColumn.Attribute("maxLine").Value, out Define.maxLine)) {
                    Define.maxLine = 0;
                }

                List<SizeDefine.CircleLine> Lines = new List<SizeDefine.CircleLine>();
                foreach(XElement Paragraph in pdfCircleColumn.Elements("Paragraph")) {
                    SizeDefine.CircleLine Line = new SizeDefine.CircleLine();
                    // NaN and Color.Empty stay in place when the attribute is absent or invalid,
                    // so they can be told apart from any value that was actually given.
                    Line.fontScale = float.NaN;
                    Line.fontName = "";
                    Line.fontColor = Color.Empty;
                    Line.max = 0;
                    Line.formatString = "";
                    Line.headerString = "";

                    if(Paragraph.Attribute("FontScale") != null && !float.TryParse(Paragraph.Attribute("FontScale").Value, out Line.fontScale)) {
                        Line.fontScale = float.NaN;
                    }

                    if(Paragraph.Attribute("FontName") != null) {
                        Line.fontName = Paragraph.Attribute("FontName").Value;
                    }

                    if(Paragraph.Attribute("FontColor") != null) {
                        // An empty or malformed value fails the pattern and leaves Color.Empty.
                        Match m = Regex.Match(Paragraph.Attribute("FontColor").Value, "^[0-9a-fA-F]{6}$");
                        if(m.Success) {
                            try {
                                Line.fontColor = Color.FromArgb(Convert.ToInt32("FF" + Paragraph.Attribute("FontColor").Value, 16));
                            }
                            catch(Exception) {
                                Line.fontColor = Color.Empty;
                            }
                        }
                    }

                    if(Paragraph.Attribute("Max") != null && !int.TryParse(Paragraph.Attribute("Max").Value, out Line.max)) {
                        Line.max = 0;
                    }

                    if(Paragraph.Element("Contents") != null) {
                        // XElement.Value joins all descendant text, so markup nested inside
                        // Contents is flattened before formatting.
                        Line.formatString = TalteLix.Catrom.Circle.CreateFormat(Paragraph.Element("Contents").Value);
                    }

                    if(Paragraph.Element("Header") != null) {
                        Line.headerString = TalteLix.Catrom.Circle.CreateFormat(Paragraph.Element("Header").Value);
                    }

                    Lines.Add(Line);
                }
                Define.lines = Lines;

                this.size.Add(Define);
            }

            return true;
        }
    }
}
