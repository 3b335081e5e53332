/*
 * Keeps a cache of drop-down views, one per combo box item, built from the items and settings of a
 * ComboBoxControl. EnumerateViews compares the current items and settings with those of the
 * previous pass and discards the whole cache when they differ. It then reuses, replaces or appends
 * a view at each index. The item-to-view dictionary lets GetView and GetElement find the view
 * built for a given item. The map owns the views and disposes them when they are replaced, cleared
 * or when the map is disposed.
 */
using C1.Win.Input;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Framework = C1.Framework;

class ItemElementMap : IDisposable
{
    private readonly ComboBoxControl _skin;
    private readonly List<DropDownListItem> _views = new List<DropDownListItem>();
    private readonly Dictionary<ComboBoxItem, DropDownListItem> _model2View = new Dictionary<ComboBoxItem, DropDownListItem>();
    
    /// <summary>
    /// Settings recorded on the last enumeration; IsChanged compares them with the control's
    /// current values.
    /// </summary>
    private ComboBoxItemMode _itemMode;
    private bool _showItemSeparator;
    private int _itemHeight;
    private bool _isDisposed;


    public ItemElementMap(ComboBoxControl skin)
    {
        _skin = skin;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (_isDisposed)
        {
            return;
        }

        if (disposing)
        {
            ClearViews();
        }

        _isDisposed = true;
    }

    public IEnumerable<DropDownListItem> EnumerateViews()
    {
        var items = _skin.GetItems();

        // IsChanged returns false when the cache can't be kept, so a false result disposes every
        // view. Being an iterator, this runs at the first MoveNext, not at the call.
        bool isChanged = !IsChanged(items);
        if (isChanged)
        {
            ClearViews();
        }

        // Recorded after the check so the next pass compares against the settings used for this
        // one.
        _showItemSeparator = _skin.ShowItemSeparator;
        _itemMode = _skin.ItemMode;
        _itemHeight = _skin.ItemHeight;

        for (var i = 0; i < items.Count; i++)
        {
            ComboBoxItem item = items[i];
            DropDownListItem view;
            // The view at this index is reused only when it was built for this same item;
            // otherwise a view is built for the current mode.
            if ((_views.Count <= i) || (_views[i].GetItem() != item))
            {
                switch (_itemMode)
                {
                    case ComboBoxItemMode.HtmlPattern:
                    case ComboBoxItemMode.Html:
                        var images = ReadImages(item.ImageList);
                        view = new ComboBoxItemElement(item, _skin, images, _skin.ShowItemSeparator);
                        break;
                    default:
                        view = new ComboBoxItemElement2(item, _skin, _skin.Styles.Item);
                        break;
                }

                if (_views.Count <= i)
                {
                    _views.Add(view);
                }
                else
                {
                    // The list owns its views, so the replaced one is disposed here.
                    _views[i].Dispose();
                    _views[i] = view;
                }
                _model2View[item] = view;
            }
            else
            {
                DropDownListItem existingView = _views[i];
                existingView.Refresh();
                view = existingView;
            }

            yield return view;
        }
    }

    public IEnumerable<ComboBoxItem> GetItems()
    {
        return _model2View.Keys;
    }

    public Framework.Element GetElement(ComboBoxItem item)
    {
        return GetView(item)?.AsElement();
    }

    public DropDownListItem GetView(ComboBoxItem item)
    {
        if (_model2View.ContainsKey(item) == false)
        {
            return null;
        }
        return _model2View[item];
    }
    
    private bool IsChanged(List<ComboBoxItem> items)
    {
        // In Html and HtmlPattern modes the cache is dropped whenever ItemsImageList holds any
        // image or the separator setting changed. In every mode it is kept only when the item
        // count, item height and mode match the last pass.
        bool isChanged = (_skin.ItemMode == ComboBoxItemMode.HtmlPattern || _skin.ItemMode == ComboBoxItemMode.Html);
        
        if (isChanged)
        {
            Dictionary<string, Image> images = ReadImages(_skin.ItemsImageList);
            if (isChanged && images != null && images.Count > 0)
            {
                return false;
            }
            if (_showItemSeparator != _skin.ShowItemSeparator)
            {
                return false;
            }
        }

        return (items.Count == _model2View.Count) &&
               (_itemHeight == _skin.ItemHeight) &&
               (_itemMode == _skin.ItemMode);
    }

    public void ClearViews()
    {
        _views.ForEach(view => view.Dispose());
        _views.Clear();
        _model2View.Clear();
    }

    private Dictionary<string, Image> ReadImages(ImageList imageList)
    {
        Dictionary<string, Image> images = null;
        if ((imageList != null) && (imageList.Images.Count > 0))
        {
            images = new Dictionary<string, Image>();
            for (int i = 0; i < imageList.Images.Count; i++)
            {
                string key = imageList.Images.Keys[i];
                // An image with no key is stored under its index, so an unnamed image at index 2
                // gets the key "2". A null or empty list yields null.
                images[string.IsNullOrEmpty(key) ? i.ToString() : key] = imageList.Images[i];
            }
        }
        return images;
    }
}
