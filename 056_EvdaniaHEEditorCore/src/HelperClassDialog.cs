using Evdania.ProgramManagement;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using C1.Chart;
using C1.Win.Chart;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Windows.Input;
using Cursors = System.Windows.Forms.Cursors;
using evdania.Gui.Wpf;
using System.Windows;
using MessageBox = System.Windows.Forms.MessageBox;
using System.ComponentModel;

namespace Evdania.HE_Editor.Core
{
	public class HelperClassDialog
	{
		public class GipsCallingFormHelper
		{
			#region // Fields //

			private evdania.Gui.Wpf.IViewModelForFensterliste _callingWindow;
			#endregion

			public GipsCallingFormHelper(evdania.Gui.Wpf.IViewModelForFensterliste calling)
			{
				_callingWindow = calling;
			}

			/// <summary>
			/// A WinForms form is wrapped so that both UI stacks share the same window interface.
			/// </summary>
			public GipsCallingFormHelper(Form form)
			{
				if (form != null)
				{
					_callingWindow = new WinFormWrapper( form);
				}
			}

			/// <summary>
			/// Starten bzw. Beenden der Interaktion mit GIPS im AutoCAD.
			/// </summary>
			/// <param name="StartEnd"><code>true</code>     - Zu Beginn der Interaktion
			///                      <code>false</code>    - am Ende der Interaktion</param>
			public void NetzplanAktion(bool StartEnd)
			{
				// This only has an effect in AutoCAD mode. Elsewhere the calling window stays
				// enabled and keeps its normal state.
				if (!EditorManager.Manager.IsAcad)
					return;

				// _callingWindow stays null when the Form constructor receives null. In that case
				// both start and end do nothing.
				if (_callingWindow == null)
					return;

				if (_callingWindow != null)
				{
					// During picking the dialog is disabled and minimized, so the user can select
					// in the drawing. It is restored and focused afterwards.
					if (StartEnd)
					{
						_callingWindow.IsEnabled = false;
						_callingWindow.WindowState = WindowState.Minimized;
					}
					else
					{
						_callingWindow.IsEnabled = true;
						_callingWindow.WindowState = WindowState.Normal;
						_callingWindow.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Initialize the referenced pipes table.
		/// </summary>
		/// <returns>Table containing the referenced pipes (with or without manhole assignment)</returns>
		internal static DataTable InitTabelleReferenzierteHaltungen()
		{
			return InitTabelleReferenzierteHaltungen(true);
		}

		/// <summary>
		/// Initialize the table for the referenced pipes.
		/// </summary>
		/// <param name="mitSchacht">false: No manhole assigned, true: Manholes are assigned.</param>
		/// <returns>Table containing the referenced pipes (with or without manhole assignment)</returns>
		internal static DataTable InitTabelleReferenzierteHaltungen(bool mitSchacht)
		{
			// Column names come from RohrDO display names. The resulting table is therefore keyed
			// by localized captions rather than property names.
			var dataTable = new DataTable();

			RohrDO rohr = new RohrDO();

			DataColumn column;

			column = new DataColumn();
			column.DataType = Type.GetType("System.String");
			column.Caption = rohr.GetDisplayName("Name");
			column.ColumnName = rohr.GetDisplayName("Name");
			dataTable.Columns.Add(column);

			// This adds the upper and lower manhole columns after the name, giving three columns
			// in total.
			if (mitSchacht)
			{
				column = new DataColumn();
				column.DataType = Type.GetType("System.String");
				column.Caption = rohr.GetDisplayName("SchachtOben");
				column.ColumnName = rohr.GetDisplayName("SchachtOben");
				dataTable.Columns.Add(column);

				column = new DataColumn();
				column.DataType = Type.GetType("System.String");
				column.Caption = rohr.GetDisplayName("SchachtUnten");
				column.ColumnName = rohr.GetDisplayName("SchachtUnten");
				dataTable.Columns.Add(column);
			}

			return dataTable;
		}

		/// <summary>
		/// Changes the nodes on a treeview based on the table definitions for dialogs.
		/// </summary>
		/// <param name="extranSystem">EvdaniaSystem from GIPS.</param>
		/// <param name="treeView">Target treeview.<br>The tag of a tablenode is the table definition.</br></param>
		/// <param name="mehrfachzuweisung">Only count records for multiple assignments</param>
		public static void InitTreeViewTabellen(EvdaniaSystem extranSystem, TreeView treeView, bool mehrfachzuweisung)
		{
			if (extranSystem == null || treeView == null)
			{
				return;
			}

			IConfigurableTreeView configurableTreeView = null;
			if (treeView is IConfigurableTreeView)
			{
				configurableTreeView = treeView as IConfigurableTreeView;
			}

			
			treeView.BeginUpdate();

			treeView.Nodes.Clear();

			var nodeTables = treeView.Nodes.Add(Resources.NodeTables);
			
			nodeTables.Tag = "Tables";

			TreeNode preSelectedCategory = null;

			// tables that are only shown if objects of them exist
			// (true: always shown in AutoCAD mode)
			Dictionary<string, bool> tableObjectTypeShow = new Dictionary<string, bool>
			{
				{ "FlurstueckDO", true },
				{ "GipsEinzugsflaecheDO", true },
				{ "ZusEntlastungsfrachtDO", false }
			};
			// iterate over all table definitions and add a node for each table that is visible in the current mode
			foreach (KatalogdefinitionTabelle tableDefinition in EditorManager.Manager.Katalog.Tabelle)
			{
				// The mode flags are read again on every iteration even though they stay the same.
				// isHEEditorModeWithoutEmbeddedGIPS holds only when the mode is neither AutoCAD
				// nor FoGPro.
				bool isComplexMode = EditorManager.GetInstance().IsAcad;
				bool isEditorMode_LightMode = !EditorManager.GetInstance().IsGipsAdvanced;
				bool isFogPro = EditorManager.GetInstance().IsFogPro;
				bool isHEEditorModeWithoutEmbeddedGIPS = (!isComplexMode && !isFogPro);

				if (configurableTreeView != null)
				{
					// tables tagged for multiple assignments are always shown in a multiple-assignment control
					if (!(configurableTreeView.IsMehrfachzuweisungControl() && tableDefinition.MehrfachzuweisungVisible))
					{
						// this checks which profile is used (HEEditor, Light, GIPS or Standalone/AutoCAD/FoGPro)
						// and whether the table definition is tagged as visible in this mode
						if ((isComplexMode && isEditorMode_LightMode && !tableDefinition.GipsLightVisible) ||
							(isComplexMode && !tableDefinition.GipsVisible) ||
							(isHEEditorModeWithoutEmbeddedGIPS && !tableDefinition.HEEditorVisible) ||
							(isFogPro && !tableDefinition.FogProVisible))
						{
							continue;
						}

						if (tableDefinition.DetailOnly == true)
						{
							continue;
						}
					}
				}
				else if ((!tableDefinition.HEEditorVisible && !isComplexMode) ||
					(!tableDefinition.GipsVisible && isComplexMode))
				{
					continue;
				}

				// langzeitparametersatz node is not shown, unless it actually available
				if (tableDefinition.Name.Equals("LangzeitParametersatzDO") && !LizenzManager.Instance.IsLangzeit)
				{
					continue;
				}

				// A table listed in tableObjectTypeShow is added only if objects of its type
				// exist, or if its flag is true and AutoCAD mode is active. Every other table is
				// always added. FlurstueckDO therefore shows in AutoCAD mode even when it is
				// empty, and ZusEntlastungsfrachtDO shows only when it has objects.
				if (!tableObjectTypeShow.ContainsKey(tableDefinition.Name) ||
					(tableObjectTypeShow[tableDefinition.Name] && isComplexMode) ||
					extranSystem.GetEnum(tableDefinition.Name).Any())
				{
					// erstelle neuen Node
					var child = new TreeNode();
					child.Tag = tableDefinition;
					child.Name = tableDefinition.Name;
					child.Text = tableDefinition.DisplayName;

					child.ToolTipText = string.Format(Resources.AnzahlDatensaetze, GetNodeTabCount(extranSystem, child.Name, tableDefinition.TypeOnlyRestriction, mehrfachzuweisung).ToString());
					// gruppiere die Nodes in der TreeView (Gruppe = Knoten mit Kindknoten) wenn angegeben
					if (tableDefinition.Gruppierung != null && tableDefinition.Gruppierung.Length > 0)
					{
						/* Gruppe vorhanden? */
						TreeNode groupNode = treeView.Nodes[tableDefinition.Gruppierung];
						// GroupNode fehlt => erzeuge neuen Node
						if (groupNode == null)
						{
							// erstelle Parentnode...
							groupNode = new TreeNode(tableDefinition.Gruppierung);
							groupNode.Name = tableDefinition.Gruppierung;
							groupNode.Tag = "Group" + tableDefinition.Gruppierung;

							// The first group created becomes the selected node once the tree is
							// built. If no table has a grouping, nothing gets selected.
							if (preSelectedCategory == null)
							{
								preSelectedCategory = groupNode;
							}

							treeView.Nodes.Add(groupNode);
						}
						// ... und füge Child hinzu
						groupNode.Nodes.Add(child);
					}
					// ohne Gruppierung
					else
					{
						treeView.Nodes.Add(child);
					}
				}
			}
			// remove the table node if it has no childnodes
			if (nodeTables.Nodes.Count == 0)
			{
				treeView.Nodes.Remove(nodeTables);
			}

			treeView.EndUpdate();

			// Aufklappen der Knoten mit Kindknoten, die Gruppe "andere" bleibt zugeklappt
			foreach (TreeNode node in treeView.Nodes)
			{
				if (node.Nodes.Count > 0)
				{
					node.Expand();
				}
				// Tag must be non-null on every root node, because Equals is called on it. Table
				// nodes carry their definition as Tag, and groups carry "Group" plus their name.
				if (node.Tag.Equals("andere"))
				{
					node.Collapse();
				}
			}
			treeView.SelectedNode = preSelectedCategory;
		}

		/// <summary>
		/// Return the amount of table entries.
		/// </summary>
		/// <param name="extranSystem">Extran system</param>
		/// <param name="nodeTabName">Table name</param>
		/// <param name="typeOnlyRestriction">True if only objects for this table</param>
		/// <param name="mehrfachzuweisung">True if only objects with multiple-assignment should be considered</param>
		/// <returns>Count of table entries.</returns>
		private static int GetNodeTabCount(EvdaniaSystem extranSystem, string nodeTabName, bool typeOnlyRestriction, bool mehrfachzuweisung)
		{
			if (mehrfachzuweisung)
			{
				var type = BaseEntity.GetType(nodeTabName);
				if (type != null)
				{
					var o = Activator.CreateInstance(type);
					var staticFilter = o as IStaticFilterInMehrfachzuweisung;

					if (staticFilter != null)
					{
						// The instance exists only so its static filter can be asked for. Counting
						// here matches the exact runtime type name, so derived types are not
						// included.
						return extranSystem.GetEnum<EvdaniaObjektDO>(obj => obj.GetType().Name == nodeTabName && staticFilter.StaticFilterInMehrfachzuweisung(obj)).Count();
					}
				}
			}
			
			// This fallback covers three cases: no multiple assignment, an unknown type, or a type
			// that does not implement the filter. When typeOnlyRestriction is false, the second
			// argument is true.
			return extranSystem.GetEnum(nodeTabName, !typeOnlyRestriction).Count();
		}

		

		#region // Allgemeine Ereignisbehandlung für Rohrdaten - Eigenschaften //
		/// <summary>
		/// Hinzufügen des neuen Ereignisbehandlers für Rohrdaten
		/// </summary>
		/// <param name="evdaniaSystem">Extran-System</param>
		/// <param name="propChanged">PropertyChanged-Ereignis</param>
		internal static void AddPropertyChangedEventHandlerRohrDO(EvdaniaSystem evdaniaSystem,
				PropertyChangedEventHandler propChanged)
		{
			List<IBusinessEntity> haltungen = evdaniaSystem.GetList("RohrDO");

			foreach (RohrDO haltung in haltungen)
			{
				(haltung as RohrDO).PropertyChanged += propChanged;
			}
		}
		internal static void RemovePropertyChangedEventHandlerRohrDO(EvdaniaSystem evdaniaSystem,
				PropertyChangedEventHandler propChanged)
		{
			List<IBusinessEntity> haltungen = evdaniaSystem.GetList("RohrDO");

			foreach (RohrDO haltung in haltungen)
			{
				(haltung as RohrDO).PropertyChanged -= propChanged;
			}
		}

		/// <summary>
		/// Abfragen, ob die Simulation gestartet werden soll
		/// </summary>
		public static bool SimulationAusfuehren()
		{

			return (MessageBox.Show(Resources.VorSimulation, "",
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question) == DialogResult.Yes);
		}

		#endregion

		#region // Zeitmuster //

		/// <summary>
		/// Die Entwurfsabwasserzuflüsse prägen einen bestimmten tageszeitlichen Ablauf auf.
		/// Die hierzu erforderlichen Faktoren sind umso genauer, je feiner sie zeitlich gestuft sind.
		/// Die Stufung sollte sich nach der Zuflussdauer richten.<br></br>
		/// <h3>Beispiel</h3>
		/// Die Dauer der Trockenwetterzuflüsse beträgt im Mittel je nach Einzugsgebiet 20 bis 90 Minuten.
		/// Für üblich große Einzugsgebiete sollte der Tagesganglinie ein Zeitmuster mit Faktoren für
		/// 15 Minuten-Intervalle unterlegt werden. Bei wesentlich größeren Einzugsgebieten kann
		/// auf gröbere Abstufungen übergegangen werden.
		/// </summary>
		/// <returns>Datatable fuer die Zeitmuster</returns>
		public static DataTable GetInitZeitmusterTabelle()
		{
			var dataTable = new DataTable();

			DataColumn column;

			column = new DataColumn();
			// Column 0 is typed DateTime, but UpdateZeitmusterDiagramm fills it with
			// DateTime.ToString(), so the DataTable converts the string back.
			column.DataType = Type.GetType("System.DateTime");
			column.Caption = Resources.Zeitraum;
			column.ColumnName = Resources.Zeitraum;
			dataTable.Columns.Add(column);

			column = new DataColumn();
			column.DataType = Type.GetType("System.Double");
			column.Caption = Resources.Faktor;
			column.ColumnName = Resources.Faktor;
			dataTable.Columns.Add(column);

			return dataTable;
		}

		/// <summary>
		/// Zeitmuster aktualisieren
		/// </summary>
		/// <param name="zeitmuster">ausgewähltes Zeitmuster</param>
		/// <param name="c1Chart1">Diagramm</param>
		/// <param name="dtFaktorZeitpunkt">Zeitmuster - Faktoren</param>
		/// <param name="dauer">Intervall</param>
		internal static void UpdateZeitmusterDiagramm(ZeitmusterDO zeitmuster, FlexChart c1Chart1, DataTable dtFaktorZeitpunkt, TimeSpan dauer, DateTime tStart, string axisAnnoFormat)
		{
			// The chart is unbound before the rows are cleared. When zeitmuster is null, the chart
			// is left without data.
			c1Chart1.DataSource = null;

			dtFaktorZeitpunkt.Rows.Clear();
			if (zeitmuster != null)
			{
				// The loop takes one sample per hour, including both endpoints. For example, 24 h
				// gives 25 rows from tStart to tStart+24h, and 2.5 h gives 4 rows, the last one 30
				// minutes past tStart+dauer.
				for (int i = 0; i <= Math.Ceiling(dauer.TotalHours); i++)
				{
					DataRow dataRow = dtFaktorZeitpunkt.NewRow();

					var t = tStart + TimeSpan.FromHours(i);
					dataRow[0] = t.ToString();
					dataRow[1] = zeitmuster.GetFaktor(t);

					dtFaktorZeitpunkt.Rows.Add(dataRow);
				}

				c1Chart1.BindingX = dtFaktorZeitpunkt.Columns[0].ColumnName;
				c1Chart1.Binding = dtFaktorZeitpunkt.Columns[1].ColumnName;

				c1Chart1.DataSource = dtFaktorZeitpunkt;

				c1Chart1.AxisX.Title = dtFaktorZeitpunkt.Columns[0].Caption;
				c1Chart1.AxisY.Title = dtFaktorZeitpunkt.Columns[1].Caption;

				c1Chart1.AxisX.Format = axisAnnoFormat;
				c1Chart1.AxisY.Min = 0;

				// The chart must already have at least two series. Series[1] is used as a
				// reference line at factor 1 across the interval.
				Series constLine = c1Chart1.Series[1];

				var info = new List<KeyValuePair<DateTime, double>>();
				info.Add(new KeyValuePair<DateTime, double>(tStart, 1));
				info.Add(new KeyValuePair<DateTime, double>(tStart + dauer, 1));

				constLine.BindingX = "Key";
				constLine.Binding = "Value";
				constLine.DataSource = info;
			}
		}

		/// <summary>
		/// Zeitmuster aktualisieren, im Diagramm der älteren Chart-Komponente (103's FrmZeitmuster): die Faktoren als
		/// schwarze Linie, die Linie des Faktors 1 grau.
		/// </summary>
		public static void UpdateZeitmusterDiagramm(Evdania.Extran.Data.DataObjects.ZeitmusterDO zeitmuster, C1.Win.C1Chart.C1Chart c1Chart1, System.Data.DataTable dtFaktorZeitpunkt, System.TimeSpan dauer, System.DateTime tStart, C1.Win.C1Chart.FormatEnum AxisAnnoFormat)
		{
			// Detaches the chart before the rows are cleared and the series are rebuilt. When
			// zeitmuster is null, the chart stays empty and unbound.
			c1Chart1.DataSource = null;

			dtFaktorZeitpunkt.Rows.Clear();

			C1.Win.C1Chart.ChartDataSeriesCollection ChartDataSeriesCollection = c1Chart1.ChartGroups[0].ChartData.SeriesList;
			ChartDataSeriesCollection.Clear();

			if (zeitmuster != null)
			{
				//Berechnung der Faktoren für die Zeitpunkte von Start bis Ende
				for (int i = 0; i <= System.Math.Ceiling(dauer.TotalHours); i++)
				{
					System.Data.DataRow row = dtFaktorZeitpunkt.NewRow();
					System.DateTime time = tStart + System.TimeSpan.FromHours(i);
					row[0] = time.ToString();
					row[1] = zeitmuster.GetFaktor(time);

					dtFaktorZeitpunkt.Rows.Add(row);
				}

				c1Chart1.DataSource = dtFaktorZeitpunkt;
				c1Chart1.ChartGroups[0].ChartType = C1.Win.C1Chart.Chart2DTypeEnum.XYPlot;

				c1Chart1.ChartArea.AxisX.Text = dtFaktorZeitpunkt.Columns[0].Caption;
				c1Chart1.ChartArea.AxisY.Text = dtFaktorZeitpunkt.Columns[1].Caption;
				c1Chart1.ChartArea.AxisX.AnnoFormat = AxisAnnoFormat;
				// The Y axis always starts at zero so that factors can be compared against the 1.0
				// line.
				c1Chart1.ChartArea.AxisY.Min = 0;

				C1.Win.C1Chart.ChartDataSeries m_aSeries = ChartDataSeriesCollection.AddNewSeries();
				m_aSeries.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
				m_aSeries.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
				m_aSeries.LineStyle.Color = System.Drawing.Color.Black;
				m_aSeries.LineStyle.Thickness = 1;

				C1.Win.C1Chart.ChartDataSeries m_aSeries1 = ChartDataSeriesCollection.AddNewSeries();
				m_aSeries1.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
				m_aSeries1.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
				m_aSeries1.LineStyle.Color = System.Drawing.Color.Gray;
				m_aSeries1.LineStyle.Thickness = 1;
				// The gray series is a fixed reference line at factor 1.0 that spans exactly
				// tStart to tStart + dauer, without rounding up to whole hours.
				m_aSeries1.X.Add(tStart);
				m_aSeries1.X.Add(tStart + dauer);
				m_aSeries1.Y.Add(1d);
				m_aSeries1.Y.Add(1d);
				m_aSeries1.LegendEntry = false;

				// Binds only SeriesList[0], the black factor line, to the table columns by name.
				// The gray series keeps its own manual points, so the order in which the two
				// series are added matters.
				c1Chart1.ChartGroups[0].ChartData.SeriesList[0].X.DataField = dtFaktorZeitpunkt.Columns[0].ColumnName;
				c1Chart1.ChartGroups[0].ChartData.SeriesList[0].Y.DataField = dtFaktorZeitpunkt.Columns[1].ColumnName;
			}
		}

		#endregion




		/// <summary>
		/// Setzen des Schachtes anhand einer Selektion im Netzplan (entweder Netzansicht oder Forms-Netzplan).
		/// </summary>
		/// <param name="entity">Entityobjekt, dessen Prop.Wert gesetzt werden soll.</param>
		/// <param name="propertyName_SchachtRef">Name der Eigenschaft, die auf dem Datenobjekt gesetzt werden soll.</param>
		/// <param name="callingForm">Aktuelles Formular.</param>
		public async static Task SetSchachtRef(BusinessEntity entity, string propertyName_SchachtRef, Form callingForm)
		{
			await SetSchachtRef(entity, propertyName_SchachtRef, new WinFormWrapper(callingForm));
		}

		/// <summary>
		/// Setzen des Schachtes anhand einer Selektion im Netzplan (entweder Netzansicht oder Forms-Netzplan).
		/// </summary>
		/// <param name="entity">Entityobjekt, dessen Prop.Wert gesetzt werden soll.</param>
		/// <param name="propertyName_SchachtRef">Name der Eigenschaft, die auf dem Datenobjekt gesetzt werden soll.</param>
		/// <param name="callingForm">Aktuelles Fenster.</param>
		public async static Task SetSchachtRef(BusinessEntity entity, string propertyName_SchachtRef, evdania.Gui.Wpf.IViewModelForFensterliste callingForm)
		{
			// The calling window is minimized before the selection is read and is restored at the
			// end on every path. Exceptions are caught, so the restore always runs.
			HelperClassDialog.GipsCallingFormHelper gipsHelper = new HelperClassDialog.GipsCallingFormHelper(callingForm);
			gipsHelper.NetzplanAktion(true);
			// Only a single selected node is accepted. Any other selection shows a message and
			// leaves the property unchanged.
			if (EditorManager.Manager.NetzansichtOwner.IsSingleNodeSelected && entity!=null)
			{
				try
				{
					// The property name is checked up front, so a typo reaches the user as a
					// message box plus a log entry.
					if (entity.GetType().GetProperty(propertyName_SchachtRef) == null)
					{
						throw new Exception(string.Format("Unbekannter Property-Name \"{0}\" bei {1} \"{2}\"", propertyName_SchachtRef, entity.Objektart, entity.Name));
					}
					EvdaniaObjektDO o = await EditorManager.Manager.NetzansichtOwner.GetSelectedNode();
					// If the selected node is not a KnotenDO, nothing is set and no message is
					// shown.
					if (o != null && o is KnotenDO)
					{
						entity.SetPropertyValue(propertyName_SchachtRef, (o as KnotenDO).Name);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(Resources.Kantendialog_FehlerBeiSetSchachtRef, Resources.Information
						, MessageBoxButtons.OK
						, MessageBoxIcon.Information
					);

					Log.Message(ex);
				}
			}
			else
			{
				MessageBox.Show(Resources.Kantendialog_SelektionNetzansichtNichtOK, Resources.Information
					, MessageBoxButtons.OK
					, MessageBoxIcon.Information
				);
			}

			// Reaktivierung des Netzplans, nachdem der Datensatz für den Schacht übernommen wurde
			gipsHelper.NetzplanAktion(false);
		}


		public async static Task<KnotenDO> GetSchachtRef(Form callingForm)
		{
			return await GetSchachtRef(new WinFormWrapper(callingForm));
		}
		/// <summary>
		/// Ermitteln des Schachtes anhand einer Selektion im Netzplan (entweder Netzansicht oder Forms-Netzplan).
		/// </summary>
		/// <param name="callingFormOrWindow">Aktuelles Formular bzw. Fenster.</param>
		/// <returns>Selektierter Schacht oder null.</returns>
		public async static Task<KnotenDO> GetSchachtRef(evdania.Gui.Wpf.IViewModelForFensterliste callingFormOrWindow)
		{
			HelperClassDialog.GipsCallingFormHelper gipsHelper = new HelperClassDialog.GipsCallingFormHelper(callingFormOrWindow);
			gipsHelper.NetzplanAktion(true);
			EvdaniaObjektDO res = null;
			// This returns null when the selection is invalid, when it is not a KnotenDO, or when
			// an error occurs.
			if (EditorManager.Manager.NetzansichtOwner.IsSingleNodeSelected)
			{
				try
				{
					EvdaniaObjektDO o = await EditorManager.Manager.NetzansichtOwner.GetSelectedNode();
					if (o != null)
					{
						KnotenDO knoten = o as KnotenDO;
						if (knoten != null)
						{
							res = knoten;
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(Resources.Kantendialog_FehlerBeiSetSchachtRef, Resources.Information
						, MessageBoxButtons.OK
						, MessageBoxIcon.Information
					);

					Log.Message(ex);
				}
			}
			else
			{
				MessageBox.Show(Resources.Kantendialog_SelektionNetzansichtNichtOK, Resources.Information
					, MessageBoxButtons.OK
					, MessageBoxIcon.Information
				);
			}

			// Reaktivierung des Netzplans, nachdem der Datensatz für den Schacht übernommen wurde
			gipsHelper.NetzplanAktion(false);

			return res as KnotenDO;
		}



		internal static bool SetPolyLineId(SonderprofilDO profil)
		{
			return EditorManager.Manager.NetzansichtOwner.AssignSelectedPolyLine(profil);
		}

		/// <summary>
		/// Setzen der Haltung anhand einer Selektion im Netzplan (entweder Netzansicht oder Forms-Netzplan).
		/// </summary>
		/// <param name="entity">Entityobjekt, dessen Prop.Wert gesetzt werden soll.</param>
		/// <param name="propertyName_HaltungRef">Name der Eigenschaft, die auf dem Datenobjekt gesetzt werden soll.</param>
		/// <param name="callingForm">Aktuelles Formular.</param>
		internal async static Task SetHaltungRef(BusinessEntity entity, string propertyName_HaltungRef, Form callingForm)
		{
			await SetHaltungRef(entity, propertyName_HaltungRef, new WinFormWrapper(callingForm));
		}

		/// <summary>
		/// Setzen der Haltung anhand einer Selektion im Netzplan (entweder Netzansicht oder Forms-Netzplan).
		/// </summary>
		/// <param name="entity">Entityobjekt, dessen Prop.Wert gesetzt werden soll.</param>
		/// <param name="propertyName_HaltungRef">Name der Eigenschaft, die auf dem Datenobjekt gesetzt werden soll.</param>
		/// <param name="callingForm">Aktuelles Fenster.</param>
		internal async static Task SetHaltungRef(BusinessEntity entity, string propertyName_HaltungRef, evdania.Gui.Wpf.IViewModelForFensterliste callingForm)
		{
			await SetElementRef<RohrDO, KanteDO>(entity, propertyName_HaltungRef, callingForm);
		}


		public async static Task<EvdaniaObjektDO> SetElementRef<T1, T2>(BusinessEntity entity, string propertyName_HaltungRef, Form callingForm)
			where T2 : EvdaniaObjektDO
		{
			return await SetElementRef<T1, T2>(entity, propertyName_HaltungRef, new WinFormWrapper(callingForm));
		}

		public async static Task<EvdaniaObjektDO> SetElementRef<T1, T2>(BusinessEntity entity, string propertyName_HaltungRef, evdania.Gui.Wpf.IViewModelForFensterliste callingFormOrWindow)
			where T2 : EvdaniaObjektDO
		{
			//entity-object, if the element reference could be changed!
			EvdaniaObjektDO gesetztesElement = null;

			HelperClassDialog.GipsCallingFormHelper gipsHelper = new HelperClassDialog.GipsCallingFormHelper(callingFormOrWindow);
			gipsHelper.NetzplanAktion(true);
			// T1 decides which link type counts as a valid single selection. T2 is the type that
			// is fetched and whose Name gets assigned.
			if (EditorManager.Manager.NetzansichtOwner.IsSingleLinkSelected<T1>() && entity != null)
			{
				try
				{
					if (entity.GetType().GetProperty(propertyName_HaltungRef) == null)
					{
						throw new Exception(string.Format("Unbekannter Property-Name \"{0}\" bei {1} \"{2}\"", propertyName_HaltungRef, entity.Objektart, entity.Name));
					}

					EvdaniaObjektDO o = await EditorManager.Manager.NetzansichtOwner.GetSelectedElement<T2>();
					if (o != null && o is T2)
					{
						entity.SetPropertyValue(propertyName_HaltungRef, (o as T2).Name);
						// A non-null return value means the property was set. Callers use it to
						// set a matching Ref property as well.
						gesetztesElement = o;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(Resources.Knotendialog_FehlerBeiSetElementRef, Resources.Information
						, MessageBoxButtons.OK
						, MessageBoxIcon.Information
					);

					Log.Message(ex);
				}
			}
			else
			{
				// When no valid single link is selected, the message explains whether nothing or
				// too much was selected. If exactly one wrong-typed element is selected, no
				// message is shown.
				var selectedLinks = ((INetzansichtGruppe)EditorManager.Manager.NetzansichtOwner).SelectionAsIdList("EvdaniaObjektDO");
				if (selectedLinks.Count == 0)
				{
					MessageBox.Show(Resources.Knotendialog_SelektionNetzansichtElementNichtOK1, Resources.Information
						, MessageBoxButtons.OK
						, MessageBoxIcon.Information
					);
				}
				else if (selectedLinks.Count > 1)
				{
					MessageBox.Show(Resources.MehrereElementeInNetzansichtSelektiert, Resources.Information
						, MessageBoxButtons.OK
						, MessageBoxIcon.Information
					);
				}
			}

			// Reaktivierung des Netzplans, nachdem der Datensatz fuer das Element uebernommen wurde
			gipsHelper.NetzplanAktion(false);

			return gesetztesElement;
		}




		/// <summary>
		/// Enables and disables all controls on a given control recursively.
		/// </summary>
		/// <param name="mainControl">control that is subject to change.</param>
		/// <param name="enable">True if enabled.</param>
		internal static void EnableDisableControlsRecursively(Control mainControl, bool enable)
		{
			// This recurses depth-first. BindingNavigator items are tool strip items, not child
			// controls, so they need their own loop.
			foreach (Control control in mainControl.Controls)
			{
				control.Enabled = enable;
				EnableDisableControlsRecursively(control, enable);
			}
			if (mainControl is BindingNavigator)
			{
				foreach (ToolStripItem item in (mainControl as BindingNavigator).Items)
				{
					item.Enabled = enable;
				}
			}
		}
		
		/// <summary>
		/// Picks an element from the map and sets it to the referenced object.
		/// </summary>
		public async static Task PickElement(BusinessEntity entity, string propertyName, evdania.Gui.Wpf.IViewModelForFensterliste parentWindow)
		{
			// Only properties that have a matching "<name>Ref" property can be picked. The Ref
			// property's type decides which picker is used.
			PropertyInfo pi = entity.GetType().GetProperty(propertyName + "Ref");
			if (pi != null)
			{
				try
				{
					MessdatenDO messdaten = entity as MessdatenDO;
					// For MessdatenDO, Element is resolved by its Typ rather than by the Ref
					// property type.
					if (messdaten != null && propertyName == "Element")
					{
						await SetElementRef(messdaten, parentWindow);
						return;
					}

					// IsyLeitungDO nodes and edges are chosen through search delegates instead of
					// the network view. Any Ref type other than the two listed here falls through
					// to the general switch.
					if (entity is IsyLeitungDO)
					{
						switch (pi.PropertyType.Name)
						{
							case "IsyStammKnotenTypeDO":
								IsyStammKnotenTypeDO isyKnoten;
								EditorManager.SearchDelegates.SearchKnoten(out isyKnoten);
								entity.SetPropertyValue(propertyName, isyKnoten.Name);
								return;
							case "EvdaniaObjektDO":
								EvdaniaObjektDO isyKante;
								EditorManager.SearchDelegates.SearchKante(out isyKante);
								entity.SetPropertyValue(propertyName, isyKante.Name);
								entity.SetPropertyValue(propertyName + "Ref", isyKante);
								return;
						}
					}

					switch (pi.PropertyType.Name)
					{
						case "KnotenDO":
							KnotenDO knoten = await GetSchachtRef(parentWindow);
							if (knoten != null)
							{
								entity.SetPropertyValue(propertyName, knoten.Name);
							}
							break;
						case "RohrDO":
							await SetElementRef<RohrDO, KanteDO>(entity, propertyName, parentWindow);
							break;
						case "RegenwasserbehandlungDO":
							await SetElementRef<RegenwasserbehandlungDO, ElementDO>(entity, propertyName, parentWindow);
							break;
						case "FlaecheDO":
							await SetElementRef<FlaecheDO, FlaecheDO>(entity, propertyName, parentWindow);
							break;
						case "ElementDO":
							await SetElementRef<ElementDO, ElementDO>(entity, propertyName, parentWindow);
							break;
						case "EvdaniaObjektDO":
							// A EvdaniaObjektDO reference accepts any ElementDO and also stores
							// the object itself in the Ref property.
							var res = await SetElementRef<ElementDO, ElementDO>(entity, propertyName, parentWindow);
							if (res != null)
							{
								entity.SetPropertyValue(propertyName + "Ref", res);
							}
							break;
						case "IsyStammKnotenTypeDO":
							IsyStammKnotenTypeDO stammKnoten;
							EditorManager.SearchDelegates.SearchKnoten(out stammKnoten);
							entity.SetPropertyValue(propertyName, stammKnoten.Name);
							break;
						case "IsyStammKanteTypeDO":
							EvdaniaObjektDO kante;
							EditorManager.SearchDelegates.SearchKante(out kante);
							entity.SetPropertyValue(propertyName, kante.Name);
							break;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(Resources.Knotendialog_FehlerBeiSetElementRef, Resources.Information
						, MessageBoxButtons.OK
						, MessageBoxIcon.Information
					);

					Log.Message(ex);
				}
			}
		}


		private async static Task SetElementRef(MessdatenDO messdaten, evdania.Gui.Wpf.IViewModelForFensterliste parentWindow)
		{
			string param = "Element";
			switch (messdaten.Typ)
			{
				// A node is stored directly as ElementRef. The other types set the Element name
				// through SetElementRef.
				case EZeitreihe.EreignisKnoten:
					KnotenDO knoten = await GetSchachtRef(parentWindow);
					if (knoten != null)
					{
						messdaten.ElementRef = knoten;
					}
					break;
				case EZeitreihe.EreignisLeitung:
					await HelperClassDialog.SetElementRef<KanteDO, KanteDO>(messdaten, param, parentWindow);
					break;
				case EZeitreihe.EreignisSchieber:
					await HelperClassDialog.SetElementRef<SchieberDO, SchieberDO>(messdaten, param, parentWindow);
					break;
				case EZeitreihe.EreignisWehr:
					await HelperClassDialog.SetElementRef<WehrDO, WehrDO>(messdaten, param, parentWindow);
					break;
			}
		}
	}
}
