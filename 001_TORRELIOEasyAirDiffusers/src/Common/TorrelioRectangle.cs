using System;
using System.Drawing;

namespace TORRELIO.EasyAirDiffusers.Common {
    /// <summary>
    /// Represents a rectangle in the Cartesean X-Y constrained space.
    /// It adds Left and Right for X extents of the rectangle, and Top and Bottom
    /// for Y extents of the rectangle which make it easier to write programs that
    /// use the class.
    /// </summary>
    [Serializable]
    public class TorrelioRectangle {
        /// <summary>
        /// Gets the X-Y location of the upper left hand corner of the rectangle.
        /// </summary>
        internal TorrelioPoint Location { get; set; }
        /// <summary>
        /// Gets the length Width and Height of the Rectangle.
        /// </summary>
        public TorrelioSize2D Size { get; set; }
        /// <summary>
        /// Get x the coordinate of the upper left hand corner of the rectangle.
        /// </summary>
        public double X {
            // Writes into the current Location object rather than replacing it.
            get { return Location.X; }
            set { Location.X = value; }
        }
        /// <summary>
        /// Get y the coordinate of the upper left hand corner of the rectangle.
        /// </summary>
        public double Y {
            get { return Location.Y; }
            set { Location.Y = value; }
        }
        /// <summary>
        /// Gets the width of the Rectangle.
        /// </summary>
        public double Width {
            // Writes into the current Size object. A TorrelioSize2D assigned through the public
            // Size setter is held as given, so every holder of that instance sees the change.
            get { return Size.Width; }
            set { Size.Width = value; }
        }
        /// <summary>
        /// Gets the height of the Rectangle.
        /// </summary>
        public double Height {
            get { return Size.Height; }
            set { Size.Height = value; }
        }
        /// <summary>
        /// Gets and sets the upper bound of the rectangle.
        /// </summary>
        public double Top {
            get { return Y; }
            set { Y = value; }
        }
        /// <summary>
        /// Get and set the lower bound of the rectangle.
        /// </summary>
        public double Bottom {
            get { return Y + Height; }
            // Moves the rectangle and keeps its height. Example: Y=10, Height=5, setting Bottom to
            // 20 gives Y=15.
            set { Y = value - Height; }
        }
        /// <summary>
        /// Get and set the left bound of the rectangle.
        /// </summary>
        public double Left {
            get { return X; }
            set { X = value; }
        }
        /// <summary>
        /// Get and set the right bound of the rectangle.
        /// </summary>
        public double Right {
            get { return X + Width; }
            // Moves the rectangle and keeps its width. Example: X=2, Width=6, setting Right to 10
            // gives X=4.
            set { X = value - Width; }
        }
        /// <summary>
        /// Constructs a Rectangle object of size zero located at the origin.
        /// </summary>
        public TorrelioRectangle()
            : this(new TorrelioPoint()) {
        }
        /// <summary>
        /// Costs a rectangle object by copying another rectangle.
        /// </summary>
        /// <param name="rect">The rectangle to be copied into this object.</param>
        public TorrelioRectangle(TorrelioRectangle rect) {
            // Builds new point and size objects so the copy and the source can be moved or resized
            // independently; the X, Y, Width and Height setters write into these objects in place.
            this.Location = new TorrelioPoint(rect.Location.X, rect.Location.Y);
            this.Size = new TorrelioSize2D(rect.Size.Width, rect.Size.Height);
        }
        /// <summary>
        /// Constructs a Rectangle object by copying a RectangleF object.
        /// </summary>
        /// <param name="rect">The RectangleF object to be copied into this Rectangle object.</param>
        public TorrelioRectangle(RectangleF rect) {
            this.Location = new TorrelioPoint(rect.Location);
            this.Size = new TorrelioSize2D(rect.Size);
        }
        /// <summary>
        /// Constructs a Rectangle object by copying the System.Drawing.Rectangle object
        /// located in the framework.
        /// </summary>
        /// <param name="rect">The framework rectangle object to copy.</param>
        internal TorrelioRectangle(Rectangle rect) {
            this.Location = new TorrelioPoint(rect.Location);
            this.Size = new TorrelioSize2D(rect.Size);
        }
        /// <summary>
        /// Constructs a Rectangle object located at the origin with an initial defined size.
        /// </summary>
        /// <param name="size">The initial size of the rectangle.</param>
        internal TorrelioRectangle(TorrelioSize2D size)
            : this(new TorrelioPoint(), size) {
        }
        /// <summary>
        /// Constructs a Rectangle object located at the origin with an initial defind width and height.
        /// </summary>
        /// <param name="size">The initial width and height of the rectangle.</param>
        public TorrelioRectangle(SizeF size)
            : this(size.Width, size.Height) {
        }
        /// <summary>
        /// Constructs a Rectangle object of size zero with an intial x and y coorindate location for the
        /// upper left hand corner of the rectangle.
        /// </summary>
        /// <param name="location">The initial X and Y coordinates of the upper left hand corner of the rectangle.</param>
        internal TorrelioRectangle(TorrelioPoint location)
            : this(location, new TorrelioSize2D()) {
        }
        /// <summary>
        /// Constructs a Rectangle object with an initial x and y coordinate location for the upper left
        /// hand corder of the rectangle and and initial length and width.
        /// </summary>
        /// <param name="location">The initial X and Y coordinates of the upper left hand corner of the rectangle.</param>
        /// <param name="size">The initial size of the rectangle.</param>
        public TorrelioRectangle(TorrelioPoint location, TorrelioSize2D size) {
            // Copies the values instead of keeping the caller's objects, because the setters
            // mutate Location and Size in place and would otherwise move the caller's point or
            // size as well.
            this.Location = new TorrelioPoint(location.X, location.Y);
            this.Size = new TorrelioSize2D(size.Width, size.Height);
        }
        /// <summary>
        /// Constructs a Rectangle object with an initial x and y coordinate location for the upper left hand
        /// corner of the rectangle and an initial width and height of the rectangle.
        /// </summary>
        /// <param name="location">The initial X and Y coordinates of the upper left hand corner of the rectangle.</param>
        /// <param name="width">The initial width of the rectangle.</param>
        /// <param name="height">The initial height of the rectangle.</param>
        public TorrelioRectangle(TorrelioPoint location, double width, double height)
            : this(location, new TorrelioSize2D(width, height)) {
        }
        /// <summary>
        /// Constructs a Rectangle object with an initial x and y coorindate location for the upper left hand
        /// corner of the rectangle and an initial length and width.
        /// </summary>
        /// <param name="location">The initial X and Y coordinates of the upper left hand corner of the rectangle.</param>
        /// <param name="size">The initial size of the rectangle.</param>
        internal TorrelioRectangle(PointF location, TorrelioSize2D size)
            : this(new TorrelioPoint(location), size) {
        }
        /// <summary>
        /// Constructs a Rectangle object with an initial x and y coordinate location for the upper left hand
        /// corner of the Rectangle Object and an initial width and height of the Rectangle Object.
        /// </summary>
        /// <param name="location">The initial X and Y coordinates of the upper left hand corner of the rectangle.</param>
        /// <param name="size">The initial size of the rectangle.</param>
        internal TorrelioRectangle(PointF location, SizeF size) 
            : this(location,size.Width,size.Height) {
        }
        /// <summary>
        /// Creates a rectangle based upon the width and height provided.
        /// The upper left hand corner is at the origin.
        /// </summary>
        /// <param name="width">The width of the rectangle.</param>
        /// <param name="height">The height of the rectangle.</param>
        public TorrelioRectangle(double width, double height)
            : this(0, 0, width, height) {
        }
        ///<summary>
        ///Creates a square based squre based upon the perameter provided.
        ///The upper left hand corner is located at the origin.
        ///</summary>
        /// <param name="side">The length of the side of the square.</param>
        public TorrelioRectangle(double side)
            : this(side, side) {
        }
        /// <summary>
        /// Constructs a Rectangle object with provided dimensions.
        /// </summary>
        /// <param name="x">The X coordinate of the upper left hand corner of the rectangle.</param>
        /// <param name="y">The Y coordinate of the upper left hand corner of the rectangle.</param>
        /// <param name="width">The width of the rectangle.</param>
        /// <param name="height">The height of the rectangle.</param>
        public TorrelioRectangle(double x, double y, double width, double height)
            : this(new TorrelioPoint(x, y), new TorrelioSize2D(width, height)) {
        }
        /// <summary>
        /// Constructs a Rectangle object with a defined x, y location for the upper left hand corner
        /// of the rectangle and a width and height for the rectangle.
        /// </summary>
        /// <param name="location">The X and Y coordinate for the upper left hand corner of the rectangle.</param>
        /// <param name="width">The width of the rectangle.</param>
        /// <param name="height">The height of the rectangle.</param>
        internal TorrelioRectangle(PointF location, double width, double height)
            : this(location, new TorrelioSize2D(width, height)) {
        }
        /// <summary>
        /// Constructs a Rectangle object using three corners of a Rectangle. This comes in handy
        /// when constructing objects that have a rotation along Theta in the Cartesean X-Y coordinate
        /// system.
        /// </summary>
        /// <param name="corner1">Upper left hand corner.</param>
        /// <param name="corner2">Right hand corner.</param>
        /// <param name="corner4">Lower left hand corner.</param>
        internal TorrelioRectangle(PointF corner1, PointF corner2, PointF corner4)
            : this(corner1, corner2.X - corner1.X, corner4.Y - corner1.Y) {
        }
        /// <summary>
        /// Centers the rectangle about a user defined point. Modifies the x and y variables of the
        /// rectangle reference.
        /// </summary>
        /// <param name="rect">The rectangle reference for modifying the x and y variables.</param>
        /// <param name="center">The point for which to center the rectangle.</param>
        internal static void SetCenter(TorrelioRectangle rect, TorrelioPoint center) {
            // The new location is the centre minus half the size on each axis. Example: size 10x4
            // centred on (20,30) puts the upper left corner at (15,28). A fresh point is assigned
            // rather than mutating the old one, so anything else holding the previous Location
            // does not move.
            double halfHeight = rect.Size.Height / 2;
            double halfWidth = rect.Size.Width / 2;
            double newX = center.X - halfWidth;
            double newY = center.Y - halfHeight;
            rect.Location = new TorrelioPoint(newX, newY);
        }
        /// <summary>
        /// Centers the rectangle about a user defined point. Modifies the x and y variables of the
        /// rectangle reference.
        /// </summary>
        /// <param name="rect">The rectangle reference for modifying the x and y variables.</param>
        /// <param name="center">The point for which to center the rectangle.</param>
        internal static void SetCenter(ref TorrelioRectangle rect, Point center) {
            // Centres a copy and then takes only its Location, so the caller's Size object is left
            // alone and the ref variable keeps pointing at the same rectangle.
            TorrelioRectangle newR = new TorrelioRectangle(rect);
            TorrelioPoint newPoint = new TorrelioPoint(center);
            SetCenter(newR, newPoint);
            // Takes the point built by the static SetCenter for the copy; that point is held by no
            // other rectangle.
            rect.Location = newR.Location;
        }
        /// <summary>
        /// Tests if a user specified 2D point lies within the boundries of the rectangle
        /// and is therefore undereptal.
        /// </summary>
        /// <param name="r">The rectangle reference to test.</param>
        /// <param name="p">The point to test for undereptal.</param>
        /// <returns>Returns true if the specified point ties within the specified rectangle.</returns>
        internal static bool Contains(TorrelioRectangle r, TorrelioPoint p) {
            // Goes through RectangleF, so coordinates drop to float precision and the framework
            // test applies. It counts the left and top edges as inside but not the right and
            // bottom edges. For (0,0,10,10) the point (10,10) is outside here but inside for the
            // instance Contains(double, double).
            return r.ToRectangleF().Contains(p.ToPointF());
        }
        /// <summary>
        /// Gets the union of two Rectangle
        /// </summary>
        /// <param name="rectA">The first Rectangle of which to find the union.</param>
        /// <param name="rectB">The second Rectangle of which to find the union.</param>
        /// <returns>
        /// Returns a Rectangle object that represents the union of the specified Rectangle
        /// objects.
        /// </returns>
        internal static TorrelioRectangle Union(TorrelioRectangle rectA, TorrelioRectangle rectB) {
            // RectangleF.Union takes the outer bounds of both inputs, even when one of them has
            // zero size, and works in float precision. Example: (0,0,2,2) and (5,5,1,1) give
            // (0,0,6,6).
            return new TorrelioRectangle(
                RectangleF.Union(rectA.ToRectangleF(), rectB.ToRectangleF())
                );
        }
        /// <summary>
        /// Returns a rectangle representing the intersection of two Rectangle objects.
        /// </summary>
        /// <param name="rectA">The first Rectangle object of which to find the intersersection.</param>
        /// <param name="rectB">The second Rectangle object of which to find the intersection.</param>
        /// <returns>Returns the Rectangle object which defines the intersection.</returns>
        internal static TorrelioRectangle Intersect(TorrelioRectangle rectA, TorrelioRectangle rectB) {
            // RectangleF.Intersect returns RectangleF.Empty when the two do not overlap, which
            // comes back here as a zero-size rectangle at the origin. Rectangles that only touch
            // give a zero-width or zero-height strip. Example: (0,0,4,4) and (2,2,4,4) give
            // (2,2,2,2).
            return new TorrelioRectangle(
                RectangleF.Intersect(rectA.ToRectangleF(), rectB.ToRectangleF())
                );
        }
        /// <summary>
        /// Gets the x-y coordinate of the center of the user specified rectangle.
        /// </summary>
        /// <param name="r">The rectangle of which to find the center of.</param>
        /// <returns>Returns the x-y coordinate of the center of teh user specified rectangle.</returns>
        internal static TorrelioPoint GetCenter(TorrelioRectangle r) {
            // The half sizes are added to the value returned by Location.Clone(). Example:
            // (10,20,6,4) gives (13,22).
            TorrelioPoint values = r.Location.Clone();
            double halfWidth = r.Width / 2d;
            double halfHeight = r.Height / 2d;
            values.X += halfWidth;
            values.Y += halfHeight;
            return values;
        }
        /// <summary>
        /// The centre of an odd-sized integer rectangle falls on a half unit, so the returned Point
        /// depends on how TorrelioPoint.ToPoint turns 2.5 into an integer.
        /// </summary>
        public static System.Drawing.Point GetCenter(Rectangle r) {
            return GetCenter(new TorrelioRectangle(r)).ToPoint();
        }
        /// <summary>
        /// Gets the x-y coordinate of the center of the user specified rectangle.
        /// </summary>
        /// <param name="r">The rectangle of which to find the center of.</param>
        /// <returns>Returns the x-y coordinate of the center of teh user specified rectangle.</returns>
        internal static PointF GetCenter(RectangleF r) {
            // Computed in float, unlike the double overloads.
            return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
        }
        /// <summary>
        /// Draws the rectangle specified as the perameter using the pen specified
        /// as the perameter.
        /// </summary>
        /// <param name="r">The rectangle to draw.</param>
        /// <param name="g">The graphics device in which to draw the rectangle.</param>
        /// <param name="pen">The pen to draw the rectangle.</param>
        internal static void Draw(RectangleF r, Graphics g, Pen pen) {
            Draw(new TorrelioRectangle(r), g, pen);
        }
        /// <summary>
        /// Draws the rectangle specified as the perameter using the pen specified
        /// as the perameter.
        /// </summary>
        /// <param name="r">The rectangle to draw.</param>
        /// <param name="g">The graphics device in which to draw the rectangle.</param>
        /// <param name="pen">The pen to draw the rectangle.</param>
        internal static void Draw(TorrelioRectangle r, Graphics g, Pen pen) {
            // Outlined as four separate segments, top, right, bottom, left, each running between
            // the corner points. A negative width or height therefore still draws a box, just on
            // the other side of Location.
            g.DrawLine(pen, r.GetTopLeftCorner().ToPointF(), r.GetTopRightCorner().ToPointF());
            g.DrawLine(pen, r.GetTopRightCorner().ToPointF(), r.GetBottomRightCorner().ToPointF());
            g.DrawLine(pen, r.GetBottomRightCorner().ToPointF(), r.GetBottomLeftCorner().ToPointF());
            g.DrawLine(pen, r.GetBottomLeftCorner().ToPointF(), r.GetTopLeftCorner().ToPointF());
        }
        /// <summary>
        /// Tests whether the rectangle is empty.
        /// </summary>
        /// <returns>Returns true if the rectangle is empty.</returns>
        internal bool IsEmpty() {
            // Empty only when both width and height are within 1e-11 of zero. A 0x5 strip is not
            // empty here. The tolerance is absolute, and negative sizes are judged by their
            // magnitude.
            if (!(Math.Abs(this.Width) < 0.00000000001)) {
                return false;
            }
            return Math.Abs(this.Height) < 0.00000000001;
        }
        /// <summary>
        /// Inflates the current rectangle by a user specified amount with respect tot the
        /// provided origin of the object.
        /// </summary>
        /// <param name="width">Specifies the amount to inflate the width of the rectnagle.</param>
        /// <param name="height">Specifies the amount to inflate the height of the rectangle.</param>
        public void Inflate(double width, double height) {
            // Only the size changes and the location stays fixed, so the rectangle grows right and
            // down rather than on all sides. Example: (0,0,10,10) inflated by (2,3) becomes
            // (0,0,12,13). Negative amounts shrink it and can drive the width or height below
            // zero.
            this.Size.Width += width;
            this.Size.Height += height;
        }
        /// <summary>
        /// Converts the rectangle object into a system Rectangle object that is compatible
        /// with the Framework.
        /// </summary>
        /// <returns>Returns a converted Framework Rectangle Object.</returns>
        public Rectangle ToRectangle() {
            // Goes to integer coordinates through ToPoint and ToSize, so any fractional position
            // or size is lost.
            return new Rectangle(this.Location.ToPoint(), this.Size.ToSize());
        }
        /// <summary>
        /// Converts the rectangle object into a system RectangleF object that is compatible
        /// with the Framwork.
        /// </summary>
        /// <returns>Returns a converted Framework RectangleF object.</returns>
        public RectangleF ToRectangleF() {
            // Narrows every coordinate from double to float.
            return new RectangleF(this.Location.ToPointF(), this.Size.ToSizeF());
        }
        /// <summary>
        /// Centers the rectangle about the user defined point. The X and Y parameters of the
        /// Rectangle are modified.
        /// </summary>
        /// <param name="center">The point of which to center the rectangle.</param>
        public void SetCenter(TorrelioPoint center) {
            SetCenter(this, center);
        }
        /// <summary>
        /// Centers the rectangle about the user defined point. The X and Y parameters of the
        /// Rectangle are modified.
        /// </summary>
        /// <param name="center">The point of which to center the rectangle.</param>
        public void SetCenter(PointF center) {
            this.SetCenter(new TorrelioPoint(center));
        }
        /// <summary>
        /// Centers a rectangle given the x and y value of the point off of which to center
        /// the rectangle.
        /// </summary>
        /// <param name="xCenter">The x value of the point to center around.</param>
        /// <param name="yCenter">The y value of the point to center around.</param>
        public void SetCenter(double xCenter, double yCenter) {
            this.SetCenter(new TorrelioPoint(xCenter, yCenter));
        }
        /// <summary>
        /// Gets the x,y coordinate point of the center of the rectangle.
        /// </summary>
        /// <returns>Returns the x,y coordinate point of the rectangle.</returns>
        public TorrelioPoint GetCenter() {
            // Same result as the static GetCenter. Example: (10,20,6,4) gives (13,22).
            return new TorrelioPoint((this.X + (this.Size.Width / 2d)), (this.Y + (this.Size.Height / 2d)));
        }
        /// <summary>
        /// Gets the x,y coordinates of the upper left hand corner of the rectangle.
        /// </summary>
        /// <returns>Returns a X-Y location representing the upper left hand location of the rectangle.</returns>
        internal TorrelioPoint GetTopLeftCorner() {
            return new TorrelioPoint(this.X, this.Y);
        }
        /// <summary>
        /// Sets the X-Y coordinate of the upper left hand corner of the rectangle to the values
        /// specified by the parameters.
        /// </summary>
        /// <param name="x">The x coordinate of the upper left hand corner of the rectnagle.</param>
        /// <param name="y">The y coordinate of the upper left hand corner of the rectangle.</param>
        internal void SetTopLeftCorner(double x, double y) {
            // Mutates the existing Location in place, so any other holder of that point object
            // moves too.
            this.Location.X = x;
            this.Location.Y = y;
        }
        /// <summary>
        /// Sets the x-y coordinates of the upper left hand corner of the rectnagle to the
        /// values specified by the parameter.
        /// </summary>
        /// <param name="corner">A PointF object that represents an x and y coordinates.</param>
        internal void SetTopLeftCorner(PointF corner) {
            SetTopLeftCorner(corner.X, corner.Y);
        }
        /// <summary>
        /// Sets the x, y coordinate of the rectangle based upon values specified by a point.
        /// </summary>
        /// <param name="corner">The x and y coordinates of the upper left hand corner of the rectangle.</param>
        internal void SetTopLeftCorner(TorrelioPoint corner) {
            this.SetTopLeftCorner(corner.X, corner.Y);
        }
        /// <summary>
        /// Gets the x and y coordinates of the upper right hand corner of the rectangle.
        /// An x coordinate is provided as a result of the size of the rectangle.
        /// </summary>
        /// <returns>Returns a point X-Y coordinate representing the upper right hand coordinate.</returns>
        internal TorrelioPoint GetTopRightCorner() {
            return new TorrelioPoint(this.X + this.Width, this.Y);
        }
        /// <summary>
        /// Sets a the x, y coordinates of the upper right hand corner of the rectangle based
        /// upon values specified by a point.
        /// The x coordinate manipulation takes into account the width of the rectnagle.
        /// in doing so.
        /// </summary>
        /// <param name="corner">The x and y coordinates of the upper right hand corner of the rectangle.</param>
        internal void SetTopRightCorner(TorrelioPoint corner) {
            this.SetTopRightCorner(corner.X, corner.Y);
        }
        /// <summary>
        /// Sets the x, y coordinates of the upper right hand corner of the rectangle based upon the values
        /// specified in the parameter. THe x coordinates manipulation takes into account the width
        /// of the rectnagle in doing so.
        /// </summary>
        /// <param name="x">The x coordinate of the upper right hand corner of the rectangle.</param>
        /// <param name="y">The y coordinate of the upper right hand corner of the rectangle.</param>
        internal void SetTopRightCorner(double x, double y) {
            // Keeps the width and shifts X. Example: width 8 with the upper right corner at (20,5)
            // gives X=12, Y=5.
            this.Location.X = x - this.Width;
            this.Location.Y = y;
        }
        /// <summary>
        /// Sets the x, y coordinates of the upper right corner of the rectangle based upon values
        /// specified by a floating point X-Y coordinate.
        /// The x coordinate manipulation takes into account the width of the rectnagle.
        /// </summary>
        /// <param name="corner">The x and y coordinates of the upper right hand corner of the rectangle.</param>
        internal void SetTopRightCorner(PointF corner) {
            SetTopRightCorner(corner.X, corner.Y);
        }
        /// <summary>
        /// Sets the x, y coordinates of the second corner, the upper right hand corner,
        /// of the rectangle based upon values specified by a point.
        /// </summary>
        /// <param name="corner">The x and y coordinates of the upper right hand corner of the rectangle.</param>
        internal void SetCorner2(TorrelioPoint corner) {
            SetTopRightCorner(corner.X, corner.Y);
        }
        /// <summary>
        /// Gets the x, y coordinates of the bottom right hand corner of the rectangle.
        /// </summary>
        /// <returns>Returns the X and Y coordinates of the bottom right hand corner of the rectangle.</returns>
        internal TorrelioPoint GetBottomRightCorner() {
            return new TorrelioPoint(this.X + this.Width, this.Y + this.Height);
        }
        /// <summary>
        /// Sets the x,y coordinates of the bottom right hand corner of the rectangle based upon
        /// values specified by the parameter. The x and y coordinate manipulation takes into account
        /// the width and the height of the rectangle.
        /// </summary>
        /// <param name="x">The x coordinate of the bottom right hand corner of the rectangle.</param>
        /// <param name="y">The y coordinate of the bottom right hand corner of the rectangle.</param>
        internal void SetBottomRightCorner(double x, double y) {
            // Keeps the size and shifts the location. Example: 8x3 with the lower right corner at
            // (20,10) gives (12,7).
            this.Location.X = x - this.Width;
            this.Location.Y = y - this.Height;
        }
        /// <summary>
        /// Sets the x, y coordinates of the bottom right hand corner of the rectangle based upon
        /// values specified by a point X-Y coordinate. The x and y coordinate manipulation takes into
        /// account the width and the height of the rectangle.
        /// </summary>
        /// <param name="corner">The X and Y coordinates of the bottom right hand corner of the rectangle.</param>
        internal void SetBottomRightCorner(PointF corner) {
            SetBottomRightCorner(corner.X, corner.Y);
        }
        /// <summary>
        /// Sets the x, y coordinates of the bottom right hand corner of the rectangle based upon
        /// values specified by a point X-Y coordinate. The x and y coordinate manipulation takes
        /// into account the width and the height of the rectangle.
        /// </summary>
        /// <param name="corner">The X and Y coordinates of the bottom right hand corner of the rectangle.</param>
        internal void SetBottomRightCorner(TorrelioPoint corner) {
            this.SetBottomRightCorner(corner.X, corner.Y);
        }
        /// <summary>
        /// Gets the X and Y coordinates of the bottom left hand corner of a rectangle.
        /// </summary>
        /// <returns>Returns the X and Y coordinates of the bottom left hand corner of the rectangle.</returns>
        internal TorrelioPoint GetBottomLeftCorner() {
            return new TorrelioPoint(this.X, this.Y + this.Height);
        }
        /// <summary>
        /// Sets the x, y coordinates of the bottom left hand corner of the rectangle based upon
        /// separate values specified in the parameter. THe x and y coordinate manipulation takes
        /// into account the height of the rectangle.
        /// </summary>
        /// <param name="x">The x coordinate of the bottom left hand corner of the rectangle.</param>
        /// <param name="y">The y coordinate of the bottom left hand corner of the rectangle.</param>
        internal void SetBottomLeftCorner(double x, double y) {
            this.Location.X = x;
            // Keeps the height and shifts Y. Example: height 3 with the lower left corner at
            // (4,10) gives (4,7).
            this.Location.Y = y - this.Height;
        }
        /// <summary>
        /// Sets the x, y coordinates of the bottom left hand corner of the rectangle based upon
        /// the values specified by the parameter. The x and y coordinate manipulation takes into
        /// account the height of the rectangle.
        /// </summary>
        /// <param name="corner">The X and Y coordinates of the bottom left hand corner of the rectangle.</param>
        internal void SetBottomLeftCorner(PointF corner) {
            SetBottomLeftCorner(corner.X, corner.Y);
        }
        /// <summary>
        /// Sets the x, y coordinates of the bottom left hand corner of the rectangle based upon
        /// the values specified by the parameter. The x and y coordinate manipulation takes into
        /// account the height of the rectangle.
        /// </summary>
        /// <param name="corner">The X and Y coordinates of the bottom left hand corner of the rectangle.</param>
        internal void SetBottomLeftCorner(TorrelioPoint corner) {
            this.SetBottomLeftCorner(corner.X, corner.Y);
        }
        /// <summary>
        /// Tests if a specified 2D point lies within the boundries of the rectangle and is
        /// therefore undereptal.
        /// </summary>
        /// <returns>Returns true it the X-Y point lies within the boundries of the rectangle.</returns>
        internal bool Contains(TorrelioPoint p) {
            return this.Contains(p.X, p.Y);
        }
        internal bool Contains(double x, double y) {
            // Inclusive on all four edges, so points on the right and bottom boundaries count as
            // inside. With a negative width or height no point satisfies both bounds of that axis,
            // so the result is always false.
            if (x >= Location.X && x <= Location.X + Size.Width) {
                if (y >= Location.Y && y <= Location.Y + Size.Height) {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Tests if a specified 2D point lies within the boundries of the rectangle and is
        /// therefore undereptal.
        /// </summary>
        /// <returns>Returns true it the X-Y point lies within the boundries of the rectangle.</returns>
        internal bool Contains(Point p) {
            // Integer coordinates widen exactly to double, then use the inclusive test.
            return (this.Contains(p.X, p.Y));
        }
        /// <summary>
        /// Tests if a specified 2D floating point lies within the boundries of the rectangle
        /// and is therefore undereptal.
        /// </summary>
        ///<param name="p">The X-Y point to check.</param>
        ///<returns>Returns true if the X-Y point lies within the boundaries of the rectangle.</returns>
        internal bool Contains(PointF p) {
            // Float coordinates widen to double, then use the inclusive edge test rather than the
            // RectangleF one.
            return this.Contains(p.X, p.Y);
        }
        /// <summary>
        /// Draws the rectangle specified as the perameter using the pen specified
        /// as the perameter.
        /// </summary>
        /// <param name="g">The graphics device in which to draw the rectangle.</param>
        /// <param name="pen">The pen to draw the rectangle.</param>
        public void Draw(Graphics g, Pen pen) {
            Draw(this, g, pen);
        }
        /// <summary>
        /// Fill the rectangle specified as the perameter using the brush specified
        /// as the perameter.
        /// </summary>
        /// <param name="g">The graphics device in which to draw the rectangle.</param>
        /// <param name="brush">The brush to fill the rectangle.</param>
        public void Fill(Graphics g, Brush brush) {
            // Filled through the float rectangle, so the fill uses float coordinates while the
            // outline from Draw is built from the double corners.
            g.FillRectangle(brush, this.ToRectangleF());
        }
        /// <summary>
        /// Creates a duplicate rectangle based upon the XYWH of the calling object.
        /// </summary>
        /// <returns>Returns a copy of the rectangle.</returns>
        public TorrelioRectangle Clone() {
            // Goes through the four-value constructor, so the clone gets its own point and size
            // objects.
            return new TorrelioRectangle(
                this.X,
                this.Y,
                this.Width,
                this.Height
                );
        }
        /// <summary>
        /// Rescales the width and height of the rectangle based upon the multipliers
        /// specified in the parameter.
        /// </summary>
        /// <param name="widthMultiplier">The multiplier of which to multiple the width of the rectangle.</param>
        /// <param name="heightMultiplier">The multiplier of which to multiply the height of the rectangle.</param>
        internal void Rescale(double widthMultiplier, double heightMultiplier) {
            // Scales about the upper left corner, since Location is untouched. Example: 10x4
            // rescaled by (1.5, 2) becomes 15x8. A negative multiplier flips the sign of that
            // dimension.
            this.Size.Width = this.Size.Width * widthMultiplier;
            this.Size.Height = this.Size.Height * heightMultiplier;
        }
        /// <summary>
        /// Rescales the width and height of the rectangle based upon the multiplier specified
        /// in the parameter.
        /// </summary>
        /// <param name="multiplier">The multiplier of which to multiply the width and the height of the rectangle.</param>
        internal void Rescale(double multiplier) {
            this.Rescale(multiplier, multiplier);
        }
        /// <summary>
        /// Gets a line object representing the top boundry line of the rectangle.
        /// </summary>
        /// <returns>Returns a line object representing the top boundry line of the rectangle.</returns>
        internal TorrelioLine GetTopLine() {
            // Every edge line runs left to right or top to bottom, starting from the smaller
            // coordinate when width and height are positive.
            return new TorrelioLine(this.GetTopLeftCorner(), this.GetTopRightCorner());
        }
        /// <summary>
        /// Gets a line object representing the bottom boundry line of the rectangle.
        /// </summary>
        /// <returns>Returns a line object representing the bottom boundry line of the rectangle.</returns>
        internal TorrelioLine GetBottomLine() {
            return new TorrelioLine(this.GetBottomLeftCorner(), this.GetBottomRightCorner());
        }
        /// <summary>
        /// Gets a line object representing the left boundry line of the rectangle.
        /// </summary>
        /// <returns>Returns a line object representing the left boundry line of the rectangle.</returns>
        internal TorrelioLine GetLeftLine() {
            return new TorrelioLine(this.GetTopLeftCorner(), this.GetBottomLeftCorner());
        }
        /// <summary>
        /// Gets a line object reprenseting the right boundry line of the rectangle.
        /// </summary>
        /// <returns>Returns a line object representing the right boundary line of the rectangle.</returns>
        internal TorrelioLine GetRightLine() {
            return new TorrelioLine(this.GetTopRightCorner(), this.GetBottomRightCorner());
        }
    }
}
