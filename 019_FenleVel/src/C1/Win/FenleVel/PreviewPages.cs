using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using C1.FenleVel;

namespace C1.Win.FenleVel
{
	#region PreviewPageBase

	/// <summary>
	/// Abstract base class the defines API for different sources of preview 
	/// pages. 
	/// </summary>
    public abstract class PreviewPageBase
	{
		private MetafileCache _imageMetaFile;
		private C1HyperlinkInfoCollection _hyperlinks;

		internal C1HyperlinkInfoCollection Hyperlinks
		{
			get { return _hyperlinks; }
			set { _hyperlinks = value; }
		}

        /// <summary>
		/// Abstract method that returns the page preview image
		/// </summary>
		/// <param name="renderInputControls">When true, the input controls are rendered, when false - the page is rendered as is</param>
		public abstract Image GetImage(bool renderInputControls);

        /// <summary>
        /// Causes the page image to be redrawn on next request.
        /// </summary>
        public virtual void RefreshImage() { }

        internal virtual Image CloneImage()
		{
			// Clones the image with input controls rendered, so the copy matches what the user
			// sees.
			Image image = GetImage(true);
			// The clone belongs to the caller, and a page without an image gives null.
			if (image != null)
				return image.Clone() as Image;
			return null;
		}

		/// <summary>
		/// The scaled metafile is created only on first use and is reused while the source
		/// metafile and the resolution stay the same.
		/// </summary>
		internal ScaledMetafile GetScaledMetafile(float resolutionX, float resolutionY)
		{
			if (_imageMetaFile == null)
				_imageMetaFile = new MetafileCache();
			// Sources whose image is not a Metafile give null here, because GetOrCreate returns
			// null for a null metafile.
			return _imageMetaFile.GetOrCreate(GetImage(false) as Metafile, resolutionX, resolutionY);
		}

		#region ** class MetafileCache

		private class MetafileCache
		{
			private ScaledMetafile _scaledMetafile;
			private Metafile _metafile;
			private float _resolutionX;
			private float _resolutionY;

			public ScaledMetafile GetOrCreate(Metafile metafile, float resolutionX, float resolutionY)
			{
				if (metafile == null)
					return null;
				// A new ScaledMetafile is built only when the source metafile or the X or Y
				// resolution differs from the cached one.
				if (_scaledMetafile == null || _metafile != metafile || _resolutionX != resolutionX || _resolutionY != resolutionY)
				{
					_metafile = metafile;
					_resolutionX = resolutionX;
					_resolutionY = resolutionY;
					_scaledMetafile = new ScaledMetafile(metafile, _resolutionX, _resolutionY);
				}
				return _scaledMetafile;
			}
		}

		#endregion
	}

	#endregion

	#region PreviewPageDocBase

	/// <summary>
	/// Encapsulates access to preview pages will caching rendered images.
	/// </summary>
    public class PreviewPageDocBase : PreviewPageBase
	{
		private IC1Document _doc;
        private SmoothingMode _smoothingMode = SmoothingMode.HighQuality;
        private int _pageIdx = -1;

		public PreviewPageDocBase(IC1Document doc, int pageIdx, SmoothingMode smoothingMode)
		{
		    _doc = doc;
            _pageIdx = pageIdx;
            _smoothingMode = smoothingMode;
		}

		/// <summary>
		/// The finalizer frees this page's slot in the shared static cache so that a collected page
		/// does not hold a slot.
		/// </summary>
		~PreviewPageDocBase()
		{
			MetafileCacheManager.Release(this);
		}

		protected virtual Metafile MakeMetafile(bool renderInputControls)
		{
			PageDrawParams drawParams = new PageDrawParams();
			drawParams.EmfType = null;
			drawParams.RenderInputControls = renderInputControls;
            drawParams.SmoothingMode = this._smoothingMode;            
            drawParams.UseGdiToDrawLinesWhenPossible = false;
			drawParams.Whiten = true;
			drawParams.WriteMetafileComments = true;
			return _doc.PageAsMetafile(PageIdx, drawParams);
		}

