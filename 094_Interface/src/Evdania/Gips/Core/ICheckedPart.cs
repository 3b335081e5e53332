namespace Evdania.Gips.Core
{
    /// <summary>
    /// Ein an- und abwählbarer Teil einer Gruppe.
    /// </summary>
    public interface ICheckedPart
    {
        bool Checked { get; set; }
        string DisplayName { get; set; }
        string TooltipText { get; set; }
    }
}
