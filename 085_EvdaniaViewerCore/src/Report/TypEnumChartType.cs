using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    public enum TypEnumChartType
    {
        DateTime,
        Double,
        Rain,
        Sum,
        VolumenSekunde,
        VolumenMinute,
        Step,
        Profilbreite
    }
}
