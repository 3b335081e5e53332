// Missing from the first commit: the editor's settings, which the table dialogs are handed and the
// editor manager holds. Only the members 049 reads; those its other users read come with them.
namespace Evdania.Gui.Forms
{
    public class EditorEinstellungen
    {
        public EditorEinstellungenEingaben Eingaben { get; set; } = new EditorEinstellungenEingaben();

        /// <summary>The user's name, entered as author of the notes made in the map.</summary>
        public string Anwendername { get; set; }
    }

    /// <summary>The user's choices of the editor settings.</summary>
    public class EditorEinstellungenEingaben
    {
        /// <summary>The table dialogs show the columns of the extensions of their objects.</summary>
        public bool ErweiterungenEinblenden { get; set; }
    }
}
