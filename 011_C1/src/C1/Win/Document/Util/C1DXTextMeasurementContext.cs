/*
 * Measures text through DirectWrite. It holds a factory and one shared text layout, and it gives
 * any layout created with it as owner the factory, the default font and the fallback font list
 * through the owner interface. The factory is either created here or passed in by the caller.
 * Disposing releases the shared layout, and releases the factory only when this context created
 * it.
 */
using System;
using C1.Document.Util;
using DX = C1.Util.DX.DirectWrite;

namespace C1.Win.Document.Util
{
    /// <summary>
    /// Helper for measurement text with a given font and size.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class C1DXTextMeasurementContext : IC1TextMeasurementContext, IC1DXTextLayoutOwner, IDisposable
    {
        /// <summary>
        /// Font name that layouts read through the owner interface as their default.
        /// </summary>
        public const string DefaultFont = "Arial";
        /// <summary>
        /// Font names that layouts read through the owner interface as their fallback list.
        /// </summary>
        public static readonly string[] FallbackFonts = new string[] { 
            "MS UI Gothic",
            "MS Mincho",
            "Arial Unicode MS",
            "Batang",
            "Gulim",
            "Microsoft YaHei",
            "Microsoft JhengHei",
            "MingLiU",
            "SimHei",
            "SimSun",
            "Times New Roman",
            "Tahoma",
            "Verdana" };

        private DX.Factory _factory;
        private C1DXTextLayout _textLayout;
        /// <summary>
        /// True only when the parameterless constructor created the factory; Dispose uses it to
        /// decide whether to release the factory.
        /// </summary>
        private bool _ownFactory;
        internal const float DefaultMeasureWidth = 200;


        /// <summary/>
        public C1DXTextMeasurementContext()
        {
            _factory = DX.Factory.Create(DX.FactoryType.Shared);
            _textLayout = new C1DXTextLayout(this);
            // This context created the factory, so Dispose will release it.
            _ownFactory = true;
        }

        /// <summary/>
        public C1DXTextMeasurementContext(DX.Factory dwFactory)
        {
            _factory = dwFactory;
            // The factory comes from the caller, so _ownFactory stays false and Dispose leaves it
            // alive.
            _textLayout = new C1DXTextLayout(this);
        }


        /// <summary/>
        ~C1DXTextMeasurementContext()
        {
            Dispose(false);
        }

        /// <summary/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary/>
        protected virtual void Dispose(bool disposing)
        {
            // The finalizer passes false, so on that path nothing is released.
            if (disposing)
            {
                if (_textLayout != null)
                {
                    // The shared layout is disposed before the factory is released.
                    _textLayout.Dispose();
                    _textLayout = null;
                }
                if (_factory != null)
                {
                    if (_ownFactory)
                    {
                        _factory.Dispose();
                    }
                    // Cleared whether owned or not, so DWFactory returns null after disposal.
                    _factory = null;
                }
            }
        }

        /// <summary/>
        public DX.Factory DWFactory
        {
            get { return _factory; }
        }

        /// <summary/>
        public C1DXTextLayout TextLayout
        {
            get { return _textLayout; }
        }

        /// <summary/>
        public double DpiX
        {
            // Fixed at 96 whatever the display is.
            get { return 96; }
        }

        /// <summary/>
        public double DpiY
        {
            get { return 96; }
        }

        /// <summary>
        /// Builds a new layout on every call, separate from the shared one. This context never
        /// disposes these layouts.
        /// </summary>
        C1TextLayout IC1TextMeasurementContext.CreateTextLayout()
        {
            return new C1DXTextLayout(this);
        }
        /// <summary>
        /// Returns the same shared layout as the public TextLayout property.
        /// </summary>
        C1TextLayout IC1TextMeasurementContext.TextLayout
        {
            get { return _textLayout; }
        }

        DX.Factory IC1DXTextLayoutOwner.Factory
        {
            get { return _factory; }
        }

        string IC1DXTextLayoutOwner.DefaultFont
        {
            get { return C1DXTextMeasurementContext.DefaultFont; }
        }

        string[] IC1DXTextLayoutOwner.FallbackFonts
        {
            get { return C1DXTextMeasurementContext.FallbackFonts; }
        }
    }
}
