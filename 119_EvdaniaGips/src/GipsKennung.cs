/*
 * Gives each session of a drawing a GUID identity, stored in the drawing's named object
 * dictionary, and uses it to tie values kept in the EXTRAN system to that drawing. The constructor
 * reads the previous GUID as the Kennung and then writes a fresh one as KennungNeu. The last-saved
 * timestamp and the last zoom are accepted only when their stored prefix matches the previous
 * GUID. WriteLastZoom tags the current view with the new GUID, so a later session that reads that
 * GUID back can restore the view through GetZoomString, which builds a command-line zoom.
 */
namespace Evdania.Gips
{
	using System;
	using System.Linq;
	using System.Globalization;
	using System.Collections.Generic;
	using Evdania.Acad.Std;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.ApplicationServices;
	using Evdania.Extran.Data.DataObjects;
    using EA = Autodesk.AutoCAD.ApplicationServices.Core.Application;
    using Evdania.IO;

	/// <summary>
	/// Klasse für Kennung
	/// </summary>
	public class GipsKennung
	{
		private Database _acadDatabase = null;
		private ExtranSystem _extranSystem = null;
		/// <summary>
		/// Identity read from the drawing at construction; it stays empty if the drawing holds
		/// none.
		/// </summary>
		private string _kennung = "";
		/// <summary>
		/// Fresh GUID written into the drawing by AddNew; it becomes the Kennung of any later
		/// session that reads it back.
		/// </summary>
		private string _kennungNeu = "";
        private DateTime _lastSaved = DateTime.MinValue;
        /// <summary>
        /// Filled by ReadLastZoom; both stay null unless a matching, well-formed entry is parsed.
        /// </summary>
        private Point3d? _VIEWCTR = null;
        private double? _VIEWSIZE = null;

        /// <summary>
        /// Gets the GIPS Kennung.
        /// </summary>
        public string Kennung
        {
            get
            {
                return _kennung;
            }
        }

        /// <summary>
        /// Gets the new Kennung.
        /// </summary>
        public string KennungNeu
        {
            get
            {
                return _kennungNeu;
            }
        }

        /// <summary>
        /// Last saved in session.
        /// </summary>
        public DateTime LastSaved
        {
            get
            {
                return _lastSaved;
            }
        }

        /// <summary>
		/// Initializes a new instance of the GipsKennung class from a database and an extran system
		/// </summary>
		/// <param name="db">AutoCAD database</param>
		/// <param name="extranSystem">ExtranSystem from the project</param>
		public GipsKennung(Database db, ExtranSystem extranSystem)
		{
			_acadDatabase = db;
			_extranSystem = extranSystem;

            // Read must run before AddNew, because AddNew overwrites the stored Xrecord and the
            // previous identity would be lost.
            Read();

			// Lesen des letzten Speichertimestamps.
			ReadLastSaved();

			// ReadLastZoom below still compares against _kennung, the previous identity, not the
			// one just written.
			AddNew();

            // Lesen des letzten Zooms
            ReadLastZoom();
		}

		/// <summary>
		/// Fügt dem Projekt eine neue Kennung zu.
		/// </summary>
		protected void AddNew()
		{
			using (Transaction trans = _acadDatabase.TransactionManager.StartTransaction())
			{
				string xrecName = "Kennung";
				string dicName = "GIPS";

				_kennungNeu = Guid.NewGuid().ToString();

				DBDictionary nod = (DBDictionary)trans.GetObject(_acadDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);

				DBDictionary gipsKennung;

				if (nod.Contains(dicName))
				{
					gipsKennung = (DBDictionary)trans.GetObject(nod.GetAt(dicName), OpenMode.ForWrite);
				}
				else
				{
					gipsKennung = new DBDictionary();

					// The named object dictionary is opened for read and is upgraded for write
					// only when the GIPS dictionary has to be created.
					nod.UpgradeOpen();
					nod.SetAt(dicName, gipsKennung);
					trans.AddNewlyCreatedDBObject(gipsKennung, true);
				}

				Xrecord xRecord = new Xrecord();

				// Group code 1 holds the GUID as text; Read takes it back from the first typed
				// value.
				xRecord.Data = new ResultBuffer(new TypedValue(1, _kennungNeu));

				// SetAt replaces any existing entry under this key, so the old identity is
				// overwritten rather than kept alongside.
				gipsKennung.SetAt(xrecName, xRecord);
				trans.AddNewlyCreatedDBObject(xRecord, true);

				trans.Commit();

				xRecord.Dispose();
				gipsKennung.Dispose();
			}
		}

        /// <summary>
        /// Liest die Kennung des Projektes
        /// </summary>
		protected void Read()
		{
			using (Transaction trans = _acadDatabase.TransactionManager.StartTransaction())
			{
				string dicName = "GIPS";
				string xrecName = "Kennung";

				DBDictionary nod = (DBDictionary)trans.GetObject(_acadDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);

				if (nod.Contains(dicName))
				{
					DBDictionary gipsKennung = (DBDictionary)trans.GetObject(nod.GetAt(dicName), OpenMode.ForRead);

					if (gipsKennung != null)
					{
						if (gipsKennung.Contains(xrecName))
						{
							Xrecord xrec = trans.GetObject(gipsKennung.GetAt(xrecName), OpenMode.ForRead) as Xrecord;

							if (xrec != null)
							{
								TypedValue[] xData = xrec.Data.AsArray();

								_kennung = xData[0].Value.ToString();
							}
						}
					}
				}

				trans.Commit();
			}
		}

