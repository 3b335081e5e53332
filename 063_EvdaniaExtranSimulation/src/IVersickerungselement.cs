/*
 * Adds to ISpeicherbauwerk an EVersickerungselement type, nullable dimensions and
 * Speicherkoeffizient, and a required HydrLeitfaehigkeit.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation
{
    public interface IVersickerungselement : ISpeicherbauwerk, ISchachtelement
    {
        EVersickerungselement Typ { get; set; }
        double? Breite { get; set; }
        double? Laenge { get; set; }
        double? Hoehe { get; set; }
        /// <summary>
        /// Durchmesser is an int?, unlike the double? Breite, Laenge and Hoehe.
        /// </summary>
        int? Durchmesser { get; set; }
        double? Speicherkoeffizient { get; set; }
        double HydrLeitfaehigkeit { get; set; }
    }
}
