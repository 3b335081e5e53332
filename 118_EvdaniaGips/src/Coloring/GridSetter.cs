/*
 * Supplies grid setters that show and edit colour cells through the Teigha colour model and the
 * BricsCAD colour dialog. The factory returns one setter built on an ExtranSystem and one built on
 * a DirectDatabase. Each setter forwards GetColorText and ColorColumnEdit to its own
 * GridSetterGipsInner, which holds the owning setter and calls that setter's GetColorColumn and
 * SetColorColumn. Both inner methods return an empty string, or do nothing, unless the grid is a
 * C1TrueDBGrid.
 */
namespace Evdania.Gips.Coloring
{
  using Evdania.Basestructures;
  using Evdania.Coloring;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.Extran.Database;
  using Evdania.HE_Editor.Core.Coloring;
  using Bricscad.Windows;

  /// <summary>
  /// Factory class to hand out the error grid setter
  /// </summary>
  public class GridSetterFactory : IGridSetterFactory
  {
    /// <summary>
    /// returns GridSetterErgebnisGips
    /// </summary>
    /// <returns>
    /// </returns>
    public GridSetterErgebnis GetGridSetterErgebnis(DirectDatabase directDatabase)
    {
      return new GridSetterErgebnisGips(directDatabase);
    }

    public GridSetterHeEditor GetGridSetter(ExtranSystem extranSystem)
    {
      return new GridSetterGips(extranSystem);
    }
  }


  public class GridSetterGips : GridSetterHeEditor
  {
    /// <summary>
    /// Each setter owns one helper, which keeps a reference back to it, so the helper's reads and
    /// writes go through this setter's GetColorColumn and SetColorColumn.
    /// </summary>
    private readonly GridSetterGipsInner _inner;

    public GridSetterGips(ExtranSystem extranSystem)
      : base(extranSystem)
    {
      this.UseEditor = false;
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

  public class GridSetterErgebnisGips : GridSetterErgebnis
  {
    private readonly GridSetterGipsInner _inner;

    public GridSetterErgebnisGips(DirectDatabase directDatabase)
      : base(directDatabase, false)
    {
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

  internal class GridSetterGipsInner
  {
    private readonly GridSetter _gridSetter;

    internal GridSetterGipsInner(GridSetter gridSetter)
    {
      _gridSetter = gridSetter;
    }

    internal string GetColorText(object grid, int row)
    {
      C1.Win.TrueDBGrid.C1TrueDBGrid evdaniaGrid = grid as C1.Win.TrueDBGrid.C1TrueDBGrid;
      if (null == evdaniaGrid)
      {
        return "";
      }

      object color = _gridSetter.GetColorColumn(evdaniaGrid, row);
      if (color is System.Drawing.Color)
      {
        Teigha.Colors.Color c = Teigha.Colors.Color.FromColor((System.Drawing.Color)color);
        // Builds a second colour from the index that c reports. If both colours have the same
        // colour value, the cell colour is exactly that indexed colour and its index name is
        // shown; otherwise the name is taken from the RGB colour.
        Teigha.Colors.Color c2 = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.None, c.ColorIndex);

        if (c.ColorValue == c2.ColorValue)
        {
          return c2.ColorNameForDisplay;
        }
        return c.ColorNameForDisplay;
      }

      return "";
    }

    internal void ColorColumnEdit(object grid)
    {
      C1.Win.TrueDBGrid.C1TrueDBGrid evdaniaGrid = grid as C1.Win.TrueDBGrid.C1TrueDBGrid;
      if (evdaniaGrid == null)
      {
        return;
      }

      Bricscad.Windows.ColorDialog dlgColor = new Bricscad.Windows.ColorDialog();
      dlgColor.IncludeByBlockByLayer = false;
      // Only the ACI tab is offered and ByBlock/ByLayer are hidden, so the dialog result can be
      // stored as a plain colour index.
      dlgColor.SetDialogTabs(global::Bricscad.Windows.ColorDialog.ColorTabs.ACITab);

      // The column value fetched with row -1 is used only to check that the column holds
      // EvdaniaColor values before the dialog is preset.
      object value = _gridSetter.GetColorColumn(evdaniaGrid, -1);
      if (value is EvdaniaColor)
      {
        System.Data.DataRow selectedDataRow = null;
        System.Data.DataTable gridDataTable = evdaniaGrid.DataSource as System.Data.DataTable;
        // The current grid row is looked up in the bound DataTable only when that row exists in
        // it; otherwise the dialog opens without a preset colour.
        if (gridDataTable != null && gridDataTable.Rows.Count > evdaniaGrid.Row)
        {
          selectedDataRow = gridDataTable.Rows[evdaniaGrid.Row];
        }

        if (selectedDataRow != null && selectedDataRow[0] is EvdaniaColor)
        {
          EvdaniaColor color = (EvdaniaColor)selectedDataRow[0];
          Teigha.Colors.Color dialogColor;
          if (color.ColorIndex.HasValue)
          {
            dialogColor = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, color.ColorIndex.Value);
          }
          else if (color.Color.HasValue)
          {
            dialogColor = Teigha.Colors.Color.FromColor(color.Color.Value);
          }
          else
          {
            // An EvdaniaColor with neither an index nor an RGB value presets the dialog with ACI
            // index 6.
            dialogColor = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, (short)6);
          }
          dlgColor.Color = dialogColor;
        }
      }

      // Dialog anzeigen
      if (dlgColor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // Only an OK result writes back, as a new EvdaniaColor built from the chosen index;
        // cancelling leaves the cell unchanged.
        _gridSetter.SetColorColumn(evdaniaGrid, new EvdaniaColor((int)dlgColor.Color.ColorIndex));
      }
    }
  }
}
