// Plain stand-in for the BricsCAD host's colour dialog (Bricscad.Windows.ColorDialog), written for this project's code
// in the form of the AutoCAD stand-in: 118's grid colour column (GridSetter). It hands on to the Windows Forms colour
// dialog: with the true-colour tab the colour is taken as chosen, with the index tab only the nearest index colour.
namespace Bricscad.Windows
{
    public class ColorDialog
    {
        public enum ColorTabs { ACITab = 1, TrueColorTab = 2, ColorBookTab = 4 }

        public Teigha.Colors.Color Color { get; set; } = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, 7);
        public bool IncludeByBlockByLayer { get; set; } = true;
        public ColorTabs Tabs { get; private set; } = ColorTabs.ACITab | ColorTabs.TrueColorTab | ColorTabs.ColorBookTab;

        public void SetDialogTabs(ColorTabs tabs) { Tabs = tabs; }

        public System.Windows.Forms.DialogResult ShowDialog()
        {
            using (var dialog = new System.Windows.Forms.ColorDialog { FullOpen = (Tabs & ColorTabs.TrueColorTab) != 0 })
            {
                if (Color != null && (Color.IsByColor || Color.ColorIndex >= 1 && Color.ColorIndex <= 255))
                    dialog.Color = Color.ColorValue;
                System.Windows.Forms.DialogResult result = dialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    Teigha.Colors.Color picked = Teigha.Colors.Color.FromColor(dialog.Color);
                    Color = (Tabs & ColorTabs.TrueColorTab) != 0
                        ? picked
                        : Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, picked.ColorIndex);
                }
                return result;
            }
        }
    }
}
