using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Viewer
{
    [GeneratedCode("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    public enum TypEnumChartType
    {
        DateTime,
        Double,
        Rain,
        Sum,
        VolumenSekunde,
        VolumenMinute,
        Step,
        Profilbreite,
        KeinChart,
        StepSymbol,
        DoubleLog
    }
}
