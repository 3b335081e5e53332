/*
 * Draws a single network data object as an element on the map and links the two together. The
 * method converts the object's type number to a Gips7Classes value and then branches by that
 * class. Nodes and point-like objects become MapPoint or similar, edges become MapLine, and areas
 * become MapArea. Each branch resolves a display configuration, either the object's own or the
 * project's standard one, and writes any new standard configuration back to the object. It then
 * sets geometry from the object's coordinates, calls Create, copies the main drawing object's
 * handle onto the data object and clears its Redraw flag.
 */
using System;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;


namespace Evdania.Gips
{

	public partial class GipsMap : Drawing, IInterfaceTabelle, INetzansichtSelektion, IFilterTabelle, INetzelementAuswahlNachFarbeIndexColor, INetzelementAuswahlNachFarbe0, INetzansichtEinfaerben, IEvdaniaLaengsschnittNetzansicht, INetzUpdate
	{


		#region Add one object to MapElement		

		/// <summary>
		/// Erzeugt auf dem Plan ein graphische Element für das bergebende Objekt
		/// Hier wird das gleiche Objekt verwendet wie für die daten-Tabellen
		/// </summary>
		public void CreateNewMapElement(EvdaniaObjektDO objekt, bool checkKonfig = false)
		{
			// Any exception from any branch is caught and logged below, so the method returns
			// normally. If the failure happens before Redraw is set, that object keeps its old
			// Redraw value.
			try
			{
				// A type number that converts to null draws nothing. Classes with no case in the
				// switch also fall through without drawing anything.
				Gips7Classes? objType = GipsObjekttyp.ToGips7Classes(objekt.GipsNo);
				if (objType == null) return;
				switch (objType)
				{
					// All node classes share this branch. An object that is not a KnotenDO is
					// skipped silently.
					case Gips7Classes.KnotenDO:
					case Gips7Classes.SchachtDO:
					case Gips7Classes.SpeicherschachtDO:
					case Gips7Classes.AuslassDO:
					case Gips7Classes.VersickerungselementDO:
						{
							var knoten = objekt as KnotenDO;
							if (knoten != null)
							{
								//ggf. Typ korrigieren
								var point = new MapPoint(this, knoten.GipsNo, knoten.Name, knoten.Id, knoten.EvdaniaColor);
								point.Konfiguration = knoten.GipsObjectExt_ConfigurationObj;
								// This check runs only when checkKonfig is set. A configuration
								// whose name starts with "Std." and is recognised as a standard
								// name for this class is compared with the name ConfigName expects
								// for this object. For example, stored "Std. A" against expected
								// "Std. B" clears it, so a new standard configuration is chosen
								// below.
								if (checkKonfig && point.Konfiguration != null && point.Konfiguration.Name.StartsWith("Std. ".TrimEnd()) && projekt.ObjectConfigManager.IsStandardConfigName((Gips7Classes)objType, point.Konfiguration.Name))
								{
									if (point.Konfiguration.Name != projekt.ObjectConfigManager.ConfigName(objekt)) point.Konfiguration = null;
								}

								// The configuration is replaced when it is missing or when its
								// Objekttyp, cast to short, differs from GipsNo. Shafts get the
								// standard configuration for their Kanalart; other nodes get the
								// one for their class.
								if (point.Konfiguration == null || (short)point.Konfiguration.Objekttyp != objekt.GipsNo)
								{
									if (knoten is SchachtDO) point.Konfiguration = //schachtNode 
										projekt.ObjectConfigManager.GetStandardConfig((Gips7Classes)objType,
										                                              (knoten as SchachtDO).Kanalart);
									else point.Konfiguration = projekt.ObjectConfigManager.GetStandardConfig((Gips7Classes)objType);

									// The freshly chosen standard configuration is stored on the
									// data object only when it is a GipsObjectConfigurationDO.
									if (point.Konfiguration is GipsObjectConfigurationDO) objekt.SetGipsConfiguration(point.Konfiguration as GipsObjectConfigurationDO);
								}

								// Without both X and Y no element is created, and Handle and
								// Redraw stay unchanged. The point's Z value is the node's
								// Sohlhoehe.
								if (knoten.XKoordinate.HasValue && knoten.YKoordinate.HasValue)
								{
									point.Position = new Autodesk.AutoCAD.Geometry.Point3d(
										knoten.XKoordinate.Value,
										knoten.YKoordinate.Value,
										knoten.Sohlhoehe);
									point.Data = knoten;
									point.Create();
									// The handle is read after Create. It connects the data object
									// to its drawing entity.
									knoten.Handle = point.MainObjectId.Handle.Value;
									// Clearing Redraw marks the object as drawn.
									knoten.Redraw = false;
								}
							}
							break;
						}
					// All edge-like classes share this branch. An object that is not a KanteDO is
					// skipped.
					case Gips7Classes.KanteDO:
					case Gips7Classes.RohrDO:
					case Gips7Classes.PumpeDO:
					case Gips7Classes.WehrDO:
					case Gips7Classes.GrundSeitenauslassDO:
					case Gips7Classes.QReglerDO:
					case Gips7Classes.HReglerDO:
					case Gips7Classes.SchieberDO:
					case Gips7Classes.DrosselDO:
						{
							var kante = objekt as KanteDO;
							if (kante != null)
							{
								//ggf. Typ korrigieren
								var line = new MapLine(this, kante.GipsNo, kante.Name, kante.Id, kante.EvdaniaColor);
								line.Konfiguration = kante.GipsObjectExt_ConfigurationObj;
								// This is the same checkKonfig rule as for nodes: a recognised
								// standard name that differs from ConfigName(objekt) is dropped
								// here.
								if (checkKonfig && line.Konfiguration != null && line.Konfiguration.Name.StartsWith("Std. ".TrimEnd()) && projekt.ObjectConfigManager.IsStandardConfigName((Gips7Classes)objType, line.Konfiguration.Name))
								{
									if (line.Konfiguration.Name != projekt.ObjectConfigManager.ConfigName(objekt)) line.Konfiguration = null;
								}

								if (line.Konfiguration == null || (short)line.Konfiguration.Objekttyp != objekt.GipsNo)
								{
									// This is an exact type test, so subclasses of RohrDO take the
									// generic standard configuration. The node branch uses an is
									// test, which does include subclasses.
									if (objekt.GetType() == typeof(RohrDO))//rohr
										line.Konfiguration =
											projekt.ObjectConfigManager.GetStandardConfig((Gips7Classes)objType, ((RohrDO)objekt).Kanalart);
									else line.Konfiguration = projekt.ObjectConfigManager.GetStandardConfig((Gips7Classes)objType);

									if (line.Konfiguration is GipsObjectConfigurationDO) objekt.SetGipsConfiguration(line.Konfiguration as GipsObjectConfigurationDO);
								}

								// Both end shafts and all four of their coordinates are required;
								// otherwise no line is drawn.
								if (kante.SchachtObenRef != null && kante.SchachtUntenRef != null)
								{
									if (kante.SchachtObenRef.XKoordinate.HasValue &&
										kante.SchachtObenRef.YKoordinate.HasValue &&
										kante.SchachtUntenRef.XKoordinate.HasValue &&
										kante.SchachtUntenRef.YKoordinate.HasValue)
									{
										double obenHo; double untenHo;
										// A KanteSohleDO supplies its own upper and lower invert
										// heights. Other edges take the Sohlhoehe of the two
										// shafts.
										if (kante is KanteSohleDO)
										{
											obenHo = ((KanteSohleDO)kante).SohlhoeheObenOr0;
											untenHo = ((KanteSohleDO)kante).SohlhoeheUntenOr0;
										}
										else
										{
											obenHo = kante.SchachtObenRef.Sohlhoehe;
											untenHo = kante.SchachtUntenRef.Sohlhoehe;
										}

										// Start comes from SchachtObenRef and Ende from
										// SchachtUntenRef, so the line runs from the upper shaft
										// to the lower one.
										line.Start = new double[3] { 
											kante.SchachtObenRef.XKoordinate.Value, 
											kante.SchachtObenRef.YKoordinate.Value,  
										    obenHo
										};
										line.Ende = new double[3] { 
											kante.SchachtUntenRef.XKoordinate.Value, 
											kante.SchachtUntenRef.YKoordinate.Value,  
										    untenHo
										};
										line.Data = kante;
										line.Create();
										kante.Handle = line.MainObjectId.Handle.Value;
										kante.Redraw = false;
									}
								}

							}
							break;
						}

					// Area classes need the object to be both IGipsObjectExt and ModellObjektDO;
					// otherwise nothing happens.
					case Gips7Classes.FlaecheDO:
					case Gips7Classes.GipsEinzugsflaecheDO:
					case Gips7Classes.FlurstueckDO:
					case Gips7Classes.PauschalflaecheDO:
						{
							var flaeche = objekt as IGipsObjectExt;
							var modellObjekt = objekt as ModellObjektDO;
							if (flaeche != null && modellObjekt != null)
							{
								var area = new MapArea(this, modellObjekt.GipsNo, objekt.Name, objekt.Id, modellObjekt.EvdaniaColor);
								area.Data = objekt;

								// The object's configuration is assigned and tested in one
								// expression: it is replaced when it is null or when its Objekttyp
								// does not match GipsNo.
								if ((area.Konfiguration = flaeche.GipsObjectExt_ConfigurationObj)
									==
									null
									|| (short)area.Konfiguration.Objekttyp != objekt.GipsNo)
								{
									// This GetStandardConfig overload takes the whole object
									// rather than only its class.
									area.Konfiguration = projekt.ObjectConfigManager.GetStandardConfig(objekt);

									if (area.Konfiguration is GipsObjectConfigurationDO)
									{
										objekt.SetGipsConfiguration(area.Konfiguration as GipsObjectConfigurationDO);
									}
								}

								// Areas are created without any coordinate check, and no Handle is
								// stored. Only Redraw is cleared.
								area.Create();
								objekt.Redraw = false;
							}
							break;
						}

					// Rain gauge points are placed at Z = 0.
					case Gips7Classes.RegenschreiberDO: //Regenschreiberpunkt
						{
							var regenSchreiber =
								objekt as RegenschreiberDO;
							if (regenSchreiber != null)
							{
								var point = new MapPoint(this, regenSchreiber.GipsNo, regenSchreiber.Name, regenSchreiber.Id, regenSchreiber.EvdaniaColor);
								point.Konfiguration = regenSchreiber.GipsObjectExt_ConfigurationObj;
								if (point.Konfiguration == null || (short)point.Konfiguration.Objekttyp != objekt.GipsNo)
								{
									point.Konfiguration = projekt.ObjectConfigManager.
										GetStandardConfig((Gips7Classes)objType);
								}
								// Unlike the other branches, only the configuration name is
								// written to objekt.Konfiguration. This happens even when the
								// configuration came from the object itself.
								if (point.Konfiguration is GipsObjectConfigurationDO)
								{
									objekt.Konfiguration = point.Konfiguration.Name;
								}

								if (regenSchreiber.XKoordinate.HasValue && regenSchreiber.YKoordinate.HasValue)
								{
									point.Position = new Autodesk.AutoCAD.Geometry.Point3d(
										regenSchreiber.XKoordinate.Value,
										regenSchreiber.YKoordinate.Value,
										0);
									point.Data = regenSchreiber;
									point.Create();

									regenSchreiber.Handle = point.MainObjectId.Handle.Value;
									regenSchreiber.Redraw = false;
								}
							}
							break;
						}

					case Gips7Classes.EinzeleinleiterDO: //Einzeleinleiter
						{
							var einzeleinleiter =
								objekt as EinzeleinleiterDO;
							if (einzeleinleiter != null)
							{
								var point = new MapPoint(this, einzeleinleiter.GipsNo, einzeleinleiter.Name, einzeleinleiter.Id,
								                         einzeleinleiter.EvdaniaColor);
								point.Konfiguration = einzeleinleiter.GipsObjectExt_ConfigurationObj;
								// The object's configuration is kept only when its Objekttyp
								// equals EinzeleinleiterDO exactly.
								if (point.Konfiguration == null || point.Konfiguration.Objekttyp != Gips7Classes.EinzeleinleiterDO)
								{
									point.Konfiguration = projekt.ObjectConfigManager.
										GetStandardConfig((Gips7Classes)objType);
								}
								if (point.Konfiguration is GipsObjectConfigurationDO)
								{
									objekt.SetGipsConfiguration(point.Konfiguration as GipsObjectConfigurationDO);
								}

								if (einzeleinleiter.XKoordinate.HasValue && einzeleinleiter.YKoordinate.HasValue)
								{
									point.Position = new Autodesk.AutoCAD.Geometry.Point3d(
										einzeleinleiter.XKoordinate.Value,
										einzeleinleiter.YKoordinate.Value,
										0);
									point.Data = einzeleinleiter;
									point.Create();

									einzeleinleiter.Handle = point.MainObjectId.Handle.Value;
									einzeleinleiter.Redraw = false;
								}
							}
							break;
						}

					case Gips7Classes.AussengebietDO://Außengebiet
						{
							var aussengebiet = objekt as AussengebietDO;
							if (aussengebiet != null)
							{
								// The point gets no colour, and no configuration is read from the
								// object here. The check below tests the point's own Konfiguration
								// value.
								var point = new MapPoint(this, aussengebiet.GipsNo, aussengebiet.Name, aussengebiet.Id, null);
								if (point.Konfiguration == null || point.Konfiguration.Objekttyp != Gips7Classes.AussengebietDO)
								{
									point.Konfiguration = projekt.ObjectConfigManager.
										GetStandardConfig((Gips7Classes)objType);
								}
								if (point.Konfiguration is GipsObjectConfigurationDO)
								{
									objekt.SetGipsConfiguration(point.Konfiguration as GipsObjectConfigurationDO);
								}

								// The position is taken from the referenced shaft. Without a
								// shaft, or without its X and Y, nothing is drawn.
								if (aussengebiet.SchachtRef != null)
								{
									if (aussengebiet.SchachtRef.XKoordinate.HasValue && aussengebiet.SchachtRef.YKoordinate.HasValue)
									{
										point.Position = new Autodesk.AutoCAD.Geometry.Point3d(
										aussengebiet.SchachtRef.XKoordinate.Value,
										aussengebiet.SchachtRef.YKoordinate.Value,
										0);
										point.Data = aussengebiet;
										point.Create();

										aussengebiet.Handle = point.MainObjectId.Handle.Value;
										aussengebiet.Redraw = false;
									}
								}
							}
							break;
						}



					case Gips7Classes.RegenwasserbehandlungDO: //Regenwasserbehandlung:
						{
							var rbh = objekt as RegenwasserbehandlungDO;
							if (rbh != null)
							{
								var point = new MapPoint(this, rbh.GipsNo, rbh.Name, rbh.Id, null);
								point.Konfiguration = rbh.GipsObjectExt_ConfigurationObj;
								// Besides the missing and wrong-type cases, any configuration
								// recognised as a standard name is always replaced, whatever
								// checkKonfig says. The object-based overload selects it.
								if (point.Konfiguration == null || point.Konfiguration.Objekttyp != Gips7Classes.RegenwasserbehandlungDO || projekt.ObjectConfigManager.IsStandardConfigName(Gips7Classes.RegenwasserbehandlungDO, point.Konfiguration.Name))
								{
									point.Konfiguration = projekt.ObjectConfigManager.GetStandardConfig(objekt);
								}
								if (point.Konfiguration is GipsObjectConfigurationDO)
								{
									objekt.SetGipsConfiguration(point.Konfiguration as GipsObjectConfigurationDO);
								}

								if (rbh.XKoordinate.HasValue && rbh.YKoordinate.HasValue)
								{
									point.Position = new Autodesk.AutoCAD.Geometry.Point3d(
										rbh.XKoordinate.Value,
										rbh.YKoordinate.Value,
										0);
									point.Data = rbh;
									point.Create();

									rbh.Handle = point.MainObjectId.Handle.Value;
									rbh.Redraw = false;
								}
							}
							break;
						}

					case Gips7Classes.BauwerkDO:
						{
							var bw = objekt as BauwerkDO;
							if (bw != null)
							{
								// Structures use MapBauwerk instead of MapPoint.
								var point = new MapBauwerk(this, bw.GipsNo, bw.Name, bw.Id, bw.EvdaniaColor);
								point.Konfiguration = bw.GipsObjectExt_ConfigurationObj;
								if (point.Konfiguration == null || point.Konfiguration.Objekttyp != Gips7Classes.BauwerkDO)
								{
									point.Konfiguration = projekt.ObjectConfigManager.
										GetStandardConfig((Gips7Classes)objType);
								}
								
								if (point.Konfiguration is GipsObjectConfigurationDO)
								{
									objekt.SetGipsConfiguration(point.Konfiguration as GipsObjectConfigurationDO);
								}

								// When the point configuration has no LayerPolygon,
								// UpdateConfiguration851 is run on the project data and this map
								// before drawing.
								if (String.IsNullOrEmpty((point.Konfiguration as GipsPointConfigurationDO).LayerPolygon))
									ConfigurationUpdater.UpdateConfiguration851(projekt.Daten, this);

								//Pointposition
								if (bw.XKoordinate.HasValue && bw.YKoordinate.HasValue)
									point.Position = new Autodesk.AutoCAD.Geometry.Point3d(bw.XKoordinate.Value, bw.YKoordinate.Value, 0);
								else if (bw.Geometry2 != null) //Naeherung Flaeche
									point.Position = new Autodesk.AutoCAD.Geometry.Point3d(bw.Geometry2.InteriorPoint.X, bw.Geometry2.InteriorPoint.Y, 0);
								else break;
								
								// This line is reached only if a position was set from X and Y or,
								// failing those, from Geometry2's interior point. With neither,
								// the break above skips Create.
								point.Data = bw;
								point.Create();

								bw.Handle = point.MainObjectId.Handle.Value;
								bw.Redraw = false;
							}
							break;
						} 
							
					case Gips7Classes.NotizDO:
						{
							var notiz = objekt as NotizDO;
							if (notiz != null)
							{
								var point = new MapPoint(this, notiz.GipsNo, notiz.Name, notiz.Id, notiz.EvdaniaColor);

								// && binds tighter than ||. The standard note configuration for
								// the ErledigtNot0 state is used when the note has no
								// configuration object, or when its name starts with "Std." but
								// differs from ConfigNameNotiz for that state. For example, a note
								// that now counts as done but still carries the other state's
								// standard name gets the done standard.
								if (notiz.GipsObjectExt_ConfigurationObj == null || (notiz.Konfiguration?.StartsWith("Std. ".TrimEnd()) ?? false) &&
								    notiz.Konfiguration != projekt.ObjectConfigManager.ConfigNameNotiz(notiz.ErledigtNot0))//keine Konfig
								{
									point.Konfiguration = projekt.ObjectConfigManager.GetStandardConfigNotiz(notiz.ErledigtNot0);
								}
								else
								{
									point.Konfiguration = notiz.GipsObjectExt_ConfigurationObj;
								}

								// This second check still replaces a configuration whose Objekttyp
								// is not NotizDO.
								if ( point.Konfiguration == null || point.Konfiguration.Objekttyp != Gips7Classes.NotizDO )
								{
									point.Konfiguration = projekt.ObjectConfigManager.
										GetStandardConfigNotiz(notiz.ErledigtNot0);
								}
								if ( point.Konfiguration is GipsObjectConfigurationDO )
								{
									objekt.SetGipsConfiguration(point.Konfiguration as GipsObjectConfigurationDO);
								}
								// Notes are created even without coordinates. In that case
								// Position is simply not set.
								if (notiz.XKoordinate.HasValue && notiz.YKoordinate.HasValue)
								{
									point.Position = new Autodesk.AutoCAD.Geometry.Point3d(
										notiz.XKoordinate.Value,
										notiz.YKoordinate.Value,
										0);
								}
								point.Data = notiz;
								point.Create();
								notiz.Handle = point.MainObjectId.Handle.Value;
								notiz.Redraw = false;
							}
							break;
						}

					// Isybau node types take their position from Rechts and Hoch and draw at Z =
					// 0.
					case Gips7Classes.IsyAnschlusspunktDO: //Isybau-Stammdatei:Knoten
					case Gips7Classes.IsyBauwerkDO: //Einleiter
						{
							var isyKnT = objekt as IsyStammKnotenTypeDO;
							if (isyKnT != null && objekt is IGipsObjectExt)
							{
								var point = new MapPointIsyGeom(this, isyKnT.GipsNo, isyKnT.Name, isyKnT.Id, isyKnT.EvdaniaColor);
								point.Konfiguration = ((IGipsObjectExt)objekt).GipsObjectExt_ConfigurationObj;
								// The configuration is written back only when a standard one was
								// chosen here.
								if (point.Konfiguration == null || (short)point.Konfiguration.Objekttyp != objekt.GipsNo)
								{
									point.Konfiguration = projekt.ObjectConfigManager.
										GetStandardConfig((Gips7Classes)objType);
									if (point.Konfiguration is GipsObjectConfigurationDO)
									{
										objekt.SetGipsConfiguration(point.Konfiguration as GipsObjectConfigurationDO);
									}
								}

								if (isyKnT.Rechts.HasValue && isyKnT.Hoch.HasValue)
								{
									point.Position = new Autodesk.AutoCAD.Geometry.Point3d(
										isyKnT.Rechts.Value,
										isyKnT.Hoch.Value, 0);
									point.Data = isyKnT;
									point.Create();

									isyKnT.Handle = point.MainObjectId.Handle.Value;
									isyKnT.Redraw = false;
								}
							}
							break;
						}

					case Gips7Classes.IsyLeitungDO:
						{
							var isyKa = objekt as IsyLeitungDO;
							if (isyKa != null)
							{
								var line = new MapLine(this, isyKa.GipsNo, isyKa.Name, isyKa.Id, isyKa.EvdaniaColor);
								line.Konfiguration = isyKa.GipsObjectExt_ConfigurationObj;
								if (line.Konfiguration == null || (short)line.Konfiguration.Objekttyp != objekt.GipsNo)
								{
									line.Konfiguration = projekt.ObjectConfigManager.GetStandardConfig((Gips7Classes)objType);
									if (line.Konfiguration is GipsObjectConfigurationDO)
									{
										objekt.SetGipsConfiguration(line.Konfiguration as GipsObjectConfigurationDO);
									}
								}


								// Both node references and their Rechts and Hoch values are
								// required. The inflow node gives Start and the outflow node gives
								// Ende.
								if (isyKa.KnotenZulaufRef != null && isyKa.KnotenAblaufRef != null)
								{
									if (isyKa.KnotenZulaufRef.Rechts.HasValue && isyKa.KnotenZulaufRef.Hoch.HasValue &&
										isyKa.KnotenAblaufRef.Rechts.HasValue && isyKa.KnotenAblaufRef.Hoch.HasValue)
									{

										// A missing node height becomes 0 in the line's third
										// coordinate.
										var yOben = isyKa.KnotenZulaufRef.Hoehe.HasValue ? isyKa.KnotenZulaufRef.Hoehe.Value : 0;
										var yUnten = isyKa.KnotenAblaufRef.Hoehe.HasValue ? isyKa.KnotenAblaufRef.Hoehe.Value : 0;

										line.Start = new double[3] { 
											isyKa.KnotenZulaufRef.Rechts.Value, 
											isyKa.KnotenZulaufRef.Hoch.Value, 
										    yOben
										};
										line.Ende = new double[3] { 
											isyKa.KnotenAblaufRef.Rechts.Value, 
											isyKa.KnotenAblaufRef.Hoch.Value,  
										    yUnten
										};
										line.Data = isyKa;
										line.Create();
										isyKa.Handle = line.MainObjectId.Handle.Value;
										isyKa.Redraw = false;
									}
								}

							}
							break;
						}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged first, followed by the object's name, so the failing
				// object can be identified.
				Evdania.IO.Logger.Log.Message(ex);
				Evdania.IO.Logger.Log.Message("bei Objekt: " + GipsProject.ObjektName(objekt));
			}
		}

		#endregion
		
		

	}
}
