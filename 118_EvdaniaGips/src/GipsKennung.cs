/*
 * Keeps an identifier for a drawing and uses it to tie stored session values to that drawing. The
 * constructor reads the current identifier from an Xrecord under the GIPS entry of the named
 * objects dictionary. It then reads the last-saved time and the last zoom from ExtranSystem
 * variables whose text begins with that identifier, and afterwards writes a new GUID into the same
 * Xrecord. Values written later carry the new GUID as their prefix, so they match when the drawing
 * holding that Xrecord is opened again. GetZoomString turns the stored view centre and height into
 * a zoom command.
 */
using System;
using Teigha.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using System.Linq;
using Teigha.Geometry;
using Application = Bricscad.ApplicationServices.Application;

namespace Evdania.Gips
{
    public class GipsKennung
    {
        private Database _acadDatabase;
        private ExtranSystem _extranSystem;

        /// <summary>
        /// Stays empty when Read finds no Xrecord; the variable readers then find no match, because
        /// they require a non-blank prefix equal to it.
        /// </summary>
        private string _kennung = "";
        private string _kennungNeu = "";
        /// <summary>
        /// Stays at MinValue unless a matching GipsLastSaved entry parses.
        /// </summary>
        private DateTime _lastSaved = DateTime.MinValue;

        public string Kennung
        {
            get { return _kennung; }
        }

        public string KennungNeu
        {
            get { return _kennungNeu; }
        }

        public DateTime LastSaved
        {
            get { return _lastSaved; }
        }

        /// <summary>
        /// Both are set only from a matching, well-formed GipsLastZoom value; HasZoom and GetZoom
        /// require both.
        /// </summary>
        private Point3d? _VIEWCTR;
        private double? _VIEWSIZE;

        public GipsKennung(Database db, ExtranSystem extranSystem)
        {
            _acadDatabase = db;
            _extranSystem = extranSystem;
            // Order matters: Read must run before AddNew replaces the Xrecord, and both variable
            // readers compare against the identifier Read found.
            Read();
            ReadLastSaved();
            AddNew();
            ReadLastZoom();
        }

        protected void AddNew()
        {
            using (var trans = _acadDatabase.TransactionManager.StartTransaction())
            {
                const string key = "Kennung";
                const string val = "GIPS";
                // A new GUID is made on every construction and replaces any existing Xrecord, so
                // the old identifier survives only in _kennung.
                _kennungNeu = Guid.NewGuid().ToString();

                var masterDict =
                    (DBDictionary)trans.GetObject(_acadDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);

                DBDictionary slaveDict;
                // The master dictionary is opened for read and upgraded to write only when the
                // GIPS dictionary must be created.
                if (masterDict.Contains(val))
                {
                    slaveDict = (DBDictionary)trans.GetObject(masterDict.GetAt(val), OpenMode.ForWrite);
                }
                else
                {
                    slaveDict = new DBDictionary();
                    masterDict.UpgradeOpen();
                    masterDict.SetAt(val, slaveDict);
                    trans.AddNewlyCreatedDBObject(slaveDict, true);
                }

                var xrec = new Xrecord();

                xrec.Data = new ResultBuffer(new TypedValue((int) DxfCode.Text, _kennungNeu));

                slaveDict.SetAt(key, xrec);
                trans.AddNewlyCreatedDBObject(xrec, true);
                trans.Commit();

                xrec.Dispose();
                slaveDict.Dispose();
            }
            
        }
        
        protected void Read()
        {
            using (var trans = _acadDatabase.TransactionManager.StartTransaction())
            {
                const string val = "GIPS";
                const string key = "Kennung";
                
                var masterDict = (DBDictionary)trans.GetObject(_acadDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);
                if (masterDict.Contains(val))
                {
                    var slaveDict = (DBDictionary) trans.GetObject(masterDict.GetAt(val), OpenMode.ForRead);
                    if (slaveDict != null && slaveDict.Contains(key))
                    {
                        var xrec = trans.GetObject(slaveDict.GetAt(key), OpenMode.ForRead) as Xrecord;
                        if (xrec != null)
                        {
                            var resbuf = xrec.Data.AsArray();
                            // Only the first value of the Xrecord is used, which is the text
                            // AddNew writes.
                            _kennung = resbuf[0].Value.ToString();
                        }
                    }
                }

                trans.Commit();
            }
        }

        private void ReadLastSaved()
        {
            var dateString = _extranSystem.GetVariable("GipsLastSaved");
            if (!String.IsNullOrWhiteSpace(dateString))
            {
                // The stored text is read as an identifier, a space, then a date. The date part is
                // parsed with en-US rules, and a failed parse leaves _lastSaved at
                // DateTime.MinValue.
                var kennung = dateString.Substring(0, dateString.IndexOf(' '));
                if (!String.IsNullOrWhiteSpace(kennung) && kennung.Equals(_kennung))
                {
                    DateTime.TryParse(dateString.Substring(dateString.IndexOf(' ') + 1),
                        new System.Globalization.CultureInfo("en-US"),
                        System.Globalization.DateTimeStyles.None,
                        out _lastSaved);
                }
            }

            //aufräumen
            var vars = _extranSystem.GetList<VariablenDO>(ent => ent.Name == "GipsLastSaved");
            // When more than one GipsLastSaved entry exists, all of them are deleted, including
            // the one just read.
            if (vars.Count > 1)
            {
                for (var i = vars.Count - 1; i >= 0; i--)
                    _extranSystem.Delete(vars[i]);
            }
        }

