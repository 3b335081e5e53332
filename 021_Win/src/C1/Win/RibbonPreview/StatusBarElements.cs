using System.ComponentModel;
using System.Drawing.Design;
using C1.Win.RibbonPreview.Localization;
using C1.Win.SplitContainer;


namespace C1.Win.RibbonPreview
{
	#region StatusBarElements

	/// <summary>
	/// Enumerates and stores references to each element in the StatusBar.
	/// </summary>
	[TypeConverter(typeof(UnsortedExpandableConverter))]
	public class StatusBarElements
	{
		private LabelPreviewElement _statusLabel;
		private BasePreviewElement _progressBar;
		private ButtonPreviewElement _singlePageView;
		private ButtonPreviewElement _continuousPageView;
		private ButtonPreviewElement _pairedPageView;
		private ButtonPreviewElement _pairedContinuousPageView;
		private BasePreviewElement _zoomTrack;
		private ButtonPreviewElement _zoomLevel;

		#region Internal Constructor
		internal StatusBarElements(C1RibbonPreview owner)
		{
			// The status bar has no separator elements; every field wraps one named owner control
			// and one action.
			_statusLabel = new LabelPreviewElement(owner, owner._statusLabel, RibbonPreviewAction.StatusLabel, false);
			_progressBar = new BasePreviewElement(owner, owner._progressBar, RibbonPreviewAction.ProgressBar, false);
			_singlePageView = new ButtonPreviewElement(owner,owner._singlePageView, RibbonPreviewAction.PageViewSingle, false);
			_continuousPageView = new ButtonPreviewElement(owner, owner._continuousPageView, RibbonPreviewAction.PageViewContinuous, false);
			_pairedPageView = new ButtonPreviewElement(owner, owner._pairedPageView, RibbonPreviewAction.PageViewTwoUp, false);
			_pairedContinuousPageView = new ButtonPreviewElement(owner, owner._pairedContPageView, RibbonPreviewAction.PageViewTwoUpContinuous, false);
			_zoomTrack = new BasePreviewElement(owner, owner._zoomTrack, RibbonPreviewAction.ZoomTrack, false);
			_zoomLevel = new ButtonPreviewElement(owner, owner._zoomLevel, RibbonPreviewAction.ZoomLevel, false);
		}
		#endregion

		#region Element Properties

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.LabelPreviewElement">LabelPreviewElement</see> element for the StatusLabel item.
		/// </summary>
		[C1Description("StatusBarElements.StatusLabel", "Gets the element for the StatusLabel item.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LabelPreviewElement StatusLabel
		{
			// The same instance is always returned, so designer edits go to the live element.
			get { return _statusLabel; }
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.BasePreviewElement">BasePreviewElement</see> element for the ProgressBar item.
		/// </summary>
		[C1Description("StatusBarElements.ProgressBar", "Gets the element for the ProgressBar item.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BasePreviewElement ProgressBar
		{
			get { return _progressBar; }
		}

		/// <summary>
		/// Determines whether the ProgressBar element should be serialized.
		/// </summary>
		protected bool ShouldSerializeProgressBar()
		{
			// The ShouldSerialize methods are matched to properties by name, not by position, so
			// their order in the class does not matter.
			return DpiScaling.HasSerializableProperties(_progressBar);
		}

		/// <summary>
		/// Determines whether the StatusLabel element should be serialized.
		/// </summary>
		protected bool ShouldSerializeStatusLabel()
		{
			// The status label is saved only when DpiScaling.HasSerializableProperties reports
			// that something differs from its defaults.
			return DpiScaling.HasSerializableProperties(_statusLabel);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the PageViewSingle action.
		/// </summary>
		[C1Description("StatusBarElements.PageViewSingle", "Gets the element for the PageViewSingle action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement PageViewSingle
		{
			get { return _singlePageView; }
		}

		/// <summary>
		/// Determines whether the PageViewSingle element should be serialized.
		/// </summary>
		protected bool ShouldSerializePageViewSingle()
		{
			// This check must use the same field that the PageViewSingle property returns,
			// otherwise the designer would decide on a different element.
			return DpiScaling.HasSerializableProperties(_singlePageView);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the PageViewContinuous action.
		/// </summary>
		[C1Description("StatusBarElements.PageViewContinuous", "Gets the element for the PageViewContinuous action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement PageViewContinuous
		{
			get { return _continuousPageView; }
		}

		/// <summary>
		/// Determines whether the PageViewContinuous element should be serialized.
		/// </summary>
		protected bool ShouldSerializePageViewContinuous()
		{
			// This check is paired with PageViewContinuous by naming convention.
			return DpiScaling.HasSerializableProperties(_continuousPageView);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the PageViewTwoUp action.
		/// </summary>
		[C1Description("StatusBarElements.PageViewTwoUp", "Gets the element for the PageViewTwoUp action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement PageViewTwoUp
		{
			get { return _pairedPageView; }
		}

		/// <summary>
		/// Determines whether the PageViewTwoUp element should be serialized.
		/// </summary>
		protected bool ShouldSerializePageViewTwoUp()
		{
			// The property is named PageViewTwoUp although the field is _pairedPageView; the
			// method name must follow the property.
			return DpiScaling.HasSerializableProperties(_pairedPageView);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the PageViewTwoUpContinuous action.
		/// </summary>
		[C1Description("StatusBarElements.PageViewTwoUpContinuous", "Gets the element for the PageViewTwoUpContinuous action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement PageViewTwoUpContinuous
		{
			get { return _pairedContinuousPageView; }
		}

		/// <summary>
		/// Determines whether the PageViewTwoUpContinuous element should be serialized.
		/// </summary>
		protected bool ShouldSerializePageViewTwoUpContinuous()
		{
			// This check is paired with PageViewTwoUpContinuous by naming convention.
			return DpiScaling.HasSerializableProperties(_pairedContinuousPageView);
		}


		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.BasePreviewElement">BasePreviewElement</see> element for the ZoomTrack item.
		/// </summary>
		[C1Description("StatusBarElements.ZoomTrack", "Gets the element for the ZoomTrack item.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BasePreviewElement ZoomTrack
		{
			get { return _zoomTrack; }
		}

		/// <summary>
		/// Determines whether the ZoomTrack element should be serialized.
		/// </summary>
		protected bool ShouldSerializeZoomTrack()
		{
			// The zoom track is a plain BasePreviewElement but is saved under the same rule as the
			// buttons.
			return DpiScaling.HasSerializableProperties(_zoomTrack);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the ZoomLevel action.
		/// </summary>
		[C1Description("StatusBarElements.ZoomLevel", "Gets the element for the ZoomLevel action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement ZoomLevel
		{
			get { return _zoomLevel; }
		}

		/// <summary>
		/// Determines whether the ZoomLevel element should be serialized.
		/// </summary>
		protected bool ShouldSerializeZoomLevel()
		{
			// This check is paired with ZoomLevel by naming convention.
			return DpiScaling.HasSerializableProperties(_zoomLevel);
		}
		#endregion			
	}
	#endregion
}
