/*
 * Stores a point with double coordinates and converts it to and from the GDI+ integer and float
 * point types. Points are compared with a 1e-11 tolerance on each coordinate.
 */
using System;
using System.Drawing;

namespace TORRELIO.EasyAirDiffusers.Common {
    [Serializable]
    public class TorrelioPoint {

        #region Properties

        public double X { get; set; }
        public double Y { get; set; }

        #endregion

        #region Constructors

        public TorrelioPoint() : this(0.0, 0.0) { }

        public TorrelioPoint(double x, double y) {
            X = x;
            Y = y;
        }

        internal TorrelioPoint(int x, int y) : this(new Point(x, y)) { }

        public TorrelioPoint(Point p) {
            X = p.X;
            Y = p.Y;
        }

        public TorrelioPoint(PointF p) {
            X = p.X;
            Y = p.Y;
        }

        #endregion

        #region Equals

        /// <summary>
        /// Both coordinates must differ by less than 1e-11, so (1, 2) and (1, 2.0000001) are not
        /// equal.
        /// </summary>
        internal static bool Equals(TorrelioPoint a, TorrelioPoint b) {
            return (Math.Abs(a.X - b.X) < 0.00000000001 && Math.Abs(a.Y - b.Y) < 0.00000000001);
        }

        #endregion

        #region To

        /// <summary>
        /// Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public Point ToPoint() {
            return new Point(Convert.ToInt32(X), Convert.ToInt32(Y));
        }

        public PointF ToPointF() {
            // Narrows each coordinate to float, which keeps only about seven significant digits.
            return new PointF(Convert.ToSingle(X), Convert.ToSingle(Y));
        }

        #endregion

        #region Other

        internal bool Equals(TorrelioPoint p) {
            return Equals(this, p);
        }

        public TorrelioPoint Clone() {
            return new TorrelioPoint(X, Y);
        }

        #endregion
    }
}
