/*
 * Imports pumps from the hydraulic dataset as PumpeDO edges and fills in their type, control
 * shaft, initial volume and switching tables. Read hands each pump hydraulic object to
 * ImportBauwerk<PumpeDO>, then passes every master-data pump structure to TestStammBauwerk.
 * ImportBauwerkSpezWerte overrides the base hook for pump-specific values. It resolves the type
 * and the control shaft first, because ReadStufen and ReadWasserstandsdifferenz read
 * SteuerschachtRef and ReadStufen reads Typ. The table readers store (switch level, power) pairs
 * in Tabelle, and TabelleRunter holds the falling switch points where the source gives them.
 */
using System.Xml;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Simulation;
using Evdania.Basestructures;

namespace Evdania.Extran.IsybauXML
{
  class ReaderPumpe : ReaderBauwerk
  {
    public ReaderPumpe(XmlDocument doc, XmlNamespaceManager nsMan, Business.Framework.EvdaniaSystem system, string strStammdaten, string strHydraulikdaten) :
      base(doc, nsMan, system, strStammdaten, strHydraulikdaten) { }

    public override void Read()
    {
			// Without a hydraulic dataset identifier nothing is imported, and the master-data
			// check is skipped as well.
			if (m_strHydraulikdaten == string.Empty) { return; }

      XmlNodeList l = GetHydraulikObjecte(HydrObjectTyp.pumpe);

      foreach (XmlNode node in l)
      {
        ImportBauwerk<PumpeDO>(node);
      }

      XmlNodeList lpump = GetAbwTechnAnlagenBauwerke(Bauwerkstyp.Pumpe);

      foreach (XmlNode node in lpump)
      {
        // Runs only after every hydraulic pump object has been handed to ImportBauwerk.
        TestStammBauwerk(node, Bauwerkstyp.Pumpe);
      }
    }

    protected override void ImportBauwerkSpezWerte(XmlNode nodHO, KanteDO kante)
    {
      PumpeDO p = kante as PumpeDO;

      XmlNode nod = nodHO.SelectSingleNode("./def:Pumpe/def:PumpenTyp", m_nsMan);
      if (nod != null)
      {
        // The type is an integer code. This int.Parse sits outside the try below, so non-numeric
        // text raises out of this method. Codes not listed leave p.Typ unchanged.
        switch ((PumpenTyp)int.Parse(nod.InnerText))
        {
          case PumpenTyp.OffLineMitSumpfUndSchaltstufen:
            p.Typ = EPumpentyp.Sumpfpumpe;
            break;
          case PumpenTyp.OnlineMitKennLinie:
            p.Typ = EPumpentyp.Kennlinie;
            break;
          case PumpenTyp.OnlineMitSchaltstufen:
            p.Typ = EPumpentyp.Stufenlos;
            break;
          case PumpenTyp.OnlineMitWasserstandsdiff:
            p.Typ = EPumpentyp.OnLineWasserstandsdifferenz;
            break;
          case PumpenTyp.Ideal:
            p.Typ = EPumpentyp.Ideal;
            break;
        }
      }

      nod = nodHO.SelectSingleNode("./def:Pumpe/def:Steuerschacht", m_nsMan);
      if (nod != null && !string.IsNullOrEmpty(nod.InnerText.Trim()))
      {
        // The control shaft is looked up by name among existing KnotenDO objects. If it is
        // missing, a fatal message is logged and SteuerschachtRef keeps its previous value.
        KnotenDO knot = m_system.GetByName<KnotenDO>(nod.InnerText, false);
        if (knot != null)
        {
          p.SteuerschachtRef = knot;
        }
        else
        {
          m_system.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Fatal, string.Empty, string.Empty,
                                               string.Format(Resources.PumpeSteuerschachtExistNot, p.Name, nod.InnerText));
        }
      }

      // Anfangsvolumen
      nod = nodHO.SelectSingleNode("./def:Pumpe/def:Anfangsvolumen", m_nsMan);
      if (nod != null)
      {
        p.Anfangsvolumen = double.Parse(nod.InnerText, m_ni);
      }