        private void ReadLastZoom()
        {
            var lastZoom = _extranSystem.GetVariable("GipsLastZoom");
            _VIEWCTR = null;
            _VIEWSIZE = null;
            if (!String.IsNullOrWhiteSpace(lastZoom))
            {
                var kennung = lastZoom.Substring(0, lastZoom.IndexOf(' '));
                if (!String.IsNullOrWhiteSpace(kennung) && kennung.Equals(_kennung))
                {
                    // The expected text after the identifier is VIEWCTR x y z VIEWSIZE s. For
                    // example, "VIEWCTR 100 200 0 VIEWSIZE 50" splits into six tokens giving
                    // centre (100, 200, 0) and size 50; any other shape leaves both values null.
                    var values = lastZoom.Substring(lastZoom.IndexOf(' ') + 1).Split(' ');
                    if (values.Count() == 6 && values[0] == "VIEWCTR" && values[4] == "VIEWSIZE")
                    {
                        try
                        {
                            // Parsing uses the current culture, like Format. A parse error is only
                            // logged; if it happens at the size, the centre stays set but HasZoom
                            // is still false.
                            _VIEWCTR = new Point3d(Double.Parse(values[1]), Double.Parse(values[2]), Double.Parse(values[3]));
                            _VIEWSIZE = Double.Parse(values[5]);
                        }
                        catch (Exception ex)
                        {
                            Evdania.IO.Logger.Log.Message("Parsing error in ReadLastZoom.");
                            Evdania.IO.Logger.Log.Message(ex);
                        }
                    }
                }
            }

        }

        public void WriteLastZoom()
        {
            // The system variables come back boxed. The as-casts give null when the type differs,
            // and in that case nothing is written.
            var VIEWCTR = Application.GetSystemVariable("VIEWCTR") as Point3d?;
            var VIEWSIZE = Application.GetSystemVariable("VIEWSIZE") as double?;

            var val = "";
            if (VIEWCTR.HasValue && VIEWSIZE.HasValue)
            {
                // The value is prefixed with the new identifier, so it matches only after the
                // drawing carrying that Xrecord is reopened.
                val = KennungNeu + " VIEWCTR " + Format(VIEWCTR.Value.X) + " " + Format(VIEWCTR.Value.Y) + " " + Format(VIEWCTR.Value.Z) + " VIEWSIZE " + Format(VIEWSIZE.Value);
                _extranSystem.SetVariable("GipsLastZoom", val);
            }
        }

        private string Format(double d)
        {
            // The format keeps at most two decimals and drops trailing zeros: 123.456 gives
            // "123.46" and 5.10 gives "5.1". The current culture's decimal separator is used.
            return d.ToString("0.##");
        }

        public bool HasZoom
        {
            get { return (_VIEWCTR.HasValue && _VIEWSIZE.HasValue); }
        }

        private Point3d[] GetZoom()
        {
            if (!_VIEWCTR.HasValue || !_VIEWSIZE.HasValue)
            {
                return null;
            }

            // The window is 20 units wide and VIEWSIZE high around the stored centre, at Z 0. For
            // example, centre (100, 200) with size 50 gives (110, 225) and (90, 175).
            var pnt1 = new Point3d(_VIEWCTR.Value.X + 10, _VIEWCTR.Value.Y + _VIEWSIZE.Value / 2.0, 0);
            var pnt2 = new Point3d(_VIEWCTR.Value.X - 10, _VIEWCTR.Value.Y - _VIEWSIZE.Value / 2.0, 0);
            return new Point3d[] {pnt1, pnt2};
        }

        public string GetZoomString()
        {
            var pnts = GetZoom();
            if (pnts == null)
            {
                return "";
            }

            // Decimal commas from the current culture are turned into dots, because the comma
            // separates the coordinates in the command.
            var pntStrLl = Format(pnts[0].X).Replace(",", ".") + "," + Format(pnts[0].Y).Replace(",", ".") + "," + Format(pnts[0].Z).Replace(",", ".");
            var pntStrUr = Format(pnts[1].X).Replace(",", ".") + "," + Format(pnts[1].Y).Replace(",", ".") + "," + Format(pnts[1].Z).Replace(",", ".");


            // Yields a command line ending in a space, for example "_zoom 110,225,0 90,175,0 ";
            // with no stored zoom the method returns an empty string instead.
            return String.Format("_zoom " + pntStrLl + " " + pntStrUr + " ", new object[0]);
        }


    }
}
