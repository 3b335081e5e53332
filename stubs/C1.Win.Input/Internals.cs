// Internals of the outside component library C1.Win.Input that its part (014_C1) uses and does not
// hold: the localized designer attribute and the two button setting classes of ButtonsSettings.
using System.ComponentModel;

namespace C1.Win.Input.Localization
{
    internal class C1DescriptionAttribute : DescriptionAttribute
    {
        public C1DescriptionAttribute(string key, string description) : base(description) { }
    }
}

namespace C1.Win.Input
{
    /// <summary>Settings of a drop-down, modal or custom button.</summary>
    public class ButtonSettings : ButtonSettingsBase
    {
        public ButtonSettings(bool defaultVisible = false) : base(defaultVisible) { }
        public override string ToString() => "ButtonSettings";
    }

    /// <summary>Settings of the up/down buttons.</summary>
    public class UpDownButtonSettings : ButtonSettingsBase
    {
        public UpDownButtonSettings(bool defaultVisible = false) : base(defaultVisible) { }
        public override string ToString() => "UpDownButtonSettings";
    }
}