			// The readers run in this order. ReadKennlinie, ReadSchaltstufen and
			// ReadWasserstandsdifferenz clear Tabelle before filling it, while ReadStufen appends,
			// so when several blocks are present the later ones decide the contents. A parse
			// failure in any of them becomes a fatal validation message carrying the exception
			// text, instead of ending the import.
			try
			{
				nod = nodHO.SelectSingleNode("./def:Pumpe/def:MitKennlinie", m_nsMan);
				if (nod != null)        { ReadKennlinie(nod, p); }

				nod = nodHO.SelectSingleNode("./def:Pumpe/def:OhneKennlinie", m_nsMan);
				if (nod != null)        { ReadStufen(nod, p); }

				nod = nodHO.SelectSingleNode("./def:Pumpe/def:Schaltstufen", m_nsMan);
				if (nod != null)        { ReadSchaltstufen(nod, p); }

				nod = nodHO.SelectSingleNode("./def:Pumpe/def:Wasserstandsdifferenz", m_nsMan);
				if (nod != null)        { ReadWasserstandsdifferenz(nod, p); }
			}
			catch (System.Exception ex)
			{
				m_system.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Fatal, string.Empty, string.Empty, ex.Message);
			}
    }

		private void ReadSchaltstufen(XmlNode nodSchaltStufen, PumpeDO pumpe)
		{
      // Each Werte entry yields one row in both tables with the same power: the rising switch
      // point is the key in Tabelle and the falling switch point is the key in TabelleRunter.
      XmlNodeList l = nodSchaltStufen.SelectNodes("./def:Werte", m_nsMan);

			if (pumpe.Tabelle == null)
			{
				pumpe.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
			}
      pumpe.Tabelle.Clear();

      if (pumpe.TabelleRunter == null)
      {
        pumpe.TabelleRunter = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
      }

			foreach (XmlNode nod in l)
			{
				XmlNode nodLeist = nod.SelectSingleNode("./def:Leistungsstufe", m_nsMan);
				XmlNode nodSchaltPunktSteigend = nod.SelectSingleNode("./def:Schaltpunktsteigend", m_nsMan);
				XmlNode nodSchaltPunktFallend = nod.SelectSingleNode("./def:Schaltpunktfallend", m_nsMan);

				// Entries missing any of the three values are skipped.
				if (nodLeist != null && nodSchaltPunktSteigend != null && nodSchaltPunktFallend != null)
				{
					double dLeist = double.Parse(nodLeist.InnerText, m_ni);

					pumpe.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(double.Parse(nodSchaltPunktSteigend.InnerText, m_ni), dLeist));
					pumpe.TabelleRunter.Add(new EvdaniaKeyValuePair<double, double>(double.Parse(nodSchaltPunktFallend.InnerText, m_ni), dLeist));
				}
			}
		}

		private void ReadWasserstandsdifferenz(XmlNode nodWasserstandsdifferenzen, PumpeDO pumpe)
		{
      XmlNodeList l = nodWasserstandsdifferenzen.SelectNodes("./def:Werte", m_nsMan);

			if (pumpe.Tabelle == null)
			{
				pumpe.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
			}
      pumpe.Tabelle.Clear();

      double dZWasser;

      // Differences are relative to the sole of the control shaft, or of the upstream shaft when
      // no control shaft is set, so SchachtObenRef must already be resolved in that case.
      if (pumpe.SteuerschachtRef != null)
      {
        dZWasser = pumpe.SteuerschachtRef.Sohlhoehe;
      }
      else
      {
        dZWasser = pumpe.SchachtObenRef.Sohlhoehe;
      }
      // The type is set here regardless of the PumpenTyp code read earlier.
      pumpe.Typ = EPumpentyp.OnLineWasserstandsdifferenz;

			foreach (XmlNode nod in l)
			{
				XmlNode nodLeist = nod.SelectSingleNode("./def:Leistungsstufe", m_nsMan);
				XmlNode nodWstD = nod.SelectSingleNode("./def:Wasserstandsdifferenz", m_nsMan);

				if (nodLeist != null && nodWstD != null)
				{
					// Converts the relative difference to an absolute level. For example, a sole
					// of 98.20 plus 0.50 gives a key of 98.70.
					double dWasserstandsdifferenz = dZWasser + double.Parse(nodWstD.InnerText, m_ni);

					pumpe.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(dWasserstandsdifferenz, double.Parse(nodLeist.InnerText, m_ni)));
				}
			}
		}

    private void ReadKennlinie(XmlNode nodKennlinie, PumpeDO pumpe)
    {
      XmlNodeList l = nodKennlinie.SelectNodes("./def:Werte", m_nsMan);

      if (pumpe.Tabelle == null)
      {
        pumpe.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
      }
      pumpe.Tabelle.Clear();

      foreach(XmlNode nod in l)
      {
        XmlNode nodLeist = nod.SelectSingleNode("./def:Leistungsstufe", m_nsMan);
        XmlNode nodSchalt = nod.SelectSingleNode("./def:Schaltstufe", m_nsMan);

        if (nodLeist != null && nodSchalt != null)
        {
          // The key is the Schaltstufe value and the value is the Leistungsstufe; entries missing
          // either one are skipped.
          pumpe.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(double.Parse(nodSchalt.InnerText, m_ni), double.Parse(nodLeist.InnerText, m_ni)));
        }
      }
    }

    private void ReadStufen(XmlNode nodKennlinie, PumpeDO pumpe)
    {
      XmlNode nodLeiststufe = nodKennlinie.SelectSingleNode("./def:Leistungsstufen", m_nsMan);
      XmlNode nodSchalt = nodKennlinie.SelectSingleNode("./def:Schaltpunkte", m_nsMan);

      if(nodLeiststufe != null && nodSchalt != null)
      {
        double dZWasser;

        if (pumpe.SteuerschachtRef != null)
        {
          dZWasser = pumpe.SteuerschachtRef.Sohlhoehe;
        }
        else
        {
          dZWasser = pumpe.SchachtObenRef.Sohlhoehe;
        }

        // For Stufenlos the first row starts at the reference sole height, otherwise at 0. This
        // relies on Typ having been set from PumpenTyp before this call.
        double dSchaltp;
        if(pumpe.Typ == EPumpentyp.Stufenlos)
        {
          dSchaltp = dZWasser;
        }
        else
        {
          dSchaltp = 0;
        }

        if (pumpe.Tabelle == null)
        {
          pumpe.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
        }
        
        XmlNode nod;
        nod = nodLeiststufe.SelectSingleNode("./def:Stufe1", m_nsMan);
        double dLeistung = 0;
        if (nod != null)
        {
          dLeistung = double.Parse(nod.InnerText, m_ni);
        }
        // Stufe1 always produces the first row, with power 0 when it is absent.
        pumpe.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(dSchaltp, dLeistung));

        // Stufe2 to Stufe5 pair with the rising points Schaltpunkt1-2 to Schaltpunkt4-5; for
        // example, i = 3 reads Stufe4 with Schaltpunkt3-4. Missing pairs are skipped, so this call
        // adds at most five rows to Tabelle.
        for(int i = 1; i <= 4; i++)
        {
          XmlNode nodLei = nodLeiststufe.SelectSingleNode(string.Format("./def:Stufe{0}", i + 1), m_nsMan);
          XmlNode nodSch = nodSchalt.SelectSingleNode(string.Format("./def:Schaltpunkt{0}-{1}", i, i + 1), m_nsMan);

          if(nodSch != null && nodLei != null)
          {
            pumpe.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(double.Parse(nodSch.InnerText, m_ni), double.Parse(nodLei.InnerText, m_ni)));
          }
        }

        if (pumpe.TabelleRunter == null)
        {
          pumpe.TabelleRunter = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
        }
        // The falling table starts with the same first row as the rising one.
        pumpe.TabelleRunter.Add(new EvdaniaKeyValuePair<double, double>(dSchaltp, dLeistung));


        // Uses the same stages with the point names reversed: i = 3 reads Stufe4 with
        // Schaltpunkt4-3.
        for (int i = 1; i <= 4; i++)
        {
          XmlNode nodLei = nodLeiststufe.SelectSingleNode(string.Format("./def:Stufe{0}", i + 1), m_nsMan);
          XmlNode nodSch = nodSchalt.SelectSingleNode(string.Format("./def:Schaltpunkt{0}-{1}", i + 1, i), m_nsMan);


          if (nodSch != null && nodLei != null)
          {
            pumpe.TabelleRunter.Add(new EvdaniaKeyValuePair<double, double>(double.Parse(nodSch.InnerText, m_ni), double.Parse(nodLei.InnerText, m_ni)));
          }
        }

      }
    }
  }
}
