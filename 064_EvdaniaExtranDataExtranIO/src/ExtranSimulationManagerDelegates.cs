using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Extran.Data.Control;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Erzeugt die Verbindung zum Steuerungsprogramm (siehe DefaultKommunikationControlFactory.Create).
    /// </summary>
    public delegate IKommunikationControl KommunikationControlFactory(bool neueSchnittstelle, EvdaniaSystem system);

    /// <summary>
    /// Übergibt die laufenden Daten eines Zeitpunkts an die Ergebnisausgaben.
    /// </summary>
    public delegate void DoReportCaller(DateTime zeitpunkt, List<LaufendeDatenKante> laufendeKantenListe, List<LaufendeDatenKnoten> laufendeKnotenListe, List<LaufendeDatenBauwerke> laufendeBauwerkeListe, ZustandSimulation zustandSimulation);

    public delegate void WroteHotstartEventHandler(string datei);

    public delegate void CampusViewHandler(DateTime zeitpunkt);

    public delegate void UpdateHEOInputsDelegate(DateTime zeitpunkt);

    public delegate void LogHEODelegate(string meldung);

    public delegate void UpdateSimTimeDelegate(DateTime zeitpunkt);
}
