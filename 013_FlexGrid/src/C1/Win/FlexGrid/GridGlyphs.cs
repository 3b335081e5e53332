/*
 * Resolves the C1Icon to draw for each GlyphEnum and caches IconRenderer objects that paint it in
 * a given cell style. GetGlyph checks three sources in order: icons set on this instance through
 * the indexer, then the static _globalGlyphs table, then a static cache filled lazily from
 * template properties found by reflection. GetIconImage and GetIconSize go through GetRenderer,
 * which keeps one renderer per (IconsStyle, GlyphEnum) pair and per style-derived Point, colored
 * from that CellStyle. A style-change event refreshes matching renderers, reading DpiScalable
 * pushes a new control DPI to every cached renderer, and Dispose unsubscribes and disposes them
 * all.
 */
using C1.Framework;
using C1.Win.FlexGrid.Util.Common;
using C1.Win.FlexGrid.Util.Styles;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace C1.Win.FlexGrid
{
    /// <summary>
    /// Unified manager for all icons in C1FlexGrid.
    /// </summary>
    public class GridGlyphs : IDisposable
    {
        /// <summary>
        /// Used whenever no control can be reached through _grid.p_c, and as the starting value of
        /// dpi.
        /// </summary>
        const int DefaultDpi = 96; // An approximation to a standard DPI.

        /// <summary>
        /// Held while the static glyph tables are created or filled, and while ClearCaches resets
        /// them.
        /// </summary>
        object lockObject = new object();
        GridChangeNotifier _grid;

        #region Global Icon Storage
        /// <summary>
        /// Static, so it is shared by every GridGlyphs instance. Keys are the glyph's enum name, a
        /// dot, then the style's enum name. It stays null until EnsureGlobalGlyphsInited runs with
        /// a reachable control, and ClearCaches sets it back to null.
        /// </summary>
        static Hashtable _globalGlyphs;
        #endregion

        #region Local Icon Storage
        /// <summary>
        /// Per-instance custom icons keyed by GlyphEnum alone, so one entry serves every
        /// IconsStyle. It is created only when the first non-null icon is set.
        /// </summary>
        Hashtable _grGlyphs;
        #endregion

        bool _disposed;
        /// <summary>
        /// Last DPI seen by DpiScalable; every cached renderer is kept at this value.
        /// </summary>
        int dpi = DefaultDpi;

        // Cached glyphs for each styles, keeping glyath on location based on cell style.
        private Dictionary<System.Tuple<IconsStyle, GlyphEnum>, Dictionary<Point, IconRenderer>> renderersPool = new Dictionary<Tuple<IconsStyle, GlyphEnum>, Dictionary<Point, IconRenderer>>();

        /// <summary>
        /// Without a grid this object resolves nothing: GetGlyph returns null and SetCustomIcon
        /// does nothing. The handler subscribed here is removed again in Dispose.
        /// </summary>
        internal GridGlyphs(GridChangeNotifier grid)
        {
            _grid = grid;

            var styleContext = _grid?.m?.c;
            if (styleContext != null)
            {
                styleContext.e_a += new StyleChangedHandler(Context_StyleChanged);
            }
        }

        /// <summary>
        /// Retrieve or set glyphs in particular style.
        /// </summary>
        /// <param name="iconsStyle">for predefined IconsStyle.Default and IconsStyle.Office365 return predefined icons.<br/>for the otherIconsStyle return null or icon specified using ("." + glyph.ToString()).</param>
        public C1Icon this[GlyphEnum glyph, IconsStyle iconsStyle = IconsStyle.Default]
        {
            get
            {
                return GetGlyph(glyph, iconsStyle);
            }

            set
            {
                // Assigning null removes this instance's custom icon for the glyph, so built-in
                // icons apply again.
                SetCustomIcon(glyph, value, iconsStyle);
            }
        }

        /// <summary>
        /// Gets default icon corresponding to the GridGlyph is it exists in the Default icons collection.
        /// </summary>
        /// <param name="glyph">A GridGlyph instance whose icon corresponding to the GridGlyph's icon shall be fetched.</param>
        /// <param name="iconsStyle">for predefined IconsStyle.Default and IconsStyle.Office365 return predefined icons.<br/>for the otherIconsStyle return null or icon specified using ("." + glyph.ToString()).</param>
        C1Icon GetGlyph(GlyphEnum glyph, IconsStyle iconsStyle = IconsStyle.Default)
        {
            // Built-in icons also depend on a grid being present, not only custom ones.
            if (_grid == null)
            {
                return null;
            }

            // A custom icon wins over both built-in sources, whatever iconsStyle is asked for.
            C1Icon icon = FindCustomIcon(glyph);
            if (icon != null)
            {
                return icon;
            }

            icon = GetGlId(glyph, iconsStyle) as C1Icon;
            if (icon != null)
            {
                return icon;
            }

            // Last resort: the template-backed cache, which can also return null when no template
            // property exists for this glyph.
            return GetGlobalDefaultGlyph(glyph, iconsStyle);
        }

        /// <summary>
        /// Gets local icon corresponding to the GridGlyph is it exists in the local icons collection.
        /// </summary>
        /// <param name="glyph">A GridGlyph instance whose icon corresponding to the GridGlyph's icon shall be fetched.</param>
        internal C1Icon FindCustomIcon(GlyphEnum glyph)
        {
            if (_grGlyphs == null)
            {
                return null;
            }

            if (!_grGlyphs.Contains(glyph))
            {
                return null;
            }

            return _grGlyphs[glyph] as C1Icon;
        }

        C1Icon GetGlId(GlyphEnum glyph, IconsStyle iconsStyle = IconsStyle.Default)
        {
            EnsureGlobalGlyphsInited();

            var glyphs = _globalGlyphs;
            if (glyphs == null)
            {
                return null;
            }

            // If a value is not a defined enum member, Enum.GetName returns null and the
            // concatenation treats it as empty, so only the dot remains on that side.
            string fullName = Enum.GetName(typeof(GlyphEnum), glyph) + "." + Enum.GetName(typeof(IconsStyle), iconsStyle);
            if (!glyphs.Contains(fullName))
            {
                return null;
            }

            return glyphs[fullName] as C1Icon;
        }

        void EnsureGlobalGlyphsInited()
        {
            // With no control the table stays null, so GetGlId returns null and GetGlyph falls
            // through to the template cache.
            if (_grid?.p_c == null) return;
            // Unlocked check first. The repeated check inside the lock stops a second caller from
            // replacing a table that another caller just created.
            if (_globalGlyphs != null) return;

            lock (lockObject)
            {
                if (_globalGlyphs != null) return;

                _globalGlyphs = new Hashtable();

                if (!Application.RenderWithVisualStyles)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Static template-built icons, shared by all instances and keyed as a style prefix plus
        /// the glyph name. Null values are stored too.
        /// </summary>
        static Hashtable g_styleGlyphs = new Hashtable();

        C1Icon GetGlobalDefaultGlyph(GlyphEnum glyph, IconsStyle iconsStyle = IconsStyle.Default)
        {
            C1Icon img = null;

            // Styles other than Default and Office365 get no prefix, so their key is the bare
            // glyph name. Office365 plus a glyph gives "Office365." followed by that glyph's name.
            var postfix = "";
            switch (iconsStyle)
            {
                case IconsStyle.Default:
                    postfix = "Default.";
                    break;
                case IconsStyle.Office365:
                    postfix = "Office365.";
                    break;
            }
            var skey = $"{postfix}{glyph.ToString()}";

            // Lock-free fast path for icons already built.
            if (g_styleGlyphs != null && g_styleGlyphs.Contains(skey))
            {
                img = g_styleGlyphs[skey] as C1Icon;
                if (img != null)
                {
                    return img;
                }
            }

            // Checked again under the lock, because another caller may have built the icon between
            // the two checks.
            lock (lockObject)
            {
                if (g_styleGlyphs != null)
                {
                    if (g_styleGlyphs.Contains(skey))
                    {
                        img = g_styleGlyphs[skey] as C1Icon;
                        if (img != null)
                        {
                            return img;
                        }
                    }
                    // A cached null also reaches this point, because img is null. A glyph without
                    // a template is therefore looked up by reflection on every call.
                    C1IconTemplate template = GetGlobalGlyphTemplate(glyph, iconsStyle);
                    if (template != null)
                    {
                        img = template.CreateIcon();
                    }
                    // Written even when img is null, so Contains is true afterwards while the
                    // stored value stays null.
                    g_styleGlyphs[skey] = img;
                }
            }

            return img;
        }

        #region Indexer
        /// <summary>
        /// Set grid glyphs as user defined. No effect if null grid assigned.
        /// </summary>
        /// <param name="icon">icon or null if need to remove saved glyph</param>
        internal void SetCustomIcon(GlyphEnum glyph, C1Icon icon, IconsStyle iconsStyle = IconsStyle.Default)
        {
            // Custom icons are keyed by glyph only, so setting one applies to every style. The
            // renderers cached for this glyph are purged for every style.
            if (_grid == null)
            {
                return;
            }

            // The table is never created just to remove something from it.
            if (_grGlyphs == null && icon != null)
            {
                _grGlyphs = new Hashtable();
            }

            var glyphs = _grGlyphs;
            if (icon != null)
            {
                // Overwrites any earlier custom icon for the glyph.
                glyphs[glyph] = icon;
            }
            else if (glyphs != null && glyphs.Contains(glyph))
            {
                glyphs.Remove(glyph);
            }

            foreach (IconsStyle style in Enum.GetValues(typeof(IconsStyle)))
            {
                PurgeRendererCache(Tuple.Create(style, glyph));
            }

            // Reports GridChanged to the grid after the purge, so later rendering asks GetRenderer
            // again and builds renderers from the new icon.
            _grid?.m_bm(GridChangedTypeEnum.GridChanged);
        }

        /// <summary>
        /// Clears global glyph collections and cached renderers.
        /// </summary>
        internal void ClearCaches()
        {
            lock (lockObject)
            {
                // The next EnsureGlobalGlyphsInited with a reachable control creates the table
                // again.
                _globalGlyphs = null;
                // Static, so every GridGlyphs instance loses its template-built icons. They are
                // rebuilt one at a time on demand.
                g_styleGlyphs?.Clear();
                // Only this instance's renderers are disposed. Other instances keep theirs.
                ClearRendererCache();
            }
        }
        #endregion

        #region IDisposable Support

        /// <summary>
        /// Disposes GridGlyph instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs the task associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing.
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                var styleContext = _grid?.m?.c;
                if (styleContext != null)
                {
                    // Delegate equality compares target and method, so this new delegate removes
                    // the one added in the constructor.
                    styleContext.e_a -= new StyleChangedHandler(Context_StyleChanged);
                }

                ClearRendererCache();

                // From here on GetGlyph returns null, and GetRenderer returns null through the
                // _disposed check.
                _grid = null;
            }

            _disposed = true;
        }

        // Disposes all the glyphs rendered for each possible location (depends on cell styling).
        private void ClearRendererCache()
        {
            // Every renderer in every inner map is disposed before the maps are emptied, so
            // nothing cached keeps its resources.
            if (renderersPool == null)
            {
                return;
            }

            foreach (var locationRendererMap in renderersPool)
            {
                var locationRenderer = locationRendererMap.Value;
                if (locationRenderer != null)
                {
                    foreach (var pair in locationRenderer)
                    {
                        pair.Value?.Dispose();
                    }
                    locationRenderer.Clear();
                }

            }

            renderersPool.Clear();
        }

        /// <summary>
        /// Same clean-up as ClearRendererCache, but for one (style, glyph) key. A key that is not
        /// cached is ignored.
        /// </summary>
        private void PurgeRendererCache(Tuple<IconsStyle, GlyphEnum> key)
        {
            if (renderersPool == null || !renderersPool.TryGetValue(key, out var locationRenderer))
                return;

            if (locationRenderer != null)
            {
                foreach (var pair in locationRenderer)
                {
                    pair.Value?.Dispose();
                }
                locationRenderer.Clear();
            }

            renderersPool.Remove(key);
        }
        #endregion

        /// <summary>
        /// This getter has a side effect. When the control's DeviceDpi differs from dpi, it stores
        /// the new value and sets it on every cached renderer before returning. For example, with
        /// dpi at 96 and the control now at 144, every renderer is switched to 144 before
        /// GetRenderer builds a new one at 144.
        /// </summary>
        private int DpiScalable
        {
            get
            {
                var g = _grid?.p_c;
                if (g == null)
                {
                    // Without a control the value falls back to 96, and cached renderers are left
                    // unchanged.
                    dpi = DefaultDpi;
                    return dpi;
                }
                var currentDpi = g.DeviceDpi;
                if (dpi != currentDpi)
                {
                    dpi = currentDpi;

                    foreach (var key in renderersPool)
                    {
                        foreach (var val in key.Value)
                        {
                            val.Value.DeviceDpi = dpi;
                        }
                    }
                }
                return dpi;
            }
        }

        /// <summary>
        /// Gets bitmap for the glyph.
        /// </summary>
        /// <param name="cs">cell style to get glyph style from</param>
        /// <param name="iconsStyle">for predefined IconsStyle.Default and IconsStyle.Office365 return predefined icons.<br/>for the otherIconsStyle return null or icon specified using ("." + glyph.ToString()).</param>
        public System.Drawing.Image GetIconImage(GlyphEnum glyph, CellStyle cs, IconsStyle iconsStyle = IconsStyle.Default)
        {
            // Returns null when cs is null or when no renderer can be created for the glyph.
            var renderer = GetRenderer(glyph, cs, iconsStyle);
            if (renderer == null)
            {
                return null;
            }
            return renderer.GetImage();
        }

        internal Size GetIconSize(GlyphEnum glyph, CellStyle cs, IconsStyle iconsStyle = IconsStyle.Default)
        {
            var renderer = GetRenderer(glyph, cs, iconsStyle);
            if (renderer == null)
            {
                return Size.Empty;
            }

            // The size is the renderer's ScaledSize, so it follows the DPI the renderer was last
            // given.
            return renderer.ScaledSize;
        }

        internal int GetIconWidth(GlyphEnum glyph, CellStyle cs, IconsStyle iconsStyle = IconsStyle.Default)
        {
            return GetIconSize(glyph, cs, iconsStyle).Width;
        }

        internal int GetIconHeight(GlyphEnum glyph, CellStyle cs, IconsStyle iconsStyle = IconsStyle.Default)
        {
            return GetIconSize(glyph, cs, iconsStyle).Height;
        }

        /// <summary>
        /// Rebuilds the same Point key that GetRenderer uses for this style and refreshes that
        /// entry in every (style, glyph) map. Renderers under other keys are left unchanged.
        /// </summary>
        private void Context_StyleChanged(object sender, StyleChangedEventArgs e)
        {
            var style = new CellStyle(e.a);
            var point = GetPointHash(style);

            // Dictionaries cannot be changed while enumerating, so we use foreach to only change the renderers inside.
            foreach (var locationRenderer in renderersPool.Values)
            {
                IconRenderer renderer = null;
                if (locationRenderer.TryGetValue(point, out renderer))
                {
                    UpdateRenderer(renderer, style);
                }
            }
        }

        /// <summary>
        /// Both branches do the same thing. A missing inner map is created only once a renderer
        /// exists. A null cs returns null and caches nothing. A renderer that cannot be created is
        /// not cached, so later calls try again. New renderers get their icon through the indexer,
        /// so custom icons take precedence, and they get their DPI from DpiScalable.
        /// </summary>
        private IconRenderer GetRenderer(GlyphEnum glyph, CellStyle cs, IconsStyle iconsStyle = IconsStyle.Default)
        {
            if (_disposed) return null;
            Dictionary<Tuple<IconsStyle, GlyphEnum>, Dictionary<Point, IconRenderer>> _glyphRenderer = renderersPool;
            Dictionary<Point, IconRenderer> _pointIconRenderer = null;
            Point _p = Point.Empty;
            IconRenderer _renderer = null;
            var key = Tuple.Create(iconsStyle, glyph);
            if (_glyphRenderer.TryGetValue(key, out _pointIconRenderer))
            {
                if (cs == null)
                {
                    return null;
                }
                _p = GetPointHash(cs);
                if (_pointIconRenderer.TryGetValue(_p, out _renderer))
                {
                    // A cached renderer is returned as is. Its colors change later only through
                    // Context_StyleChanged.
                    return _renderer;
                }
                else
                {
                    _renderer = IconRenderer.CreateRenderer(this[glyph, iconsStyle], DpiScalable);
                    if (_renderer == null)
                    {
                        return null;
                    }

                    UpdateRenderer(_renderer, cs);
                    _pointIconRenderer.Add(_p, _renderer);

                    return _renderer;
                }
            }
            else
            {
                if (cs == null)
                {
                    return null;
                }
                _p = GetPointHash(cs);
                _renderer = IconRenderer.CreateRenderer(this[glyph, iconsStyle], DpiScalable);
                if (_renderer == null)
                {
                    return null;
                }

                UpdateRenderer(_renderer, cs);
                _pointIconRenderer = new Dictionary<Point, IconRenderer>();

                _pointIconRenderer.Add(_p, _renderer);
                _glyphRenderer.Add(key, _pointIconRenderer);

                return _renderer;
            }

        }
        
        /// <summary>
        /// X adds the style's hash to its BackColor's hash, and Y is the parent style's hash, or
        /// the style's own when it has no parent. Cell styles that yield an equal Point share one
        /// renderer.
        /// </summary>
        private static Point GetPointHash(CellStyle cs)
        {
            var style = cs.Style;
            var parentStyle = style.GetParent();
            var topStyle = parentStyle == null ? style : parentStyle;

            return new Point(style.GetHashCode() + cs.BackColor.GetHashCode(), topStyle.GetHashCode());
        }

        /// <summary>
        /// Copies fore color and, unless bkSupported is false, back color. Font renderers also take
        /// the cell font and text format flags. Composite renderers pass the style to each inner
        /// renderer with bkSupported false, so inner parts keep their own background.
        /// </summary>
        private void UpdateRenderer(IconRenderer r, CellStyle cs, bool bkSupported = true)
        {
            if (r == null || cs == null) return;

            r.Color = cs.ForeColor;
            if (bkSupported)
                r.BackColor = cs.BackColor;

            if (r is FontIconRenderer fontIconRenderer)
            {
                fontIconRenderer.Font = cs.Font;
                fontIconRenderer.TextFormatFlags = CellImageHelper.GetTextFormatFlags(cs.Style, null, fontIconRenderer.Text, false);
            }
            else if (r is CompositeIconRenderer compositeIconRenderer)
            {
                foreach (var innderRenderer in compositeIconRenderer.IconRenderers)
                {
                    UpdateRenderer(innderRenderer, cs, false);
                }
            }
        }

        /// <summary>
        /// For Office365, a static property named after the glyph is looked up on
        /// Office365IconTemplate first, with IconTemplate as the fallback. Other styles use
        /// IconTemplate directly. GetValue(null, null) reads the static property, and a value that
        /// is not a C1IconTemplate yields null.
        /// </summary>
        private C1IconTemplate GetGlobalGlyphTemplate(GlyphEnum glyph, IconsStyle iconsStyle = IconsStyle.Default)
        {
            PropertyInfo pi = null;
            if (iconsStyle == IconsStyle.Office365)
            {
                pi = typeof(Office365IconTemplate).GetProperty(glyph.ToString());
            }
            if (null == pi)
            {
                pi = typeof(IconTemplate).GetProperty(glyph.ToString());
            }
            if (null == pi)
            {
                return null;
            }
            return pi.GetValue(null, null) as C1IconTemplate;
        }

    }
}
