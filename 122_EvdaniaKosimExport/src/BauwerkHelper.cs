/*
 * Turns one BauwerkDO into a Kosim structure row. Its ArtDWAA166 kind picks, in this order, a
 * combined sewer structure, a retention basin, a treatment basin or a treatment plant.
 * CreateBauwerk creates that row, sizes it from the volume with the fixed depth PAUSCHALTIEFE and
 * takes its throttle value from the result file. It also sets coordinates and has the
 * GebietsHelper create the area. Finally it appends a KosimHeRelation with the new KosimId, the
 * chosen type and the neighbour references to the list shared through the constructor. AgHelper
 * reads KosimId as its pipe target, so that id is real only after CreateBauwerk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Export
{
    class BauwerkHelper
    {
        private InventoryManager m_inventoryManager;

        /// <summary>
        /// Fixed depth for every basin and the treatment basin's retention height; LaengeBreite
        /// derives the square base from it.
        /// </summary>
        public const double PAUSCHALTIEFE = 2;

        #region --Public members--

        /// <summary>
        /// Bauwerk
        /// </summary>
        public BauwerkDO Bauwerk { get; private set; }
        /// <summary>
        /// Name
        /// </summary>
        public string Bezeichnung { get { return Bauwerk.Name; } }

        public GebietsHelper Gebietshelper { get; }

        /// <summary>
        /// Set by CreateBauwerk to the branch it took; left unchanged when no kind matches.
        /// </summary>
        public KosimTypBw kosimTypBw { get; private set; }

        public ExtranSystem extransystem { get; private set; }

        /// <summary>
        /// List owned by the caller; each CreateBauwerk call appends one entry.
        /// </summary>
        private List<KosimHeRelation> m_lstKosHERelation;

        #endregion --Public members--

        #region --Construction--

        /// <summary>
        /// Erzeugt eine neue KosimBauwerk
        /// </summary>
        /// <param name="bExporBelKat">Exportieren Belastungskategorie</param>
        public BauwerkHelper(InventoryManager inventoryManager, BauwerkDO bw, List<KosimHeRelation> lstKosHERelation, ExtranSystem system, bool bExporBelKat)
        {
            Bauwerk = bw;
            m_inventoryManager = inventoryManager;
            Gebietshelper = new GebietsHelper(Bauwerk, bExporBelKat);
            m_lstKosHERelation = lstKosHERelation;
            extransystem = system;
        }

        #endregion --Construction--

        #region --Public methods--

        /// <summary>
        /// None of these kinds is accepted by IsRRB, IsRWB or IsKA, so testing MWB first in
        /// CreateBauwerk does not change the outcome.
        /// </summary>
        public bool IsMwb
        {
            get
            {
                switch (Bauwerk.ArtDWAA166)
                {
                    case EMWBauwerkArtDWAA166.MQF:
                    case EMWBauwerkArtDWAA166.MS:   // Stauraumkanal
                    case EMWBauwerkArtDWAA166.MQFS: // Querbauwerk ohne Drosseleinrichtung - Beckenueberlaeufe
                    case EMWBauwerkArtDWAA166.MR:   // RW-/Rohrdrossel
                    case EMWBauwerkArtDWAA166.MQS:  // Querbauwerk mit Drosseleinrichtung - Schuetzdrossel
                    case EMWBauwerkArtDWAA166.MQWS: // Querbauwerk mit Drosseleinrichtung - Wehrschwellendrossel
                    case EMWBauwerkArtDWAA166.MH:   // Hebewerk
                    case EMWBauwerkArtDWAA166.MSGS: // Stauraumkanal mit Streichwehr und Schuetz
                    case EMWBauwerkArtDWAA166.MSGR: // Stauraumkanal mit Streichwehr und RW-/Rohrdrossel
                    case EMWBauwerkArtDWAA166.MS_BL: // Stauraumkanal bei Baulaengen > 30m
                    case EMWBauwerkArtDWAA166.MQ:  // quer
                    case EMWBauwerkArtDWAA166.MQW: //Querbauwerk mit Drosseleinrichtung - Wehrschwellendrossel
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }

        /// <summary>
        /// When either of the structure's coordinates is missing, the point from its geometry is
        /// used instead; if there is none, the coordinate columns are left as they are. In both
        /// branches X goes to GKKHoch and Y to GKKRechts, as in AgHelper. The display position is
        /// set afterwards in every case.
        /// </summary>
        private void SetKoords(System.Data.DataRow row)
        {
            double? dH = Bauwerk.XKoordinate;
            double? dR = Bauwerk.YKoordinate;

            //Bwk hat keine KOords, im Falle dass es über Knick eingegeben ist kann man über seine Geometrie
            if (dH == null || dR == null)
            {
                System.Drawing.PointF? pt = Bauwerk.GetGeometry2Coords();
                if (pt.HasValue)
                {
                    row["GKKHoch"] = pt.Value.X;
                    row["GKKRechts"] = pt.Value.Y;
                }
            }
            else
            {
                row["GKKHoch"] = dH.GetValueOrDefault();
                row["GKKRechts"] = dR.GetValueOrDefault();
            }
            KoordinatenHelper.SetXYPosition(m_inventoryManager, row, KoordinatenHelper.EObjectOffset.Bauwerk);
        }

        /// <summary>
        /// Creates one inventory row for the first matching kind, or none when no kind matches. In
        /// that case kosimTypBw and KosimId keep their earlier values, yet a relation entry is
        /// still appended. In every branch KosimId is set right after Create and before
        /// Gebietshelper.CreateGebiet receives this helper.
        /// </summary>
        public void CreateBauwerk(ExtranErgebnisDatei extrErgDatei)
        {
            if (IsMwb)
            {
                kosimTypBw = KosimTypBw.MWB;

                int id = Mischwasserbauwerk.Create(ref m_inventoryManager, DatenKind.Eingabe);
                Evdania.Kosim.Data.Inventory.KosimInventory.MischwasserbauwerkRow mbw = Mischwasserbauwerk.Get(ref m_inventoryManager, id);
                KosimId = id; //hier die Id rein macht es mittelbar unleserlich
                
                mbw.Bezeichnung = Bauwerk.Name;
                mbw.BeckenOffen = false;
                mbw.Tiefe = PAUSCHALTIEFE;
                mbw.Laenge = mbw.Breite = this.LaengeBreite;
                // A negative volume is clamped to 0 as in LaengeBreite, so length times width
                // times depth matches the stored volume.
                mbw.Volumen = Math.Max(Bauwerk.VolumenBauwerk, 0);

                mbw.TypDrosselabfluss = (int)DrosselabflusstypKind.Konstant;
                // The constant throttle rate is looked up in the result file by the structure
                // name; the other branches do the same.
                mbw.DrosselleistungKonstant = extrErgDatei.GetDrosselWert(Bauwerk.Name);

                mbw.mischwasserbauwerktyp = (int)GetKosimMwBauwerkTyp();
                SetKoords(mbw);
                Gebietshelper.CreateGebiet(m_inventoryManager, this);
            }
            else if (IsRRB)
            {
                kosimTypBw = KosimTypBw.RRB;

                int id = Regenrueckhaltebecken.Create(ref m_inventoryManager, DatenKind.Eingabe);
                Evdania.Kosim.Data.Inventory.KosimInventory.RegenrueckhaltebeckenRow mbw = Regenrueckhaltebecken.Get(ref m_inventoryManager, id);
                KosimId = id;

                mbw.Bezeichnung = Bauwerk.Name;
                mbw.BeckenOffen = true;
                mbw.Tiefe = PAUSCHALTIEFE;
                mbw.Laenge = mbw.Breite = LaengeBreite;
                mbw.Volumen = Math.Max(Bauwerk.VolumenBauwerk, 0);

                mbw.QabDrosselArt1 = (int)DrosselabflusstypKind.Konstant;
                mbw.DrosselleistungKonstantDrossel1 = extrErgDatei.GetDrosselWert(Bauwerk.Name);

                mbw.Boeschungsneigung = 0;
                SetKoords(mbw);
                Gebietshelper.CreateGebiet(m_inventoryManager, this);
            }
            else if (IsRWB)
            {
                kosimTypBw = KosimTypBw.RWB;
                
                int id = Regenwasserbehandlung.Create(ref m_inventoryManager, DatenKind.Eingabe);
                Evdania.Kosim.Data.Inventory.KosimInventory.RegenwasserbehandlungRow mbw = Regenwasserbehandlung.Get(ref m_inventoryManager, id);
                KosimId = id;

                mbw.Bezeichnung = Bauwerk.Name;
                mbw.Porenvolumen = 0.15;
                mbw.HoeheFilterkoerper = 0.01;
                mbw.HoeheRetRaum = PAUSCHALTIEFE;
                mbw.Laenge = mbw.Breite = LaengeBreite;
                mbw.Volumen = Math.Max(Bauwerk.VolumenBauwerk, 0);

                mbw.TypAblaufleistung = (int)DrosselabflusstypKind.Konstant;
                mbw.Ablaufleistung = extrErgDatei.GetDrosselWert(Bauwerk.Name);

                mbw.Boeschungsneigung = 0;
                
                mbw.TypUeberlauf = (int)GetKosimRwbTyp();
                SetKoords(mbw);
                Gebietshelper.CreateGebiet(m_inventoryManager, this);
            }
            else if (IsKA)
            {
                kosimTypBw = KosimTypBw.KA;

                int id = Klaeranlage.Create(ref m_inventoryManager, DatenKind.Eingabe);
                Evdania.Kosim.Data.Inventory.KosimInventory.KlaeranlageRow mbw = Klaeranlage.Get(ref m_inventoryManager, id);
                KosimId = id;

                mbw.Bezeichnung = Bauwerk.Name;

                SetKoords(mbw);
                Gebietshelper.CreateGebiet(m_inventoryManager, this);
            }

            // Collects the predecessor and successor references, leaving out any that name the
            // structure itself, so a relation never points back to its own structure.
            List<BauwerkVorgaengerNachfolgerDO> lst = Bauwerk.ListRefs.Where(s => s is BauwerkVorgaengerNachfolgerDO && (s as BauwerkVorgaengerNachfolgerDO).BauwerkVorgaengerNachfolger != Bauwerk.Name).Cast<BauwerkVorgaengerNachfolgerDO>().ToList();
            m_lstKosHERelation.Add(new KosimHeRelation() { VorgaengerNachfolger = lst, KosimID = this.KosimId, KosimTyp = kosimTypBw, BwH = this });

        }

        /// <summary>
        /// Id of the row created by CreateBauwerk; 0 until then unless it is set from outside.
        /// </summary>
        public int KosimId { get; set; }

        /// <summary>
        /// Side of a square base whose area times the fixed depth equals the volume, rounded to 4
        /// decimals. Example: a volume of 50 gives sqrt(50 / 2) = 5; a negative volume gives 0.
        /// </summary>
        public double LaengeBreite { get { return Math.Round(Math.Sqrt(Math.Max(Bauwerk.VolumenBauwerk, 0) / PAUSCHALTIEFE), 4); } }

        public bool IsRRB
        {
            get
            {
                switch (Bauwerk.ArtDWAA166)
                {
                    case EMWBauwerkArtDWAA166.MRB: // Regenrueckhaltebecken (RRB)
                    case EMWBauwerkArtDWAA166.MRBE221_225: // RRB
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }
        public bool IsRWB
        {
            get
            {
                return Bauwerk.ArtDWAA166 == EMWBauwerkArtDWAA166.KRWB;
            }
        }
        
        public bool IsKA
        {
            get
            {
                return Bauwerk.ArtDWAA166 == EMWBauwerkArtDWAA166.KKA;
            }
        }
       
        #endregion --Public methods--

        /// <summary>
        /// Returns Beckenueberlauf for every structure; the treatment branch of CreateBauwerk
        /// stores it as the overflow type.
        /// </summary>
        public Evdania.Kosim.Data.Inventory.TypUeberlaufRegenwasserbehandlungKind GetKosimRwbTyp()
        {
            return TypUeberlaufRegenwasserbehandlungKind.Beckenueberlauf;
        }

        /// <summary>
        /// Maps the structure kind to a Kosim combined sewer structure type. Kinds without a case,
        /// MQF among them, fall to Beckenueberlauf. Example: MS and MS_BL both give
        /// HaltungMitStauraum.
        /// </summary>
        public MischwasserbauwerktypKind GetKosimMwBauwerkTyp()
        {
            switch (Bauwerk.ArtDWAA166)
            {
                case EMWBauwerkArtDWAA166.MS: // Stauraumkanal
                case EMWBauwerkArtDWAA166.MS_BL: // Stauraumkanal bei Baulaengen > 30m
                {
                        return MischwasserbauwerktypKind.HaltungMitStauraum;
                    }
                case EMWBauwerkArtDWAA166.MQFS: // Querbauwerk ohne Drosseleinrichtung - Beckenueberlaeufe
                    {
                        return MischwasserbauwerktypKind.Beckenueberlauf;
                    }
                case EMWBauwerkArtDWAA166.MR: // RW-/Rohrdrossel
                    {
                        return MischwasserbauwerktypKind.HaltungMitStauraum;
                    }
                case EMWBauwerkArtDWAA166.MQS: // Querbauwerk mit Drosseleinrichtung - Schuetzdrossel
                    {
                        return MischwasserbauwerktypKind.Drossel;
                    }
                case EMWBauwerkArtDWAA166.MQWS: //Querbauwerk mit Drosseleinrichtung - Wehrschwellendrossel
                    {
                        return MischwasserbauwerktypKind.Schuetz;
                    }
                case EMWBauwerkArtDWAA166.MQW: //Querbauwerk mit Drosseleinrichtung - Wehrschwellendrossel
                    {
                        return MischwasserbauwerktypKind.Wehrschwelle;
                    }
                case EMWBauwerkArtDWAA166.MSGS: // Stauraumkanal mit Streichwehr und Schuetz
                case EMWBauwerkArtDWAA166.MSGR: // Stauraumkanal mit Streichwehr und RW-/Rohrdrossel
                case EMWBauwerkArtDWAA166.MH: // Hebewerk
                    {
                        return MischwasserbauwerktypKind.Absturzbauwerk;
                    }
                case EMWBauwerkArtDWAA166.MQ:
                    {
                        return MischwasserbauwerktypKind.Damm;
                    }
                case EMWBauwerkArtDWAA166.KRWB:
                    {
                        return MischwasserbauwerktypKind.Damm;
                    }
                default:
                    {
                        return MischwasserbauwerktypKind.Beckenueberlauf;
                    }
            }
        }
    }
}
