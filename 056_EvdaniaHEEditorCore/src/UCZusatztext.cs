// Missing from the first commit: the tab of the object dialogs with an object's two additional texts (the data
// objects' Zusatztext1 and Zusatztext2), written from its callers (the object dialogs place it on their tab
// "Zusatztext" by name only) in the form of UCNameKommentar: two multi-line text fields bound to the current object.
namespace Evdania.HE_Editor.Core;

/// <summary>
/// Edits the two additional texts of the object shown (Zusatztext1, Zusatztext2).
/// </summary>
public class UCZusatztext : Evdania.Gui.Forms.EvdaniaControlContainer
{
    private Evdania.Gui.Forms.EvdaniaUserControl ucZusatztext1;
    private Evdania.Gui.Forms.EvdaniaUserControl ucZusatztext2;

    public UCZusatztext()
    {
        this.InitializeComponent();
    }

    private static Evdania.Gui.Forms.EvdaniaUserControl CreateTextControl(string dataMember, int index)
    {
        return new Evdania.Gui.Forms.EvdaniaUserControl
        {
            DataMember = dataMember,
            DisplayNameLabel = dataMember,
            GesamteBreite = true,
            IndexDataControl = index,
            KeineEinheit = true,
            Multiline = true,
            Name = "uc" + dataMember,
            ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Vertical,
            Dock = System.Windows.Forms.DockStyle.Top,
            Height = 80,
        };
    }

    private void InitializeComponent()
    {
        ucZusatztext1 = CreateTextControl("Zusatztext1", 0);
        ucZusatztext2 = CreateTextControl("Zusatztext2", 1);
        SuspendLayout();
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        // Docked at the top: the control added last stands first.
        Controls.Add(ucZusatztext2);
        Controls.Add(ucZusatztext1);
        Name = "UCZusatztext";
        Size = new System.Drawing.Size(400, 170);
        ResumeLayout(false);
    }
}
