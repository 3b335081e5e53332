using C1.Win.FenleVel.Localization;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
namespace C1.Win.FenleVel
{
    /// <summary>
    /// Holds cursors used by the <see cref="FenleVelPane"/> control.
    /// </summary>
    public class FenleVelCursors
    {
        /// <summary>
        /// Per-instance cursors. They start as the shared defaults and can each be replaced or
        /// reset on their own.
        /// </summary>
        Cursor _handHover;
        Cursor _handGrab;
        Cursor _zoomIn;
        Cursor _zoomOut;
        Cursor _zoomNone;
        Cursor _marginsHide;
        Cursor _marginsShow;
        Cursor _marginsHideH;
        Cursor _marginsShowH;
        Cursor _marginsHideV;
        Cursor _marginsShowV;
        Cursor _panMarker;
        Cursor _panMarkerNS;
        Cursor _panMarkerEW;
        Cursor _panMarkerN;
        Cursor _panMarkerS;
        Cursor _panMarkerE;
        Cursor _panMarkerW;
        Cursor _panMarkerNE;
        Cursor _panMarkerSE;
        Cursor _panMarkerNW;
        Cursor _panMarkerSW;
        /// <summary>
        /// The shared defaults are loaded once per process from embedded .cur resources. Every
        /// instance references the same Cursor objects, so disposing one through a property would
        /// break all instances.
        /// </summary>
        static Cursor _defaultHandHover;
        static Cursor _defaultHandGrab;
        static Cursor _defaultZoomIn;
        static Cursor _defaultZoomOut;
        static Cursor _defaultZoomNone;
        static Cursor _defaultMarginsHide;
        static Cursor _defaultMarginsShow;
        static Cursor _defaultMarginsHideH;
        static Cursor _defaultMarginsShowH;
        static Cursor _defaultMarginsHideV;
        /// <summary>
        /// There are no static defaults for the pan markers. Their defaults are the stock Cursors.*
        /// instances, which are compared by reference below.
        /// </summary>
        static Cursor _defaultMarginsShowV;
        /// <summary>
        /// Initializes a new instance of the <see cref="FenleVelCursors"/> class.
        /// </summary>
        public FenleVelCursors()
        {
            _init();
        }

        /// <summary>
        /// GetManifestResourceStream returns null for a missing resource, and the Cursor
        /// constructor then fails inside the type initializer. After that, every use of
        /// FenleVelCursors throws TypeInitializationException.
        /// </summary>
        static FenleVelCursors()
        {
            // The cursors come from the assembly that defines FenleVelPane, with names fixed
            // under C1.Win.FenleVel.Resources.
            Assembly assembly = Assembly.GetAssembly(typeof(FenleVelPane));
            _defaultHandHover = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.hand-hover.cur"));
            _defaultHandGrab = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.hand-grab.cur"));
            _defaultZoomIn = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.zoom-in.cur"));
            _defaultZoomOut = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.zoom-out.cur"));
            _defaultZoomNone = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.zoom-none.cur"));
            _defaultMarginsHide = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.margins-hide.cur"));
            _defaultMarginsShow = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.margins-show.cur"));
            _defaultMarginsHideH = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.margins-hide-h.cur"));
            _defaultMarginsShowH = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.margins-show-h.cur"));
            _defaultMarginsHideV = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.margins-hide-v.cur"));
            _defaultMarginsShowV = new Cursor(assembly.GetManifestResourceStream("C1.Win.FenleVel.Resources.margins-show-v.cur"));
        }

