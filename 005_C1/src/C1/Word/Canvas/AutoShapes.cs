/*
 * Defines one public shape class per shape kind. Each class derives from FilledShape and differs
 * from the others only in the ExtendedCode value its ShapeKind returns. Every class has four
 * constructors, and all of them chain into the overload that takes a container. That overload
 * hands the container to the FilledShape base, then stores the two corner points as StartPoint and
 * EndPoint. Every class reports ShortState.Short0 as its ShapeGroup, so only ShapeKind tells the
 * classes apart.
 */
using System.Drawing;
namespace C1.Word.Canvas
{
    /// <summary>
    /// Shape whose ShapeKind is ExtendedCode.ActionButtonBlank. Apart from that value, its
    /// behaviour comes from FilledShape and from the two points set at construction.
    /// </summary>
    public class ActionButtonBlankShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// Parameterless form that passes a null container with the points (0, 0) and (-1, -1). The
        /// end point therefore starts one unit to the left of and above the start point.
        /// </summary>
        public ActionButtonBlankShape() : this(null, 0, 0, -1, -1)
        {
        }
        /// <summary>
        /// Takes X and Y from each Point: pt1 becomes StartPoint and pt2 becomes EndPoint. Point is
        /// a value type, so later changes to the caller's variables do not reach the shape.
        /// </summary>
        public ActionButtonBlankShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        /// <summary>
        /// Coordinate form with no container. It forwards a null container to the main constructor.
        /// </summary>
        public ActionButtonBlankShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// Every other constructor ends here. The container goes to the FilledShape base first, and
        /// only after that base constructor has run are the points assigned. The points are stored
        /// as given, so x2 smaller than x1 is kept.
        /// </summary>
        public ActionButtonBlankShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        /// <summary>
        /// Fixed identifier of this shape type. It is the one member that distinguishes this class
        /// from every other shape class in this group.
        /// </summary>
        internal override ExtendedCode ShapeKind
        {
            get
            {
                return ExtendedCode.ActionButtonBlank;
            }
        }
        /// <summary>
        /// Constant group value. All classes here return Short0, so it does not separate one shape
        /// from another.
        /// </summary>
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Same constructor pattern as the blank button. ShapeKind returns
    /// ExtendedCode.ActionButtonHome.
    /// </summary>
    public class ActionButtonHomeShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// The default end point (-1, -1) lies before the start point (0, 0) on both axes.
        /// </summary>
        public ActionButtonHomeShape() : this(null, 0, 0, -1, -1)
        {
        }
        public ActionButtonHomeShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public ActionButtonHomeShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public ActionButtonHomeShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        /// <summary>
        /// ActionButtonHome is the only value that marks a shape as this class.
        /// </summary>
        internal override ExtendedCode ShapeKind
        {
            get
            {
                return ExtendedCode.ActionButtonHome;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonHelp. Its points come only from the constructor
    /// arguments.
    /// </summary>
    public class ActionButtonHelpShape : FilledShape
    {
        #region Constructor
        public ActionButtonHelpShape() : this(null, 0, 0, -1, -1)
        {
        }
        public ActionButtonHelpShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public ActionButtonHelpShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// The base constructor receives the container, which may be null, before StartPoint and
        /// EndPoint are set.
        /// </summary>
        public ActionButtonHelpShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Returning a different ExtendedCode member here would make this class
                // indistinguishable from the shape class that also returns that member.
                return ExtendedCode.ActionButtonHelp;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonInformation, with the shared four-constructor
    /// layout.
    /// </summary>
    public class ActionButtonInformationShape : FilledShape
    {
        #region Constructor
        public ActionButtonInformationShape() : this(null, 0, 0, -1, -1)
        {
        }
        /// <summary>
        /// For example, points (10, 20) and (50, 60) give StartPoint (10, 20) and EndPoint (50,
        /// 60).
        /// </summary>
        public ActionButtonInformationShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public ActionButtonInformationShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public ActionButtonInformationShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                return ExtendedCode.ActionButtonInformation;
            }
        }
        /// <summary>
        /// Short0, like every other class in this group.
        /// </summary>
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonForwardNext.
    /// </summary>
    public class ActionButtonForwardNextShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// Default instance has a null container and corners (0, 0) and (-1, -1).
        /// </summary>
        public ActionButtonForwardNextShape() : this(null, 0, 0, -1, -1)
        {
        }
        public ActionButtonForwardNextShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public ActionButtonForwardNextShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public ActionButtonForwardNextShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        /// <summary>
        /// Identifies the shape as ActionButtonForwardNext.
        /// </summary>
        internal override ExtendedCode ShapeKind
        {
            get
            {
                return ExtendedCode.ActionButtonForwardNext;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonBackPrevious, built the same way as the forward
    /// button.
    /// </summary>
    public class ActionButtonBackPreviousShape : FilledShape
    {
        #region Constructor
        public ActionButtonBackPreviousShape() : this(null, 0, 0, -1, -1)
        {
        }
        public ActionButtonBackPreviousShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public ActionButtonBackPreviousShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// A container passed here reaches FilledShape before either point is stored.
        /// </summary>
        public ActionButtonBackPreviousShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // ActionButtonBackPrevious is the identifying value for this class.
                return ExtendedCode.ActionButtonBackPrevious;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonEnd.
    /// </summary>
    public class ActionButtonEndShape : FilledShape
    {
        #region Constructor
        public ActionButtonEndShape() : this(null, 0, 0, -1, -1)
        {
        }
        public ActionButtonEndShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        /// <summary>
        /// No container is attached by this overload; it forwards null.
        /// </summary>
        public ActionButtonEndShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public ActionButtonEndShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's fixed kind value.
                return ExtendedCode.ActionButtonEnd;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonBeginning.
    /// </summary>
    public class ActionButtonBeginningShape : FilledShape
    {
        #region Constructor
        public ActionButtonBeginningShape() : this(null, 0, 0, -1, -1)
        {
        }
        public ActionButtonBeginningShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        /// <summary>
        /// Corner coordinates go straight to StartPoint and EndPoint without reordering.
        /// </summary>
        public ActionButtonBeginningShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public ActionButtonBeginningShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                return ExtendedCode.ActionButtonBeginning;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                // Group value shared with every other class here.
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonReturn.
    /// </summary>
    public class ActionButtonReturnShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// Null container and points (0, 0) and (-1, -1) are the defaults.
        /// </summary>
        public ActionButtonReturnShape() : this(null, 0, 0, -1, -1)
        {
        }
        public ActionButtonReturnShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public ActionButtonReturnShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public ActionButtonReturnShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as ActionButtonReturn.
                return ExtendedCode.ActionButtonReturn;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonDocument.
    /// </summary>
    public class ActionButtonDocumentShape : FilledShape
    {
        #region Constructor
        public ActionButtonDocumentShape() : this(null, 0, 0, -1, -1)
        {
        }
        /// <summary>
        /// For example, points (5, 5) and (0, 0) are stored in that order, so the end point
        /// precedes the start point.
        /// </summary>
        public ActionButtonDocumentShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public ActionButtonDocumentShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public ActionButtonDocumentShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.ActionButtonDocument;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonSound.
    /// </summary>
    public class ActionButtonSoundShape : FilledShape
    {
        #region Constructor
        public ActionButtonSoundShape() : this(null, 0, 0, -1, -1)
        {
        }
        public ActionButtonSoundShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public ActionButtonSoundShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// Base construction with the container happens first; the two points are assigned
        /// afterwards.
        /// </summary>
        public ActionButtonSoundShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as ActionButtonSound.
                return ExtendedCode.ActionButtonSound;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Shape reporting ExtendedCode.ActionButtonMovie, the last action button class in this group.
    /// </summary>
    public class ActionButtonMovieShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// Defaults are a null container and corners (0, 0) and (-1, -1).
        /// </summary>
        public ActionButtonMovieShape() : this(null, 0, 0, -1, -1)
        {
        }
        public ActionButtonMovieShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public ActionButtonMovieShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public ActionButtonMovieShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.ActionButtonMovie;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.LeftArrow. It uses the same constructor chain as the
    /// action buttons.
    /// </summary>
    public class LeftArrowShape : FilledShape
    {
        #region Constructor
        public LeftArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public LeftArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        /// <summary>
        /// The four coordinates become StartPoint (x1, y1) and EndPoint (x2, y2).
        /// </summary>
        public LeftArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public LeftArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as LeftArrow.
                return ExtendedCode.LeftArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.DownArrow.
    /// </summary>
    public class DownArrowShape : FilledShape
    {
        #region Constructor
        public DownArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public DownArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public DownArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// The container, possibly null, goes to FilledShape before the points are set.
        /// </summary>
        public DownArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.DownArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.UpArrow.
    /// </summary>
    public class UpArrowShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// Default corners are (0, 0) and (-1, -1), with no container.
        /// </summary>
        public UpArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public UpArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public UpArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public UpArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as UpArrow.
                return ExtendedCode.UpArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.LeftRightArrow.
    /// </summary>
    public class LeftRightArrowShape : FilledShape
    {
        #region Constructor
        public LeftRightArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        /// <summary>
        /// Each Point's X and Y are copied into the main constructor's coordinates.
        /// </summary>
        public LeftRightArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public LeftRightArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public LeftRightArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.LeftRightArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.UpDownArrow.
    /// </summary>
    public class UpDownArrowShape : FilledShape
    {
        #region Constructor
        public UpDownArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public UpDownArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public UpDownArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// Points are assigned after base construction and are kept exactly as passed.
        /// </summary>
        public UpDownArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as UpDownArrow.
                return ExtendedCode.UpDownArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.QuadArrow.
    /// </summary>
    public class QuadArrowShape : FilledShape
    {
        #region Constructor
        public QuadArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public QuadArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        /// <summary>
        /// Forwards a null container together with the four coordinates.
        /// </summary>
        public QuadArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public QuadArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.QuadArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.LeftUpArrow.
    /// </summary>
    public class LeftUpArrowShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// Parameterless form with corners (0, 0) and (-1, -1).
        /// </summary>
        public LeftUpArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public LeftUpArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public LeftUpArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public LeftUpArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as LeftUpArrow.
                return ExtendedCode.LeftUpArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.BentUpArrow.
    /// </summary>
    public class BentUpArrowShape : FilledShape
    {
        #region Constructor
        public BentUpArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public BentUpArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public BentUpArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// FilledShape receives the container before StartPoint and EndPoint are written.
        /// </summary>
        public BentUpArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.BentUpArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.BentArrow.
    /// </summary>
    public class BentArrowShape : FilledShape
    {
        #region Constructor
        public BentArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        /// <summary>
        /// For example, points (0, 0) and (100, 40) give a StartPoint of (0, 0) and an EndPoint of
        /// (100, 40).
        /// </summary>
        public BentArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public BentArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public BentArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as BentArrow.
                return ExtendedCode.BentArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.StripedRightArrow.
    /// </summary>
    public class StripedRightArrowShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// Defaults are a null container and corners (0, 0) and (-1, -1).
        /// </summary>
        public StripedRightArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public StripedRightArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public StripedRightArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public StripedRightArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.StripedRightArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.NotchedRightArrow.
    /// </summary>
    public class NotchedRightArrowShape : FilledShape
    {
        #region Constructor
        public NotchedRightArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public NotchedRightArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public NotchedRightArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// Container first, points second, with no check on the coordinates.
        /// </summary>
        public NotchedRightArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as NotchedRightArrow.
                return ExtendedCode.NotchedRightArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.CircularArrow.
    /// </summary>
    public class CircularArrowShape : FilledShape
    {
        #region Constructor
        public CircularArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public CircularArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        /// <summary>
        /// No container is attached by this overload.
        /// </summary>
        public CircularArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public CircularArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.CircularArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.NotchedCircularArrow.
    /// </summary>
    public class NotchedCircularArrowShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// Starts with corners (0, 0) and (-1, -1) and a null container.
        /// </summary>
        public NotchedCircularArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public NotchedCircularArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public NotchedCircularArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public NotchedCircularArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as NotchedCircularArrow.
                return ExtendedCode.NotchedCircularArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.UturnArrow.
    /// </summary>
    public class UturnArrowShape : FilledShape
    {
        #region Constructor
        public UturnArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public UturnArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public UturnArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// The two corner points are stored after FilledShape is built with the container.
        /// </summary>
        public UturnArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.UturnArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.CurvedRightArrow.
    /// </summary>
    public class CurvedRightArrowShape : FilledShape
    {
        #region Constructor
        public CurvedRightArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        /// <summary>
        /// Copies the coordinates of pt1 and pt2 into StartPoint and EndPoint.
        /// </summary>
        public CurvedRightArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public CurvedRightArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public CurvedRightArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as CurvedRightArrow.
                return ExtendedCode.CurvedRightArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.CurvedLeftArrow.
    /// </summary>
    public class CurvedLeftArrowShape : FilledShape
    {
        #region Constructor
        public CurvedLeftArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public CurvedLeftArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        /// <summary>
        /// Forwards a null container together with the coordinates.
        /// </summary>
        public CurvedLeftArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public CurvedLeftArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.CurvedLeftArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.CurvedUpArrow.
    /// </summary>
    public class CurvedUpArrowShape : FilledShape
    {
        #region Constructor
        public CurvedUpArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public CurvedUpArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public CurvedUpArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// The container reaches the base before the points are assigned.
        /// </summary>
        public CurvedUpArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as CurvedUpArrow.
                return ExtendedCode.CurvedUpArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.CurvedDownArrow.
    /// </summary>
    public class CurvedDownArrowShape : FilledShape
    {
        #region Constructor
        /// <summary>
        /// Defaults are corners (0, 0) and (-1, -1) and no container.
        /// </summary>
        public CurvedDownArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public CurvedDownArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public CurvedDownArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        public CurvedDownArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // This class's kind value.
                return ExtendedCode.CurvedDownArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                return ShortState.Short0;
            }
        }
        #endregion
    }
    /// <summary>
    /// Arrow shape reporting ExtendedCode.LeftRightUpArrow, the last class in this group.
    /// </summary>
    public class LeftRightUpArrowShape : FilledShape
    {
        #region Constructor
        public LeftRightUpArrowShape() : this(null, 0, 0, -1, -1)
        {
        }
        public LeftRightUpArrowShape(Point pt1, Point pt2) : this(null, pt1.X, pt1.Y, pt2.X, pt2.Y)
        {
        }
        public LeftRightUpArrowShape(int x1, int y1, int x2, int y2) : this(null, x1, y1, x2, y2)
        {
        }
        /// <summary>
        /// Same order as the other classes: base construction with the container, then StartPoint,
        /// then EndPoint.
        /// </summary>
        public LeftRightUpArrowShape(IShapeContainer container, int x1, int y1, int x2, int y2) : base(container)
        {
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }
        #endregion
        #region Internal methods and properties
        internal override ExtendedCode ShapeKind
        {
            get
            {
                // Identifies the shape as LeftRightUpArrow.
                return ExtendedCode.LeftRightUpArrow;
            }
        }
        internal override ShortState ShapeGroup
        {
            get
            {
                // Short0 again; no class in this group returns a different group value.
                return ShortState.Short0;
            }
        }
        #endregion
    }
}
