/*
 * Models a straight line through two points and evaluates it as y = m·x + n from its slope and
 * intercept. It can also solve for x, find the midpoint and draw itself with GDI+. It tests for
 * vertical, horizontal or zero-length lines within a 1e-11 tolerance.
 */
using System;
using System.Drawing;

namespace TORRELIO.EasyAirDiffusers.Common {
    [Serializable]
    internal class TorrelioLine : ITorrelioFunction {

        public TorrelioPoint P1 { get; set; }
        public TorrelioPoint P2 { get; set; }

        #region Constructors

        internal TorrelioLine() {
            P1 = new TorrelioPoint();
            P2 = new TorrelioPoint();
        }

        internal TorrelioLine(TorrelioPoint p1, TorrelioPoint p2) {
            P1 = p1;
            P2 = p2;
        }

        internal TorrelioLine(PointF p1, PointF p2) {
            P1 = new TorrelioPoint(p1);
            P2 = new TorrelioPoint(p2);
        }

        internal TorrelioLine(double x1, double y1, double x2, double y2) : this(new TorrelioPoint(x1, y1), new TorrelioPoint(x2, y2)) { }

        #endregion

        internal TorrelioPoint GetCenter() {
            var cx = (P2.X + P1.X)/2;
            var cy = (P2.Y + P1.Y)/2;

            return new TorrelioPoint(cx, cy);
        }

        /// <summary>
        /// Take the points (0, 1) and (2, 5): the slope is 2 and the intercept is (1·2 − 5·0)/2 =
        /// 1. So GetY(3) gives 7 and GetX(7) gives 3.
        /// </summary>
        internal double GetY(double x) {
            var m = GetSlope();
            var n = GetYintercept();
            return m*x + n;
        }

        internal double GetX(double y) {
            var m = GetSlope();
            var n = GetYintercept();
            // A horizontal line has slope 0, so this double division yields infinity or NaN rather
            // than throwing.
            return (y - n)/m;
        }

        #region Get

        /// <summary>
        /// For a vertical line the denominator is zero, and the double division gives infinity or
        /// NaN.
        /// </summary>
        internal double GetSlope() {
            return (P2.Y - P1.Y)/(P2.X - P1.X);
        }

        internal double GetYintercept() {
            return (P1.Y*P2.X - P2.Y*P1.X)/(P2.X - P1.X);
        }

        #endregion

        #region Draw

        internal static void Draw(TorrelioLine line, Graphics g, Pen pen) {
            g.DrawLine(pen, line.P1.ToPointF(), line.P2.ToPointF());
        }

        internal void Draw(Graphics g, Pen pen) {
            Draw(this, g, pen);
        }

        #endregion

        #region Misc

        internal bool IsVertical() {
            return Math.Abs(P1.X - P2.X) < 0.00000000001;
        }

        internal bool IsHorizontal() {
            return Math.Abs(P1.Y - P2.Y) < 0.00000000001;
        }

        internal TorrelioLine Clone() {
            return new TorrelioLine(P1.X, P1.Y, P2.X, P2.Y);
        }

        /// <summary>
        /// True only when both ends coincide within the tolerance.
        /// </summary>
        internal bool IsEmptyLength() {
            if (IsVertical() && IsHorizontal()) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives the same result as GetY, but takes the intercept from P2: 5 − 2·2 = 1 for the
        /// sample points.
        /// </summary>
        public double Evaluate(double x) {
            var a       =   GetSlope();
            var b       =   P2.Y - (a*P2.X);

            return (a*x + b); // y = mx + b;
        }

        #endregion
    }
}
