/*
 * Hands out the coloring grid setters for this module through a factory, one variant built from an
 * ExtranSystem and one from a DirectDatabase. Each variant creates a GridSetterGipsInner bound to
 * itself and forwards its color-text and column-edit overrides to it. That way both variants share
 * one coloring implementation even though they have different base classes.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Coloring;

namespace Evdania.Gips.Coloring
{
    public class GridSetterFactory : Evdania.HE_Editor.Core.Coloring.IGridSetterFactory
    {
        public GridSetterErgebnis GetGridSetterErgebnis(DirectDatabase directDatabase)
        {
            return new GridSetterErgebnisGips(directDatabase);
        }

        public Evdania.HE_Editor.Core.Coloring.GridSetterHeEditor GetGridSetter(ExtranSystem extranSystem)
        {
            return new GridSetterGips(extranSystem);
        }
    }

    public class GridSetterGips : Evdania.HE_Editor.Core.Coloring.GridSetterHeEditor
    {
        private GridSetterGipsInner _inner;
        /// <summary>
        /// Static, so one handler value is shared by every GridSetterGips instance rather than
        /// being set per grid.
        /// </summary>
        public static IGipsColorHandler GipsColorHandler { get; set; }

        public GridSetterGips(ExtranSystem extranSystem)
            : base(extranSystem)
        {
            UseEditor = false;
            // Runs after the base constructor and after UseEditor is switched off, and passes this
            // so the inner helper works against the fully set-up setter.
            _inner = new GridSetterGipsInner(this);
        }

        public override string GetColorText(object grid, int row)
        {
            // Pure delegation, so the text for a row is decided entirely by the shared inner
            // helper.
            return _inner.GetColorText(grid, row);
        }

        public override void ColorColumnEdit(object grid)
        {
            _inner.ColorColumnEdit(grid);
        }
    }
    public class GridSetterErgebnisGips : Evdania.Coloring.GridSetterErgebnis
    {
        private GridSetterGipsInner _inner;

        public GridSetterErgebnisGips(DirectDatabase directDatabase)
            : base(directDatabase, false)
        {
            // Same wiring as GridSetterGips, so both result and editor grids color identically.
            _inner = new GridSetterGipsInner(this);
        }

        public override string GetColorText(object grid, int row)
        {
            return _inner.GetColorText(grid, row);
        }

        public override void ColorColumnEdit(object grid)
        {
            _inner.ColorColumnEdit(grid);
        }
    }
}