		#region ** Private stuff

		long _lastID;

		private long Id
		{
			get { return _lastID; }
			set { _lastID = value; }
		}

		#region ** class MetafileCacheManager

		/// <summary>
		/// This is a static, process-wide cache of up to 128 rendered metafiles shared by all
		/// document pages. A page finds its entry through its Id, where 0 means "not cached".
		/// </summary>
		private class MetafileCacheManager
		{
			public const long NoKey = 0;
			private const int cCacheSize = 128;

			/// <summary>
			/// _emptyItems must always equal the number of null slots. Allocation trusts this count
			/// before it scans for a free slot.
			/// </summary>
			private static CacheEntry[] _CachePages = new CacheEntry[cCacheSize];
			private static int _emptyItems = cCacheSize;

			// id is 0 for cache miss	
			private static int IndexInCache(PreviewPageDocBase page)
			{
				// Page Id 0 means the page was never cached or was released, so the scan is
				// skipped.
				if (page.Id == NoKey)
					return -1;
				for (int i = 0; i < _CachePages.Length; i++)
					if (_CachePages[i] != null && _CachePages[i].Key == page.Id)
						return i;
				return -1;
			}

			static public Image GetCachedImage(PreviewPageDocBase page)
			{
				// All cache access locks on the manager type, because pages from any thread,
				// including the finalizer thread, share the static array.
				lock (typeof(MetafileCacheManager))
				{
					int idx;
					
					// first of all, check if it's in the cache
					idx = IndexInCache(page);
					if (idx != -1)
					{
						_CachePages[idx].Touch();
						return _CachePages[idx].Image;
					}

					// find some room in the cache	
					if (_emptyItems > 0)
					{
						for (int i = 0; i < cCacheSize; i++)
							if (_CachePages[i] == null)
							{
								idx = i;
								break;
							}
						_emptyItems--;
					}
					else
					{
						// use heuristcs to pick a caсhed page to delete:
						// find one with the earliest timestamp
						long lastAccessed = long.MaxValue;
						for (int i = 0; i < cCacheSize; i++)
							if (_CachePages[i].LastUsed < lastAccessed)
							{
								lastAccessed = _CachePages[i].LastUsed;
								idx = i;
							}
						// Resetting the evicted entry does not clear the owning page's Id. That
						// page's Id then matches no key, and it will be cached again on its next
						// request.
						_CachePages[idx].Reset();
					}
					// The CacheEntry constructor assigns the page's new Id and renders the
					// metafile while the lock is held.
					_CachePages[idx] = new CacheEntry(page);
					return _CachePages[idx].Image;
				}
			}

			static public void Release(PreviewPageDocBase page)
			{
				// This check is made without the lock; the lock is taken only when the page has a
				// cache key.
				if (page.Id == NoKey)
					return;
				lock (typeof(MetafileCacheManager)) {
					for (int i = 0; i < cCacheSize; i++)
						if (_CachePages[i] != null && _CachePages[i].Key == page.Id)
						{
							// Clearing the Id marks the page as uncached, so the next GetImage
							// renders it again.
							page.Id = NoKey;
							_CachePages[i].Reset();
							_CachePages[i] = null;
							_emptyItems++;
							return;
						}
				}
			}

			#region ** class CacheEntry

			private class CacheEntry
			{
				/// <summary>
				/// Keys start at 1 and only ever increase, so no entry can ever get the reserved
				/// NoKey value of 0.
				/// </summary>
				static long curId = 1;
				private long _id;
				private long _lastAccessed;
				private Image _image;

