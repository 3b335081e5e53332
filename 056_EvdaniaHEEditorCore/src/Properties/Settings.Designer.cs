// Missing from the first commit: the part's settings (Properties.Settings), written from what its code reads:
// the version last used (the editor takes the shipped window layout after an update), the update address,
// and the default colours and sizes of the net view that 090's FesteProduktabhaengeEinstellung reads by name
// (the values of the viewer's settings, 085; application-scoped: a save leaves them out, Mono writes an unread
// user value empty).
namespace Evdania.HE_Editor.Core.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedVersion
        {
            get => (string)this["LastUsedVersion"];
            set => this["LastUsedVersion"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UpdateURL => (string)this["UpdateURL"];

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Aquamarine")]
        public System.Drawing.Color DefaultKnotenFarbeRest
        {
            get => (System.Drawing.Color)this["DefaultKnotenFarbeRest"];
            set => this["DefaultKnotenFarbeRest"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkOrange")]
        public System.Drawing.Color DefaultKnotenFarbeAuslass
        {
            get => (System.Drawing.Color)this["DefaultKnotenFarbeAuslass"];
            set => this["DefaultKnotenFarbeAuslass"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Magenta")]
        public System.Drawing.Color DefaultKnotenFarbeSpeicherschacht
        {
            get => (System.Drawing.Color)this["DefaultKnotenFarbeSpeicherschacht"];
            set => this["DefaultKnotenFarbeSpeicherschacht"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lime")]
        public System.Drawing.Color DefaultKnotenFarbeVersickerungselement
        {
            get => (System.Drawing.Color)this["DefaultKnotenFarbeVersickerungselement"];
            set => this["DefaultKnotenFarbeVersickerungselement"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public float DefaultKnotenSize
        {
            get => (float)this["DefaultKnotenSize"];
            set => this["DefaultKnotenSize"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public float DefaultKnotenSizeEingefaerbt
        {
            get => (float)this["DefaultKnotenSizeEingefaerbt"];
            set => this["DefaultKnotenSizeEingefaerbt"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public System.Drawing.Color DefaultKanteFarbeRest
        {
            get => (System.Drawing.Color)this["DefaultKanteFarbeRest"];
            set => this["DefaultKanteFarbeRest"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DimGray")]
        public System.Drawing.Color DefaultKanteFarbe0
        {
            get => (System.Drawing.Color)this["DefaultKanteFarbe0"];
            set => this["DefaultKanteFarbe0"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public System.Drawing.Color DefaultKanteFarbeRW
        {
            get => (System.Drawing.Color)this["DefaultKanteFarbeRW"];
            set => this["DefaultKanteFarbeRW"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Magenta")]
        public System.Drawing.Color DefaultKanteFarbeMW
        {
            get => (System.Drawing.Color)this["DefaultKanteFarbeMW"];
            set => this["DefaultKanteFarbeMW"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Brown")]
        public System.Drawing.Color DefaultKanteFarbeSW
        {
            get => (System.Drawing.Color)this["DefaultKanteFarbeSW"];
            set => this["DefaultKanteFarbeSW"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DefaultKanteNachKanalartEinfaerben
        {
            get => (bool)this["DefaultKanteNachKanalartEinfaerben"];
            set => this["DefaultKanteNachKanalartEinfaerben"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public float DefaultKanteWidth
        {
            get => (float)this["DefaultKanteWidth"];
            set => this["DefaultKanteWidth"] = value;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public float DefaultKanteWidthEingefaerbt
        {
            get => (float)this["DefaultKanteWidthEingefaerbt"];
            set => this["DefaultKanteWidthEingefaerbt"] = value;
        }
    }
}
