// Written for the build from its users (the long-term thematic maps: LzDatenbindung, LzThema, LzThemaBeschriftung,
// LzZeichenManager, GeometricHelper): a node's surcharge statistics of a long-term simulation, one row of the result
// tables LZKNOTENUEBERSTAU2 and LANGZEITKNOTEN, and the label texts of its fields, which no part held. The fields
// are named as this part's texts name them (StauFeld_<field>_StringValue…), in the order of LzDatenbindung's query.
using System;
using Evdania.Gips.Properties;

namespace Evdania.Gips.LangzeitThemenplan
{
    public class LzKnotenStauEreignis
    {
        /// <summary>The columns of a row, in the order LzDatenbindung selects them; 0 is the node.</summary>
        public enum StauFeld
        {
            Schacht = 0,
            ZulUeberstauHaeuf,
            VorhUeberstauHaeuf,
            Quotient,
            AnzUeberstau,
            AnzEinstau,
            MaxUeberstauVol,
            MittlUeberstauVol,
            MittlUeberstauDauer,
            VorhEinstauHaeuf,
            MittlEinstauDauer,
            ZulUeberstauVol
        }

        private readonly double[] werte = new double[Enum.GetValues(typeof(StauFeld)).Length];

        /// <summary>A row of the query; empty values count as 0.</summary>
        public LzKnotenStauEreignis(object[] attributes)
        {
            KnotenName = Convert.ToString(attributes[0]);
            for (int i = 1; i < werte.Length && i < attributes.Length; i++)
                werte[i] = attributes[i] == null || attributes[i] is DBNull ? 0.0 : Convert.ToDouble(attributes[i]);
        }

        public string KnotenName { get; }

        /// <summary>The value of the field the last filter compared.</summary>
        public double FilterValue { get; set; }

        public string GetName() => KnotenName;

        /// <summary>The value of a field; the node field has none (0).</summary>
        public double GetValueForField(StauFeld feld) => werte[(int)feld];

        /// <summary>
        /// The field holding the permitted value for a field: the permitted surcharge frequency for the
        /// frequency, the permitted surcharge volume for the largest volume; a field without one is its own.
        /// </summary>
        public StauFeld GetZulField(StauFeld feld)
        {
            switch (feld)
            {
                case StauFeld.VorhUeberstauHaeuf:
                    return StauFeld.ZulUeberstauHaeuf;
                case StauFeld.MaxUeberstauVol:
                    return StauFeld.ZulUeberstauVol;
                default:
                    return feld;
            }
        }
    }

    /// <summary>The texts of an enum value from this part's texts (key &lt;enum&gt;_&lt;value&gt;_StringValue…).</summary>
    public static class StringEnum
    {
        public static string GetStringValueShort(Enum value) => Text(value, "StringValueShort");

        public static string GetStringValueUnit(Enum value) => Text(value, "StringValueUnit");

        private static string Text(Enum value, string art) =>
            Resources.ResourceManager.GetString(value.GetType().Name + "_" + value + "_" + art, Resources.Culture) ?? "";
    }
}
