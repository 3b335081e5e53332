/*
 * A settings page contract: program name, plus Check and Save, each returning bool.
 */
namespace Evdania.Gui.Controls
{
    public interface ISettingsUserControl
    {
        string GetProgName();

        bool Save();

        bool Check();
    }
}
