// Stand-in for the section, page setup and header/footer types of Syncfusion DocIO, a paid report
// library that is not served. A section holds paragraphs and tables, one header and one footer.
using System.Collections.Generic;
using System.Drawing;

namespace Syncfusion.DocIO.DLS {
    public interface IWSection {
        HeadersFooters HeadersFooters { get; }

        IWParagraph AddParagraph();

        IWTable AddTable();
    }

    public sealed class WSection : IWSection {
        internal WSection() {
        }

        public PageSetup PageSetup { get; } = new PageSetup();

        public HeadersFooters HeadersFooters { get; } = new HeadersFooters();

        // Paragraphs and tables, in document order.
        internal List<object> Body { get; } = new List<object>();

        public IWParagraph AddParagraph() {
            var paragraph = new WParagraph();
            Body.Add(paragraph);
            return paragraph;
        }

        public IWTable AddTable() {
            var table = new WTable();
            Body.Add(table);
            return table;
        }
    }

    // Sizes are in points; the default page is US Letter with one-inch margins.
    public sealed class PageSetup {
        internal PageSetup() {
        }

        public PageMargins Margins { get; } = new PageMargins();

        public SizeF PageSize { get; set; } = new SizeF(612, 792);
    }

    public sealed class PageMargins {
        internal PageMargins() {
        }

        internal float Left { get; private set; } = 72;
        internal float Right { get; private set; } = 72;
        internal float Top { get; private set; } = 72;
        internal float Bottom { get; private set; } = 72;

        // Reads 0 when the four margins differ.
        public float All {
            get => Left == Right && Left == Top && Left == Bottom ? Left : 0;
            set {
                Left = value;
                Right = value;
                Top = value;
                Bottom = value;
            }
        }
    }

    public sealed class HeadersFooters {
        internal HeadersFooters() {
        }

        public HeaderFooter Header { get; } = new HeaderFooter();

        public HeaderFooter Footer { get; } = new HeaderFooter();
    }

    // The header or footer of a section; it holds tables.
    public sealed class HeaderFooter {
        internal HeaderFooter() {
        }

        internal List<WTable> Tables { get; } = new List<WTable>();

        public IWTable AddTable() {
            var table = new WTable();
            Tables.Add(table);
            return table;
        }
    }
}
