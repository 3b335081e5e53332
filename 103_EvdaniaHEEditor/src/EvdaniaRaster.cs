using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Evdania.Extran.Data.DataObjects;
using Northwoods.Go;
using System.ComponentModel;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// This class handles regenraster.
	/// </summary>
	public class EvdaniaRaster
	{
		#region [Fields]

		/// <summary>
		/// Nodes and links are created for this view and added to it and removed from it.
		/// </summary>
		private readonly EvdaniaView netzansicht;

		/// <summary> The raster object from the database as evdania type (EvdaniaObjektDO) </summary>
		private readonly EvdaniaObjektDO userObject;

		/// <summary>Number of raster-columns</summary>
		private int nCols;

		/// <summary>Number of raster-rows</summary>
		private int nRows;

		// lowerLeftCorner of raster
		private PointF koordinateLLCorner;

		// cellsize
		private double cellSize;

		#endregion

		#region [Properties]

		/// <summary>
		/// Contains a list of all links for the raster lines and nodes.
		/// This are the horizontal raster lines.
		/// </summary>
		public List<EvdaniaRasterLink> ListLinesHorizonal { get { return this.listLinesHorizontal; } }
		private List<EvdaniaRasterLink> listLinesHorizontal;

		/// <summary>
		/// Contains a list of all links for the raster lines and nodes.
		/// This are the vertical raster lines.
		/// </summary>
		public List<EvdaniaRasterLink> ListLinesVertical { get { return this.listLinesVertical; } }
		private List<EvdaniaRasterLink> listLinesVertical;

		#endregion

		#region [Constructor]

		/// <summary>
		/// This class handles regenraster.
		/// </summary>
		/// <param name="netzansicht">Netzansicht with which the raster should be displayed.</param>
		/// <param name="regenraster">Object which contains all the raster-information from the database.</param>
		public EvdaniaRaster(EvdaniaView netzansicht, RegenrasterDO regenraster)
		{
			// Lower-left corner = base coordinate + shift, e.g. X 1000 + 50 gives 1050.
			this.netzansicht = netzansicht;
			this.userObject = regenraster;
			this.nCols = regenraster.Spalten;
			this.nRows = regenraster.Reihen;
			this.koordinateLLCorner = new PointF((float)(regenraster.X_Koordinate + regenraster.X_Verschiebung), (float)(regenraster.Y_Koordinate + regenraster.Y_Verschiebung));
			this.cellSize = regenraster.Zellengroesse;

			// The lists must exist before CreateRasterLinks, which removes their old contents from
			// the view first.
			this.InitRaster();

			// This subscription is removed only by Dispose; without it the data object keeps this
			// raster alive and keeps redrawing it.
			regenraster.PropertyChanged += new PropertyChangedEventHandler(entity_PropertyChanged);
		}

        /// <summary>
        /// This method is called from the class UserObjControl because
        /// the regenraster should not be noticed eventhandler wise any more.
        /// </summary>
        internal void Dispose()
        {
            // Uses the same delegate form as the subscription so the handler is actually removed.
            if (this.userObject is RegenrasterDO)
                (this.userObject as RegenrasterDO).PropertyChanged -= new PropertyChangedEventHandler(entity_PropertyChanged);
        }

		#endregion

		#region [Methods]

		/// <summary>
		/// Initializes the graphical view-representation.
		/// </summary>
		private void InitRaster()
		{
			this.listLinesHorizontal = new List<EvdaniaRasterLink>();
			this.listLinesVertical = new List<EvdaniaRasterLink>();

			this.CreateRasterLinks();
		}

		/// <summary>
		/// Creates the graphical view-representation.
		/// </summary>
		private void CreateRasterLinks()
		{
			// Old lines leave the view before rebuilding, so each redraw replaces the grid instead
			// of stacking a new one on top.
			netzansicht.RemoveEvdaniaRasterLinks(this.listLinesHorizontal);
            netzansicht.RemoveEvdaniaRasterLinks(this.listLinesVertical);
            this.listLinesHorizontal.Clear();
            this.listLinesVertical.Clear();

            RegenrasterDO raster = this.userObject as RegenrasterDO;

            // With display turned off the grid is just removed and the lists stay empty.
            if (raster != null && raster.DisplayRegenraster)
            {
                float minX = this.koordinateLLCorner.X;             // x- Koordinate des linken Rands
                // Right edge = left + cellSize * columns, e.g. 1050 + 10 * 4 = 1090.
                float maxX = minX + (float)(this.cellSize * this.nCols);
                float minY = this.koordinateLLCorner.Y;             // y- Koordinate des unteren Rands
                float maxY = minY + (float)(this.cellSize * this.nRows);


                // alle horizontalen Rasterlinien erstellen
                for (int i = 0; i < this.nRows + 1; i++)			// y=YcoordDocPoint+i*zellseite;
                {
                    // erstellt einen Knoten
                    float yKoordinate = minY + (float)(this.cellSize * i);
                    // nRows + 1 lines bound nRows rows, e.g. 3 rows give 4 horizontal lines; zero
                    // rows still draws one line.
                    EvdaniaRasterNode startNode = this.CreateEvdaniaRasterNode(minX, yKoordinate);
                    EvdaniaRasterNode endNode = this.CreateEvdaniaRasterNode(maxX, yKoordinate);

                    // link verbindet die erstellten Knoten
                    EvdaniaRasterLink link = new EvdaniaRasterLink();

                    // initialisiert den Link, der die einzelnen Linien darstellt
                    link.Init(startNode.Port, endNode.Port);

                    this.listLinesHorizontal.Add(link);
                }


                // alle vertikalen Rasterlinien erstellen
                for (int i = 0; i < this.nCols + 1; i++)			// x=XcoordDocPoint+i*zellseite;
                {
                    // erstellt einen Knoten
                    float xKoordinate = minX + (float)(this.cellSize * i);
                    // nCols + 1 vertical lines span minY to maxY.
                    EvdaniaRasterNode startNode = this.CreateEvdaniaRasterNode(xKoordinate, minY);
                    EvdaniaRasterNode endNode = this.CreateEvdaniaRasterNode(xKoordinate, maxY);

                    // Link verbindet die erstellten Knoten
                    EvdaniaRasterLink link = new EvdaniaRasterLink();

                    // Initialisiert den Link, der die einzelnen Linien darstellt
                    link.Init(startNode.Port, endNode.Port);

                    this.listLinesVertical.Add(link);
                }

                // add links to the view
                netzansicht.AddEvdaniaRasterLinks(this.listLinesHorizontal);
                // Lines go to the view only after both lists are complete.
                netzansicht.AddEvdaniaRasterLinks(this.listLinesVertical);
            }
		}

		/// <summary>
		/// Creates an rasterNode with the given Projection coordinates.
		/// </summary>
		/// <param name="xKoordinate">x-coordinate for the node.</param>
		/// <param name="yKoordinate">y-coordinate for the node.</param>
		private EvdaniaRasterNode CreateEvdaniaRasterNode(double xKoordinate, double yKoordinate)
		{
			// Every node and line is created anew on each redraw; none are reused.
			EvdaniaRasterNode node = new EvdaniaRasterNode(this.netzansicht);			// erstellt einen Knoten
			node.Init(xKoordinate, yKoordinate);
			return node;
		}

        #endregion

        #region [EventHandler]

		/// <summary>
		/// Catches the "ProperyChanged"-event of the "userObject" and updates this object.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">EventArgs according to the "ProperyChanged"-event.</param>
		private void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Color changes are ignored because they do not change the grid's geometry.
			if (!(sender is RegenrasterDO)) return;
			if (e.PropertyName == "Color" || e.PropertyName == "ColorIndex") return;

			bool doCreate = false;
			RegenrasterDO raster = (RegenrasterDO)sender;
			// The corner is always recomputed from both base coordinate and shift, so the order in
			// which they change does not matter.
			if (e.PropertyName.EndsWith("Koordinate"))
			{
				if (e.PropertyName.Equals("X_Koordinate"))
				{
					this.koordinateLLCorner.X = (float)(raster.X_Koordinate + raster.X_Verschiebung);
				}
				else if (e.PropertyName.Equals("Y_Koordinate"))
				{
					this.koordinateLLCorner.Y = (float)(raster.Y_Koordinate + raster.Y_Verschiebung);
				}

				doCreate = true;
			}
			else if (e.PropertyName.EndsWith("Verschiebung"))
			{
				if (e.PropertyName.Equals("X_Verschiebung"))
				{
					this.koordinateLLCorner.X = (float)(raster.X_Koordinate + raster.X_Verschiebung);
				}
				else if (e.PropertyName.Equals("Y_Verschiebung"))
				{
					this.koordinateLLCorner.Y = (float)(raster.Y_Koordinate + raster.Y_Verschiebung);
				}

				doCreate = true;
			}
			else if (e.PropertyName.EndsWith("Zellengroesse"))
			{
				// Size, row and column changes trigger a full rebuild because every line position
				// depends on them.
				this.cellSize = raster.Zellengroesse;
				doCreate = true;
			}
			else if (e.PropertyName.EndsWith("Reihen"))
			{
				this.nRows = raster.Reihen;
				doCreate = true;
			}
			else if (e.PropertyName.EndsWith("Spalten"))
			{
				this.nCols = raster.Spalten;
				doCreate = true;
			}
            else if (e.PropertyName.Equals("DisplayRegenraster") )
            {
                doCreate = true;
            }

			// Unrelated properties cause no redraw.
			if (doCreate)
			{
				this.CreateRasterLinks();
			}
		}

		#endregion
	}
}
