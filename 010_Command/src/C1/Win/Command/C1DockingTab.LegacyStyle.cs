// The tab and visual style settings of the docking tab as the legacy component (C1.Win.C1Command) takes them, which
// its callers set and copy. Kept, not drawn: this component draws its tabs through its styles and themes.
namespace C1.Win.Command
{
    /// <summary>Tab shape of the legacy docking tab.</summary>
    public enum TabStyleEnum
    {
        Default,
        Office2010
    }

    /// <summary>Built-in visual style of the legacy components.</summary>
    public enum VisualStyle
    {
        Custom,
        Office2010Blue,
        Office2010Silver
    }

    public partial class C1DockingTab
    {
        public TabStyleEnum TabStyle { get; set; }

        public VisualStyle VisualStyle { get; set; }

        public VisualStyle VisualStyleBase { get; set; }
    }
}
