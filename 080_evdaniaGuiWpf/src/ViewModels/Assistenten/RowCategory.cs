/*
 * Row kinds in assistant tables, each named after its display color.
 */
namespace evdania.Gui.Wpf.ViewModels.Assistenten;

public enum RowCategory
{
    InputGray,
    ErgebnisOffWhite,
    FesteYellow,
    BerechnungBlue,
    DarkerBlue,
    ZwischenYellow,
    ErgebnisGreen,
}
