/*
 * Lets a tree view answer two yes/no questions about its control kind.
 */
namespace Evdania.HE_Editor.Core
{
    public interface IConfigurableTreeView
    {
        bool IsGipsControl();
        bool IsMehrfachzuweisungControl();
    }
}