				public CacheEntry()
				{
				}
				public CacheEntry(PreviewPageDocBase page)
				{
					_id = curId++;
					page.Id = _id;
					_lastAccessed = DateTime.Now.Ticks;
					// The cached image is always rendered without input controls; GetImage uses
					// the cache only for that case.
					_image = page.MakeMetafile(false);
				}
				public void Touch()
				{
					_lastAccessed = DateTime.Now.Ticks;
				}
				public void Reset()
				{
					_id = MetafileCacheManager.NoKey;
					_lastAccessed = 0;
					_image = null;
				}
				public long Key { get { return _id; } }
				public long LastUsed { get { return _lastAccessed; } }
				public Image Image { get { return _image; } }
			}
			#endregion
		}
		#endregion

		#endregion

        public override Image GetImage(bool renderInputControls)
		{
			// Images without input controls come from the shared cache. Images with controls are
			// rendered fresh on every call and are never cached.
			if (!renderInputControls)
				return MetafileCacheManager.GetCachedImage(this);
			else
				return MakeMetafile(true);
		}

		public override void RefreshImage()
		{
			// Dropping the cache entry is enough to force a redraw, because the next uncached
			// request renders the page again.
			MetafileCacheManager.Release(this);
		}

		public int PageIdx
		{
			get { return _pageIdx; }
		}
	}
	#endregion

	#region PreviewPageC1Doc

	/// <summary>
	/// Provides access to pages of PrintDocument
	/// </summary>
	public class PreviewPageC1Doc : PreviewPageDocBase
	{
		/// <summary>
		/// Initializes a new instance of the PreviewPageC1Doc class.
		/// </summary>
		/// <param name="doc">PrintDocument instance.</param>
		/// <param name="pageIdx">Page index within the document.</param>
		/// <param name="smoothingMode">The <see cref="System.Drawing.Drawing2D.SmoothingMode"/> to apply when rendering images and text.</param>
        public PreviewPageC1Doc(C1PrintDocument doc, int pageIdx, SmoothingMode smoothingMode) : base(doc, pageIdx, smoothingMode)
		{
		}
	}
	#endregion

	#region PreviewPageSimple

	/// <summary>
	/// Implements access to "simple" preview page source based on list of preview page bitmaps.
	/// </summary>
    public class PreviewPageSimple : PreviewPageBase
	{
        private Image _pageImage;

        /// <summary>
		/// Initializes a new instance of the PreviewPageSimple class.
		/// </summary>
		/// <param name="pageImage">The image that corresponds to the page to be shown.</param>
        public PreviewPageSimple(Image pageImage)
		{
            _pageImage = pageImage;
		}

		~PreviewPageSimple()
		{
		}

        public override Image GetImage(bool renderInputControls)
		{
			return _pageImage;
		}
	}
	#endregion

	#region PreviewPageExternal

	/// <summary>
	/// Implements access to preview pages stored in an IList.
	/// </summary>
    public class PreviewPageExternal : PreviewPageBase
	{
		private IList _list;
		private int _index = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="PreviewPageExternal"></see> class.
		/// </summary>
		/// <param name="list">The list that contains the pages.</param>
		/// <param name="idx">The index of a page to be shown.</param>
		public PreviewPageExternal(IList list, int idx)
		{
			_list = list;
			_index = idx;
		}

		~PreviewPageExternal()
		{
		}

        public override Image GetImage(bool renderInputControls)
		{
			// An out-of-range index or a missing list gives null instead of throwing, so Index may
			// safely point past the end of the list.
			if (_list == null || _index < 0 || _index >= _list.Count)
				return null;
			// Items that are not Images also give null.
			return _list[_index] as Image;
		}

		/// <summary>
		/// Gets or sets the index of the page to be shown.
		/// </summary>
		public int Index
		{
			get { return _index; }
			set { _index = value; }
		}
	}
	#endregion

	#region PreviewPages

	/// <summary>
	/// Generic collection of preview pages.
	/// </summary>
    public class PreviewPages : System.Collections.CollectionBase
	{
		#region Private data

