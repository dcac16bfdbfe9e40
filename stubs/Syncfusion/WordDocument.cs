// Stand-in for Syncfusion.DocIO.DLS.WordDocument from Syncfusion DocIO, a paid report library that
// is not served. Save writes the document as RTF, which Word and LibreOffice open under a .doc name.
// The load constructor keeps the RTF that Save wrote, so that it can be converted to PDF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Syncfusion.DocIO.DLS {
    public sealed class WordDocument {
        private byte[] _loadedRtf;

        public WordDocument() {
        }

        public WordDocument(string path, FormatType type) {
            var content = File.ReadAllBytes(path);
            if (Encoding.ASCII.GetString(content, 0, Math.Min(5, content.Length)) != "{\\rtf") {
                throw new NotSupportedException($"'{path}' is not an RTF file written by WordDocument.Save.");
            }
            _loadedRtf = content;
        }

        internal List<WSection> Sections { get; } = new List<WSection>();

        internal List<WParagraphStyle> Styles { get; } = new List<WParagraphStyle>();

        public IWSection AddSection() {
            var section = new WSection();
            Sections.Add(section);
            return section;
        }

        public WParagraphStyle AddParagraphStyle(string name) {
            var style = FindStyle(name);
            if (style == null) {
                style = new WParagraphStyle(name);
                Styles.Add(style);
            }
            return style;
        }

        // Every format type is written as RTF.
        public void Save(string path, FormatType type) {
            File.WriteAllBytes(path, GetRtf());
        }

        public void Close() {
            Sections.Clear();
            Styles.Clear();
            _loadedRtf = null;
        }

        internal WParagraphStyle FindStyle(string name) {
            return Styles.FirstOrDefault(s => s.Name == name);
        }

        // A loaded document is the RTF it was read from; sections added to it afterwards are not written.
        internal byte[] GetRtf() {
            return _loadedRtf ?? Encoding.ASCII.GetBytes(RtfWriter.Write(this));
        }
    }
}
