using System.Drawing;
using System.Text;

namespace Evdania.Coloring
{
    /// <summary>
    /// Statistik einer Einfärbung und Klasseneinteilungsassistent (FrmEinfaerbenAssistent).
    /// </summary>
    public interface IEinfaerbenAssistentManager
    {
        Icon Icon { get; set; }
        TextResources TextResources { set; }
        string DisplayNameKriterium { get; }
        int AnzahlNull { get; }
        int Anzahl { get; }
        double MinValue { get; }
        double MaxValue { get; }
        double Mittelwert { get; }
        bool IsInteger { get; }
        StringBuilder StatistikTextStringBuilder { get; }
        void StatistikBerechnen();
        void ShowDialog();
        void ShowStatistik();
        void BtnHelpClick();
    }
}