        /// <summary>
        /// Assigns every cursor its default. The ShouldSerialize methods compare against these
        /// exact references, so a fresh instance serializes nothing.
        /// </summary>
        void _init()
        {
            // The assembly fetched here is not used by the assignments that follow.
            Assembly assembly = Assembly.GetAssembly(typeof(FenleVelPane));
            _handHover = _defaultHandHover;
            _handGrab = _defaultHandGrab;
            _zoomIn = _defaultZoomIn;
            _zoomOut = _defaultZoomOut;
            _zoomNone = _defaultZoomNone;
            _marginsHide = _defaultMarginsHide;
            _marginsShow = _defaultMarginsShow;
            _marginsHideH = _defaultMarginsHideH;
            _marginsShowH = _defaultMarginsShowH;
            _marginsHideV = _defaultMarginsHideV;
            _marginsShowV = _defaultMarginsShowV;
            // The Cursors properties return cached instances, so reading them again in
            // ShouldSerialize/Reset gives the same reference and the != checks stay false until a
            // user sets a value.
            _panMarker = Cursors.NoMove2D;
            _panMarkerNS = Cursors.NoMoveVert;
            _panMarkerEW = Cursors.NoMoveHoriz;
            _panMarkerN = Cursors.PanNorth;
            _panMarkerS = Cursors.PanSouth;
            _panMarkerE = Cursors.PanEast;
            _panMarkerW = Cursors.PanWest;
            _panMarkerNE = Cursors.PanNE;
            _panMarkerSE = Cursors.PanSE;
            _panMarkerNW = Cursors.PanNW;
            _panMarkerSW = Cursors.PanSW;
        }
        /// <summary>
        /// Gets or sets the hand hovering cursor.
        /// </summary>
        [C1Description("FenleVelCursors.HandHover", "Gets or sets the hand hovering cursor.")]
        public Cursor HandHover
        {
            get { return _handHover; }
            // A null value is stored as given. It is not a default, so ShouldSerializeHandHover
            // then reports true.
            set { _handHover = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="HandHover"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeHandHover()
        {
            // This is a reference comparison: a separately loaded cursor from the same file still
            // counts as changed and gets serialized.
            return _handHover != _defaultHandHover;
        }
        /// <summary>
        /// Resets the <see cref="HandHover"/> property to its default value.
        /// </summary>
        public void ResetHandHover()
        {
            // Restores the shared instance, which makes ShouldSerializeHandHover false again. The
            // replaced cursor is not disposed here.
            _handHover = _defaultHandHover;
        }

        /// <summary>
        /// Gets or sets the hand grabbing cursor.
        /// </summary>
        [C1Description("FenleVelCursors.HandGrab", "Gets or sets the hand grabbing cursor.")]
        public Cursor HandGrab
        {
            get { return _handGrab; }
            // No validation or disposal of the previous cursor. Ownership of a custom cursor stays
            // with the caller.
            set { _handGrab = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="HandGrab"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeHandGrab()
        {
            // Reference comparison with the shared default, as for HandHover.
            return _handGrab != _defaultHandGrab;
        }
        /// <summary>
        /// Resets the <see cref="HandGrab"/> property to its default value.
        /// </summary>
        public void ResetHandGrab()
        {
            _handGrab = _defaultHandGrab;
        }
        /// <summary>
        /// Gets or sets the zoom in cursor.
        /// </summary>
        [C1Description("FenleVelCursors.ZoomIn", "Gets or sets the zoom in cursor.")]
        public Cursor ZoomIn
        {
            get { return _zoomIn; }
            set { _zoomIn = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="ZoomIn"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeZoomIn()
        {
            // True for any cursor other than the shared zoom-in default instance, including null.
            return _zoomIn != _defaultZoomIn;
        }
        /// <summary>
        /// Resets the <see cref="ZoomIn"/> property to its default value.
        /// </summary>
        public void ResetZoomIn()
        {
            _zoomIn = _defaultZoomIn;
        }
        /// <summary>
        /// Gets or sets the zoom out cursor.
        /// </summary>
        [C1Description("FenleVelCursors.ZoomOut", "Gets or sets the zoom out cursor.")]
        public Cursor ZoomOut
        {
            get { return _zoomOut; }
            set { _zoomOut = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="ZoomOut"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeZoomOut()
        {
            return _zoomOut != _defaultZoomOut;
        }
        /// <summary>
        /// Resets the <see cref="ZoomOut"/> property to its default value.
        /// </summary>
        public void ResetZoomOut()
        {
            _zoomOut = _defaultZoomOut;
        }
        /// <summary>
        /// Gets or sets the zoom disabled cursor.
        /// </summary>
        [C1Description("FenleVelCursors.ZoomNone", "Gets or sets the zoom disabled cursor.")]
        public Cursor ZoomNone
        {
            get { return _zoomNone; }
            set { _zoomNone = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="ZoomNone"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeZoomNone()
        {
            // Reference inequality to the shared default decides serialization, including null.
            return _zoomNone != _defaultZoomNone;
        }
        /// <summary>
        /// Resets the <see cref="ZoomNone"/> property to its default value.
        /// </summary>
        public void ResetZoomNone()
        {
            _zoomNone = _defaultZoomNone;
        }
        /// <summary>
        /// Gets or sets the hide margins cursor.
        /// </summary>
        [C1Description("FenleVelCursors.MarginsHide", "Gets or sets the hide margins cursor.")]
        public Cursor MarginsHide
        {
            get { return _marginsHide; }
            set { _marginsHide = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="MarginsHide"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeMarginsHide()
        {
            // Each margin cursor has its own default, so resetting one leaves the other margin
            // cursors unchanged.
            return _marginsHide != _defaultMarginsHide;
        }
        /// <summary>
        /// Resets the <see cref="MarginsHide"/> property to its default value.
        /// </summary>
        public void ResetMarginsHide()
        {
            _marginsHide = _defaultMarginsHide;
        }
        /// <summary>
        /// Gets or sets the show margins cursor.
        /// </summary>
        [C1Description("FenleVelCursors.MarginsShow", "Gets or sets the show margins cursor.")]
        public Cursor MarginsShow
        {
            get { return _marginsShow; }
            set { _marginsShow = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="MarginsShow"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeMarginsShow()
        {
            return _marginsShow != _defaultMarginsShow;
        }
        /// <summary>
        /// Resets the <see cref="MarginsShow"/> property to its default value.
        /// </summary>
        public void ResetMarginsShow()
        {
            _marginsShow = _defaultMarginsShow;
        }
        /// <summary>
        /// Gets or sets the hide horizontal margins cursor.
        /// </summary>
        [C1Description("FenleVelCursors.MarginsHideH", "Gets or sets the hide horizontal margins cursor.")]
        public Cursor MarginsHideH
        {
            get { return _marginsHideH; }
            set { _marginsHideH = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="MarginsHideH"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeMarginsHideH()
        {
            // Reference comparison against the horizontal hide default only.
            return _marginsHideH != _defaultMarginsHideH;
        }
        /// <summary>
        /// Resets the <see cref="MarginsHideH"/> property to its default value.
        /// </summary>
        public void ResetMarginsHideH()
        {
            _marginsHideH = _defaultMarginsHideH;
        }
        /// <summary>
        /// Gets or sets the show horizontal margins cursor.
        /// </summary>
        [C1Description("FenleVelCursors.MarginsShowH", "Gets or sets the show horizontal margins cursor.")]
        public Cursor MarginsShowH
        {
            get { return _marginsShowH; }
            set { _marginsShowH = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="MarginsShowH"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeMarginsShowH()
        {
            return _marginsShowH != _defaultMarginsShowH;
        }
        /// <summary>
        /// Resets the <see cref="MarginsShowH"/> property to its default value.
        /// </summary>
        public void ResetMarginsShowH()
        {
            _marginsShowH = _defaultMarginsShowH;
        }
        /// <summary>
        /// Gets or sets the hide vertical margins cursor.
        /// </summary>
        [C1Description("FenleVelCursors.MarginsHideV", "Gets or sets the hide vertical margins cursor.")]
        public Cursor MarginsHideV
        {
            get { return _marginsHideV; }
            set { _marginsHideV = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="MarginsHideV"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeMarginsHideV()
        {
            // Reference comparison against the vertical hide default only.
            return _marginsHideV != _defaultMarginsHideV;
        }
        /// <summary>
        /// Resets the <see cref="MarginsHideV"/> property to its default value.
        /// </summary>
        public void ResetMarginsHideV()
        {
            _marginsHideV = _defaultMarginsHideV;
        }
        /// <summary>
        /// Gets or sets the show vertical margins cursor.
        /// </summary>
        [C1Description("FenleVelCursors.MarginsShowV", "Gets or sets the show vertical margins cursor.")]
        public Cursor MarginsShowV
        {
            get { return _marginsShowV; }
            set { _marginsShowV = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="MarginsShowV"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializeMarginsShowV()
        {
            return _marginsShowV != _defaultMarginsShowV;
        }
        /// <summary>
        /// Resets the <see cref="MarginsShowV"/> property to its default value.
        /// </summary>
        public void ResetMarginsShowV()
        {
            _marginsShowV = _defaultMarginsShowV;
        }
        /// <summary>
        /// Gets or sets the pan marker cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarker", "Gets or sets the pan marker cursor.")]
        public Cursor PanMarker
        {
            get { return _panMarker; }
            set { _panMarker = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarker"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarker()
        {
            // Reference comparison with the stock Cursors.NoMove2D instance. Assigning that same
            // stock cursor explicitly is indistinguishable from the default.
            return _panMarker != Cursors.NoMove2D;
        }
        /// <summary>
        /// Resets the <see cref="PanMarker"/> property to its default value.
        /// </summary>
        public void ResetPanMarker()
        {
            // Reset must use the same stock instance that ShouldSerializePanMarker compares
            // against, or the property would keep serializing after a reset.
            _panMarker = Cursors.NoMove2D;
        }
        /// <summary>
        /// Gets or sets the pan marker (north-south) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerNS", "Gets or sets the pan marker (north-south) cursor.")]
        public Cursor PanMarkerNS
        {
            get { return _panMarkerNS; }
            set { _panMarkerNS = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerNS"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerNS()
        {
            // The north-south marker defaults to the stock NoMoveVert cursor, compared by
            // reference.
            return _panMarkerNS != Cursors.NoMoveVert;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerNS"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerNS()
        {
            _panMarkerNS = Cursors.NoMoveVert;
        }
        /// <summary>
        /// Gets or sets the pan marker (east-west) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerEW", "Gets or sets the pan marker (east-west) cursor.")]
        public Cursor PanMarkerEW
        {
            get { return _panMarkerEW; }
            set { _panMarkerEW = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerEW"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerEW()
        {
            // The east-west marker defaults to the stock NoMoveHoriz cursor, compared by
            // reference.
            return _panMarkerEW != Cursors.NoMoveHoriz;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerEW"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerEW()
        {
            _panMarkerEW = Cursors.NoMoveHoriz;
        }
        /// <summary>
        /// Gets or sets the pan marker (north) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerN", "Gets or sets the pan marker (north) cursor.")]
        public Cursor PanMarkerN
        {
            get { return _panMarkerN; }
            set { _panMarkerN = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerN"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerN()
        {
            // Each directional marker's default is the matching stock Pan* cursor. Reset and
            // ShouldSerialize must name the same one.
            return _panMarkerN != Cursors.PanNorth;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerN"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerN()
        {
            _panMarkerN = Cursors.PanNorth;
        }
        /// <summary>
        /// Gets or sets the pan marker (south) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerS", "Gets or sets the pan marker (south) cursor.")]
        public Cursor PanMarkerS
        {
            get { return _panMarkerS; }
            set { _panMarkerS = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerS"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerS()
        {
            return _panMarkerS != Cursors.PanSouth;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerS"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerS()
        {
            _panMarkerS = Cursors.PanSouth;
        }
        /// <summary>
        /// Gets or sets the pan marker (east) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerE", "Gets or sets the pan marker (east) cursor.")]
        public Cursor PanMarkerE
        {
            get { return _panMarkerE; }
            set { _panMarkerE = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerE"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerE()
        {
            return _panMarkerE != Cursors.PanEast;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerE"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerE()
        {
            _panMarkerE = Cursors.PanEast;
        }
        /// <summary>
        /// Gets or sets the pan marker (west) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerW", "Gets or sets the pan marker (west) cursor.")]
        public Cursor PanMarkerW
        {
            get { return _panMarkerW; }
            set { _panMarkerW = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerW"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerW()
        {
            return _panMarkerW != Cursors.PanWest;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerW"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerW()
        {
            _panMarkerW = Cursors.PanWest;
        }
        /// <summary>
        /// Gets or sets the pan marker (north-east) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerNE", "Gets or sets the pan marker (north-east) cursor.")]
        public Cursor PanMarkerNE
        {
            get { return _panMarkerNE; }
            set { _panMarkerNE = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerNE"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerNE()
        {
            // The diagonal markers follow the same pattern with the stock PanNE/PanSE/PanNW/PanSW
            // cursors.
            return _panMarkerNE != Cursors.PanNE;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerNE"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerNE()
        {
            _panMarkerNE = Cursors.PanNE;
        }
        /// <summary>
        /// Gets or sets the pan marker (south-east) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerSE", "Gets or sets the pan marker (south-east) cursor.")]
        public Cursor PanMarkerSE
        {
            get { return _panMarkerSE; }
            set { _panMarkerSE = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerSE"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerSE()
        {
            return _panMarkerSE != Cursors.PanSE;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerSE"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerSE()
        {
            _panMarkerSE = Cursors.PanSE;
        }
        /// <summary>
        /// Gets or sets the pan marker (north-west) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerNW", "Gets or sets the pan marker (north-west) cursor.")]
        public Cursor PanMarkerNW
        {
            get { return _panMarkerNW; }
            set { _panMarkerNW = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerNW"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerNW()
        {
            return _panMarkerNW != Cursors.PanNW;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerNW"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerNW()
        {
            _panMarkerNW = Cursors.PanNW;
        }
        /// <summary>
        /// Gets or sets the pan marker (south-west) cursor.
        /// </summary>
        [C1Description("FenleVelCursors.PanMarkerSW", "Gets or sets the pan marker (south-west) cursor.")]
        public Cursor PanMarkerSW
        {
            get { return _panMarkerSW; }
            set { _panMarkerSW = value; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="PanMarkerSW"/> property
        /// should be serialized at design time.
        /// </summary>
        protected bool ShouldSerializePanMarkerSW()
        {
            return _panMarkerSW != Cursors.PanSW;
        }
        /// <summary>
        /// Resets the <see cref="PanMarkerSW"/> property to its default value.
        /// </summary>
        public void ResetPanMarkerSW()
        {
            _panMarkerSW = Cursors.PanSW;
        }
    }
}
