/*
 * Holds a string label and an integer count, both freely settable.
 */
namespace evdania.Gui.Wpf.ViewModels.Objects
{
    public class GuppenStatistikElement
    {
        public string Typ { get; set; }
        public int Anzahl { get; set; }
    }
}
