// The base of the docking tab renderers, which no file of the part declares: the indents before
// the first and after the last tab, which the docking tab's tab layout reads.
namespace C1.Win.Command
{
    internal abstract class DockingRendererBase
    {
        /// <summary>Space before the first tab: the tab corner, so a rounded first tab is not clipped.</summary>
        public virtual int GetStartIndent(C1DockingTab dockingTab) => ((TabPageRenderer)this).GetTabCorner(dockingTab);

        /// <summary>Space after the last tab, the same as before the first.</summary>
        public virtual int GetEndIndent(C1DockingTab dockingTab) => GetStartIndent(dockingTab);
    }
}
