// Stand-in for the paragraph style and the character and paragraph formats of Syncfusion DocIO, a
// paid report library that is not served. A format remembers which values were set, so that a
// paragraph or text range only overrides what it sets and takes the rest from its style and the
// style's bases.
using System.Drawing;

namespace Syncfusion.DocIO.DLS {
    public sealed class WParagraphStyle {
        internal WParagraphStyle(string name) {
            Name = name;
        }

        internal string Name { get; }

        internal string BaseStyleName { get; private set; }

        public CharacterFormat CharacterFormat { get; } = new CharacterFormat();

        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();

        public void ApplyBaseStyle(string styleName) {
            BaseStyleName = styleName;
        }
    }

    // Sizes are in points; an empty TextColor means automatic (black).
    public sealed class CharacterFormat {
        private string _fontName;
        private float? _fontSize;
        private bool? _bold;
        private Color? _textColor;

        internal CharacterFormat() {
        }

        public string FontName {
            get => _fontName;
            set => _fontName = value;
        }

        public float FontSize {
            get => _fontSize ?? 0;
            set => _fontSize = value;
        }

        public bool Bold {
            get => _bold ?? false;
            set => _bold = value;
        }

        public Color TextColor {
            get => _textColor ?? Color.Empty;
            set => _textColor = value;
        }

        internal static CharacterFormat Defaults() {
            return new CharacterFormat { FontName = "Calibri", FontSize = 11, Bold = false, TextColor = Color.Empty };
        }

        // The values set on top, or else those of under.
        internal static CharacterFormat Merge(CharacterFormat under, CharacterFormat top) {
            return new CharacterFormat {
                _fontName = top._fontName ?? under._fontName,
                _fontSize = top._fontSize ?? under._fontSize,
                _bold = top._bold ?? under._bold,
                _textColor = top._textColor ?? under._textColor
            };
        }
    }

    // Spacings are in points. LineSpacing is a minimum line height; 0 means single spacing.
    public sealed class ParagraphFormat {
        private float? _beforeSpacing;
        private float? _afterSpacing;
        private float? _lineSpacing;
        private bool? _keep;
        private bool? _keepFollow;
        private OutlineLevel? _outlineLevel;
        private HorizontalAlignment? _horizontalAlignment;

        internal ParagraphFormat() {
        }

        public float BeforeSpacing {
            get => _beforeSpacing ?? 0;
            set => _beforeSpacing = value;
        }

        public float AfterSpacing {
            get => _afterSpacing ?? 0;
            set => _afterSpacing = value;
        }

        public float LineSpacing {
            get => _lineSpacing ?? 0;
            set => _lineSpacing = value;
        }

        // Keeps the lines of the paragraph on one page.
        public bool Keep {
            get => _keep ?? false;
            set => _keep = value;
        }

        // Keeps the paragraph on the same page as the next one.
        public bool KeepFollow {
            get => _keepFollow ?? false;
            set => _keepFollow = value;
        }

        // Reads 0 (no level) when not set.
        public OutlineLevel OutlineLevel {
            get => _outlineLevel ?? 0;
            set => _outlineLevel = value;
        }

        public HorizontalAlignment HorizontalAlignment {
            get => _horizontalAlignment ?? HorizontalAlignment.Left;
            set => _horizontalAlignment = value;
        }

        // The values set on top, or else those of under.
        internal static ParagraphFormat Merge(ParagraphFormat under, ParagraphFormat top) {
            return new ParagraphFormat {
                _beforeSpacing = top._beforeSpacing ?? under._beforeSpacing,
                _afterSpacing = top._afterSpacing ?? under._afterSpacing,
                _lineSpacing = top._lineSpacing ?? under._lineSpacing,
                _keep = top._keep ?? under._keep,
                _keepFollow = top._keepFollow ?? under._keepFollow,
                _outlineLevel = top._outlineLevel ?? under._outlineLevel,
                _horizontalAlignment = top._horizontalAlignment ?? under._horizontalAlignment
            };
        }
    }
}