		private event PagesChangeEventHandler _pagesChanging;
		private event PagesChangeEventHandler _pagesChanged;
		PagesChangeTypeEnum		_latestChangeType = PagesChangeTypeEnum.Reset;
        #endregion

        /// <summary>
		/// Initializes a new instance of the C1.Win.FenleVel.PreviewPages class.
		/// </summary>
		public PreviewPages()
		{
		}

        #region Public events

		/// <summary>
		/// Occurs before the collection changed.
		/// </summary>
        public event PagesChangeEventHandler PagesChanging
		{
			add { _pagesChanging += value; }
			remove { _pagesChanging -= value; }
		}

		/// <summary>
		/// Occurs after the collection changed.
		/// </summary>
        public event PagesChangeEventHandler PagesChanged
		{
			add { _pagesChanged += value; }
			remove { _pagesChanged -= value; }
		}
		#endregion
        #region Overrides

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnClear()
		{
			if (_pagesChanging != null)
				_pagesChanging(this, new PagesChangeEventArgs(PagesChangeTypeEnum.Reset));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnClearComplete()
		{
			if (_pagesChanged != null)
				_pagesChanged(this, new PagesChangeEventArgs(PagesChangeTypeEnum.Reset));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnInsert(int index, object o)
		{
			if (_pagesChanging != null)
			{
				// OnInsert runs before the item is added, so an append has index == Count here.
				// After the insert, the same append has index == Count - 1.
				if (index == Count)
					_pagesChanging(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageAppended, index));
				else
					_pagesChanging(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageAdded, index));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnInsertComplete(int index, object o)
		{
			if (_pagesChanged != null)
			{
				if (index == Count - 1)
					_pagesChanged(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageAppended, index));
				else
					_pagesChanged(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageAdded, index));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnRemove(int index, object o)
		{
			if (_pagesChanging != null)
				_pagesChanging(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageDeleted, index));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnRemoveComplete(int index, object o)
		{
			if (_pagesChanged != null)
				_pagesChanged(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageDeleted, index));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if (_pagesChanging != null)
				_pagesChanging(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageChanged, index));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			if (_pagesChanged != null)
				_pagesChanged(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageChanged, index));
		}

		/// <summary>
		/// Validation is turned off, so null or non-page objects can be stored; the indexer then
		/// returns null for them.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnValidate(object o)
		{
			// nothing to do!
		}
        #endregion
        #region Indexer

		/// <summary>
		/// Gets or sets the page at the specified index.
		/// </summary>
		public PreviewPageBase this[int index]
		{
			get { return List[index] as PreviewPageBase; }
			set { List[index] = value; }
		}
        #endregion
        #region Other public methods
        /// <summary>
		/// Adds a PreviewPageBase object to the PreviewPages collection.
		/// </summary>
		/// <param name="page">The object to add</param>
		/// <returns>The zero-based index of the object.</returns>
		public int Add(PreviewPageBase page)
		{
			return List.Add(page);
		}

		/// <summary>
		/// Adds a range of PreviewPageBase objects to the PreviewPages collection.
		/// </summary>
		/// <param name="pages">The objects to add.</param>
		public void AddRange(System.Collections.ICollection pages)
		{
			foreach (PreviewPageBase page in pages)
				Add(page);
		}

		/// <summary>
		/// Removes the first occurrence of a specific PreviewPageBase object from the PreviewPages collection.
		/// </summary>
		/// <param name="page">The object to remove.</param>
		public void Remove(PreviewPageBase page)
		{
			List.Remove(page);
		}

		/// <summary>
		/// Removes a range of PreviewPageBase objects from the PreviewPages. This function is more efficient than removing all of the objects one by one.
		/// </summary>
		/// <param name="index">The beginning index to remove.</param>
		/// <param name="count">The count of objects to remove.</param>
		public void RemoveRange(int index, int count)
		{
			// Always removes at the same index, because each removal shifts the later pages down.
			// Each removal raises its own pair of events.
			while (count-- > 0)
				RemoveAt(index);
		}

