/*
 * Reads and writes named boolean settings through GetSetting and SetSetting.
 */
namespace Evdania.Gui.Controls
{
    public interface IConfigurable
    {
        bool GetSetting(string name);
        void SetSetting(string name, bool value);
    }
}
