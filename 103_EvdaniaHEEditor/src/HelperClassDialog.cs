/*
 * Helpers shared by the editor dialogs: they build empty DataTables for referenced pipes and for
 * time-pattern charts, fill a TreeView with the catalog tables, hook a PropertyChanged handler
 * onto every RohrDO, ask for confirmation before a simulation, and copy the name of the node or
 * link selected in the main window into an entity property. All methods are static and keep no
 * state of their own; they read shared state through EditorManager (catalog, main window) and the
 * passed EvdaniaSystem. GetInitZeitmusterTabelle builds the table that UpdateZeitmusterDiagramm
 * expects by column position, so the two must keep the same column order.
 */
using System.Linq;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// HelperClass für jeweilige Dialoge
	/// </summary>
	internal class HelperClassDialog
	{
		#region Tabellen

		/// <summary>
		/// Initialisiert die Tabelle für die referenzierten Haltungen
		/// </summary>
		/// <returns></returns>
		internal static System.Data.DataTable InitTabelleReferenzierteHaltungen()
		{
			// The parameterless overload always includes the two shaft columns.
			return InitTabelleReferenzierteHaltungen(true);
		}

		/// <summary>
		/// Initialisiert die Tabelle für die referenzierten Haltungen
		/// </summary>
		/// <param name="mitSchacht"></param>
		/// <returns></returns>
		internal static System.Data.DataTable InitTabelleReferenzierteHaltungen(bool mitSchacht)
		{
			// Returns only the schema with no rows; callers fill it. All columns are strings.
			System.Data.DataTable dtRet = new System.Data.DataTable();

			//Spalten definieren
			Evdania.Extran.Data.DataObjects.RohrDO rohr = new Evdania.Extran.Data.DataObjects.RohrDO();

			// Column names are the display names taken from a fresh RohrDO, so callers must
			// address cells by that display text or by index. If two display names were equal,
			// Columns.Add would throw a DuplicateNameException.
			System.Data.DataColumn myColumn = new System.Data.DataColumn();
			myColumn.DataType = System.Type.GetType("System.String");
			myColumn.Caption = rohr.GetDisplayName("Name");
			myColumn.ColumnName = rohr.GetDisplayName("Name");
			dtRet.Columns.Add(myColumn);

			// With mitSchacht false the table has one column (name); with true it has three: name,
			// upper shaft, lower shaft, in that order.
			if (mitSchacht)
			{
				myColumn = new System.Data.DataColumn();
				myColumn.DataType = System.Type.GetType("System.String");
				myColumn.Caption = rohr.GetDisplayName("SchachtOben");
				myColumn.ColumnName = rohr.GetDisplayName("SchachtOben");
				dtRet.Columns.Add(myColumn);

				myColumn = new System.Data.DataColumn();
				myColumn.DataType = System.Type.GetType("System.String");
				myColumn.Caption = rohr.GetDisplayName("SchachtUnten");
				myColumn.ColumnName = rohr.GetDisplayName("SchachtUnten");
				dtRet.Columns.Add(myColumn);
			}

			return dtRet;
		}

		#endregion Tabellen

		#region TreeView
        
		/// <summary>
		/// Initialisiert die TreeView.
		/// </summary>
		/// <param name="extranSystem">Extran-System</param>
		/// <param name="treeView">TreeView</param>
		/// <remarks>Erstellt einen Knotenbaum mit den verschiedenen Tabellen.</remarks>
		internal static void InitTreeViewTabellen(Evdania.Business.Framework.EvdaniaSystem extranSystem, ref System.Windows.Forms.TreeView treeView)
		{
			InitTreeViewTabellen(extranSystem, ref treeView, false);
		}

		/// <summary>
		/// Initialisiert die TreeView.
		/// </summary>
		/// <param name="extranSystem">Extran-System</param>
		/// <param name="treeView">TreeView</param>
		/// <param name="bMehrfachzuweisung">Mehrfachzuweisung sichtbar</param>
		/// <remarks>Erstellt einen Knotenbaum mit den verschiedenen Tabellen.</remarks>
		internal static void InitTreeViewTabellen(Evdania.Business.Framework.EvdaniaSystem extranSystem, ref System.Windows.Forms.TreeView treeView, bool bMehrfachzuweisung)
		{
			// A null system or tree leaves the tree unchanged.
			if (extranSystem == null || treeView == null)
				return;

			// Repainting is suspended while the tree is cleared and rebuilt, and resumed at
			// EndUpdate before nodes are expanded.
			treeView.BeginUpdate();
			treeView.Nodes.Clear();
			System.Windows.Forms.TreeNode tabellenHauptKnoten = treeView.Nodes.Add(Properties.Resources.NodeTables);
			// Top-level node tags are "Tables" here, "Group" plus the group name for group nodes,
			// and the KatalogdefinitionTabelle itself for table nodes.
			tabellenHauptKnoten.Tag = "Tables";
			System.Windows.Forms.TreeNode nodeGroupFirst = null;
			
			System.Windows.Forms.TreeNode nodeSub;
			foreach (Evdania.Gui.Forms.KatalogdefinitionTabelle tabelle in EditorManager.Katalog.Tabelle)
			{
				// A table is shown when it is visible, or when it is visible for multiple
				// assignment and the caller asked for that mode.
				if (tabelle.Visible || (tabelle.MehrfachzuweisungVisible && bMehrfachzuweisung))
				{
                    // The long-term parameter set table is hidden unless the license manager
                    // reports the long-term feature.
                    if (tabelle.Name.Equals(typeof(Evdania.Extran.Data.DataObjects.LangzeitParametersatzDO).Name) && !Evdania.Gui.Controls.LizenzManager.Instance.IsLangzeit)
                        continue;
					System.Windows.Forms.TreeNode nodeTable = new System.Windows.Forms.TreeNode();
					nodeTable.Tag = tabelle;
					nodeTable.Name = tabelle.Name;
					nodeTable.Text = tabelle.DisplayName;
					// The tooltip shows the record count for the table, counted by enumerating
					// GetEnum with the inverted TypeOnlyRestriction flag.
					nodeTable.ToolTipText = string.Format(Properties.Resources.AnzahlDatensaetze,
														  extranSystem.GetEnum(nodeTable.Name, !tabelle.TypeOnlyRestriction).Count().ToString());
					// Tables with a non-empty Gruppierung go under a top-level group node, created
					// on first use and found again later by its key; ungrouped tables become
					// top-level nodes themselves.
					if ((tabelle.Gruppierung != null) && (tabelle.Gruppierung.Length > 0))
					{
						// The string indexer looks up a direct child of the tree by Name and
						// returns null when there is none, which triggers creation of the group
						// node.
						nodeSub = treeView.Nodes[tabelle.Gruppierung];
						if (nodeSub == null)
						{
							nodeSub = new System.Windows.Forms.TreeNode(tabelle.Gruppierung);
							nodeSub.Name = tabelle.Gruppierung;
							nodeSub.Tag = "Group" + tabelle.Gruppierung;
							// Remembers the group created first; it becomes the selected node at
							// the end.
							if (nodeGroupFirst == null)
								nodeGroupFirst = nodeSub;
							treeView.Nodes.Add(nodeSub);
						}
						nodeSub.Nodes.Add(nodeTable);
					}
					else
					{
						treeView.Nodes.Add(nodeTable);
					}
				}
			}
			// The "Tables" header is dropped when it has no child nodes, so no empty header stays
			// in the tree.
			if (tabellenHauptKnoten.Nodes.Count == 0)
			{
				treeView.Nodes.Remove(tabellenHauptKnoten);
			}
			treeView.EndUpdate();

			// öffnet den Baum
			foreach (System.Windows.Forms.TreeNode nodeFirstLevel in treeView.Nodes)
			{
				if (nodeFirstLevel.Nodes.Count > 0)
					nodeFirstLevel.Expand();
				// Runs after Expand, so a top-level node whose tag equals "andere" ends up
				// collapsed.
				if (nodeFirstLevel.Tag.Equals("andere"))
					nodeFirstLevel.Collapse();
			}
			// Null when no group node was created, which leaves no node selected.
			treeView.SelectedNode = nodeGroupFirst;
		}

		#endregion TreeView

        #region EventHandler
        /// <summary>
        /// Fügt einen change-Eventhandler zu allen Rohr-Elementen im Modell hinzu.
        /// </summary>
        /// <param name="evdaniaSystem"></param>
        /// <param name="propChanged"></param>
        internal static void AddPropertyChangedEventHandlerRohrDO(Evdania.Business.Framework.EvdaniaSystem evdaniaSystem, System.ComponentModel.PropertyChangedEventHandler propChanged)
        {
            // Every element of the "RohrDO" list is cast to RohrDO in the foreach; an element of
            // another type throws an InvalidCastException.
            System.Collections.Generic.List<Evdania.Business.Framework.IBusinessEntity> rohre = evdaniaSystem.GetList("RohrDO");
            foreach (Evdania.Extran.Data.DataObjects.RohrDO objekt in rohre)
            {
                System.ComponentModel.PropertyChangedEventHandler EventHandlerObjekt = new System.ComponentModel.PropertyChangedEventHandler(propChanged.Invoke);
                // Each call adds one subscription per pipe, so calling this twice makes the
                // handler run twice per change. Only pipes present at call time are covered.
                objekt.PropertyChanged += propChanged;
            }
        }

        /// <summary>
        /// Entfernt einen change-Eventhandler von allen Rohr-Elementen im Modell
        /// (s. Methode AddPropertyChangedEventHandlerRohrDO).
        /// </summary>
        /// <param name="evdaniaSystem"></param>
        /// <param name="propChanged"></param>
        internal static void RemovePropertyChangedEventHandlerRohrDO(Evdania.Business.Framework.EvdaniaSystem evdaniaSystem, System.ComponentModel.PropertyChangedEventHandler propChanged)
        {
            // Removal works by delegate equality, so the caller must pass a delegate with the same
            // target and method as the one passed to AddPropertyChangedEventHandlerRohrDO.
            System.Collections.Generic.List<Evdania.Business.Framework.IBusinessEntity> rohre = evdaniaSystem.GetList("RohrDO");
            foreach (Evdania.Extran.Data.DataObjects.RohrDO objekt in rohre)
            {
                System.ComponentModel.PropertyChangedEventHandler EventHandlerObjekt = new System.ComponentModel.PropertyChangedEventHandler(propChanged.Invoke);
                objekt.PropertyChanged -= propChanged;
            }
        }
        #endregion 
        #region Simulation

        /// <summary>
		/// Vor der Simulation
		/// </summary>
		/// <returns>Weitermachen/nicht Weitermachen</returns>
		internal static bool SimulationAusfuehren()
		{
			bool bSimulationAusfuehren = false;

			// Returns true only when the user answers Yes; any other result gives false.
			bSimulationAusfuehren = System.Windows.Forms.MessageBox.Show(Properties.Resources.VorSimulation, "", System.Windows.Forms.MessageBoxButtons.YesNo,
																		 System.Windows.Forms.MessageBoxIcon.Question)
									 == System.Windows.Forms.DialogResult.Yes;
			return bSimulationAusfuehren;
		}

		#endregion Simulation

		#region Zeitmusterdiagramm

		/// <summary>
		/// Erstellt die Tabelle für das Zeitmusterdiagramm
		/// </summary>
		/// <returns></returns>
		internal static System.Data.DataTable GetInitZeitmusterTabelle()
		{
			// Column 0 (time, DateTime) and column 1 (factor, Double) are read by position in
			// UpdateZeitmusterDiagramm, and their captions become the axis titles.
			System.Data.DataTable dtRet = new System.Data.DataTable();

			//Spalten definieren
			System.Data.DataColumn myColumn = new System.Data.DataColumn();
			myColumn.DataType = System.Type.GetType("System.DateTime");
			myColumn.Caption = Properties.Resources.Zeitraum;
			myColumn.ColumnName = Properties.Resources.Zeitraum;
			dtRet.Columns.Add(myColumn);

			myColumn = new System.Data.DataColumn();
			myColumn.DataType = System.Type.GetType("System.Double");
			myColumn.Caption = Properties.Resources.Faktor;
			myColumn.ColumnName = Properties.Resources.Faktor;
			dtRet.Columns.Add(myColumn);

			return dtRet;
		}

		/// <summary>
		/// Rebuilds the chart from scratch: unbinds it, empties the table and series, then, if a
		/// time pattern is given, samples it hourly into the table and binds the table to the first
		/// series. The chart must have at least one chart group.
		/// </summary>
		internal static void UpdateZeitmusterDiagramm(Evdania.Extran.Data.DataObjects.ZeitmusterDO zeitmuster, C1.Win.C1Chart.C1Chart c1Chart1, System.Data.DataTable dtFaktorZeitpunkt, System.TimeSpan dauer, System.DateTime tStart, C1.Win.C1Chart.FormatEnum AxisAnnoFormat)
		{
			c1Chart1.DataSource = null;

			dtFaktorZeitpunkt.Rows.Clear();

			C1.Win.C1Chart.ChartDataSeriesCollection ChartDataSeriesCollection = c1Chart1.ChartGroups[0].ChartData.SeriesList;
			ChartDataSeriesCollection.Clear();

			// With a null time pattern the chart is left empty, with no data source and no series.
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
				// The y axis starts at 0 so factors are shown against a zero baseline.
				c1Chart1.ChartArea.AxisY.Min = 0;

				// The first series is the factor curve (black, no symbols); its data comes from
				// the table through the DataField bindings set below.
				C1.Win.C1Chart.ChartDataSeries m_aSeries = ChartDataSeriesCollection.AddNewSeries();
				m_aSeries.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
				m_aSeries.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
				m_aSeries.LineStyle.Color = System.Drawing.Color.Black;
				m_aSeries.LineStyle.Thickness = 1;

				// The second series is a gray horizontal reference line at factor 1 from tStart to
				// tStart + dauer, given by two literal points and kept out of the legend.
				C1.Win.C1Chart.ChartDataSeries m_aSeries1 = ChartDataSeriesCollection.AddNewSeries();
				m_aSeries1.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
				m_aSeries1.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
				m_aSeries1.LineStyle.Color = System.Drawing.Color.Gray;
				m_aSeries1.LineStyle.Thickness = 1;
				m_aSeries1.X.Add(tStart);
				m_aSeries1.X.Add(tStart + dauer);
				m_aSeries1.Y.Add(1d);
				m_aSeries1.Y.Add(1d);
				m_aSeries1.LegendEntry = false;

				// SeriesList[0] is the black series added first, bound to the time and factor
				// columns by name.
				c1Chart1.ChartGroups[0].ChartData.SeriesList[0].X.DataField = dtFaktorZeitpunkt.Columns[0].ColumnName;
				c1Chart1.ChartGroups[0].ChartData.SeriesList[0].Y.DataField = dtFaktorZeitpunkt.Columns[1].ColumnName;
			}
		}
		#endregion Zeitmusterdiagramm

		#region Kreuzverweisung

		/// <summary>
		/// Der Name des selektierten Schachts wird in das Datenobjekt gesetzt.
		/// </summary>
		/// <param name="entity">Datenobjekt</param>
		/// <param name="propertyName_SchachtRef"></param>
		internal static void SetSchachtRef(Evdania.Business.Framework.BusinessEntity entity, string propertyName_SchachtRef)
		{
			// Requires exactly one node selected in the network view and a non-null entity;
			// otherwise only an information message is shown and nothing is changed.
			if (EditorManager.MainWindow.IsSingleNodeSelected && entity != null)
			{
				try
				{
					// The property is looked up by reflection only to check that the name exists;
					// an unknown name throws, and the catch below turns that into a message and a
					// log entry.
					System.Reflection.PropertyInfo property = entity.GetType().GetProperty(propertyName_SchachtRef);
					if (property == null)
					{
						throw new System.Exception(string.Format("Unbekannter Property-Name \"{0}\"" +
																 " bei {1} \"{2}\"", propertyName_SchachtRef,
																 entity.Objektart, entity.Name));
					}
					Evdania.Gui.Forms.EvdaniaNode iNode = EditorManager.MainWindow.GetSelectedNode();
					// If the selected node holds no KnotenDO, the method returns without a message
					// or a change.
					if (iNode != null && iNode.UserObject is Evdania.Extran.Data.DataObjects.KnotenDO)
					{
						entity.SetPropertyValue(propertyName_SchachtRef, (iNode.UserObject as Evdania.Extran.Data.DataObjects.KnotenDO).Name);
					}

				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(Properties.Resources.Kantendialog_FehlerBeiSetSchachtRef, Properties.Resources.Information,
																	System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					Evdania.IO.Logger.Log.Message(ex);
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(Properties.Resources.Kantendialog_SelektionNetzansichtNichtOK, Properties.Resources.Information,
																System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}

		}

		/// <summary>
		/// Der Name der selektierten Haltung wird in das Datenobjekt gesetzt.
		/// </summary>
		/// <param name="entity">Datenobjekt</param>
		internal static void SetHaltungRef(Evdania.Business.Framework.BusinessEntity entity, string propertyName_HaltungRef)
		{
			// Same flow as SetSchachtRef, but for a single selected link whose user object is a
			// KanteDO; its name is written to the given property.
			if (EditorManager.MainWindow.IsSingleLinkSelected && entity != null)
			{
				try
				{
					System.Reflection.PropertyInfo property = entity.GetType().GetProperty(propertyName_HaltungRef);
					if (property == null)
					{
						throw new System.Exception(string.Format("Unbekannter Property-Name \"{0}\"" +
																 " bei {1} \"{2}\"",propertyName_HaltungRef ,
																 entity.Objektart, entity.Name));
					}
					Evdania.Gui.Forms.EvdaniaLink iLink = EditorManager.MainWindow.GetSelectedLink();
					if (iLink != null && iLink.UserObject is Evdania.Extran.Data.DataObjects.KanteDO)
					{
						entity.SetPropertyValue(propertyName_HaltungRef, (iLink.UserObject as Evdania.Extran.Data.DataObjects.KanteDO).Name);
					}
				}	
				catch (System.Exception ex)
				{
					// Any failure, including an unknown property name or an error inside
					// SetPropertyValue, is reported to the user and logged instead of being
					// rethrown.
					System.Windows.Forms.MessageBox.Show(Properties.Resources.Knotendialog_FehlerBeiSetHaltungRef, Properties.Resources.Information,
																	System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						Evdania.IO.Logger.Log.Message(ex);
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(Properties.Resources.Knotendialog_SelektionNetzansichtNichtOK1, Properties.Resources.Information,
																System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		#endregion Kreuzverweisung

	}
}
