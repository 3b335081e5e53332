using Gips.Interface;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Evdania.Extran.Data.Net
{
	/// <summary>
	/// Export einer IDBF Datei in welcher nur Elemente aus einer bestimmen Gruppe vorhanden sind. 
	/// Alle anderen Daten werden nicht mit exportiert. Bauwerken werden auch die Schächte und Speicher,
	/// welche für die Zuordung notwendig sind mit exportiert, wenn Sie nicht bereits in der Gruppe sind.
	/// Benötigt wird diese Funktion für den Export von Einzelgruppen beim Upgrade, 
	/// bzw für den Upgrade Import.
	/// </summary>
	public class ExportNetzIdbfGruppe : ExportBasis
	{
		private string m_strGruppe;
		private List<string> m_klassenliste2remove;
		private List<string> m_klassenliste2keep;

		private ExtranSystem m_ExtranSystemTarget;

		/// <summary>
		/// Liste der userdefinierten Elementtypen
		/// </summary>
		private List<string> listElementtypen;

		private Dictionary<int, int> _idMappings;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="datei">NEtzdatei welche erzeugt werden soll</param>
		/// <param name="strGruppe">Gruppe, welche exportiert werden soll. Es werden dann nur die Elemente
		/// der Gruppe mit exportiert. Alle anderen ignoriert.</param>
		/// <param name="ElementTypen">gibt an, welche Klassen mit exportiert werden sollen.</param>
		/// <param name="system">Originalsystem, aus welchem die Elemente exportiert werden sollen.</param>
		public ExportNetzIdbfGruppe(string datei, string strGruppe, List<string> klassenliste, List<string> ElementTypen, EvdaniaSystem system)
			: base(datei, system)
		{
			this.m_strGruppe = strGruppe;
			this.m_klassenliste2keep = klassenliste;
			this.listElementtypen = ElementTypen;
			// These are fixed class names; RemoveUnwantedObjects deletes them unless the caller
			// lists them in klassenliste.
			m_klassenliste2remove = GetKlassenListeObjects2Remove();
			m_ExtranSystemTarget = new ExtranSystem();

			// MergeExtranSystems to import and add a defined object to a defined object
			Evdania.Business.Framework.MergeExtranSystems mergeTwoExtranSystems = new Evdania.Business.Framework.MergeExtranSystems(system, m_ExtranSystemTarget);
			mergeTwoExtranSystems.DontRecycle = true;
			mergeTwoExtranSystems.MergeValidation = false;
			mergeTwoExtranSystems.Start(EMergeOption.UpdateAppend, false);
			// The mapping is keyed by target Id and gives the source Id; configuration and label
			// placement lookups rely on it, and an object missing from it makes the indexer throw.
			_idMappings = mergeTwoExtranSystems.IdMappings;
		}

		/// <summary>
		/// Löscht alle Objekte, welche nicht mit exportiert werden sollen.
		/// </summary>
		private void RemoveUnwantedObjects()
		{
			foreach (string klasse in m_klassenliste2remove)
			{
				// A class listed in both lists is kept.
				if (false == m_klassenliste2keep.Contains(klasse))
				{
					m_ExtranSystemTarget.DeleteAll<IBusinessEntity>(bi => bi.GetType().Name.Equals(klasse));
				}
			}
		}

		/// <summary>
		/// Löscht alle Elemente, welche nicht in der gewünschten Gruppe sind.
		/// Das Löschen wird anhand von ID's überprüft und nur die Elemente gelöscht,
		/// welche auch nicht in der entsprechenden Gruppe sind.
		/// </summary>
		private void RemoveObjectsNotInGroup()
		{
			// The group is looked up in the target copy, so the objects it returns belong to the
			// target.
			GruppeDO gruppe = m_ExtranSystemTarget.GetByName<GruppeDO>(m_strGruppe);
			if (gruppe == null)
			{
				throw new Exception(Properties.Resources.GruppeWurdeNichtGefunden);
			}

			// A meta group keeps its member groups; every other group is deleted.
			if (gruppe.IstMetagruppe)
			{
				gruppe.SyncMetagruppe();
				var myGroupList = gruppe.GetGruppenList();
				foreach (GruppeDO g in m_ExtranSystemTarget.GetList<GruppeDO>())
				{
					if (false == gruppe.Equals(g) && false == myGroupList.Contains(g))
					{
						m_ExtranSystemTarget.Delete(g);
					}
				}
			}
			else
			{
				m_ExtranSystemTarget.DeleteAllBut(gruppe);
			}

			// Jetzt müssen alle Elemente welche nicht in der gruppe enthalten sind gelöscht werden.
			// Anhand der Id wird nun überprüft ob ein Objekt im System in der Gruppe enthalten ist.
			List<ModellObjektDO> AlleObjektenDerGruppe = gruppe.GetModellObjektListe();


			// Bauwerke SChächte und Speicher überprüfen
			// Wird von der ModellObjektDO List GetModellObjektListe() nicht zurückgegeben, deshalb diese
			// Sonderregelung
			List<ModellObjektDO> SchacctExportliste = new List<ModellObjektDO>();

			foreach (ModellObjektDO it in AlleObjektenDerGruppe)
			{
				// Only the exact BauwerkDO type matches here; subclasses are not expanded.
				if (it.GetType() == typeof(BauwerkDO))
				{
					foreach (ModellObjektDO bauelement in (it as BauwerkDO).GetModellObjektListe())
					{
						TryAddModellObjDO2Bauwerksliste(bauelement, AlleObjektenDerGruppe, ref SchacctExportliste);

						// Both end manholes of each edge are added as well, so the structure's
						// connections still resolve in the exported file.
						if (typeof(KanteDO).IsAssignableFrom(bauelement.GetType()))
						{
							KnotenDO ksch = (bauelement as KanteDO).SchachtObenRef;
							TryAddModellObjDO2Bauwerksliste(ksch, AlleObjektenDerGruppe, ref SchacctExportliste);
							KnotenDO knsch = (bauelement as KanteDO).SchachtUntenRef;
							TryAddModellObjDO2Bauwerksliste(knsch, AlleObjektenDerGruppe, ref SchacctExportliste);
						}
					} // for schächte					
				}
			}

			if (SchacctExportliste.Count > 0)
			{
				AlleObjektenDerGruppe.AddRange(SchacctExportliste);
			}

			// ab hier: löschen der objekte, welche nicht in der gewünschten gruppe vorhanden sind.
			HashSet<int> myElementListID = new HashSet<int>();
			// Deletion below is decided by Id, so objects added from structures are kept like
			// group members.
			foreach (var x in AlleObjektenDerGruppe) { myElementListID.Add(x.Id); }

			// Liste füllen aller Elemente, welche am ENDE während des Export ausgelassen werden.
			// Genau die ausgelassenen Elemente werden anschließend gelöscht.
			// (damit werden einige Sicherheitsmeldungen umgegangen)
			HashSet<string> myElementListType2Del = new HashSet<string>();
			// Only types in this set are deleted, so a type outside it stays even if it is not in
			// the group.
			foreach (string strKlasse in listElementtypen)
			{
				if (!m_klassenliste2keep.Contains((strKlasse)))
				{
					myElementListType2Del.Add(strKlasse);
				}
			}

			// User kann entweder Aussengebiete ODER Fläche ODER Gip verwenden,
			// wobei dann die entsprechend nicht verwendeten __aus Sicherheit__ vollständig gelöscht werden
			// Weil es sonst sein kann, dass doch noch ein Element eines Typs verwendet wird.
			if (!m_klassenliste2keep.Contains(typeof(AussengebietDO).Name))
			{
				myElementListType2Del.Add(typeof(AussengebietDO).Name);
			}
			if (!m_klassenliste2keep.Contains(typeof(FlaecheDO).Name))
			{
				myElementListType2Del.Add(typeof(FlaecheDO).Name);
			}
			if (!m_klassenliste2keep.Contains(typeof(GipsEinzugsflaecheDO).Name))
			{
				myElementListType2Del.Add(typeof(GipsEinzugsflaecheDO).Name);
			}
			// Liste fertig, ab jetzt wird nur noch aus der Liste heraus gelöscht.

			// Löschen (nach Typ) von elementen, die nicht Teil der gruppe sind, bzw Teil des Bauwerks.
			foreach (ModellObjektDO list in m_ExtranSystemTarget.GetList<ModellObjektDO>())
			{
				// Objects already deleted earlier in this loop, for example by a cascade, are
				// skipped.
				if (false == myElementListID.Contains(list.Id)
					&& false == list.IsDeleted()
					&& myElementListType2Del.Contains(list.GetType().Name))
				{
					m_ExtranSystemTarget.Delete(list);
				}
			}
		}

		/// <summary>
		/// Fügt ein Element der Liste der zusätzlich zu exportierenden Bauwerkselemente hinzu,
		/// wenn es weder in der Gruppe noch bereits in dieser Liste enthalten ist.
		/// </summary>
		private void TryAddModellObjDO2Bauwerksliste(ModellObjektDO mo, List<ModellObjektDO> listElems, ref List<ModellObjektDO> listBauwerksElems2Add)
		{
			// A null reference, such as an edge without a lower manhole, is ignored.
			if (mo is object && false == listElems.Contains(mo) && false == listBauwerksElems2Add.Contains(mo))
			{
				listBauwerksElems2Add.Add(mo);
			}
		}


		/// <summary>
		/// Extran-System auf das temporäre SysteGruppeDOm setzenZUm Aufräumen des Extran Systems.
		/// Das temporäre System ist im 'kleineren' gruppierten Netz. 
		/// Nach der Aufräumaktion kann das temporäre System abgespeichert werden.
		/// </summary>
		protected override void WriteFile()
		{
			// A bare file name with no directory falls back to the directory hint.
			if (string.IsNullOrEmpty(Path.GetDirectoryName(Dateiname)))
			{
				UseDirectoryHint();
			}

			RemoveUnwantedObjects();
			// With an empty group name the group filter is skipped and only the class filter
			// applies.
			if (false == string.IsNullOrEmpty(m_strGruppe))
			{
				RemoveObjectsNotInGroup();
			}

			// Labels and configurations need the target system's ids, so they are filled after
			// pruning and before the database is written.
			if (extranSystem.IsGips)
			{
				FillRequiredFreistellungen();
				FillRequiredKonfigurationen();
			}

			// der ganze datenbankkram vom erzeugen der Netzdatei
			m_ExtranSystemTarget.CloseModelDatabase();
			// All remaining objects are marked as created, so saving writes each one as new into
			// the new file.
			m_ExtranSystemTarget.SetAllCreated();
			m_ExtranSystemTarget.Validator.Clear();
			m_ExtranSystemTarget.CreateModelDatabase(Dateiname, "");

			if (m_ExtranSystemTarget.FreistellungsManager is object)
			{
				m_ExtranSystemTarget.FreistellungsManager.ExportToModelDB();
			}

			m_ExtranSystemTarget.SaveModelDatabase();
		}

		private void FillRequiredKonfigurationen()
		{
			// For setting the configurations the m_ExtranSystemTarget must be GIPS system
			m_ExtranSystemTarget.IsGips = true;
			Dictionary<GipsObjectConfigurationDO, GipsObjectConfigurationDO> added = new Dictionary<GipsObjectConfigurationDO, GipsObjectConfigurationDO>();
			foreach (ModellObjektDO mo in m_ExtranSystemTarget.GetEnum<ModellObjektDO>().ToList())
			{
				// A configuration shared by several objects is cloned only once;
				// later objects that share it are given the same clone.
				if (mo as IGipsObjectExt is IGipsObjectExt targetObj)
				{
					if (extranSystem.GetById<ModellObjektDO>(_idMappings[mo.Id]) is IGipsObjectExt sourceObj)
					{
						GipsObjectConfigurationDO sourceConfig = sourceObj.GipsObjectExt_ConfigurationObj;
						GipsObjectConfigurationDO clone;
						if (sourceConfig is null || false == added.TryGetValue(sourceConfig, out clone))
						{
							clone = ExportConfig(sourceConfig, (ExtranSystem)extranSystem);
							if (sourceConfig is object)
							{
								added[sourceConfig] = clone;
							}
						}
						targetObj.GipsObjectExt_ConfigurationObj = clone;
					}
				}
			}
		}

		/// <summary>
		/// Exports an existing GIPS-configuration from one networkfile to another networkfile.
		/// The configuration will be replaced in the target-system, if the configuration already exists.
		/// </summary>
		/// <param name="sourceConfigEnt">Original configuration from source networkfile</param>
		/// <returns>Exported configuration</returns>
		private GipsObjectConfigurationDO ExportConfig(GipsObjectConfigurationDO sourceConfigEnt, ExtranSystem sourceSystem)
		{
			if (sourceConfigEnt is null)
			{
				return null;
			}

			// Dependencies are cloned first, so the configuration's references find them in the
			// target.
			List<EvdaniaObjektDO> emptyDependentList = AddDependenciesToImportlist(sourceConfigEnt);
			List<EvdaniaObjektDO> clonedSubentities = new List<EvdaniaObjektDO>();
			foreach (EvdaniaObjektDO objDO in emptyDependentList)
			{
				if (objDO is object)
				{
					BusinessEntity exportedEntity = objDO.Clone(m_ExtranSystemTarget);
					m_ExtranSystemTarget.Add(exportedEntity);
					clonedSubentities.Add((EvdaniaObjektDO)exportedEntity);
				}
			}

			GipsObjectConfigurationDO clonedConfig = (GipsObjectConfigurationDO)sourceConfigEnt.Clone(m_ExtranSystemTarget);
			m_ExtranSystemTarget.Add(clonedConfig);
			clonedConfig.Name = sourceConfigEnt.Name;

			foreach (EvdaniaObjektDO subEntity in clonedSubentities)
			{
				if (subEntity as GipsLabelConfigurationDO is GipsLabelConfigurationDO labelConfig)
				{
					// Configuration ID of label must be updated since it is NULL
					labelConfig.ObjektkonfigurationId = clonedConfig.Id;
					labelConfig.Objektkonfiguration = sourceConfigEnt.Name;
					labelConfig.Validate();
					labelConfig.ValidateClass();
					labelConfig.ReValidate();
				}
				if (subEntity as GipsLabelContentDO is GipsLabelContentDO labelContent)
				{
					// The reference is found by name in the target, so the matching label
					// configuration must already have been cloned above.
					labelContent.LabelConfigurationRef = m_ExtranSystemTarget.GetByName<GipsLabelConfigurationDO>(labelContent.LabelConfiguration);
				}
			}

			clonedConfig.SetListLabelConfiguration();
			clonedConfig.Validate();
			clonedConfig.ValidateClass();
			clonedConfig.ReValidate();

			return clonedConfig;
		}

		private List<EvdaniaObjektDO> AddDependenciesToImportlist(EvdaniaObjektDO importObj)
		{
			List<EvdaniaObjektDO> importList = new List<EvdaniaObjektDO>();

			GipsObjectConfigurationDO gipsObj = importObj as GipsObjectConfigurationDO;
			if (gipsObj is null)
			{
				return importList;
			}

			if (gipsObj.LayerRef is object && false == importList.Contains(gipsObj.LayerRef))
			{
				// Insert(0) puts the most recently found dependencies first; content is inserted
				// after its label, so it comes before it in the list.
				importList.Insert(0, gipsObj.LayerRef);
			}

			foreach (IGipsLabelConfiguration labelConfig in gipsObj.ListLabelConfiguration)
			{
				GipsLabelConfigurationDO labConfig = (GipsLabelConfigurationDO)labelConfig;
				if (false == importList.Contains(labConfig))
				{
					importList.Insert(0, labConfig);
				}
				if (false == importList.Contains(labConfig.ContentRef))
				{
					importList.Insert(0, labConfig.ContentRef);
				}
			}

			GipsLineConfigurationDO ltcd = importObj as GipsLineConfigurationDO;
			if (ltcd?.LayerProfilRef is object && false == importList.Contains(ltcd.LayerProfilRef))
			{
				importList.Insert(0, ltcd.LayerProfilRef);
			}

			foreach (GipsLabelConfigurationDO label in gipsObj.ListLabelConfigurationDO)
			{
				if (label.LayerRef is object && false == importList.Contains(label.LayerRef))
				{
					importList.Insert(0, label.LayerRef);
				}
			}


			if (ltcd is null)
			{
				return importList;
			}

			// Arrow layers and arrow configurations are added only if no object of that name
			// exists in the target, which avoids duplicate names.
			if (ltcd.LayerFlowDirectionArrowRef is object
				&& m_ExtranSystemTarget.GetByName<GipsLayerDO>(ltcd.LayerFlowDirectionArrowRef.Name) is null
				&& false == importList.Contains(ltcd.LayerFlowDirectionArrowRef))
			{
				importList.Add(ltcd.LayerFlowDirectionArrowRef);
			}
			if (ltcd.LayerInclineArrowRef is object
				&& m_ExtranSystemTarget.GetByName<GipsLayerDO>(ltcd.LayerInclineArrowRef.Name) is null
				&& false == importList.Contains(ltcd.LayerInclineArrowRef))
			{
				importList.Add(ltcd.LayerInclineArrowRef);
			}
			if (ltcd.FlowDirectionArrowRef is object
				&& m_ExtranSystemTarget.GetByName<GipsArrowConfigurationDO>(ltcd.FlowDirectionArrowRef.Name) is null
				&& false == importList.Contains(ltcd.FlowDirectionArrowRef))
			{
				importList.Add(ltcd.FlowDirectionArrowRef);
			}
			if (ltcd.InclineArrowRef is object
				&& m_ExtranSystemTarget.GetByName<GipsArrowConfigurationDO>(ltcd.InclineArrowRef.Name) is null
				&& false == importList.Contains(ltcd.InclineArrowRef))
			{
				importList.Add(ltcd.InclineArrowRef);
			}

			return importList;
		}

		private void FillRequiredFreistellungen()
		{
			m_ExtranSystemTarget.IsGips = true;

			// First() throws if the source has no placement manager.
			GipsFreistellungsManagerDO freistellungsManager = extranSystem.GetEnum<GipsFreistellungsManagerDO>().First();
			GipsFreistellungsManagerDO targetManager = m_ExtranSystemTarget.FreistellungsManager;

			foreach (ModellObjektDO mo in m_ExtranSystemTarget.GetEnum<ModellObjektDO>())
			{
				// Placements are read under the source Id and stored under the target Id, with new
				// Ids taken from the target.
				GipsFreistellungen freistellungen = freistellungsManager.GetFreistellungen(_idMappings[mo.Id]);
				if (freistellungen is object && freistellungen.Any())
				{
					foreach (var freistellung in freistellungen)
					{
						var fs = new GipsFreistellungDO
						{
							Id = m_ExtranSystemTarget.GetNextId(),
							BeschriftungsNr = freistellung.Value.BeschriftungsNr,
							ObjectId = mo.Id,
							XPosition = freistellung.Value.XPosition,
							YPosition = freistellung.Value.YPosition,
							Export = freistellung.Value.Export,
							NichtZeichnen = freistellung.Value.NichtZeichnen,
							Relativ = freistellung.Value.Relativ
						};
						fs.SetCreated();

						GipsFreistellungen MargeFreisetllungen = targetManager.GetFreistellungen(mo.Id);
						// An object without a placement collection gets a new one, registered
						// before any entry is added.
						if (MargeFreisetllungen is null)
						{
							MargeFreisetllungen = new GipsFreistellungen();
							targetManager.UpdateFreistellungenBeschriftungsNr(mo.Id, MargeFreisetllungen);
						}
						MargeFreisetllungen.AddBeschriftungsNr(fs);
					}
				}
			}
			targetManager.SetCreated();
		}

		/// <summary>
		/// Erstellen der Liste von Klassen, welche nicht exportiert werden sollen.
		/// </summary>
		private List<string> GetKlassenListeObjects2Remove()
		{
			List<string> list = new List<string>();

			// Die werden immer ignoriert, weil sie nicht im Bauwerk enthalten sind.
			list.Add("AbflussParameterDO");
			list.Add("VerdunstungDO");
			list.Add("TeileinzugsgebietDO");
			list.Add("BodenklasseDO");
			list.Add("RegenschreiberDO");
			list.Add("RegenreiheDO");
			list.Add("RegenrasterDO");
			list.Add("SonderprofilDO");
			list.Add("OffenesSonderprofilDO");
			list.Add("ZeitmusterDO");
			list.Add("MessdatenDO");
			list.Add("StoffgroesseDO");
			list.Add("KostraDO");
			list.Add("StrasseDO");
			list.Add("RegelDO");
			list.Add("ProfilListeDO");
			list.Add("HystemParametersatzDO");
			list.Add("HysParParametersatzDO");
			list.Add("RegenschreiberZuordnungDO");

			// Parametersätze
			list.Add("ExtranParametersatzDO");
			// These two names have no DO suffix; matching uses the exact runtime type name, so
			// they must stay as written.
			list.Add("Diagrammausgabe");
			list.Add("LaufendeAusgabe");
			list.Add("ZebevParametersatzDO");
			list.Add("LangzeitParametersatzDO");
			list.Add("LangzeitEreignisseDO");
			list.Add("LangzeitWkzpElementDO");
			list.Add("OtterKoenigerParametersatzDO");
			list.Add("OtterKoenigerEreignisDO");
			list.Add("Extran2DParametersatzDO");

			// nur interno in der Datenbank
			list.Add("NotizDO");
			return list;
		}
	}
}