		/// <summary>
		/// Read timestamp of last saving operation from EXTRAN
		/// </summary>
		private void ReadLastSaved()
		{
			string lastSaved = _extranSystem.GetVariable("GipsLastSaved");

			if (!string.IsNullOrWhiteSpace(lastSaved))
			{
				// The variable holds the identity, a space, then the timestamp; the timestamp
				// counts only when that identity equals the one read from the drawing.
				string lastSavedKennung = lastSaved.Substring(0, lastSaved.IndexOf(' '));
				if (!string.IsNullOrWhiteSpace(lastSavedKennung) && lastSavedKennung.Equals(_kennung))
				{
                    // Parsed with en-US culture; if parsing fails, _lastSaved ends up as
                    // DateTime.MinValue.
                    DateTime.TryParse(lastSaved.Substring(lastSaved.IndexOf(' ') + 1), new CultureInfo("en-US"), DateTimeStyles.None, out _lastSaved);
                }
			}

            List<VariablenDO> vars = _extranSystem.GetList<VariablenDO>(ent => ent.Name == "GipsLastSaved");

            // When more than one entry with this name exists, every one of them is deleted, not
            // only the extras.
            if (vars.Count > 1)
            {
                for (int i = vars.Count-1; i >= 0; i--)
                {
                    _extranSystem.Delete(vars[i]);
                }
            }
		}

        private void ReadLastZoom()
        {
            string lastSaved = _extranSystem.GetVariable("GipsLastZoom");

            _VIEWCTR = null;
            _VIEWSIZE = null;

            if (!string.IsNullOrWhiteSpace(lastSaved))
            {
                string lastSavedKennung = lastSaved.Substring(0, lastSaved.IndexOf(' '));

                if (!string.IsNullOrWhiteSpace(lastSavedKennung) && lastSavedKennung.Equals(_kennung))
                {
                    // After the identity the expected form is VIEWCTR x y z VIEWSIZE s; for
                    // example "VIEWCTR 10 20 0 VIEWSIZE 50" gives center (10,20,0) and size 50.
                    string[] splits = lastSaved.Substring(lastSaved.IndexOf(' ') + 1).Split(' ');
                    if (splits.Count() == 6 && splits[0] == "VIEWCTR" && splits[4] == "VIEWSIZE")
                    {
                        try
                        {
                            // double.Parse uses the current culture, as does Format in
                            // WriteLastZoom. If either part fails, HasZoom stays false.
                            _VIEWCTR = new Point3d(double.Parse(splits[1]), double.Parse(splits[2]), double.Parse(splits[3]));
                            _VIEWSIZE = double.Parse(splits[5]);
                        }
                        catch(Exception ex)
                        {
                            Logger.Log.Message("Parsing error in ReadLastZoom.");
                            Logger.Log.Message(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True if a zoom was stored.
        /// </summary>
        public bool HasZoom
        {
            get
            {
                return _VIEWCTR.HasValue && _VIEWSIZE.HasValue;
            }
        }

        private Point3d[] GetZoom()
        {
            if (!_VIEWCTR.HasValue || !_VIEWSIZE.HasValue)
            {
                return null;
            }

            // The corners lie 20 units apart in X and VIEWSIZE apart in Y around the stored
            // center, with Z set to 0. Center (100,200) with size 50 gives (110,225,0) and
            // (90,175,0).
            Point3d upperLeft = new Point3d(_VIEWCTR.Value.X + 10, _VIEWCTR.Value.Y + _VIEWSIZE.Value / 2, 0);
            Point3d lowerRight = new Point3d(_VIEWCTR.Value.X - 10, _VIEWCTR.Value.Y - _VIEWSIZE.Value / 2, 0);

            return new Point3d[] { upperLeft, lowerRight };
        }

        /// <summary>
        /// To make a zoom operation from the Command Processor
        /// </summary>
        public string GetZoomString()
        {
            Point3d[] zoomCorners = GetZoom();

            if (zoomCorners == null)
            {
                return "";
            }

            // Decimal commas from the current culture become periods, and coordinates are joined
            // by commas. The example above yields "_zoom 110,225,0 90,175,0 ", where the trailing
            // space completes the last point input.
            string upperLeft = Format(zoomCorners[0].X).Replace(",", ".") + "," + Format(zoomCorners[0].Y).Replace(",", ".") + "," + Format(zoomCorners[0].Z).Replace(",", ".");
            string lowerRight = Format(zoomCorners[1].X).Replace(",", ".") + "," + Format(zoomCorners[1].Y).Replace(",", ".") + "," + Format(zoomCorners[1].Z).Replace(",", ".");
            return String.Format("_zoom " + upperLeft + " " + lowerRight + " ");
        }

        public void WriteLastZoom()
        {
            Point3d? viewCenter = EA.GetSystemVariable("VIEWCTR") as Point3d?;
            double? viewSize = EA.GetSystemVariable("VIEWSIZE") as double?;

            string lastZoom = "";
            if (viewCenter.HasValue && viewSize.HasValue)
            {
                // Tagged with KennungNeu so that a later session whose Kennung is this GUID
                // accepts the entry. Nothing is written unless both system variables return
                // values.
                lastZoom = KennungNeu + " VIEWCTR " + Format(viewCenter.Value.X) + " " + Format(viewCenter.Value.Y) + " " + Format(viewCenter.Value.Z) + " VIEWSIZE " + Format(viewSize.Value);
                _extranSystem.SetVariable("GipsLastZoom", lastZoom);
            }
        }

        private string Format(double d)
        {
            // Rounds to at most two decimals in the current culture, so 12.3456 becomes 12.35, or
            // 12,35 under a comma culture.
            return d.ToString("0.##");
        }

	}
}
