using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using C1.Win.FenleVel.Localization;
using C1.FenleVel;
using System.Resources;
using C1.Win.Themes.Shared;
using C1.Win;


namespace C1.Win.FenleVel
{
	public partial class FenleVelPane : Panel, System.ComponentModel.INotifyPropertyChanged, ISupportInitialize, ICollectionOwner, IC1ThemeControl
	{
		#region Public

		#region History management

		private void ApplyMargins(MarginIndexEnum marginIndex, float value)
		{
			if (IsLayoutSuspended)
			{
				return;
			}

			using (new LayoutSection(this, HistorySavedActionsEnum.DocumentChangeMargins))
			{
                try
                {
                    PointF savedPosition = this.pendingScrollPosition;
                    if (this.inputHandler.TrySetMargin(marginIndex, value) && this.pendingScrollPosition.IsEmpty)
                        this.m_dm(savedPosition.X, savedPosition.Y, true);
                    OnPropertyChanged("PageSettings");
                }
                catch
                {
                }
			}
		}

		private VisitedDocument CreateVisitedDocument(HistorySavedActionsEnum userAction)
		{
			string caption;
			bool hasAuto = true;

			// Create new visited document
			if (currentDocument == null || (userAction & HistorySavedActionsEnum.DocumentOpen) != 0)
			{
				caption = string.Format(Strings.History.UnnamedDocumentCaption, Resources++);

				inputHandler.m_z(ref caption, ref hasAuto);
			}
			else
			{
				caption = currentDocument.DocumentCaption;
			}

			VisitedDocument doc = new VisitedDocument();
			doc.DocumentCaption = caption;
			doc.HasAutoDocumentCaption = hasAuto;
			doc.UserAction = userAction;

			if (OnVisitedDocumentAdding(doc))
			{
				while (visitedDocuments.Count >= HistoryOptions.MaxVisitedDocuments)
				{
					visitedDocuments.RemoveAt(0);
				}

				visitedDocuments.m_a(doc);
			}
			else
			{
				doc = null;
			}

			return doc;
		}

		/// <summary>
		/// Occurs when a new visited document is about to be created.
		/// </summary>
		/// <remarks>
		/// If the application wants to be informed when a new visited document is added to the
		/// VisitedDocuments collection, it should add a handler to this event.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool OnVisitedDocumentAdding(VisitedDocument visitedDocument)
		{
			if (visitedDocumentAdding == null)
			{
				return true;
			}

			VisitedDocumentAddingEventArgs e = new VisitedDocumentAddingEventArgs(visitedDocument);

			visitedDocumentAdding.Invoke(this, e);

			return !e.Cancel;
		}

		/// <summary>
		/// Occurs when a visited document is saved.
		/// </summary>
		/// <remarks>
		/// If the application saves visited documents, it must add an event handler to this event.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal virtual void OnSaveVisitedDocument(ref object userData)
		{
			if (saveVisitedDocumentHandler == null)
			{
				throw new WinPreviewException(Strings.PreviewPane.SaveVisitedDocEventNotDefined);
			}

			SaveVisitedDocumentEventArgs e = new SaveVisitedDocumentEventArgs(userData);

			saveVisitedDocumentHandler.Invoke(this, e);

			userData = e.UserData;
		}

		/// <summary>
		/// Occurs when a visited document is loaded.
		/// </summary>
		/// <remarks>
		/// If the application saves visited documents and allows them to be reloaded, it must add an
		/// event handler to this event.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal virtual void OnLoadVisitedDocument(object userData, ref object document)
		{
			if (loadVisitedDocument == null)
			{
				throw new WinPreviewException(Strings.PreviewPane.LoadVisitedDocEventNotDefined);
			}

			LoadVisitedDocumentEventArgs e = new LoadVisitedDocumentEventArgs(userData);

			loadVisitedDocument.Invoke(this, e);

			document = e.Document;
		}

		/// <summary>
		/// Occurs when a new history item is about to be created.
		/// </summary>
		/// <remarks>
		/// If the application wants to be informed when a new history item is added to the
		/// ViewHistory collection, it should add a handler to this event.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool OnHistoryItemAdding(ViewHistoryItem historyItem)
		{
			if (historyItemAdding == null)
			{
				return true;
			}

			HistoryItemAddingEventArgs e = new HistoryItemAddingEventArgs(historyItem);

			historyItemAdding.Invoke(this, e);

			return !e.Cancel;
		}

