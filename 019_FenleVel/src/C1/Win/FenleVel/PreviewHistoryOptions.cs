using System;
using C1.FenleVel;
using System.ComponentModel;

namespace C1.Win.FenleVel
{
	/// <summary>
	/// An object that contains properties related to document history.
	/// </summary>
	public class PreviewHistoryOptions
	{
        /// <summary>
        /// Both menus default to 10 entries, and the DefaultValue attributes below depend on these
        /// constants.
        /// </summary>
        internal const int DefaultHistoryMenuSize = (int)10;
        internal const int DefaultVisitedMenuSize = (int)10;

        private C1PrintPreviewControl _owner;
		private int _maxHistoryMenuSize = PreviewHistoryOptions.DefaultHistoryMenuSize;
        private int _maxVisitedDocumentsMenuSize = PreviewHistoryOptions.DefaultVisitedMenuSize;

        /// <summary>
		/// Initializes a new instance of the <see cref="PreviewHistoryOptions"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="C1.Win.FenleVel.C1PrintPreviewControl"/> object that contains this instance.</param>
		public PreviewHistoryOptions(C1PrintPreviewControl owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// Gets the <see cref="C1.Win.FenleVel.C1PrintPreviewControl"/> object that contains this <see cref="C1.Win.FenleVel.PreviewHistoryOptions"/> object.
		/// </summary>
		[Browsable(false)]
		public C1PrintPreviewControl Owner
		{
			get { return _owner; }
		}

		/// <summary>
		/// Gets or sets the maximum number of documents that are shown in the document history menu.
		/// </summary>
		[DefaultValue(DefaultHistoryMenuSize)]
		public int MaxHistoryMenuSize
		{
			get { return _maxHistoryMenuSize; }
			set 
			{
				// Assigning the current value returns early, so even an invalid value that already
				// matches does not throw.
				if (_maxHistoryMenuSize == value)
					return;
				// A menu must hold at least one entry; zero or negative sizes are rejected.
				if (value < 1)
					throw new ArgumentException();
				_maxHistoryMenuSize = value; 
			}
		}

        /// <summary>
        /// Gets or sets the maximum number of documents that are shown in the visited documents menu.
        /// </summary>
        [DefaultValue(DefaultVisitedMenuSize)]
        public int MaxVisitedDocumentsMenuSize
        {
            get { return _maxVisitedDocumentsMenuSize; }
            set
            {
                // Same rules as MaxHistoryMenuSize: an unchanged value is ignored, and values
                // below 1 throw.
                if (_maxVisitedDocumentsMenuSize == value)
                    return;
                if (value < 1)
                    throw new ArgumentException();
                _maxVisitedDocumentsMenuSize = value;
            }
        }
    }
}
