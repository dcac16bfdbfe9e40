// Stand-in for Syncfusion.Pdf.PdfDocument, part of a paid report library that is not served: the
// PDF that DocToPDFConverter.ConvertToPDF made, held in memory until it is saved.
using System.IO;

namespace Syncfusion.Pdf {
    public sealed class PdfDocument {
        private byte[] _content;

        internal PdfDocument(byte[] content) {
            _content = content;
        }

        public void Save(string path) {
            File.WriteAllBytes(path, _content);
        }

        public void Close() {
            _content = null;
        }
    }
}
