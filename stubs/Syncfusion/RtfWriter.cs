// Part of the stand-in for Syncfusion DocIO, a paid report library that is not served: writes a
// WordDocument as RTF. Every paragraph and text range carries its full formatting (its style's,
// resolved through the base styles, with its own values on top), so readers need not resolve styles.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Syncfusion.DocIO.DLS {
    internal sealed class RtfWriter {
        private const int MaxBaseStyleDepth = 16;

        private readonly WordDocument _document;
        private readonly List<string> _fonts = new List<string>();
        private readonly List<Color> _colors = new List<Color>();
        private readonly Dictionary<WParagraphStyle, int> _styleNumbers = new Dictionary<WParagraphStyle, int>();

        private RtfWriter(WordDocument document) {
            _document = document;
        }

        internal static string Write(WordDocument document) {
            return new RtfWriter(document).Write();
        }

        private string Write() {
            FontIndex(CharacterFormat.Defaults().FontName);
            var styles = new StringBuilder();
            WriteStyles(styles);
            var body = new StringBuilder();
            for (var i = 0; i < _document.Sections.Count; i++) {
                if (i > 0) body.Append("\\sect\n");
                WriteSection(body, _document.Sections[i]);
            }

            var rtf = new StringBuilder();
            rtf.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1\n{\\fonttbl");
            for (var i = 0; i < _fonts.Count; i++) {
                rtf.Append("{\\f").Append(Number(i)).Append("\\fnil\\fcharset0 ");
                AppendText(rtf, _fonts[i]);
                rtf.Append(";}");
            }
            rtf.Append("}\n{\\colortbl;");
            foreach (var color in _colors) {
                rtf.Append("\\red").Append(Number(color.R)).Append("\\green").Append(Number(color.G))
                    .Append("\\blue").Append(Number(color.B)).Append(';');
            }
            rtf.Append("}\n{\\stylesheet\n").Append(styles).Append("}\n");
            if (_document.Sections.Count > 0) {
                var pageSetup = _document.Sections[0].PageSetup;
                rtf.Append("\\paperw").Append(Twips(pageSetup.PageSize.Width))
                    .Append("\\paperh").Append(Twips(pageSetup.PageSize.Height))
                    .Append("\\margl").Append(Twips(pageSetup.Margins.Left))
                    .Append("\\margr").Append(Twips(pageSetup.Margins.Right))
                    .Append("\\margt").Append(Twips(pageSetup.Margins.Top))
                    .Append("\\margb").Append(Twips(pageSetup.Margins.Bottom)).Append('\n');
            }
            rtf.Append(body).Append("}\n");
            return rtf.ToString();
        }

        // Normal is style 0, the others follow in the order they were added.
        private void WriteStyles(StringBuilder sb) {
            var normal = _document.FindStyle("Normal");
            var next = normal == null ? 0 : 1;
            foreach (var style in _document.Styles) {
                _styleNumbers[style] = style == normal ? 0 : next++;
            }
            foreach (var style in _document.Styles) {
                var number = _styleNumbers[style];
                sb.Append("{\\s").Append(Number(number));
                var baseStyle = style.BaseStyleName == null ? null : _document.FindStyle(style.BaseStyleName);
                if (baseStyle != null && baseStyle != style) {
                    sb.Append("\\sbasedon").Append(Number(_styleNumbers[baseStyle]));
                }
                sb.Append("\\snext").Append(Number(number));
                AppendParagraphFormat(sb, StyleParagraphFormat(style, 0));
                AppendCharacterFormat(sb, StyleCharacterFormat(style, 0));
                sb.Append(' ');
                AppendText(sb, style.Name);
                sb.Append(";}\n");
            }
        }

        private void WriteSection(StringBuilder sb, WSection section) {
            var pageSetup = section.PageSetup;
            sb.Append("\\sectd\\pgwsxn").Append(Twips(pageSetup.PageSize.Width))
                .Append("\\pghsxn").Append(Twips(pageSetup.PageSize.Height))
                .Append("\\marglsxn").Append(Twips(pageSetup.Margins.Left))
                .Append("\\margrsxn").Append(Twips(pageSetup.Margins.Right))
                .Append("\\margtsxn").Append(Twips(pageSetup.Margins.Top))
                .Append("\\margbsxn").Append(Twips(pageSetup.Margins.Bottom)).Append('\n');
            WriteHeaderFooter(sb, "\\header", section.HeadersFooters.Header);
            WriteHeaderFooter(sb, "\\footer", section.HeadersFooters.Footer);
            var pageBreakBefore = false;
            foreach (var item in section.Body) {
                if (item is WParagraph paragraph) {
                    // A paragraph that holds only a page break is not written: the next paragraph opens
                    // the new page (\pagebb, which LibreOffice keeps after a table, unlike a \page that
                    // opens a paragraph), so no empty paragraph can spill onto a page of its own.
                    if (paragraph.Items.List.Count > 0 && paragraph.Items.List.TrueForAll(i => i is WBreak)) {
                        pageBreakBefore = true;
                        continue;
                    }
                    WriteParagraph(sb, paragraph, false, "\\par", pageBreakBefore);
                    pageBreakBefore = false;
                } else {
                    WriteTable(sb, (WTable)item);
                }
            }
        }

        private void WriteHeaderFooter(StringBuilder sb, string destination, HeaderFooter headerFooter) {
            if (headerFooter.Tables.Count == 0) return;
            sb.Append('{').Append(destination).Append('\n');
            foreach (var table in headerFooter.Tables) {
                WriteTable(sb, table);
            }
            sb.Append("}\n");
        }

        private void WriteTable(StringBuilder sb, WTable table) {
            var format = table.Format;
            var borders = format.Borders;
            var rows = table.Rows.List;
            for (var r = 0; r < rows.Count; r++) {
                var row = rows[r];
                sb.Append("\\trowd\\trgaph108\\trleft0\\trpaddl108\\trpaddr108\\trpaddt")
                    .Append(Twips(format.Paddings.Top)).Append("\\trpaddb").Append(Twips(format.Paddings.Bottom))
                    .Append("\\trpaddfl3\\trpaddfr3\\trpaddft3\\trpaddfb3");
                // A positive \trrh is a minimum height.
                if (row.Height > 0) sb.Append("\\trrh").Append(Twips(row.Height));
                sb.Append('\n');
                var right = 0;
                for (var c = 0; c < row.Cells.Count; c++) {
                    var cell = row.Cells[c];
                    if (cell.CellFormat.VerticalAlignment == VerticalAlignment.Middle) sb.Append("\\clvertalc");
                    if (cell.CellFormat.HorizontalMerge == CellMerge.Start) sb.Append("\\clmgf");
                    if (cell.CellFormat.HorizontalMerge == CellMerge.Continue) sb.Append("\\clmrg");
                    AppendBorder(sb, "\\clbrdrt", r == 0 ? borders.Top : borders.Horizontal, borders.LineWidth);
                    AppendBorder(sb, "\\clbrdrl", c == 0 ? borders.Left : borders.Vertical, borders.LineWidth);
                    AppendBorder(sb, "\\clbrdrb", r == rows.Count - 1 ? borders.Bottom : borders.Horizontal, borders.LineWidth);
                    AppendBorder(sb, "\\clbrdrr", c == row.Cells.Count - 1 ? borders.Right : borders.Vertical, borders.LineWidth);
                    right += Twips(cell.Width);
                    sb.Append("\\cellx").Append(Number(right)).Append('\n');
                }
                foreach (var cell in row.Cells) {
                    var paragraphs = cell.Paragraphs.Count > 0 ? cell.Paragraphs : new List<WParagraph> { new WParagraph() };
                    for (var i = 0; i < paragraphs.Count; i++) {
                        WriteParagraph(sb, paragraphs[i], true, i == paragraphs.Count - 1 ? "\\cell" : "\\par");
                    }
                }
                sb.Append("\\row\n");
            }
        }

        private static void AppendBorder(StringBuilder sb, string side, Border border, float lineWidth) {
            if (border.BorderType != BorderStyle.Single) return;
            // RTF border widths are twips, at most 75.
            sb.Append(side).Append("\\brdrs\\brdrw").Append(Number(Math.Min(75, Math.Max(1, Twips(lineWidth)))));
        }

        private void WriteParagraph(StringBuilder sb, WParagraph paragraph, bool inTable, string end, bool pageBreakBefore = false) {
            var style = _document.FindStyle(paragraph.StyleName) ?? _document.FindStyle("Normal");
            var characterFormat = StyleCharacterFormat(style, 0);
            sb.Append("\\pard\\plain");
            if (inTable) sb.Append("\\intbl");
            if (style != null) sb.Append("\\s").Append(Number(_styleNumbers[style]));
            AppendParagraphFormat(sb, ParagraphFormat.Merge(StyleParagraphFormat(style, 0), paragraph.ParagraphFormat));
            if (pageBreakBefore) sb.Append("\\pagebb");
            AppendCharacterFormat(sb, characterFormat);
            sb.Append(' ');
            foreach (var item in paragraph.Items.List) {
                switch (item) {
                    case WTextRange range:
                        sb.Append('{');
                        AppendCharacterFormat(sb, CharacterFormat.Merge(characterFormat, range.CharacterFormat));
                        sb.Append(' ');
                        AppendText(sb, range.Text);
                        sb.Append('}');
                        break;
                    case WField field:
                        var instruction = field.Type == FieldType.FieldPage ? "PAGE" : "NUMPAGES";
                        sb.Append("{\\field{\\*\\fldinst ").Append(instruction).Append(" }{\\fldrslt 1}}");
                        break;
                    case WPicture picture:
                        WritePicture(sb, picture);
                        break;
                }
            }
            sb.Append(end).Append('\n');
        }

        private static void WritePicture(StringBuilder sb, WPicture picture) {
            sb.Append("{\\pict\\pngblip\\picw").Append(Number(picture.PixelWidth))
                .Append("\\pich").Append(Number(picture.PixelHeight))
                .Append("\\picwgoal").Append(Twips(picture.Width))
                .Append("\\pichgoal").Append(Twips(picture.Height)).Append('\n');
            for (var i = 0; i < picture.Png.Length; i++) {
                sb.Append(picture.Png[i].ToString("x2", CultureInfo.InvariantCulture));
                if (i % 64 == 63) sb.Append('\n');
            }
            sb.Append("}");
        }

        private static void AppendParagraphFormat(StringBuilder sb, ParagraphFormat format) {
            switch (format.HorizontalAlignment) {
                case HorizontalAlignment.Center:
                    sb.Append("\\qc");
                    break;
                case HorizontalAlignment.Right:
                    sb.Append("\\qr");
                    break;
                default:
                    sb.Append("\\ql");
                    break;
            }
            sb.Append("\\sb").Append(Twips(format.BeforeSpacing)).Append("\\sa").Append(Twips(format.AfterSpacing));
            // A positive \sl with \slmult0 is a minimum line height, so larger text and pictures are not clipped.
            if (format.LineSpacing > 0) sb.Append("\\sl").Append(Twips(format.LineSpacing)).Append("\\slmult0");
            if (format.Keep) sb.Append("\\keep");
            if (format.KeepFollow) sb.Append("\\keepn");
            if (format.OutlineLevel != 0) sb.Append("\\outlinelevel").Append(Number((int)format.OutlineLevel - 1));
        }

        private void AppendCharacterFormat(StringBuilder sb, CharacterFormat format) {
            sb.Append("\\f").Append(Number(FontIndex(format.FontName)))
                .Append("\\fs").Append(Number((int)Math.Round(format.FontSize * 2)))
                .Append(format.Bold ? "\\b" : "\\b0")
                .Append("\\cf").Append(Number(format.TextColor.IsEmpty ? 0 : ColorIndex(format.TextColor)));
        }

        // The style's formats over those of its base styles, over the defaults; no style gives the defaults.
        private CharacterFormat StyleCharacterFormat(WParagraphStyle style, int depth) {
            if (style == null || depth > MaxBaseStyleDepth) return CharacterFormat.Defaults();
            var baseStyle = style.BaseStyleName == null ? null : _document.FindStyle(style.BaseStyleName);
            return CharacterFormat.Merge(StyleCharacterFormat(baseStyle, depth + 1), style.CharacterFormat);
        }

        private ParagraphFormat StyleParagraphFormat(WParagraphStyle style, int depth) {
            if (style == null || depth > MaxBaseStyleDepth) return new ParagraphFormat();
            var baseStyle = style.BaseStyleName == null ? null : _document.FindStyle(style.BaseStyleName);
            return ParagraphFormat.Merge(StyleParagraphFormat(baseStyle, depth + 1), style.ParagraphFormat);
        }

        private int FontIndex(string name) {
            name = name ?? CharacterFormat.Defaults().FontName;
            var index = _fonts.IndexOf(name);
            if (index >= 0) return index;
            _fonts.Add(name);
            return _fonts.Count - 1;
        }

        // Colour 0 is automatic, so the table's colours count from 1.
        private int ColorIndex(Color color) {
            var index = _colors.FindIndex(c => c.ToArgb() == color.ToArgb());
            if (index < 0) {
                _colors.Add(color);
                index = _colors.Count - 1;
            }
            return index + 1;
        }

        // Escapes RTF's special characters, writes non-ASCII as \uN? and line feeds as line breaks.
        private static void AppendText(StringBuilder sb, string text) {
            for (var i = 0; i < text.Length; i++) {
                var c = text[i];
                if (c == '\r' || c == '\n') {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    sb.Append("\\line ");
                } else if (c == '\t') {
                    sb.Append("\\tab ");
                } else if (c == '\\' || c == '{' || c == '}') {
                    sb.Append('\\').Append(c);
                } else if (c > 0x7e) {
                    sb.Append("\\u").Append(Number((short)c)).Append('?');
                } else if (c >= 0x20) {
                    sb.Append(c);
                }
            }
        }

        private static int Twips(float points) {
            return (int)Math.Round(points * 20);
        }

        private static string Number(int value) {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
