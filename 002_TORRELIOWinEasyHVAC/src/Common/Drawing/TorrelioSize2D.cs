/*
 * Mutable width and height pair in doubles, with component-wise arithmetic, parsing and formatting
 * in the "WxH" text form, and conversion to System.Drawing sizes. Apart from the property setters,
 * every operation returns a new object and leaves its operands unchanged.
 */
using System;
using System.Drawing;

namespace TORRELIO.WinEasyHVAC.Common.Drawing {
    [Serializable]
    public class TorrelioSize2D {
        public double Width { get; set; }

        public double Height { get; set; }

        public TorrelioSize2D() : this(0, 0) {
        }

        public TorrelioSize2D(double width, double height) {
            Width = width;
            Height = height;
        }

        public TorrelioSize2D(Size s) {
            Width = s.Width;
            Height = s.Height;
        }

        public TorrelioSize2D(SizeF s) {
            Width = s.Width;
            Height = s.Height;
        }

        internal static TorrelioSize2D Rescale(TorrelioSize2D s, double multiplier) {
            double newWidth = s.Width * multiplier;
            double newHeight = s.Height * multiplier;

            return new TorrelioSize2D(newWidth, newHeight);
        }

        /// <summary>
        /// Splits on a lowercase 'x' and needs exactly two pieces, otherwise it throws
        /// ArgumentException: "12x34" gives 12 by 34, while "12" or "1x2x3" throws. Each piece is
        /// parsed as a float in the current culture and widened to double, and float.Parse throws
        /// on a bad number.
        /// </summary>
        internal static TorrelioSize2D Parse(string str) {
            string[] pieces = str.Split('x');
            if(pieces.Length != 2) {
                throw new ArgumentException();
            }

            float width = float.Parse(pieces[0]);
            float height = float.Parse(pieces[1]);

            return new TorrelioSize2D(width, height);
        }

        public static TorrelioSize2D operator +(TorrelioSize2D a, TorrelioSize2D b) {
            return new TorrelioSize2D(a.Width + b.Width, a.Height + b.Height);
        }

        public static TorrelioSize2D operator -(TorrelioSize2D a, TorrelioSize2D b) {
            return new TorrelioSize2D(a.Width - b.Width, a.Height - b.Height);
        }

        public static TorrelioSize2D operator *(TorrelioSize2D a, TorrelioSize2D b) {
            return new TorrelioSize2D(a.Width * b.Width, a.Height * b.Height);
        }

        /// <summary>
        /// Divides each side separately; a zero width or height in b gives infinity or NaN under
        /// double rules, not an exception.
        /// </summary>
        public static TorrelioSize2D operator /(TorrelioSize2D a, TorrelioSize2D b) {
            return new TorrelioSize2D(a.Width / b.Width, a.Height / b.Height);
        }

        /// <summary>
        /// Convert.ToInt32 rounds halves to even and throws OverflowException outside the int
        /// range.
        /// </summary>
        internal Size ToSize() {
            return new Size(Convert.ToInt32(Width), Convert.ToInt32(Height));
        }

        internal SizeF ToSizeF() {
            return new SizeF(Convert.ToSingle(Width), Convert.ToSingle(Height));
        }

        /// <summary>
        /// Rounds both sides to whole numbers: 12.6 by 3.2 gives "13x3", so parsing this text back
        /// loses the decimals.
        /// </summary>
        public override string ToString() {
            return ToString("0"); //No decimal digits by default
        }

        internal string ToString(string format) {
            return Width.ToString(format) + "x" + Height.ToString(format);
        }

        /// <summary>
        /// True when this size is at least as large on both sides; equal sizes count as contained.
        /// </summary>
        internal bool Contains(TorrelioSize2D otherSize) {
            return Width >= otherSize.Width && Height >= otherSize.Height;
        }

        internal double Surface() {
            return Width * Height;
        }

        /// <summary>
        /// Returns a new size, unlike TorrelioRectangle.Inflate, which changes the rectangle's size
        /// in place.
        /// </summary>
        internal TorrelioSize2D Inflate(double extraWidth, double extraHeight) {
            return new TorrelioSize2D(Width + extraWidth, Height + extraHeight);
        }

        internal TorrelioSize2D Rescale(double multiplier) {
            return Rescale(this, multiplier);
        }

        internal TorrelioSize2D Clone() {
            return new TorrelioSize2D(Width, Height);
        }
    }
}
