using System.Windows.Forms;

// The namespace HEManagerInterface is held by no part; its users (090, 069, 070, 085, 101, 103, 108,
// 110, 119) all reference this part. Members as the callers use them.
namespace HEManagerInterface
{
    /// <summary>How a user control is shown: in a docking tab, in its own form, embedded, or by a manager the control sets itself.</summary>
    public enum eUcUse
    {
        DOCKPAGE,
        FORM,
        CUSTOM_DOCKPAGE,
        CUSTOM_FORM,
        Embedded
    }

    /// <summary>Places a user control, sets its caption and closes it.</summary>
    public interface IUcManager
    {
        eUcUse UcUse { get; }
        object UserControl { set; }
        string Database { get; set; }
        void PlaceUserControl();
        void SetCaption();
        void Close();
    }

    /// <summary>Marks the program's own managers (docking tab, form, panel) against one a caller hands in.</summary>
    public interface IUcManagerCore
    {
    }

    public delegate IUcManager GetUcManager();

    /// <summary>The main window that hosts the managed user controls.</summary>
    public interface IFrmMain
    {
        object WindowIcon { get; }
        System.Drawing.Icon Icon { get; }
        string ActiveDatabase { get; }
        void AddWindow(IUcManager ucManager);
        void RemoveWindow(IUcManager ucManager);
        object GetForm();
    }
}
