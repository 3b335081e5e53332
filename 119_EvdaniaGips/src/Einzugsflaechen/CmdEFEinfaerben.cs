/*
 * Colours areas, and optionally the pipes (RohrDO) linked to them, in the project network from the
 * options of a FrmEFEinfaerben form, and can reset those colours again. Both handlers read every
 * option from the form passed as sender, pick the areas by type and layer, and then either call
 * ResetColor or set colour indexes through SetEntity and redraw with UpdateEntities. When the
 * form's type has no EGipsEinzugsflaechenTyp equivalent, parcels (FlurstueckDO) take the place of
 * the typed areas. Pipe handling collects the pipes referenced by the chosen areas and the pipes
 * whose check fails; the remaining project pipes form a separate group.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using System.Windows.Forms;
using Gips.Interface;

namespace Evdania.Gips.Einzugsflaechen
{
    internal class CmdEFEinfaerben
    {
        /// <summary>
        /// Set once in the constructor and shared by both handlers: Daten supplies the object
        /// lists, and Netz resets colours or redraws them.
        /// </summary>
        GipsProject _project;

        #region Constructor
        internal CmdEFEinfaerben(GipsProject proj)
        {
            _project = proj;
        }
        #endregion

        /// <summary>
        /// Reset counterpart of OnEinfaerben with the same selection, but it calls ResetColor
        /// instead of assigning colours; the sender must be a FrmEFEinfaerben or the cast throws.
        /// </summary>
        internal void OnEinfaerbenZuruecksetzen(object sender, EventArgs eventArgs)
		{
			FrmEFEinfaerben frm = (FrmEFEinfaerben)sender;
			string layer = frm.ForAllFromLayer;
			bool hatHaltungen = frm.DoHaltungen;
			bool hatHaltungen0 = frm.DoHaltungen0;
			bool alleLayer = frm.AlleLayer;
			EGipsEinzugsflaechenTyp? typ = GipsEinzugsflaechenTypExtended.ToGipsEinzugsflaechentyp(frm.Typ);

			// Kein Namen gewaehlt?
			if (String.IsNullOrEmpty(layer) && !alleLayer)
			{
				Logger.Log.Message("Aufruf mit fehlerhaftem Layernamen");
				return;
			}

			// Punkte setzen
			List<GipsEinzugsflaecheDO> ls = null;

			// A null typ means the form chose a type with no EGipsEinzugsflaechenTyp equivalent;
			// only Flurstueck is handled, through the parcels, and ls stays null so no pipes
			// are reset.
			if (typ.HasValue) 
			{
				// Punkte nur einfaerben, falls die gewaehlten Layerbezeichung vorhanden sind (oder alleLayer)			
				ls = _project.Daten.GetList<GipsEinzugsflaecheDO>((ent) => (alleLayer || ent.Layer == layer) && ent.IsTyp(typ.Value));
				_project.Netz.ResetColor(ls.Cast<ModellObjektDO>().ToList());
			} 
			else 
			{
				List<ModellObjektDO> ents = null;

				if (frm.Typ == EGipsEinzugsflaechenTypExtended.Flurstueck) 
				{
					ents = _project.Daten.GetList<FlurstueckDO>().Cast<ModellObjektDO>().ToList();
				}

				// If frm.Typ is neither convertible nor Flurstueck, ents is still null when it is
				// passed here.
				_project.Netz.ResetColor(ents);
			}

			// Haltungen setzen
			if (ls != null)
			{
				List<RohrDO> haltungen = new List<RohrDO>();
				List<RohrDO> haltungenZugeordnet = new List<RohrDO>();
				if (hatHaltungen || hatHaltungen0)
				{
					ls.ForEach((ent) =>
					{
						// haltungZugeordnet...
						if (hatHaltungen0 && ent.HaltungRef != null && !haltungenZugeordnet.Contains(ent.HaltungRef))
						{
							haltungenZugeordnet.Add(ent.HaltungRef);
						}
						// oder haltung nicht zugeordnet
						if (hatHaltungen)
						{
							// With alleLayer the check runs across all layers; otherwise
							// CheckHaltung(true) is used. A failed check queues the area's pipe
							// once.
							if (!(alleLayer ? ent.CheckHaltungAlleLayer() : ent.CheckHaltung(true)))
							{
								if (!haltungen.Contains(ent.HaltungRef))
								{
									haltungen.Add(ent.HaltungRef);
								}
							}
						}
					});
					if (hatHaltungen)
					{
						_project.Netz.ResetColor(haltungen.Cast<ModellObjektDO>().ToList());
					}

					if (hatHaltungen0)
					{
						List<RohrDO> rohrlist = _project.Daten.GetList<RohrDO>();
						// Leaves every project pipe that no selected area references. Example:
						// pipes A, B and C, with areas referencing only A, gives B and C to reset.
						rohrlist.RemoveAll((ent) => haltungenZugeordnet.Contains(ent));
						_project.Netz.ResetColor(rohrlist.Cast<ModellObjektDO>().ToList());
					}

				}
			}

			// Fokus zurueck auf's Formular
			frm.Focus();

		}

		/// <summary>
		/// Aufruf wenn "einfärben" aus dem Formular aufgerufen wird.
		/// Einzugsflächen werden je nach Zuordnung eingefärbt
		/// </summary>
		/// <param name="sender">Objekt, dass das Event versendet hat.</param>
		/// <param name="eventArgs">Infos für das Event</param>
		internal void OnEinfaerben(object sender, EventArgs eventArgs)
		{
			// Every option is copied from the form up front; the cast throws if the event comes
			// from any other sender.
			FrmEFEinfaerben frm = (FrmEFEinfaerben)sender;
			bool hatZugeordnete = frm.DoZugeordnete;
			bool hatUnzugeordnete = frm.DoUnzugeordnete;
			bool hatFehl = frm.DoFehl;
			bool hatHaltungen = frm.DoHaltungen;
			bool hatHaltungen0 = frm.DoHaltungen0;
			bool alleLayer = frm.AlleLayer;
			int colorIdxZugeordnet = frm.ColorIndexZugeordnete;
			int colorIdxUnzugeordnet = frm.ColorIndexUnzugeordnete;
			int colorIdxFehl = frm.ColorIndexFehl;
			int colorIdxHaltungen = frm.ColorIndexHaltungen;
			int colorIdxHaltungen0 = frm.ColorIndexHaltungen0;
			EGipsEinzugsflaechenTyp? typ = GipsEinzugsflaechenTypExtended.ToGipsEinzugsflaechentyp(frm.Typ);
			string layer = frm.ForAllFromLayer;

			// Nichts gewaehlt?
			if (!(hatZugeordnete || hatUnzugeordnete || hatFehl || hatHaltungen || hatHaltungen0))
			{
				// Shows a message and stops when none of the five colour options is ticked.
				MessageBox.Show(Evdania.Gips.Properties.Resources.FrmEFEinfaerben_NothingToDo);
				return;
			}

			// Kein Namen gewaehlt?
			if (String.IsNullOrEmpty(layer) && !alleLayer)
			{
				Logger.Log.Message("Aufruf mit fehlerhaftem Layernamen");
				return;
			}



			List<GipsEinzugsflaecheDO> ls = null;

			if (typ.HasValue) 
			{
				// Punkte nur einfaerben, falls die gewaehlten Layerbezeichung vorhanden sind (oder alleLayer)
				if (alleLayer)
				{
					// With alleLayer only the type filters the areas; otherwise the layer name
					// must match exactly.
					ls = _project.Daten.GetList<GipsEinzugsflaecheDO>((ent) => ent.IsTyp(typ.Value));
				}
				else
				{
					ls = _project.Daten.GetList<GipsEinzugsflaecheDO>((ent) => ent.IsTyp(typ.Value) && ent.Layer == layer);
				}
				// Areas that match no ticked option keep their colour, but the whole list is still
				// passed to UpdateEntities.
				ls.ForEach((ent) => 
				{
					SetEntity(ent,hatFehl,hatUnzugeordnete,hatZugeordnete,
						colorIdxFehl,
						colorIdxUnzugeordnet,
						colorIdxZugeordnet);
				});
				_project.Netz.UpdateEntities(ls, true);
			}
			else
			{
				// For parcels no layer filter applies: every FlurstueckDO in the project is
				// classified.
				List<FlurstueckDO> list = _project.Daten.GetList<FlurstueckDO>();
				list.ForEach((ent) => 
				{
					SetEntity(ent, hatFehl, hatUnzugeordnete, hatZugeordnete,
						colorIdxFehl,
						colorIdxUnzugeordnet,
						colorIdxZugeordnet);
				});
				_project.Netz.UpdateEntities(list, true);
			}

			// Haltungen setzen
			if (hatHaltungen || hatHaltungen0)
			{
				// Pipes are coloured only for the Haltung type. For other types, and for
				// Flurstueck, where ls is null, the pipe options do nothing.
				if (typ == EGipsEinzugsflaechenTyp.HF) 
				{
					List<RohrDO> haltungen = new List<RohrDO>();
					List<RohrDO> haltungenZugeordnet = new List<RohrDO>();
					// Unlike the reset path, only non-null references are collected here, so null
					// never enters either list.
					ls.ForEach((ent) =>
					{
						if (ent.HaltungRef != null)
						{
							if (!haltungenZugeordnet.Contains(ent.HaltungRef))
							{
								haltungenZugeordnet.Add(ent.HaltungRef);
							}

							if (hatHaltungen)
							{
								if (!(alleLayer ? ent.CheckHaltungAlleLayer() : ent.CheckHaltung(true)))
								{
									if (!haltungen.Contains(ent.HaltungRef))
									{
										haltungen.Add(ent.HaltungRef);
									}
								}
							}
						}
					});

					if (hatHaltungen)
					{
						foreach (RohrDO rohr in haltungen)
						{
							rohr.EvdaniaColor = new EvdaniaColor(colorIdxHaltungen);
						}
						// The update is skipped when no pipe qualified.
						if (haltungen.Count > 0)
						{
							_project.Netz.UpdateEntities<RohrDO>(haltungen, true);
						}
					}

					if (hatHaltungen0)
					{
						List<RohrDO> rohrlist = _project.Daten.GetList<RohrDO>();
						// Complement again: every project pipe not referenced by a selected HF
						// area gets colour index colorIdxHaltungen0.
						rohrlist.RemoveAll((ent) => haltungenZugeordnet.Contains(ent));
						foreach (RohrDO rohr in rohrlist)
						{
							rohr.EvdaniaColor = new EvdaniaColor(colorIdxHaltungen0);
						}
						if (rohrlist.Count > 0)
						{
							_project.Netz.UpdateEntities(rohrlist, true);
						}
					}
				}
			}

			// Regenerates the active AutoCAD drawing so the new colours show; the reset handler
			// refocuses the form instead.
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();  

		}

		/// <summary>
		/// Sorts an area into one of three groups: a HaltungRef means assigned; no HaltungRef but
		/// non-empty Haltung text means the colorIdxFehl group; neither means unassigned. A group's
		/// colour is set only if its flag is true, and entities that are not ModellObjektDO are
		/// ignored.
		/// </summary>
		void SetEntity(IFlaeche ent, bool doFehl, bool doUnzugeordnete, bool doZugeordnete,
			int colorIdxFehl, int colorIdxUnzugeordnet, int colorIdxZugeordnet) 
		{
			ModellObjektDO mo = ent as ModellObjektDO;

			if (mo != null) 
			{
				if (ent.HaltungRef == null)
				{
					if (!String.IsNullOrEmpty(ent.Haltung))
					{
						if (doFehl)
						{
							mo.EvdaniaColor = new EvdaniaColor(colorIdxFehl);
						}
					}
					else
					{
						if (doUnzugeordnete)
						{
							mo.EvdaniaColor = new EvdaniaColor(colorIdxUnzugeordnet);
						}
					}
				}
				else
				{
					if (doZugeordnete)
					{
						mo.EvdaniaColor = new EvdaniaColor(colorIdxZugeordnet);
					}
				}
			}
		}
    }
}
#pragma warning restore CS1591
