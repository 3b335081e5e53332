using System.ComponentModel;

namespace C1.Win.FenleVel
{
	/// <summary>
	/// Defines Preview History Options.
	/// </summary>
	public class PreviewHistoryOptions
	{
		/// <summary>
		/// Also used as the DefaultValue attribute of MaxHistoryMenuSize, so changing it changes
		/// both the initial value and what the designer treats as default.
		/// </summary>
		internal const int DefaultMaxHistoryMenuSize = 10;
		internal const int DefaultMaxVisitedDocumentsMenuSize = 10;

		private C1PrintPreviewControl _owner;

		// number of entries in history menu
		private int _maxHistoryMenuSize = DefaultMaxHistoryMenuSize;

		// number of entries in visited documents menu
		private int _maxVisitedDocumentsMenuSize = DefaultMaxVisitedDocumentsMenuSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="PreviewHistoryOptions"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
		public PreviewHistoryOptions(C1PrintPreviewControl owner)
		{
			// Stored as given; no null check is made.
			_owner = owner;
		}

		/// <summary>
		/// Gets a reference to the owner control.
		/// </summary>
		[Browsable(false)]
		public C1PrintPreviewControl Owner
		{
			get { return _owner; }
		}

		/// <summary>
		/// Gets or sets number of menu items for navigation history.
		/// </summary>
		[DefaultValue(DefaultMaxHistoryMenuSize)]
		public int MaxHistoryMenuSize
		{
			get
			{
				return _maxHistoryMenuSize;
			}
			set
			{
				// Equality is checked before range, so assigning the current value returns early
				// and never throws; any other value below 1 throws ArgumentException and the old
				// size is kept.
				if (_maxHistoryMenuSize == value)
					return;

				if (value < 1)
					throw new System.ArgumentException();

				_maxHistoryMenuSize = value; 
			}
		}

		/// <summary>
		/// Gets or sets number of menu items for the "Visited Documents" menu.
		/// </summary>
		[DefaultValue(DefaultMaxVisitedDocumentsMenuSize)]
		public int MaxVisitedDocumentsMenuSize
		{
			get
			{
				return _maxVisitedDocumentsMenuSize;
			}
			set
			{
				// Same order as MaxHistoryMenuSize: an unchanged value returns early, any other
				// value below 1 throws and leaves the stored size as it was.
				if (_maxVisitedDocumentsMenuSize == value)
					return;

				if (value < 1)
					throw new System.ArgumentException();

				_maxVisitedDocumentsMenuSize = value; 
			}
		}
	}
}
