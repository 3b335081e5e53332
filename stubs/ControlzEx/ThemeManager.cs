// Stand-in for ControlzEx (not served): the hub imports the namespace ControlzEx.Theming and
// switches its themes through resource dictionaries itself, so the namespace holds only its
// theme manager class, without members.
namespace ControlzEx.Theming
{
    public class ThemeManager
    {
    }
}
