/*
 * Delegate that answers, for an integer id, whether it is visible; ApplyFilter takes it.
 */
namespace Evdania.Gis.Interfaces
{
    public delegate bool GetVisibleFunc(int id);
}
