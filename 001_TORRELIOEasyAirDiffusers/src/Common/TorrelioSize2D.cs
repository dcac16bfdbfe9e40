/*
 * A mutable width and height pair of doubles with conversions to and from System.Drawing sizes and
 * "WxH" text. It also has component-wise arithmetic and simple geometric helpers. Every operator
 * and helper returns a new instance and leaves its operands unchanged.
 */
using System;
using System.Drawing;

namespace TORRELIO.EasyAirDiffusers.Common
{
    [Serializable]
    public class TorrelioSize2D
    {
        #region Properties

        public double Width { get; set; }

        public double Height { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// The parameterless constructor gives a 0x0 size.
        /// </summary>
        public TorrelioSize2D()
            : this(0, 0)
        {
        }

        public TorrelioSize2D(double width, double height)
        {
            this.Width = width;
            this.Height = height;
        }

        public TorrelioSize2D(Size s)
        {
            this.Width = s.Width;
            this.Height = s.Height;
        }

        public TorrelioSize2D(SizeF s)
        {
            this.Width = s.Width;
            this.Height = s.Height;
        }

        #endregion Constructor

        #region Static Functions

        /// <summary>
        /// Multiplies both dimensions by the same factor, so 600x1200 rescaled by 0.5 gives
        /// 300x600.
        /// </summary>
        internal static TorrelioSize2D Rescale(TorrelioSize2D s, double multiplier)
        {
            double newWidth = s.Width * multiplier;
            double newHeight = s.Height * multiplier;

            return new TorrelioSize2D(newWidth, newHeight);
        }

        /// <summary>
        /// i.e. Parse 600x1200
        /// </summary>
        internal static TorrelioSize2D Parse(string str)
        {
            // Only a lowercase 'x' separates the parts. "600X1200" stays one piece and throws, as
            // does "1x2x3", which gives three pieces.
            string[] splitedValues = str.Split(new char[] { 'x' });
            if (splitedValues.Length != 2)
                throw new ArgumentException();
            
            // Each part is parsed as float with the current culture and then widened to double, so
            // precision is limited to float.
            float width = float.Parse(splitedValues[0]);
            float height = float.Parse(splitedValues[1]);

            return new TorrelioSize2D(width, height);
        }

        #endregion Static Functions

        #region Operators

        public static TorrelioSize2D operator +(TorrelioSize2D a, TorrelioSize2D b)
        {
            return new TorrelioSize2D(a.Width + b.Width, a.Height + b.Height);
        }

        public static TorrelioSize2D operator -(TorrelioSize2D a, TorrelioSize2D b)
        {
            return new TorrelioSize2D(a.Width - b.Width, a.Height - b.Height);
        }

        /// <summary>
        /// Multiplication and division work per component, not as a vector product. Dividing by a
        /// zero dimension gives infinity or NaN rather than an exception.
        /// </summary>
        public static TorrelioSize2D operator *(TorrelioSize2D a, TorrelioSize2D b)
        {
            return new TorrelioSize2D(a.Width * b.Width, a.Height * b.Height);
        }

        public static TorrelioSize2D operator /(TorrelioSize2D a, TorrelioSize2D b)
        {
            return new TorrelioSize2D(a.Width / b.Width, a.Height / b.Height);
        }
        #endregion Operators

        #region Functions

        internal Size ToSize()
        {
            // Convert.ToInt32 rounds halves to even, so a width of 2.5 becomes 2 and 3.5 becomes
            // 4. Values beyond the Int32 range throw OverflowException.
            return new Size(Convert.ToInt32(Width), Convert.ToInt32(Height));
        }

        internal SizeF ToSizeF()
        {
            return new SizeF(Convert.ToSingle(Width), Convert.ToSingle(Height));
        }

        public override string ToString()
        {
            // Rounds to whole numbers, so 600.4x1200.6 gives "600x1201".
            return ToString("0");
        }

        internal string ToString(string format)
        {
            return Width.ToString(format) + "x" + Height.ToString(format);
        }

        internal bool Contains(TorrelioSize2D otherSize)
        {
            // True only when both dimensions fit, and equal sizes contain each other.
            return Width >= otherSize.Width && Height >= otherSize.Height;
        }

        internal double Surface()
        {
            return Width * Height;
        }
        #endregion Functions

        #region Extensions

        internal TorrelioSize2D Inflate(double extraWidth, double extraHeight)
        {
            return new TorrelioSize2D(Width + extraWidth, Height + extraHeight);
        }

        internal TorrelioSize2D Rescale(double multiplier)
        {
            return TorrelioSize2D.Rescale(this, multiplier);
        }

        /// <summary>
        /// Because the properties have public setters, a caller can change a copy without altering
        /// the shared original.
        /// </summary>
        internal TorrelioSize2D Clone()
        {
            return new TorrelioSize2D(Width, Height);
        }
        #endregion Extensions
    }
}
