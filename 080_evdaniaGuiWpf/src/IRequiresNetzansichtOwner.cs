/*
 * Contract for types that receive an INetzansichtOwner after construction.
 */
namespace evdania.Gui.Wpf;

using Evdania.Gui.Forms;

public interface IRequiresNetzansichtOwner
{
    void SetNetzansichtOwner(INetzansichtOwner owner);
}
