/*
 * Removes short pipes whose upper shaft has only one edge and whose lower shaft joins at least
 * three. Each such pipe is deleted together with its upper shaft, and its attached objects go to a
 * longer outflow pipe of the lower shaft. DoWork collects candidate pipes from the whole system or
 * from one named group. It filters them by cross-section and by structure and measurement
 * references, then checks the edge counts at both shafts. For each pipe that passes, surfaces,
 * dischargers, treatment objects and parcels are repointed to the chosen outflow pipe, outer
 * catchments move to the lower shaft, and the pipe is logged and deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO.Logger;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    class DelStichhaltungen
    {
        private ExtranSystem m_system;

        public DelStichhaltungen(ExtranSystem system)
        {
            this.m_system = system;
        }

        /// <summary>
        /// Returns false only when an exception escapes the per-pipe cross-section check, and
        /// deletions made before that point remain. Otherwise it returns true, even when nothing
        /// was deleted.
        /// </summary>
        public bool DoWork(GrobnetzParameter p)
        {
            double q = p.MaxProfil;

            try
            {
                // The diameter limit becomes a radius scaled by 1/1000, so qQuad is a circle area:
                // MaxProfil 500 gives q 0.25 and qQuad round(π·0.0625, 4) = 0.1963.
                q /= 2000;
                double qQuad = Math.Round(Math.PI * q * q, 4);

                List<RohrDO> rl;
                // Without a group every pipe in the system is a candidate. Both branches exclude
                // HReglerDO and QReglerDO and keep only pipes no longer than MaxLaenge.
                if (string.IsNullOrEmpty(p.Gruppe))
                {
                    rl = this.m_system.GetList<RohrDO>(delegate(RohrDO r)
                                                                      {
                                                                          return
                                                                              !(r is HReglerDO) &&
                                                                              !(r is QReglerDO) &&
                                                                              r.Laenge <= p.MaxLaenge;
                                                                      });

                }
                else
                {
                    rl = this.m_system.GetByName<GruppeDO>(p.Gruppe).GetRohrListe().Where(delegate(RohrDO r)
                                                                                   {
                                                                                       return !(r is HReglerDO) &&
                                                                                              !(r is QReglerDO) &&
                                                                                              r.Laenge <= p.MaxLaenge;
                                                                                   }).ToList();
                }

                // Stays null without a group, which turns off the later check that the upper shaft
                // belongs to the group.
                List<SchachtDO> vt_gr_sh = null;
                if (!string.IsNullOrEmpty(p.Gruppe))
                {
                    vt_gr_sh = this.m_system.GetByName<GruppeDO>(p.Gruppe, false).GetList<SchachtDO>();
                }

                LoggerMsg.WriteLine(string.Format(Resources.GN_AnzahlKuzeHaltungenUntersucht, rl.Count));

                ExtranSimulationManager exm = new ExtranSimulationManager();


                foreach (RohrDO r in rl)
                {
                    // A MaxProfil of zero or less disables the cross-section filter, so every
                    // candidate continues.
                    if (q > 0)
                    {
                        try
                        {
                            // CheckRohr runs before Querschnitt is read. An exception from either
                            // skips only this pipe, while exceptions elsewhere in the loop end
                            // DoWork.
                            exm.CheckRohr(r);
                            if (r.Querschnitt.Value > qQuad)
                            {
                                LoggerMsg.WriteLine(string.Format(Resources.GN_MeldHaltungQuerschnGreaterThen,
                                                                  r.Name, r.Querschnitt.Value, qQuad));
                                continue;
                            }
                        }
                        catch (Exception e)
                        {
                            LoggerMsg.WriteLine(string.Format(Resources.GN_FehlerQuerschnBerechnHaltung, r.Name));
                            Evdania.IO.Logger.Log.Message(e);
                            continue;
                        }
                    }
                    if (p.BauwerkeBehalten)
                    {
                        // With BauwerkeBehalten set, pipes referenced by a BauwerkKanteDO are
                        // kept.
                        if (r.ListRefs.Where(be => be is BauwerkKanteDO).Any())
                        {
                            LoggerMsg.WriteLine(string.Format(Resources.GN_HaltungGehNichtZuEinemBw, r.Name));
                            continue;
                        }
                    }
                    if (p.MesselementeBehalten)
                    {
                        if (r.ListRefs.Where(be => be is MessdatenDO).Any())
                        {
                            LoggerMsg.WriteLine(string.Format(Resources.GN_HaltungIstMesselement, r.Name));
                            continue;
                        }
                    }
                    // The same MesselementeBehalten flag also keeps pipes whose upper shaft is
                    // referenced by a BauwerkKnotenDO.
                    if (p.MesselementeBehalten)
                    {
                        if (r.SchachtObenRef != null && r.SchachtObenRef.ListRefs.Where(be => be is BauwerkKnotenDO).Any())
                        {
                            LoggerMsg.WriteLine(string.Format(Resources.GN_HaltungHatSchachtObMitMesselem, r.Name));
                            continue;
                        }
                    }

                    // Pipes lacking either shaft are never deleted.
                    if (r.SchachtObenRef != null && r.SchachtUntenRef != null)
                    {
                        // Anzahl der Haltungen am unteren Knoten
                        int anzKantenUnten = r.SchachtUntenRef.ListRefs.Where(be => be is KanteDO).Count();
                        // Anzahl der Haltungen am oberen Knoten
                        int anzKantenOben = r.SchachtObenRef.ListRefs.Where(be => be is KanteDO).Count();

                        bool delete = true;

                        // Deletion needs exactly one edge at the upper shaft and at least three at
                        // the lower one. Counts 1 and 3 qualify, while 2 at the upper shaft or 2
                        // at the lower shaft keep the pipe.
                        if (anzKantenOben != 1)
                        {
                            delete = false;
                        }

                        if (anzKantenUnten < 3)
                        {
                            delete = false;
                        }

                        LoggerMsg.WriteLine(string.Format(Resources.GN_AnzHaltAnSoSu, r.Name, anzKantenUnten, anzKantenOben));

                        if (delete)
                        {
                            double length = 0;
                            RohrDO row = null;
                            // Picks the longest RohrDO among the lower shaft's outflow edges. The
                            // strict comparison keeps the first one on equal lengths, and starting
                            // from 0 means zero-length pipes are never chosen. Unless
                            // UnterschiedlicheKanalartZusammenfassen is set, only pipes with the
                            // same Kanalart count, and if none qualifies nothing is deleted.
                            foreach (KanteDO rr in r.SchachtUntenRef.GetAbflussKanten())
                            {
                                RohrDO rrr = rr as RohrDO;
                                if (rrr != null && rrr.Laenge > length)
                                {
                                    if (p.UnterschiedlicheKanalartZusammenfassen ||
                                                 rrr.Kanalart == r.Kanalart)
                                    {
                                        row = rrr;
                                        length = rrr.Laenge;
                                    }
                                }
                            }

                            if (row != null)
                            {
                                // In group mode the upper shaft must be one of the group's shafts,
                                // otherwise the pipe stays.
                                if (vt_gr_sh != null && !vt_gr_sh.Contains<KnotenDO>(r.SchachtObenRef))
                                {
                                    LoggerMsg.WriteLine(string.Format(Resources.GN_HaltNichtGelSoNichtInGruppe, r.Name, r.SchachtObenRef.Name));
                                    continue;
                                }

                                // irgendwelche Referenzen auf die Haltung neu zuordnen
                                foreach (IBusinessEntity be in new List<IBusinessEntity>(r.ListRefs))
                                {
                                    // The loop runs over a copy of r.ListRefs, so it does not rely
                                    // on that list staying unchanged while references move to row.
                                    FlaecheDO f = be as FlaecheDO;
                                    if (f != null)
                                        f.HaltungRef = row;
                                    EinzeleinleiterDO ein = be as EinzeleinleiterDO;
                                    if (ein != null)
                                        ein.RohrRef = row;
                                    RegenwasserbehandlungDO wbeh = be as RegenwasserbehandlungDO;
                                    if (wbeh != null)
                                        wbeh.HaltungRef = row;
                                    FlurstueckDO flst = be as FlurstueckDO;
                                    if (flst != null)
                                        flst.HaltungRef = row;
                                }

                                // Referenzen für Aussengebiete neu setzen
                                foreach (IBusinessEntity be in new List<IBusinessEntity>(r.SchachtObenRef.ListRefs.Where(be => be is AussengebietDO)))
                                {
                                    // Outer catchments attached to the upper shaft move to the
                                    // lower shaft before the upper shaft is deleted.
                                    AussengebietDO w = be as AussengebietDO;
                                    w.SchachtRef = r.SchachtUntenRef;
                                }

                                LoggerCSV.Instance.Write(r.Name, false, true, false, string.Empty, string.Empty,
                                                         string.Empty);
                                LoggerMsg.WriteLine(string.Format(Resources.GN_LoescheHaltungUndSchacht,
                                                             r.Name, r.SchachtOben));

                                // The upper shaft is deleted first, then the pipe itself.
                                this.m_system.Delete(r.SchachtObenRef);
                                this.m_system.Delete(r);
                            }
                        }
                    }
                }

                
            }
            catch (Exception ed)
            {
                // Any exception outside the cross-section check is logged and shown in a message
                // box, and pipes processed earlier stay deleted.
                Log.Message(ed);
                System.Windows.Forms.MessageBox.Show(ed.Message);
                return false;
            }

            return true;
        }

    }
}