		/// <summary>
		/// Inserts a PreviewPageBase object into the PreviewPages collection at a specified position.
		/// </summary>
		/// <param name="index">The zero-based index where the object should be inserted.</param>
		/// <param name="page">The object to insert.</param>
		public void Insert(int index, PreviewPageBase page)
		{
			List.Insert(index, page);
		}

		/// <summary>
		/// Inserts a collection of PreviewPageBase objects into the PreviewPages collection at a specified position.
		/// </summary>
		/// <param name="index">The zero-based index where objects should be inserted.</param>
		/// <param name="pages">The objects to insert.</param>
		public void InsertRange(int index, System.Collections.ICollection pages)
		{
			foreach (PreviewPageBase page in pages)
                Insert(index++, page);
		}

		/// <summary>
		/// Gets the index of the first occurance of the specified PreviewPageBase object.
		/// </summary>
		/// <param name="page">The object to find.</param>
		public int IndexOf(PreviewPageBase page)
		{
			return InnerList.IndexOf(page);
		}

		/// <summary>
		/// Indicates whether the list is empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return (Count == 0); }
		}
        /// <summary>
        /// Clones the preview page images.
        /// </summary>
        public Image[] ClonePageImages()
        {
            Image[] pageImages = new Image[Count];

            // Each image comes from CloneImage, so the caller owns every entry; entries are null
            // for pages that have no image.
            for (int i = 0; i < Count; i++)
                pageImages[i] = this[i].CloneImage();

            return pageImages;
        }
        #endregion
        #region Internal API - event generation

		/// <summary>
		/// Only raises the Changing event and records the change type; FireChangedAndReset must
		/// follow to raise the matching Changed event.
		/// </summary>
		internal void SetChangeType(bool addOnEndOfDoc)
		{
			_latestChangeType = addOnEndOfDoc ? PagesChangeTypeEnum.PageAppended : PagesChangeTypeEnum.Reset;
			if (_pagesChanging != null)
				if (_latestChangeType == PagesChangeTypeEnum.PageAppended)
					_pagesChanging(this, new PagesChangeEventArgs(_latestChangeType, Count - 1));
				else
					_pagesChanging(this, new PagesChangeEventArgs(_latestChangeType));
		}

		internal void ClearChangeType()
		{
			SetChangeType(false);
		}

		internal void FireChangedAndReset()
		{
			if (_pagesChanged != null)
			{
				PagesChangeEventArgs args = (_latestChangeType == PagesChangeTypeEnum.PageAppended)
					? new PagesChangeEventArgs(_latestChangeType, Count - 1)
					: new PagesChangeEventArgs(_latestChangeType);
				_pagesChanged(this, args);
			}
			// The change type always goes back to Reset after firing, so a Changed without a new
			// SetChangeType reports a Reset.
			_latestChangeType = PagesChangeTypeEnum.Reset;
		}

		internal void RaisePageChanging(int pageIdx)
		{
			if (_pagesChanging != null)
			{
				_pagesChanging(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageChanged, pageIdx));
			}
		}

		internal void RaisePageChanged(int pageIdx)
		{
			if (_pagesChanged != null)
			{
				_pagesChanged(this, new PagesChangeEventArgs(PagesChangeTypeEnum.PageChanged, pageIdx));
			}
		}

		internal void RaiseResetChanging()
		{
			if (_pagesChanging != null)
			{
				_pagesChanging(this, new PagesChangeEventArgs(PagesChangeTypeEnum.Reset));
			}
		}

		internal void RaiseResetChanged()
		{
			if (_pagesChanged != null)
			{
				_pagesChanged(this, new PagesChangeEventArgs(PagesChangeTypeEnum.Reset));
			}
		}
		#endregion
	}
	#endregion
}
