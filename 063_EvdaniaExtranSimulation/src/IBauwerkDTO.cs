/*
 * Result interface for a structure. Elements are registered through AddElement by name, a node
 * flag and an EKategorieBauwerk. Volumes, durations and flow start and end times are read per
 * category, and event figures are read per EBauwerkEreignis. Substance loads are addressed by an
 * integer id.
 */
using System;

namespace Evdania.Extran.Simulation
{
    public interface IBauwerkDTO:INetzobjektDTO
    {
        /// <summary>
        /// isNode tells whether the named element is a node or another element; kategorie files it
        /// under one of the structure's categories.
        /// </summary>
        void AddElement(string name, bool isNode, EKategorieBauwerk kategorie);

        double GetVolume(EKategorieBauwerk kategorie);

        double GetDauer(EKategorieBauwerk kategorie);
        DateTime GetAnfangDurchfluss(EKategorieBauwerk kategorie);
        DateTime GetEndeDurchfluss(EKategorieBauwerk kategorie);

        double GetMaxVolume();
        double GetMaxDrosselabfluss();
        DateTime GetTimeMaxVolume();

		//Bauwerkssteuerung
		int GetEreignisse(EBauwerkEreignis kategorie);
		int GetKalendertage(EBauwerkEreignis kategorie);
        bool GetImEreignis(EBauwerkEreignis kategorie);
        double GetEreignisVolumen(EBauwerkEreignis kategorie);
        DateTime GetEreignisAnfang(EBauwerkEreignis kategorie);
        DateTime GetEreignisEnde(EBauwerkEreignis kategorie);

        int GetEreignisAnzahl(EBauwerkEreignis kategorie);
        /// <summary>
        /// Unlike the other event getters, the count has a matching setter, so callers can
        /// overwrite it.
        /// </summary>
        void SetEreignisAnzahl(EBauwerkEreignis kategorie, int anzahl);
        double GetDrosselabfluss(EBauwerkEreignis kategorie);
        double GetDrosselabflussStart(EBauwerkEreignis kategorie);
		double GetZentralbeckenEntlastungsvolumen();

		double GetZentralbeckenEntlastungsfracht(int stoffId);
	}
}
