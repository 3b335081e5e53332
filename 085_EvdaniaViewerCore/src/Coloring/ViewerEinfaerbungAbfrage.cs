using Evdania.Coloring;

namespace Evdania.Viewer.Core.Coloring
{
    /// <summary>
    /// Die Einfärbebedingungen (Farbstufen) der Einfärbedefinitionen der Viewdefinition in der Ergebnisdatenbank
    /// (Tabellen Einfaerbung/Einfaerbebedingung, wie 079 sie liest). Die Definitionen haben eine (DefaultParameter)
    /// oder zwei Grenzen (SecondParameter): beide stehen als Intervall (Von, Bis).
    /// </summary>
#pragma warning disable 612
    public class ViewerEinfaerbungAbfrage : IdbfEinfaerbungAbfrage
    {
        public ViewerEinfaerbungAbfrage(DatenbankManager datenbank) : base(datenbank.DB)
        {
        }

        public override bool ReadEinfaerbeBedingungen(string modus, Objecttype objecttype, string name, SpecifiedParameter specParams, System.Data.DataTable dtBedingungen)
        {
            return base.ReadEinfaerbeBedingungen(modus, objecttype, name, Intervall(specParams), dtBedingungen);
        }

        public override bool UpdateEinfaerbung(string modus, Objecttype objecttype, string internername, SpecifiedParameter specParams, System.Data.DataTable dtBedingungen)
        {
            return base.UpdateEinfaerbung(modus, objecttype, internername, Intervall(specParams), dtBedingungen);
        }

        private static SpecifiedParameter Intervall(SpecifiedParameter specParams)
        {
            return specParams == SpecifiedParameter.SecondParameter || specParams == SpecifiedParameter.DefaultParameter
                ? SpecifiedParameter.Intervall : specParams;
        }
    }
#pragma warning restore 612
}
