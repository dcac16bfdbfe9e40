// Stand-in for the paragraph types of Syncfusion DocIO, a paid report library that is not served:
// paragraphs and what they hold (text ranges, page and page-count fields, page breaks, pictures),
// and the text body that table cells derive from.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Syncfusion.DocIO.DLS {
    public interface IWParagraph {
        ParagraphItemCollection Items { get; }

        ParagraphFormat ParagraphFormat { get; }

        // Line feeds in the text ("\n" or "\r\n") become line breaks inside the paragraph.
        IWTextRange AppendText(string text);

        void AppendField(string fieldName, FieldType fieldType);

        void AppendBreak(BreakType breakType);

        void AppendPicture(Image image);

        void ApplyStyle(string styleName);
    }

    public interface IWTextRange {
        CharacterFormat CharacterFormat { get; }
    }

    public sealed class WParagraph : IWParagraph {
        internal WParagraph() {
        }

        internal string StyleName { get; private set; } = "Normal";

        public ParagraphItemCollection Items { get; } = new ParagraphItemCollection();

        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();

        public IWTextRange AppendText(string text) {
            var range = new WTextRange(text ?? "");
            Items.List.Add(range);
            return range;
        }

        public void AppendField(string fieldName, FieldType fieldType) {
            Items.List.Add(new WField(fieldType));
        }

        public void AppendBreak(BreakType breakType) {
            Items.List.Add(new WBreak());
        }

        public void AppendPicture(Image image) {
            Items.List.Add(new WPicture(image));
        }

        public void ApplyStyle(string styleName) {
            StyleName = styleName;
        }
    }

    // The items of a paragraph in order; an item is a WPicture or an internal text range, field or break.
    public sealed class ParagraphItemCollection {
        internal ParagraphItemCollection() {
        }

        internal List<object> List { get; } = new List<object>();

        public object this[int index] => List[index];
    }

    // A picture kept as PNG; Width and Height are the printed size in points, at first the image's own size.
    public sealed class WPicture {
        internal WPicture(Image image) {
            using (var stream = new MemoryStream()) {
                image.Save(stream, ImageFormat.Png);
                Png = stream.ToArray();
            }
            PixelWidth = image.Width;
            PixelHeight = image.Height;
            var dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f;
            var dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96f;
            Width = image.Width * 72f / dpiX;
            Height = image.Height * 72f / dpiY;
        }

        internal byte[] Png { get; }
        internal int PixelWidth { get; }
        internal int PixelHeight { get; }

        public float Width { get; set; }

        public float Height { get; set; }
    }

    internal sealed class WTextRange : IWTextRange {
        internal WTextRange(string text) {
            Text = text;
        }

        internal string Text { get; }

        public CharacterFormat CharacterFormat { get; } = new CharacterFormat();
    }

    internal sealed class WField {
        internal WField(FieldType type) {
            Type = type;
        }

        internal FieldType Type { get; }
    }

    internal sealed class WBreak {
    }

    // A run of paragraphs, such as the content of a table cell.
    public class WTextBody {
        internal WTextBody() {
        }

        internal List<WParagraph> Paragraphs { get; } = new List<WParagraph>();

        public IWParagraph AddParagraph() {
            var paragraph = new WParagraph();
            Paragraphs.Add(paragraph);
            return paragraph;
        }
    }
}
