/*
 * Declares a contract for reading and writing boolean settings by name.
 */
namespace Evdania.Gui.Forms
{
    public interface IConfigurable
    {
        bool GetSetting(string name);
        void SetSetting(string name, bool value);
    }
}
