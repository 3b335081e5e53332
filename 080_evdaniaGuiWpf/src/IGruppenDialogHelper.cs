/*
 * Group actions for dialogs: coloring a group or metagroup, and loading a group from CSV.
 */
namespace evdania.Gui.Wpf;

using Evdania.Extran.Data.DataObjects;

public interface IGruppenDialogHelper
{
    void Einfaerben(MetagruppeDO gruppe);

    void Einfaerben(GruppeDO gruppe);

    void AusCsv(GruppeDO gruppe);
}
