/*
 * Couples the sewer model to an external XML list of exchange points and builds the exchange
 * objects the simulation uses for them. Open loads the XML file. ExchangeCreate then looks up each
 * Manhole and Outlet element by name in the model and checks the node. It flags the node and its
 * simulation object for exchange and adds an ExchangeNode to the caller's list. Manholes get a
 * water level to volume table and outlets get a diameter. HystemExchangeCreate does not use the
 * file and adds one exchange node per area in 2D runoff mode.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Evdania.Extran.Data.ExtranIO
{
  public class KommunikationMitRiso
  {
    #region Fields

    private readonly EvdaniaSystem m_extranSystem;

    private XDocument m_cityfile;
    /// <summary>
    /// Numbers may have a sign, a decimal point and surrounding spaces, but no thousands separators
    /// or exponent. ' -12.5 ' parses, while '1,200.5' and '1e3' do not.
    /// </summary>
    private const NumberStyles m_style = NumberStyles.AllowDecimalPoint |
                                         NumberStyles.AllowLeadingSign |
                                         NumberStyles.AllowLeadingWhite |
                                         NumberStyles.AllowTrailingWhite;
    /// <summary>
    /// en-US fixes the decimal separator to a point whatever the machine's culture is.
    /// </summary>
    private readonly CultureInfo m_usCultureInfo;

    #endregion

    #region Constructors

    public KommunikationMitRiso(EvdaniaSystem system)
    {
      m_extranSystem = system;
      m_usCultureInfo = CultureInfo.CreateSpecificCulture("en-US");
    }

    #endregion

    #region Methods

    // ReSharper disable once UnusedMember.Global
    public void Open(string dateiname)
    {
      if (m_extranSystem == null)
      {
        throw new InvalidOperationException("Extran system does not exist");
      }

      if (dateiname == null)
      {
        throw new InvalidOperationException("No filename specified in KommunikationMitRiso::Open");
      }

      // Any load failure, whether a missing file or invalid XML, is rethrown as
      // InvalidOperationException with the file name.
      try
      {
        m_cityfile = XDocument.Load(dateiname);
      }
      catch (Exception)
      {
        throw new InvalidOperationException(String.Format(Resources.DateiKeinGültigesXmlDokument, dateiname));
      }
    }

    // ReSharper disable once UnusedMember.Global
    public void ExchangeCreate(List<ExchangeNode> exnList)
    {
      // Without a loaded file the list is left unchanged.
      if (m_cityfile == null)
      {
        return;
      }

      // Elements are matched in the root's namespace, so a file that declares a namespace still
      // matches.
      XNamespace ns = m_cityfile.Root.Name.Namespace;
      foreach (var xElement in m_cityfile.Descendants(ns + "Manhole"))
      {
        // Single throws when an attribute is absent, so every Manhole needs all seven attributes.
        XAttribute nameA = xElement.Attributes("name").Single();
        XAttribute xLoc = xElement.Attributes("xloc").Single();
        XAttribute yLoc = xElement.Attributes("yloc").Single();
        XAttribute elevB = xElement.Attributes("elevinvert").Single();
        XAttribute elevS = xElement.Attributes("elevsurface").Single();
        XAttribute size = xElement.Attributes("size").Single();
        XAttribute qmax = xElement.Attributes("qmaxtosewer").Single();

        string name = nameA.Value;
        // The node with that name must exist, must not be an outlet, must not have Planungsstatus
        // Fiktiv, and for a SchachtDO must not have DruckdichterDeckel set. Each failed check
        // throws with the node name.
        KnotenDO knoten = m_extranSystem.GetByName<KnotenDO>(name);

        if (knoten == null)
        {
          throw new InvalidOperationException(String.Format(Resources.KopplungsknotenExistiertNichtInModelldatenbank, name));
        }

        if (knoten is AuslassDO)
        {
          throw new InvalidOperationException(String.Format(Resources.KopplungsknotenIstEinAuslass, name));
        }

        if (knoten.Planungsstatus == EPlanungsstatus.Fiktiv)
        {
          throw new InvalidOperationException(String.Format(Resources.KopplungsknotenIstFiktiv, name));
        }

        SchachtDO schacht = knoten as SchachtDO;
        if (schacht != null && schacht.DruckdichterDeckel)
        {
          throw new InvalidOperationException(String.Format(Resources.KopplungsknotenIstDruckdicht, name));
        }

        // Each of the six numeric attributes must parse with the style above. Otherwise an
        // InvalidDataException names the node, the attribute and the raw text.
        double x;
        if (!Double.TryParse(xLoc.Value, m_style, m_usCultureInfo, out x))
        {
          throw new InvalidDataException(String.Format(Resources.KopplungsknotenWertKannNichtInDoubleKonvertiertWerden,
        name, xLoc.Name, xLoc.Value));
        }
        double y;
        if (!Double.TryParse(yLoc.Value, m_style, m_usCultureInfo, out y))
        {
          throw new InvalidDataException(String.Format(Resources.KopplungsknotenWertKannNichtInDoubleKonvertiertWerden,
        name, yLoc.Name, yLoc.Value));
        }
        double sohle;
        if (!Double.TryParse(elevB.Value, m_style, m_usCultureInfo, out sohle))
        {
          throw new InvalidDataException(String.Format(Resources.KopplungsknotenWertKannNichtInDoubleKonvertiertWerden,
        name, elevB.Name, elevB.Value));
        }
        double delkelh;
        if (!Double.TryParse(elevS.Value, m_style, m_usCultureInfo, out delkelh))
        {
          throw new InvalidDataException(String.Format(Resources.KopplungsknotenWertKannNichtInDoubleKonvertiertWerden,
        name, elevS.Name, elevS.Value));
        }
        double durchm;
        if (!Double.TryParse(size.Value, m_style, m_usCultureInfo, out durchm))
        {
          throw new InvalidDataException(String.Format(Resources.KopplungsknotenWertKannNichtInDoubleKonvertiertWerden,
        name, size.Name, size.Value));
        }
        double qmaximal;
        if (!Double.TryParse(qmax.Value, m_style, m_usCultureInfo, out qmaximal))
        {
          throw new InvalidDataException(String.Format(Resources.KopplungsknotenWertKannNichtInDoubleKonvertiertWerden,
        name, qmax.Name, qmax.Value));
        }

        // The node's simulation object must already exist, or this throws.
        IKnotenDTO knotenDto = knoten.DTO as IKnotenDTO;
        if (knotenDto == null)
        {
          throw new InvalidOperationException("Error in KommunikationMitRios2: DTO object has not been created for exchange node");
        }
        // The node is changed only after all checks pass. Nodes from earlier elements stay flagged
        // and listed if a later element throws.
        knotenDto.ExchangeNodeRiso = true;
        knotenDto.Ueberstauflaeche = 0d;
        knoten.Exchange = true;

        // A manhole gets a level-volume table and no diameter; an outlet below gets the reverse.
        ExchangeNode exn = new ExchangeNode(knotenDto, GetWaterlevelVolumeTable(knoten), null) { Name = knoten.Name };
        exnList.Add(exn);
      }
      // Outlets are handled after all manholes, and only their name attribute is read.
      foreach (var xElement in m_cityfile.Descendants(ns + "Outlet"))
      {
        string name = xElement.Attributes("name").Single().Value;
        KnotenDO knoten = m_extranSystem.GetByName<KnotenDO>(name);
        if (knoten == null)
        {
          throw new InvalidOperationException(String.Format(Resources.KopplungsknotenExistiertNichtInModelldatenbank, name));
        }

        if (!(knoten is AuslassDO))
        {
          throw new InvalidOperationException(String.Format(Resources.KopplungsknotenIstKeinAuslass, name));
        }

        if (knoten.Planungsstatus == EPlanungsstatus.Fiktiv)
        {
          throw new InvalidOperationException(String.Format(Resources.KopplungsknotenIstFiktiv, name));
        }

        IKnotenDTO knotenDto = knoten.DTO as IKnotenDTO;
        if (knotenDto == null)
        {
          throw new InvalidOperationException("Error in KommunikationMitRios2: DTO object has not been created for exchange node");
        }
        knotenDto.ExchangeNodeRiso = true;
        knotenDto.Ueberstauflaeche = 0d;
        knoten.Exchange = true;

        // The diameter defaults to 1. Otherwise it is the Profilhoehe of the first KanteProfilDO
        // in ListRefs divided by 1000, so 800 gives 0.8.
        double durchmesser = 1;
        var profil = knoten.ListRefs.FirstOrDefault(r => r is KanteProfilDO);
        if (profil != null)
        {
          durchmesser = (profil as KanteProfilDO).Profilhoehe / 1000d;
        }

        ExchangeNode exn = new ExchangeNode(knotenDto, null, durchmesser) { Name = knoten.Name };
        exnList.Add(exn);
      }
    }

    /// <summary>
    /// Returns a flat array of pairs (level relative to ground, volume). For a SchachtDO these are
    /// (Sohle−Gelaende, 0) and (Deckel−Gelaende, (Deckel−Sohle)·area). For example, bottom 100,
    /// ground 103, lid 103.2 and area 1 give −3,0 and 0.2,3.2.
    /// </summary>
    private double[] GetWaterlevelVolumeTable(KnotenDO knoten)
    {
      List<double> volumen = new List<double>();

      double are = ((IKnotenDTO)knoten.DTO).MinSurfArea;

      if (knoten is SchachtDO schacht)
      {
        volumen.Add(knoten.Sohlhoehe - knoten.Gelaendehoehe);
        volumen.Add(0.0);
        volumen.Add(schacht.Deckelhoehe - knoten.Gelaendehoehe);
        volumen.Add((schacht.Deckelhoehe - schacht.Sohlhoehe) * are);
      }
      else if (knoten is SpeicherschachtDO || knoten is VersickerungselementDO)
      {
        volumen.Add(knoten.Sohlhoehe - knoten.Gelaendehoehe);
        volumen.Add(0.0);

        // Storage and infiltration nodes are sampled in 0.01 steps from just above the bottom to
        // below ground level, with the volume taken from the DTO by depth. The table ends with the
        // pair at ground level.
        double step = 0.01;
        double wasserstand = knoten.Sohlhoehe + step;
        ISpeicherbauwerkDTO speicher = knoten.DTO as ISpeicherbauwerkDTO;
        while (wasserstand < knoten.Gelaendehoehe)
        {
          volumen.Add(wasserstand - knoten.Gelaendehoehe);
          volumen.Add(speicher.GetVolume(wasserstand - knoten.Sohlhoehe));
          wasserstand += step;
        }
        volumen.Add(0.0);
        volumen.Add(speicher.GetVolume(knoten.Gelaendehoehe - knoten.Sohlhoehe));
      }

      // A final pair 100 above the last level extends the volume linearly with the area. For
      // example, 0.2,3.2 with area 1 adds 100.2,103.2.
      double h = volumen[volumen.Count - 2];
      double v = volumen[volumen.Count - 1];
      volumen.Add(h + 100d);
      volumen.Add(v + 100 * are);
      return volumen.ToArray();
    }

    // ReSharper disable once UnusedMember.Global
    public void HystemExchangeCreate(List<HystemExchangeNode> hystemExchangeNodes)
    {
      // Each area gets the prefix HystemArea_ on its name, and its Groesse is scaled by 10000, so
      // 1.5 gives 15000.
      foreach (FlaecheDO flaecheDo in m_extranSystem.GetList<FlaecheDO>().Where(flaeche => flaeche.IstInModusAbflussbildung2D))
      {
        HystemExchangeNode hex = new HystemExchangeNode
        {
          flaecheDo = flaecheDo,
          name = "HystemArea_" + flaecheDo.Name,
          hystemArea = flaecheDo.Groesse * 10000d
        };

        hystemExchangeNodes.Add(hex);
      }
    }
    #endregion
  }
}
