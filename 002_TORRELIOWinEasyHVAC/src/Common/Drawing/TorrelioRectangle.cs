/*
 * Rectangle in double precision made of a mutable TorrelioPoint location and a TorrelioSize2D
 * size, with the top-left corner at Location and width and height running right and down. Edge,
 * corner and center accessors all derive from those two objects: getters compute coordinates,
 * while setters move Location and keep the size. Constructors copy their inputs, but the Location
 * and Size setters store the object given, so it becomes shared. Conversions to System.Drawing
 * types and the static Union, Intersect and Contains helpers go through float RectangleF; Draw and
 * Fill render onto a Graphics.
 */
using System;
using System.Drawing;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.WinEasyHVAC.Common.Drawing {
    [Serializable]
    public class TorrelioRectangle {
        TorrelioPoint location;

        /// <summary>
        /// The setter stores the given point object itself; X, Y and the corner setters then modify
        /// that object in place.
        /// </summary>
        internal TorrelioPoint Location {
            get { return location; }
            set { location = value; }
        }
        TorrelioSize2D size;

        /// <summary>
        /// Like Location, the setter keeps a reference, so Width, Height, Inflate and Rescale also
        /// change the object that was passed in.
        /// </summary>
        public TorrelioSize2D Size {
            get { return size; }
            set { size = value; }
        }

        public double X {
            get { return Location.X; }
            set { Location.X = value; }
        }
        public double Y {
            get { return Location.Y; }
            set { Location.Y = value; }
        }

        public double Width {
            get { return Size.Width; }
            set { Size.Width = value; }
        }
        public double Height {
            get { return Size.Height; }
            set { Size.Height = value; }
        }

        public double Top {
            get { return Y; }
            set { Y = value; }
        }

        /// <summary>
        /// Setting Bottom keeps Height and moves Y: with Height 10, Bottom = 50 gives Y = 40. Right
        /// works the same way with Width.
        /// </summary>
        public double Bottom {
            get { return Y + Height; }
            set { Y = value - Height; }
        }

        public double Left {
            get { return X; }
            set { X = value; }
        }
        public double Right {
            get { return X + Width; }
            set { X = value - Width; }
        }

        /// <summary>
        /// Default TorrelioPoint location and a 0x0 size.
        /// </summary>
        public TorrelioRectangle() : this(new TorrelioPoint()) {
        }

        /// <summary>
        /// Copies into new point and size objects, so the two rectangles share no state.
        /// </summary>
        public TorrelioRectangle(TorrelioRectangle rect) {
            this.Location = new TorrelioPoint(rect.Location.X, rect.Location.Y);
            this.Size = new TorrelioSize2D(rect.Size.Width, rect.Size.Height);
        }

        public TorrelioRectangle(RectangleF rect) {
            this.Location = new TorrelioPoint(rect.Location);
            Size = new TorrelioSize2D(rect.Size);
        }

        internal TorrelioRectangle(Rectangle rect) {
            this.Location = new TorrelioPoint(rect.Location);
            Size = new TorrelioSize2D(rect.Size);
        }

        internal TorrelioRectangle(TorrelioSize2D size) : this(new TorrelioPoint(), size) {
        }

        public TorrelioRectangle(SizeF size) : this(size.Width, size.Height) {
        }
        internal TorrelioRectangle(TorrelioPoint location) : this(location, new TorrelioSize2D()) {
        }

        public TorrelioRectangle(TorrelioPoint location, TorrelioSize2D size) {
            this.Location = new TorrelioPoint(location.X, location.Y);
            this.Size = new TorrelioSize2D(size.Width, size.Height);
        }

        public TorrelioRectangle(TorrelioPoint location, double width, double height) : this(location, new TorrelioSize2D(width, height)) {
        }

        internal TorrelioRectangle(PointF location, TorrelioSize2D size) : this(new TorrelioPoint(location), size) {
        }
        internal TorrelioRectangle(PointF location, SizeF size) : this(location, size.Width, size.Height) {
        }

        public TorrelioRectangle(double width, double height) : this(0, 0, width, height) {
        }

        public TorrelioRectangle(double side) : this(side, side) {
        }

        public TorrelioRectangle(double x, double y, double width, double height) : this(new TorrelioPoint(x, y), new TorrelioSize2D(width, height)) {
        }

        internal TorrelioRectangle(PointF location, double width, double height) : this(location, new TorrelioSize2D(width, height)) {
        }

        /// <summary>
        /// Width comes from the two top corners and height from the two left corners: corner1
        /// (10,20), corner2 (40,20) and corner4 (10,35) give a 30x15 rectangle at (10,20). The Y of
        /// corner2 and the X of corner4 are not used.
        /// </summary>
        internal TorrelioRectangle(PointF corner1, PointF corner2, PointF corner4) : this(corner1, corner2.X - corner1.X, corner4.Y - corner1.Y) {
        }

        /// <summary>
        /// Keeps the size and puts Location at the center minus half the size: a 20x10 rectangle
        /// centered on (50,50) gets Location (40,45). A new point is assigned, so a point shared
        /// through the Location setter is not moved.
        /// </summary>
        internal static void SetCenter(TorrelioRectangle rect, TorrelioPoint center) {
            double halfHeight = rect.Size.Height / 2;
            double halfWidth = rect.Size.Width / 2;

            double newX = center.X - halfWidth;
            double newY = center.Y - halfHeight;

            rect.Location = new TorrelioPoint(newX, newY);
        }

        /// <summary>
        /// Centers a copy, then hands the copy's new Location to rect, so only rect's location
        /// changes.
        /// </summary>
        internal static void SetCenter(ref TorrelioRectangle rect, Point center) {
            TorrelioRectangle rectShape = new TorrelioRectangle(rect);
            TorrelioPoint centro = new TorrelioPoint(center);

            SetCenter(rectShape, centro);

            rect.Location = rectShape.Location;
        }


        /// <summary>
        /// Goes through RectangleF.Contains, which treats the right and bottom edges as outside;
        /// the instance Contains counts all four edges as inside.
        /// </summary>
        internal static bool Contains(TorrelioRectangle r, TorrelioPoint p) {
            RectangleF rect = r.ToRectangleF();
            PointF point = p.ToPointF();
            return rect.Contains(point);
        }

        /// <summary>
        /// Results pass through float, so coordinates keep only single precision;
        /// RectangleF.Intersect gives an empty rectangle at (0,0) when the inputs do not overlap.
        /// </summary>
        internal static TorrelioRectangle Union(TorrelioRectangle rectA, TorrelioRectangle rectB) {
            return new TorrelioRectangle(RectangleF.Union(rectA.ToRectangleF(), rectB.ToRectangleF()));
        }

        internal static TorrelioRectangle Intersect(TorrelioRectangle rectA, TorrelioRectangle rectB) {
            return new TorrelioRectangle(RectangleF.Intersect(rectA.ToRectangleF(), rectB.ToRectangleF()));
        }

        /// <summary>
        /// Clones the location, so the returned point is independent of r.
        /// </summary>
        internal static TorrelioPoint GetCenter(TorrelioRectangle r) {
            TorrelioPoint centro = r.Location.Clone();
            double halfWidth = r.Width / 2;
            double halfHeight = r.Height / 2;
            centro.X += halfWidth;
            centro.Y += halfHeight;

            return centro;
        }

        public static Point GetCenter(Rectangle r) {
            return GetCenter(new TorrelioRectangle(r)).ToPoint();
        }

        internal static PointF GetCenter(RectangleF r) {
            return new PointF(r.X + (r.Width / 2), r.Y + (r.Height / 2)); ;
        }

        internal static void Draw(RectangleF r, Graphics g, Pen pen) {
            Draw(new TorrelioRectangle(r), g, pen);
        }
        /// <summary>
        /// Draws the outline as four lines, clockwise from the top-left corner, each running from
        /// one corner accessor to the next.
        /// </summary>
        internal static void Draw(TorrelioRectangle r, Graphics g, Pen pen) {

            g.DrawLine(pen, r.GetTopLeftCorner().ToPointF(), r.GetTopRightCorner().ToPointF());
            g.DrawLine(pen, r.GetTopRightCorner().ToPointF(), r.GetBottomRightCorner().ToPointF());
            g.DrawLine(pen, r.GetBottomRightCorner().ToPointF(), r.GetBottomLeftCorner().ToPointF());
            g.DrawLine(pen, r.GetBottomLeftCorner().ToPointF(), r.GetTopLeftCorner().ToPointF());

        }

        /// <summary>
        /// Empty only when both sides are within 1e-11 of zero; a 0x5 rectangle is not empty.
        /// </summary>
        internal bool IsEmpty() {
            return Math.Abs(Width) < 1e-11 && Math.Abs(Height) < 1e-11;
        }

        /// <summary>
        /// Grows the size only, and the top-left corner stays, so growth goes right and down: 10x10
        /// at (0,0) inflated by (2,3) becomes 12x13 at (0,0).
        /// </summary>
        public void Inflate(double width, double height) {
            Size.Width += width;
            Size.Height += height;
        }

        /// <summary>
        /// The size is rounded by Convert.ToInt32, which rounds halves to even (2.5 gives 2, 3.5
        /// gives 4).
        /// </summary>
        public Rectangle ToRectangle() {
            return new Rectangle(Location.ToPoint(), Size.ToSize());
        }

        public RectangleF ToRectangleF() {
            return new RectangleF(Location.ToPointF(), Size.ToSizeF());
        }

        public void SetCenter(TorrelioPoint center) {
            SetCenter(this, center);
        }

        public void SetCenter(PointF center) {
            SetCenter(new TorrelioPoint(center));
        }

        public void SetCenter(double xCenter, double yCenter) {
            SetCenter(new TorrelioPoint(xCenter, yCenter));
        }

        public TorrelioPoint GetCenter() {
            return new TorrelioPoint(X + size.Width / 2, Y + size.Height / 2);
        }

        internal TorrelioPoint GetTopLeftCorner() {
            return new TorrelioPoint(X, Y);
        }

        internal void SetTopLeftCorner(double x, double y) {
            Location.X = x;
            Location.Y = y;
        }

        internal void SetTopLeftCorner(PointF corner) {
            SetTopLeftCorner(corner.X, corner.Y);
        }

        internal void SetTopLeftCorner(TorrelioPoint corner) {
            SetTopLeftCorner(corner.X, corner.Y);
        }

        internal TorrelioPoint GetTopRightCorner() {
            return new TorrelioPoint(X + Width, Y);
        }

        internal void SetTopRightCorner(TorrelioPoint corner) {
            SetTopRightCorner(corner.X, corner.Y);
        }

        /// <summary>
        /// Keeps Width and shifts X so that the right edge lands on x; the other corner setters
        /// follow the same pattern with Height for the bottom.
        /// </summary>
        internal void SetTopRightCorner(double x, double y) {
            Location.X = x - Width;
            Location.Y = y;
        }

        internal void SetTopRightCorner(PointF corner) {
            SetTopRightCorner(corner.X, corner.Y);
        }

        /// <summary>
        /// Same as SetTopRightCorner.
        /// </summary>
        internal void SetCorner2(TorrelioPoint corner) {
            SetTopRightCorner(corner.X, corner.Y);
        }

        internal TorrelioPoint GetBottomRightCorner() {
            return new TorrelioPoint(X + Width, Y + Height);
        }

        internal void SetBottomRightCorner(double x, double y) {
            Location.X = x - Width;
            Location.Y = y - Height;
        }

        internal void SetBottomRightCorner(PointF corner) {
            SetBottomRightCorner(corner.X, corner.Y);
        }

        internal void SetBottomRightCorner(TorrelioPoint corner) {
            SetBottomRightCorner(corner.X, corner.Y);
        }

        internal TorrelioPoint GetBottomLeftCorner() {
            return new TorrelioPoint(X, Y + Height);
        }

        internal void SetBottomLeftCorner(double x, double y) {
            Location.X = x;
            Location.Y = y - Height;
        }

        internal void SetBottomLeftCorner(PointF corner) {
            SetBottomLeftCorner(corner.X, corner.Y);
        }

        internal void SetBottomLeftCorner(TorrelioPoint corner) {
            SetBottomLeftCorner(corner.X, corner.Y);
        }

        internal bool Contains(TorrelioPoint p) {
            return Contains(p.X, p.Y);
        }

        /// <summary>
        /// Inclusive on all edges: with X 0 and Width 10, both x = 0 and x = 10 count as inside.
        /// </summary>
        internal bool Contains(double x, double y) {
            if(x < Location.X || x > Location.X + Size.Width) {
                return false;
            }
            if( y < Location.Y || y > (Location.Y + Size.Height) ) {
                return false;
            }

            return true;
        }

        internal bool Contains(Point p) {
            return Contains(p.X, p.Y);
        }

        internal bool Contains(PointF p) {
            return Contains(p.X, p.Y);
        }

        public void Draw(Graphics g, Pen pen) {
            Draw(this, g, pen);
        }

        public void Fill(Graphics g, Brush brush) {
            g.FillRectangle(brush, ToRectangleF());
        }

        /// <summary>
        /// Builds a new point and size, so the clone shares nothing with the original.
        /// </summary>
        public TorrelioRectangle Clone() {
            return new TorrelioRectangle(X, Y, Width, Height);
        }

        /// <summary>
        /// Scales the size around the fixed top-left corner: Rescale(2) turns 10x5 into 20x10
        /// without moving Location.
        /// </summary>
        internal void Rescale(double widthMultiplier, double heightMultiplier) {
            Size.Width *= widthMultiplier;
            Size.Height *= heightMultiplier;
        }

        internal void Rescale(double multiplier) {
            Rescale(multiplier, multiplier);
        }
    }
}