		/// <summary>
		/// Gets or sets a HistoryOptions object determining how history is saved for the current FenleVelPane.
		/// </summary>
		/// <value>A HistoryOptions object.</value>
		[Browsable(true)]
		[C1Description("FenleVelPane.HistoryOptions", "Gets the HistoryOptions object determining how history is saved for the current FenleVelPane.")]
		[C1Category("Preview")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HistoryOptions HistoryOptions
		{
			get { return this.historyOptions; }
		}

		/// <summary>
		/// Gets a list of all the documents that have been viewed in this preview pane.
		/// </summary>
		/// <value>A VisitedDocumentCollection object.</value>
		/// <remarks>
		/// VisitedDocument objects are only used to track history information about the displayed
		/// document.  Notice that the actual document to be displayed is contained within the
		/// associated FenleVel object.
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VisitedDocumentCollection VisitedDocuments
		{
			get { return this.visitedDocuments; }
		}

		/// <summary>
		/// Gets the current list of items used to track the FenleVelPane history.
		/// </summary>
		/// <value>A ViewHistoryItemCollection object.</value>
		/// <remarks>
		/// ViewHistoryItem objects depend on the current settings of the connected HistoryOptions object.
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ViewHistoryItemCollection ViewHistory
		{
			get { return this.viewHistory; }
		}

		/// <summary>
		/// Gets or sets the numeric index into the visited document array indicating the current
		/// visited document associated with the preview pane (-1 indicates no current visited
		/// document).
		/// </summary>
		/// <value>An integer determining the index into the VisitedDocuments collection.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CurrentVisitedDocumentIndex
		{
			get { return this.currentDocument == null ? -1 : this.currentDocument.Index; }
			set
			{
				if (value >= visitedDocuments.Count || value < -1)
				{
					throw new ArgumentException();
				}

				if (value == -1)
				{
					CurrentVisitedDocument = null;
				}
				else
				{
					CurrentVisitedDocument = visitedDocuments[value];
				}
			}
		}

        /// <summary>
        /// Gets or sets a reference to the current visited document associated with the preview
        /// pane (null indicates no current visited document).
        /// </summary>
        /// <value>A VisitedDocument object.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VisitedDocument CurrentVisitedDocument
        {
            get { return this.currentDocument; }
            set { SetCurrentVisitedDocument(value, true); }
        }


		internal void SetCurrentVisitedDocument(VisitedDocument visitedDocument, bool checkScrollPosition)
		{
			if (currentDocument == visitedDocument)
			{
				return;
			}

			if (visitedDocument != null && visitedDocument.Pane != this)
			{
				throw new ArgumentException();
			}

			using (new LayoutSection(this, HistorySavedActionsEnum.None))
			{
				EnsureDocumentStorage();

				if (visitedDocument == null)
				{
					LoadDocument(null);

					currentDocument = null;
					currentHistoryEntry = null;
				}
				else
				{
					ScheduleDocument(visitedDocument.Storage.CreateDocument());

					currentDocument = visitedDocument;

					ViewHistoryItem vvItem = null;

					foreach (ViewHistoryItem item in viewHistory)
					{
						if (item.VisitedDocument == currentDocument)
						{
							vvItem = item;

							break;
						}
					}

                    if (vvItem == null || (checkScrollPosition && ((Math.Abs(vvItem.ViewState.PreviewScrollPosition.X) >= 1.0f) || (Math.Abs(vvItem.ViewState.PreviewScrollPosition.Y) >= 1.0f))))
                    {
                        AddCurrentViewStateToHistory(HistorySavedActionsEnum.DocumentOpen, string.Format(Strings.History.DocumentOpen, visitedDocument.GetFullDocumentCaption()), true);
                    }
                    else
                    {
                        currentHistoryEntry = vvItem;
                    }
				}
			}

			OnPropertyChanged("CurrentVisitedDocument");
		}

		internal void EnsureDocumentStorage()
		{
			if (currentDocument != null && currentDocument.Storage == null && inputHandler != null && !(inputHandler is NullPreviewHandler))
			{
				currentDocument.Storage = inputHandler.m_o();
			}
		}

		internal void RecordDocumentOpen(HistorySavedActionsEnum userAction)
		{
			if (IsDesignMode)
			{
				return;
			}

			if (this.initDepth > 0)
			{
				return;
			}

			if (inputHandler == null || inputHandler is NullPreviewHandler || (HistoryOptions.SavedActions & userAction) == 0)
			{
				currentDocument = null;
			}
			else
			{
				currentDocument = CreateVisitedDocument(userAction);
			}

			if (currentDocument == null)
			{
				noDocumentAction = userAction;

				for (int index = viewHistory.Count - 1; index >= 0; index--)
				{
					if (viewHistory[index].VisitedDocument == null)
					{
						viewHistory.RemoveAt(index);
					}
				}

				AddViewStateToHistory(userAction, Strings.History.DocumentOpenNoCaption, ViewState.CreateFromPreviewPane(this));
			}
			else
			{
				noDocumentAction = HistorySavedActionsEnum.None;

				AddCurrentViewStateToHistory(userAction, string.Format(Strings.History.DocumentOpen, currentDocument.GetFullDocumentCaption()), true);
			}

			OnPropertyChanged("CurrentVisitedDocument");
		}

		internal void RestorePendingHistory(HistorySavedActionsEnum userAction, HistorySavedActionsEnum savedActions)
		{
			if (currentDocument == null && (savedActions & noDocumentAction) != 0)
			{
				currentDocument = CreateVisitedDocument(HistorySavedActionsEnum.DocumentOpen);

				if (currentDocument != null)
				{
					foreach (ViewHistoryItem item in viewHistory)
					{
						item.VisitedDocument = currentDocument;
					}
				}

				OnPropertyChanged("CurrentVisitedDocument");
			}

			if ((savedActions & historySavedActions) != 0)
			{
				AddCurrentViewStateToHistory(historySavedActions, exportFileName, false);
			}
		}

		internal int UnnamedDocumentCount
		{
			get { return this.Resources; }
			set { this.Resources = value; }
		}

		/// <summary>
		/// Adds an item to the history of viewed documents.
		/// </summary>
		/// <param name="userAction">Action performed by the user that caused the view state to be
		/// saved.</param>
		/// <param name="historyItemCaption">The caption used for the history item.</param>
		/// <param name="viewState">The view state used for the history item.</param>
		/// <returns>The ViewHistoryItem object added (or null if the event was canceled).</returns>
		public ViewHistoryItem AddViewStateToHistory(HistorySavedActionsEnum userAction, string historyItemCaption, ViewState viewState)
		{
			ViewHistoryItem item = new ViewHistoryItem();

			item.ViewState = viewState;
			item.UserAction = userAction;
			item.VisitedDocument = CurrentVisitedDocument;
			item.Caption = historyItemCaption;

			if (!OnHistoryItemAdding(item))
			{
				historySavedActions = userAction;
				exportFileName = historyItemCaption;

				return null;
			}

			for (int currentIndex = CurrentHistoryEntryIndex, e = viewHistory.Count - 1; e > currentIndex; e--)
			{
				viewHistory.RemoveAt(e);
			}

			while (viewHistory.Count >= HistoryOptions.MaxHistoryLength)
			{
				viewHistory.RemoveAt(0);
			}

			currentHistoryEntry = item;

			viewHistory.m_a(item);

			OnPropertyChanged("CurrentHistoryEntry");

			historySavedActions = HistorySavedActionsEnum.None;
			exportFileName = null;

			return item;
		}

		/// <summary>
		/// Adds the current view to history.
		/// </summary>
		/// <param name="userAction">Action performed by the user that caused the view state to be
		/// saved.</param>
		/// <param name="historyItemCaption">The caption used for the history item.</param>
		/// <param name="force">If true, adds this view always, even if it is identical to the
		/// current one.</param>
		/// <returns>The ViewHistoryItem added (or null if the event was canceled).</returns>
		/// <remarks>
		/// It is possible to prevent saving current view state (skip adding to history) by setting
		/// <see cref="HistoryOptions.SavedActions"/> property or calling <see cref="LockHistory"/>.
		/// If current view state is saved, it returns created <see cref="ViewHistoryItem"/>, otherwise - null.
		/// </remarks>
		public ViewHistoryItem AddCurrentViewStateToHistory(HistorySavedActionsEnum userAction, string historyItemCaption,
			bool force)
		{
			if (IsDesignMode)
			{
				return null;
			}

			if (initDepth > 0 || inputHandler == null || inputHandler is NullPreviewHandler)
			{
				return null;
			}

			if ((HistoryOptions.SavedActions & userAction) == 0)
			{
				historySavedActions = userAction;
				exportFileName = historyItemCaption;

				return null;
			}

			ViewState viewState = ViewState.CreateFromPreviewPane(this);

			if (!force && CurrentHistoryEntry != null && CurrentHistoryEntry.ViewState == viewState)
			{
				return null;
			}

			return AddViewStateToHistory(userAction, historyItemCaption, viewState);
		}

		/// <summary>
		/// Locks the history, so no additional entries are added.
		/// </summary>
		/// <remarks>
		/// Each call to LockHistory should be matched with a subsequent call to UnlockHistory.
		/// </remarks>
		public void LockHistory()
		{
			initDepth++;
		}

		/// <summary>
		/// Unlocks the history, so additional entries can once again be added.
		/// </summary>
		/// <param name="userAction">Action performed by the user that caused the view state to be
		/// saved.</param>
		/// <param name="historyItemCaption">The caption to be used for the history item.</param>
		public void UnlockHistory(HistorySavedActionsEnum userAction, string historyItemCaption)
		{
			if (initDepth > 0)
			{
				initDepth--;
			}

			AddCurrentViewStateToHistory(userAction, historyItemCaption, false);
		}

		/// <summary>
		/// Moves forward one entry in the preview pane history.
		/// </summary>
		public void HistoryForward()
		{
			if (CurrentHistoryEntryIndex < ViewHistory.Count - 1)
			{
				CurrentHistoryEntryIndex++;
			}
		}

		/// <summary>
		/// Moves back one entry in the preview pane history.
		/// </summary>
		public void HistoryBack()
		{
			if (CurrentHistoryEntryIndex > 0)
			{
				CurrentHistoryEntryIndex--;
			}
		}

		/// <summary>
		/// Gets a value indicating whether history saving is currently locked.
		/// </summary>
		/// <value>A bool value - <b>true</b> if history is locked, otherwise <b>false</b>.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsHistoryLocked
		{
			get { return initDepth > 0; }
		}

		/// <summary>
		/// Gets or sets a reference to the current history entry associated with the preview
		/// pane (null indicates no current history entry).
		/// </summary>
		/// <value>A ViewHistoryItem object.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ViewHistoryItem CurrentHistoryEntry
		{
			get { return this.currentHistoryEntry; }
			set
			{
				if (currentHistoryEntry == value)
				{
					return;
				}

				if (value == null || value.Pane != this)
				{
					throw new ArgumentException();
				}

				using (new LayoutSection(this, HistorySavedActionsEnum.None))
				{
					if (value.VisitedDocument != null)
					{
						SetCurrentVisitedDocument(value.VisitedDocument, false);
					}

					value.ViewState.CopyToPreviewPane(this);
				}

				layoutSuspendCount++;
				try
				{
					this.PreviewScrollPosition = value.ViewState.PreviewScrollPosition;
				}
				finally
				{
					layoutSuspendCount--;
				}

				currentHistoryEntry = value;

				OnPropertyChanged("CurrentHistoryEntry");
			}
		}

		/// <summary>
		/// Gets or sets the numeric index into the history array indicating the current history item
		/// associated with the preview pane (-1 indicates no current history item).
		/// </summary>
		/// <value>An integer determining the index into the ViewHistory collection.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CurrentHistoryEntryIndex
		{
			get { return this.currentHistoryEntry == null ? -1 : this.currentHistoryEntry.Index; }
			set
			{
				if (value >= viewHistory.Count || value < 0)
				{
					throw new ArgumentException();
				}

				CurrentHistoryEntry = viewHistory[value];

				OnPropertyChanged("CurrentHistoryEntryIndex");
			}
		}

		/// <summary>
		/// Occurs when a new visited document is about to be created.
		/// </summary>
		/// <remarks>
		/// If the application wants to be informed when a new visited document is added to the
		/// VisitedDocuments collection, it can add a handler to this event.
		/// </remarks>
		public event VisitedDocumentAddingEventHandler VisitedDocumentAdding
		{
			add { visitedDocumentAdding += value; }
			remove { visitedDocumentAdding -= value; }
		}

		/// <summary>
		/// Occurs when a visited document is saved, allowing the application to save user data.
		/// </summary>
		/// <remarks>
		/// If the application saves visited documents (for example, to allow subsequent reopening), it
		/// must add an event handler to this event.
		/// </remarks>
		public event SaveVisitedDocumentEventHandler SaveVisitedDocument
		{
			add { saveVisitedDocumentHandler += value; }
			remove { saveVisitedDocumentHandler -= value; }
		}

		/// <summary>
		/// Occurs when a visited document is loaded, allowing the application to reload the document.
		/// </summary>
		/// <remarks>
		/// If the application saves visited documents and allows them to be reloaded, it must add an
		/// event handler to this event.
		/// </remarks>
		public event LoadVisitedDocumentEventHandler LoadVisitedDocument
		{
			add { loadVisitedDocument += value; }
			remove { loadVisitedDocument -= value; }
		}

		/// <summary>
		/// Occurs when a new history item is about to be created.
		/// </summary>
		/// <remarks>
		/// If the application wants to be informed when a new history item is added to the ViewHistory
		/// collection, it can add a handler to this event.
		/// </remarks>
		public event HistoryItemAddingEventHandler HistoryItemAdding
		{
			add { historyItemAdding += value; }
			remove { historyItemAdding -= value; }
		}
		#endregion

		#region Collection owner

		void ICollectionOwner.OnClear(object collection)
		{
		}

		void ICollectionOwner.OnClearComplete(object collection)
		{
		}

		void ICollectionOwner.OnInsert(object collection, int index, object value)
		{
		}

		void ICollectionOwner.OnInsertComplete(object collection, int index, object value)
		{
		}

		void ICollectionOwner.OnRemove(object collection, int index, object value)
		{
		}

		void ICollectionOwner.OnRemoveComplete(object collection, int index, object value)
		{
		}

		void ICollectionOwner.OnSet(object collection, int index, object oldValue, object newValue)
		{
		}

		void ICollectionOwner.OnSetComplete(object collection, int index, object oldValue, object newValue)
		{
		}
		#endregion

		#region Hyperlink support

		private void SetHyperlinkState(C1HyperlinkInfo hyperlinkInfo, C1HyperlinkStateEnum state)
		{
			if (hyperlinkInfo.State == state)
			{
				return;
			}

			hyperlinkInfo.State = state;

			foreach (C1HyperlinkInfo.Area area in hyperlinkInfo.Areas)
			{
				if (area.PageIndex < Pages.Count)
				{
					Pages[area.PageIndex].RefreshImage();
					this.Invalidate();
				}
			}
		}

        private void UpdateHoveredHyperlink(MouseEventArgs e, bool raiseMove)
        {
            if (this.isHyperlinkActive)
            {
                return;
            }

            C1HyperlinkInfo found = FindHyperlink(new Point(e.X, e.Y));

            if (this.hoveredHyperlink == null && found == null)
            {
                return;
            }

            if (this.hoveredHyperlink != null && found != null && this.hoveredHyperlink == found)
            {
                if (raiseMove)
                {
                    OnHyperlinkMouseMove(e, this.hoveredHyperlink);
                }
                return;
            }

            if (this.hoveredHyperlink != null)
            {
                OnHyperlinkMouseLeave(this.hoveredHyperlink);
            }

            this.hoveredHyperlink = found;

            if (this.hoveredHyperlink != null)
            {
                OnHyperlinkMouseEnter(this.hoveredHyperlink);

                if (this.hoveredHyperlink != null)
                {
                    StatusText = this.hoveredHyperlink.StatusText;
                }
                else
                {
                    StatusText = string.Empty;
                }
            }
            else
            {
                StatusText = string.Empty;
            }
        }

		private void BeginHyperlinkPress(MouseEventArgs e)
		{
			if (isHyperlinkActive)
			{
				return;
			}

			UpdateHoveredHyperlink(e, false);

			mouseDownLocation = new Point(e.X, e.Y);
			pressedHyperlink = hoveredHyperlink;

			if (pressedHyperlink != null)
			{
				OnHyperlinkMouseDown(e, pressedHyperlink);
			}
		}

		private bool CompleteHyperlinkPress(MouseEventArgs e)
		{
			if (isHyperlinkActive)
			{
				return false;
			}

			try
			{
				isHyperlinkActive = true;

				UpdateHoveredHyperlink(e, false);

				if (hoveredHyperlink == null)
				{
					return false;
				}

				EndMouseOperation(true);

				if (hoveredHyperlink != null)
				{
					SetHyperlinkState(hoveredHyperlink, hoveredHyperlink.State & ~C1HyperlinkStateEnum.Pressed);
				}

				bool result = false;

				OnHyperlinkMouseUp(e, hoveredHyperlink);

				if (pressedHyperlink != null && hoveredHyperlink != null && pressedHyperlink == hoveredHyperlink && Math.Abs(mouseDownLocation.X - e.X) <= 1 && Math.Abs(mouseDownLocation.Y - e.Y) <= 1)
				{
					C1HyperlinkInfo clicked = hoveredHyperlink;
					hoveredHyperlink = null;
					pressedHyperlink = null;

					OnHyperlinkJump(clicked);

					hoveredHyperlink = FindHyperlink(new Point(e.X, e.Y));

					if (hoveredHyperlink != null)
					{
						SetHyperlinkState(hoveredHyperlink, hoveredHyperlink.State | C1HyperlinkStateEnum.Hot);

						StatusText = hoveredHyperlink.StatusText;
					}
					else
					{
						StatusText = string.Empty;
					}

					pressedHyperlink = null;
					result = true;
				}

				mouseDownLocation = Point.Empty;

				return result;
			}
			finally
			{
				isHyperlinkActive = false;
			}
		}

		private void FollowHyperlink(C1HyperlinkInfo hyperlinkInfo)
		{
			SetHyperlinkState(hyperlinkInfo, (hyperlinkInfo.State | C1HyperlinkStateEnum.Visited) & ~(C1HyperlinkStateEnum.Hot | C1HyperlinkStateEnum.Pressed));

			ExecuteLinkTarget(hyperlinkInfo.LinkTarget, hyperlinkInfo.Hyperlink);
		}

		/// <summary>
		/// Raises the MouseLeave event.
		/// </summary>
		/// <param name="e">A EventArgs object.</param>
		/// <remarks>
		/// <b>OnMouseLeave</b> is called by the framework before the MouseLeave event is raised.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnMouseLeave(EventArgs e)
		{
			if (hoveredHyperlink != null)
			{
				OnHyperlinkMouseLeave(hoveredHyperlink);

				hoveredHyperlink = null;
				StatusText = string.Empty;
			}

			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Handles a hyperlink jump of UserLocation type.
		/// </summary>
		/// <param name="hyperlink">The C1Hyperlink object that identifies the link.</param>
		/// <remarks>
		/// <b>OnUserHyperlinkJump</b> is called by the framework when a hyperlink of 'UserLocation' type previously exported
		/// using C1 document provider is clicked. UserLocation hyperlinks can be used to implement arbitrary links contained
		/// in documents: the FenleVel pane raises OnUserHyperlinkJump when such hyperlink is clicked, the application is
		/// responsible for determining the actions to take when hyperlinks are clicked (see <see cref="C1LinkTargetUser"/>).
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnUserHyperlinkJump(C1Hyperlink hyperlink)
		{
			if (hyperlinkEnter != null)
			{
				hyperlinkEnter(this, new HyperlinkEventArgs(hyperlink));
			}
		}

		/// <summary>
		/// Raises the <see cref="HyperlinkMouseEnter"/> event of the <see cref="FenleVelPane"/>.
		/// </summary>
		/// <param name="hyperlinkInfo">C1HyperlinkInfo object for which the event is raised.</param>
		/// <remarks>
		/// <br/><b>OnHyperlinkMouseEnter</b> is called by the framework when the mouse cursor is placed over
		/// the hyperlink.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnHyperlinkMouseEnter(C1HyperlinkInfo hyperlinkInfo)
		{
			if (this.mouseOperation == MouseOpEnum.None || this.mouseOperation == MouseOpEnum.Select)
			{
				SetHyperlinkState(hyperlinkInfo, hyperlinkInfo.State | C1HyperlinkStateEnum.Hot);
			}

			if (hyperlinkActivated != null)
			{
				hyperlinkActivated(this, new HyperlinkEventArgs(hyperlinkInfo.Hyperlink));
			}
		}

		/// <summary>
		/// Raises the <see cref="HyperlinkMouseLeave"/> event of the <see cref="FenleVelPane"/>.
		/// </summary>
		/// <param name="hyperlinkInfo">The hyperlink info object connected to the hyperlink.</param>
		/// <remarks>
		/// <br/><b>OnHyperlinkMouseLeave</b> is called by the framework when mouse leaves the area of the
		/// hyperlink.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnHyperlinkMouseLeave(C1HyperlinkInfo hyperlinkInfo)
		{
			SetHyperlinkState(hyperlinkInfo, hyperlinkInfo.State & ~(C1HyperlinkStateEnum.Hot | C1HyperlinkStateEnum.Pressed));

			if (hyperlinkClick != null)
			{
				hyperlinkClick(this, new HyperlinkEventArgs(hyperlinkInfo.Hyperlink));
			}
		}

		/// <summary>
		/// Raises the <see cref="HyperlinkJump"/> event of the <see cref="FenleVelPane"/>.
		/// </summary>
		/// <param name="hyperlinkInfo">The hyperlink info object connected to the hyperlink.</param>
		/// <remarks>
		/// <b>OnHyperlinkJump</b> is called by the framework when the hyperlink was clicked.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnHyperlinkJump(C1HyperlinkInfo hyperlinkInfo)
		{
			if (hyperlinkJump != null)
			{
				HyperlinkJumpEventArgs e = new HyperlinkJumpEventArgs(hyperlinkInfo.Hyperlink);

				hyperlinkJump(this, e);

				if (e.Cancel)
				{
					return;
				}
			}

			FollowHyperlink(hyperlinkInfo);
		}

		/// <summary>
		/// Raises the <see cref="HyperlinkMouseDown"/> event of the <see cref="FenleVelPane"/>.
		/// </summary>
		/// <param name="e">A MouseEventArgs object.</param>
		/// <param name="hyperlinkInfo">The hyperlink info object connected to the hyperlink.</param>
		/// <remarks>
		/// <b>OnHyperlinkMouseDown</b> is called by the framework when the mouse button is depressed over the
		/// hyperlink.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnHyperlinkMouseDown(MouseEventArgs e, C1HyperlinkInfo hyperlinkInfo)
		{
			if (this.mouseOperation == MouseOpEnum.None || this.mouseOperation == MouseOpEnum.Select)
			{
				SetHyperlinkState(hyperlinkInfo, hyperlinkInfo.State | C1HyperlinkStateEnum.Pressed);
			}

			if (hyperlinkMouseDown != null)
			{
				hyperlinkMouseDown(this, new HyperlinkMouseEventArgs(e, hyperlinkInfo.Hyperlink));
			}
		}

		/// <summary>
		/// Raises the <see cref="HyperlinkMouseUp"/> event of the <see cref="FenleVelPane"/>.
		/// </summary>
		/// <param name="e">A MouseEventArgs object.</param>
		/// <param name="hyperlinkInfo">The hyperlink info object connected to the hyperlink.</param>
		/// <remarks>
		/// <b>OnHyperlinkMouseUp</b> is called by the framework when the mouse pointer is released over the
		/// hyperlink.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnHyperlinkMouseUp(MouseEventArgs e, C1HyperlinkInfo hyperlinkInfo)
		{
			if (hyperlinkMouseUp != null)
			{
				hyperlinkMouseUp(this, new HyperlinkMouseEventArgs(e, hyperlinkInfo.Hyperlink));
			}
		}

		/// <summary>
		/// Raises the <see cref="HyperlinkMouseMove"/> event of the <see cref="FenleVelPane"/>.
		/// </summary>
		/// <param name="e">A MouseEventArgs object.</param>
		/// <param name="hyperlinkInfo">The hyperlink info object connected to the hyperlink.</param>
		/// <remarks>
		/// <b>OnHyperlinkMouseMove</b> is called by the framework when the mouse pointer moves over the
		/// hyperlink.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnHyperlinkMouseMove(MouseEventArgs e, C1HyperlinkInfo hyperlinkInfo)
		{
			if (hyperlinkMouseMove != null)
			{
				hyperlinkMouseMove(this, new HyperlinkMouseEventArgs(e, hyperlinkInfo.Hyperlink));
			}
		}

		internal bool NavigateToAnchor(string anchorName, bool replaceCurrentEntry)
		{
			C1AnchorInfo anchor = inputHandler.FindAnchor(anchorName);

			if (anchor == null)
			{
				return false;
			}

			Point clientPoint;

			if (!DocumentToClient(anchor.PageIndex, anchor.Point.ToPointF(), out clientPoint))
			{
				return false;
			}

			if (replaceCurrentEntry && CurrentHistoryEntry != null)
			{
				LockHistory();

				MakeClientVisible(clientPoint);

				UnlockHistory(HistorySavedActionsEnum.None, null);

				CurrentHistoryEntry.ViewState = ViewState.CreateFromPreviewPane(this);
			}
			else
			{
				LockHistory();

				MakeClientVisible(clientPoint);

				UnlockHistory(HistorySavedActionsEnum.HyperlinkJump, string.Format(Strings.History.HyperlinkJump, anchorName));
			}

			return true;
		}

		internal void ExecuteLinkTarget(C1LinkTarget linkTarget, C1Hyperlink hyperlink)
		{
			if (linkTarget is C1LinkTargetExternalAnchor)
			{
				string fileName = ((C1LinkTargetExternalAnchor)linkTarget).DocumentFileName;
				string anchorName = ((C1LinkTargetExternalAnchor)linkTarget).AnchorName;

				if (fileName.Length == 0)
				{
					return;
				}

				C1PrintDocument doc = null;
				try
				{
					doc = LoadPrintDocument(fileName);

					doc.Load(fileName);
				}
				catch
				{
					doc = null;
				}

				if (doc != null)
				{
					Document = doc;
					NavigateToAnchor(anchorName, true);
				}
			}
			else if (linkTarget is C1LinkTargetAnchor)
			{
				GotoAnchor(((C1LinkTargetAnchor)linkTarget).AnchorName);
			}
			else if (linkTarget is C1LinkTargetFile)
			{
				C1LinkTargetFile c1LinkTargetFile = (C1LinkTargetFile)linkTarget;

				C1.Util.Win.Win32.ShellExecute(IntPtr.Zero, c1LinkTargetFile.Command, c1LinkTargetFile.FileName, c1LinkTargetFile.Parameters, c1LinkTargetFile.Directory, 10);
			}
			else if (linkTarget is C1LinkTargetUser)
			{
				OnUserHyperlinkJump(hyperlink);
			}
			else if (linkTarget is C1LinkTargetPage)
			{
				C1LinkTargetPage pageTarget = (C1LinkTargetPage)linkTarget;

				switch (pageTarget.PageJumpType)
				{
				case PageJumpTypeEnum.FirstPage:
					StartPageIdx = 0;
					break;
				case PageJumpTypeEnum.LastPage:
					StartPageIdx = Pages.Count - 1;
					break;
				case PageJumpTypeEnum.PreviousPage:
					StartPageIdx -= 1;
					break;
				case PageJumpTypeEnum.NextPage:
					StartPageIdx += 1;
					break;
				case PageJumpTypeEnum.SetPageNumber:
					StartPageIdx = pageTarget.PageNo - 1;
					break;
				case PageJumpTypeEnum.ChangePageRelatively:
					StartPageIdx += pageTarget.PageNo;
					break;
				}
			}
			else if (linkTarget is C1LinkTargetDocumentLocation)
			{
				C1LinkTargetDocumentLocation c1LinkTargetDocumentLocation = (C1LinkTargetDocumentLocation)linkTarget;

				GotoDocumentLocation(c1LinkTargetDocumentLocation.DocumentLocation, hyperlink == null ? string.Empty : hyperlink.StatusText);
			}
		}

		/// <summary>
		/// Returns a C1HyperlinkInfo object for hyperlink located at specified pixel location in the
		/// FenleVel client area, or <b>null</b> if there is no hyperlink at the specified point.
		/// </summary>
		/// <param name="ptClient">A Point structure specifying client area location to test.</param>
		/// <returns>A C1HyperlinkInfo object, or <b>null</b> if there is no hyperlink in the specified location.</returns>
		public C1HyperlinkInfo FindHyperlink(Point ptClient)
		{
			PointF documentPoint;
			int num;

			if (!ClientToDocument(ptClient, out num, out documentPoint))
			{
				return null;
			}

			PreviewPageBase page = Pages[num];

			if (page.Hyperlinks == null)
			{
				page.Hyperlinks = inputHandler.GetPageHyperlinks(num);
			}

			if (page.Hyperlinks != null)
			{
				return page.Hyperlinks.FindHyperlink(num, (PointD)documentPoint);
			}

			return null;
		}

		/// <summary>
		/// Sets current page and scroll position (all position/page changing methods finally use this
		/// method).
		/// </summary>
		/// <param name="documentLocation">The document location to go to.</param>
		/// <remarks>
		/// Method uses provider to convert document location to page and point - doesn't work with
		/// OutputPageRangeProvider.
		/// </remarks>
		public void GotoDocumentLocation(IDocumentLocation documentLocation)
		{
			GotoDocumentLocation(documentLocation, null);
		}

		/// <summary>
		/// Sets current page and scroll position (all position/page changing methods finally use this method).
		/// </summary>
		/// <param name="documentLocation">The document location to go to.</param>
		/// <param name="historyItemCaption">The history item caption. If no caption is specified, historySavedActions parameters is ignored.</param>
		/// <remarks>
		/// Method uses provider to convert document location to page and point - doesn't work with
		/// OutputPageRangeProvider.
		/// </remarks>
		public void GotoDocumentLocation(IDocumentLocation documentLocation, string historyItemCaption)
		{
			int pageIndex;
			RectangleF documentBounds;

			if (!inputHandler.ConvertLocation(documentLocation, out pageIndex, out documentBounds))
			{
				return;
			}

			Rectangle clientBounds;

			if (DocumentToClient(pageIndex, documentBounds, out clientBounds))
			{
				if (string.IsNullOrEmpty(historyItemCaption))
				{
					historyItemCaption = string.Format(C1.FenleVel.Localization.Strings.DocumentLocation.Page, documentLocation.PageNo);
				}

				LockHistory();

				MakeClientVisible(clientBounds);

				UnlockHistory(HistorySavedActionsEnum.HyperlinkJump, string.Format(Strings.History.HyperlinkJump, historyItemCaption));
			}
		}

		/// <summary>
		/// Sets current page and scroll position to show the anchor with the specified name.
		/// </summary>
		/// <param name="anchorName">The document anchor name.</param>
		/// <returns><b>True</b> if the anchor with specified name was found, otherwise <b>false</b>.</returns>
		public bool GotoAnchor(string anchorName)
		{
			return NavigateToAnchor(anchorName, false);
		}

		/// <summary>
		/// Raised when the mouse leaves the area occupied by a hyperlink.
		/// </summary>
		/// <remarks>
		/// Add a handler to this event to provide user code that will be called when the mouse cursor
		/// leaves a hyperlink.
		/// </remarks>
		public event HyperlinkEventHandler HyperlinkMouseLeave
		{
			add { hyperlinkClick += value; }
			remove { hyperlinkClick -= value; }
		}

		/// <summary>
		/// Raised when the mouse enters the area occupied by a hyperlink.
		/// </summary>
		/// <remarks>
		/// Add a handler to this event to provide user code that will be called when the mouse cursor
		/// enters a hyperlink, for example to provide a custom presentation for the link.
		/// </remarks>
		public event HyperlinkEventHandler HyperlinkMouseEnter
		{
			add { hyperlinkActivated += value; }
			remove { hyperlinkActivated -= value; }
		}

		/// <summary>
		/// Raised when the hyperlink is about to be activated.
		/// </summary>
		/// <remarks>
		/// Add a handler to this event to provide user code that will be called when a hyperlink is
		/// about to jump (for example, to cancel the jump and provide a custom action instead).
		/// </remarks>
		public event HyperlinkJumpEventHandler HyperlinkJump
		{
			add { hyperlinkJump += value; }
			remove { hyperlinkJump -= value; }
		}

		/// <summary>
		/// Raised when the mouse button is depressed over a hyperlink.
		/// </summary>
		/// <remarks>
		/// Add a handler to this event to provide user code that will be called when the mouse button is
		/// depressed over a hyperlink.
		/// </remarks>
		public event HyperlinkMouseEventHandler HyperlinkMouseDown
		{
			add { hyperlinkMouseDown += value; }
			remove { hyperlinkMouseDown -= value; }
		}

		/// <summary>
		/// Raised when the mouse button is released over a hyperlink.
		/// </summary>
		/// <remarks>
		/// Add a handler to this event to provide user code that will be called when the mouse button is
		/// released over a hyperlink.
		/// </remarks>
		public event HyperlinkMouseEventHandler HyperlinkMouseUp
		{
			add { hyperlinkMouseUp += value; }
			remove { hyperlinkMouseUp -= value; }
		}

		/// <summary>
		/// Raised when the mouse pointer moves over a hyperlink.
		/// </summary>
		/// <remarks>
		/// Add a handler to this event to provide user code that will be called when the mouse cursor
		/// moves over a hyperlink.
		/// </remarks>
		public event HyperlinkMouseEventHandler HyperlinkMouseMove
		{
			add { hyperlinkMouseMove += value; }
			remove { hyperlinkMouseMove -= value; }
		}

		/// <summary>
		/// Raised when a hyperlink of user type is clicked.
		/// </summary>
		/// <remarks>
		/// Add a handler to this event to provide user code that will be called when a hyperlink
		/// pointing to a user-defined target is clicked.
		/// </remarks>
		public event HyperlinkEventHandler UserHyperlinkJump
		{
			add { hyperlinkEnter += value; }
			remove { hyperlinkEnter -= value; }
		}
		#endregion

		#region Key handling

		/// <summary>
		/// Gets the KeyMapStack object that determines how keys are handled by the FenleVelPane.
		/// </summary>
		/// <value>A KeyMapStack object that contains the stack of keymaps currently in use.</value>
		[Browsable(false)]
		public KeyMapStack KeyMapStack
		{
			get { return this.keyMapStack; }
		}

		private void UpdateKeyMapStack()
		{
			if (HandleKeyboard)
			{
                if (this.keyMapStack == null)
                {
                    this.keyMapStack = new KeyMapStack();
                }
                else
                {
                    this.keyMapStack.Clear();
                }

				this.keyMapStack.Push(CreateKeyMap());
			}
			else
			{
                if (this.keyMapStack != null)
				{
                    this.keyMapStack = null;
                }
			}
		}
		#endregion

		#endregion
	}
}
