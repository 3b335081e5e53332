// Missing from the first commit: the settings the pollution potential wizard (FrmSfPotentialAssistent) keeps between
// its runs, written from what it reads and writes: the runoff volume, the loads of the three load categories and the
// Hystem parameter set last chosen.
namespace Evdania.HE_Editor.Core.Properties
{
    internal sealed partial class Settings
    {
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SfAssistenAbflussVol
        {
            get => (double)this["SfAssistenAbflussVol"];
            set => this["SfAssistenAbflussVol"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SfAssistenBelKategorie1
        {
            get => (double)this["SfAssistenBelKategorie1"];
            set => this["SfAssistenBelKategorie1"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SfAssistenBelKategorie2
        {
            get => (double)this["SfAssistenBelKategorie2"];
            set => this["SfAssistenBelKategorie2"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double SfAssistenBelKategorie3
        {
            get => (double)this["SfAssistenBelKategorie3"];
            set => this["SfAssistenBelKategorie3"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SfAssistenHyspar
        {
            get => (string)this["SfAssistenHyspar"];
            set => this["SfAssistenHyspar"] = value;
        }
    }
}
