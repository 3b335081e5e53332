namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Bringt die Bedingungen einer Einfärbung in ein Grid und zurück (Evdania.Coloring.GridSetter).
    /// Das Grid wird als object übergeben.
    /// </summary>
    public interface IGridSetter
    {
        void InitGrid(object grid, IEinfaerbung einfaerbung);
        void SetGridEinfaerbung(object grid, IEinfaerbung einfaerbung);
        void UpdateGridEinfaerbung(object grid, IEinfaerbung einfaerbung);
        string GetColorText(object grid, int row);
        void ColorColumnEdit(object grid);
    }
}
