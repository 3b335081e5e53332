/*
 * Event-argument classes for adding visited documents or view-history items, and for saving or
 * loading visited documents. The two adding classes derive from CancelEventArgs, so a handler can
 * veto the addition. Save and load arguments carry a settable user-data object, and load arguments
 * add a settable Document slot.
 */
using System;
using System.ComponentModel;

namespace C1.Win.FenleVel
{
	public class VisitedDocumentAddingEventArgs : CancelEventArgs
	{
        private VisitedDocument _vDoc;

		/// <summary>
		/// base(false) makes Cancel start false, so the addition stands unless a handler cancels
		/// it.
		/// </summary>
		public VisitedDocumentAddingEventArgs(VisitedDocument visitedDocument)
            : base(false)
		{
            _vDoc = visitedDocument;
		}

		public VisitedDocument VisitedDocument
		{
			get
			{
				return _vDoc;
			}
		}
	}

	public class HistoryItemAddingEventArgs : CancelEventArgs
	{
        private ViewHistoryItem _historyItem;

		public HistoryItemAddingEventArgs(ViewHistoryItem historyItem)
			: base(false)
		{
            _historyItem = historyItem;
		}

		public ViewHistoryItem HistoryItem
		{
			get
			{
				return _historyItem;
			}
		}
	}

	public class SaveVisitedDocumentEventArgs : EventArgs
	{
		public SaveVisitedDocumentEventArgs(object userData)
		{
			_userData = userData;
		}

		private object _userData = null;
		public object UserData
		{
			get { return _userData; }
			set { _userData = value; }
		}
	}

	/// <summary>
	/// Inherits the UserData slot from the save arguments.
	/// </summary>
	public class LoadVisitedDocumentEventArgs : SaveVisitedDocumentEventArgs
	{
		public LoadVisitedDocumentEventArgs(object userData)
			: base(userData)
		{
		}

		private object _document = null;
		public object Document
		{
			get { return _document; }
			set { _document = value; }
		}
	}
}
