using System;
#if !noAcad
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
#endif
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    class CmdDataForGipsOI
    {
        private GipsProject _project;
        private enum GipsOi_ElementTyp { selHaltung = 1, selSchacht = 2, selLeitung = 3, selAlle = 4, selHaltungLeitung = 5 }
        public CmdDataForGipsOI(GipsProject project)
        {
            _project = project;
        }

        private const double SchachtdurchmesserStandard = 1;

        /// <summary>
        /// Bekommt den Namen der ISY-Leitung. Sucht das Objekt und gibt einen Resultatpuffer zurück, bei dem die Werte in dieser Reihenfolge stehen:
        /// Die Id der Leitung, der Name des von-Knoten, Name des bis-Knoten, Länge der Kante, von-Schachtdurchmesser, Von-x-Koordinate, 
        /// Von-y-Koordinate, Von-Höhe, bis-Schachtdurchmesser, bis-x-Koordinate, bis-y-Koordinate und bis-Höhe.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public ResultBuffer GetLeitungData(ResultBuffer args)
        {
            if (args == null)
            {
                return null;
            }
            TypedValue[] tva = args.AsArray();

            if (tva == null)
            {
                return null;
            }
            string sname = "";

            if (tva[0].TypeCode == (int)LispDataType.Text)
            {
                sname = tva[0].Value as string;
            }
            if (string.IsNullOrWhiteSpace(sname))
            {
                return null;
            }

            IsyLeitungDO leitung = _project.Daten.GetByName<IsyLeitungDO>(sname);
            if (leitung == null)
            {
                return null;
            }

            ResultBuffer result = new ResultBuffer();
            result.Add(new TypedValue((int)LispDataType.Int32, leitung.Id));
            result.Add(new TypedValue((int)LispDataType.Text, leitung.KnotenZulauf));
            result.Add(new TypedValue((int)LispDataType.Text, leitung.KnotenAblauf));
            result.Add(new TypedValue((int)LispDataType.Double, leitung.Laenge));

            if (leitung.KnotenZulaufRef != null)
            {
                result.Add(GetSchachtdurchmesser(leitung.KnotenZulaufRef));
                result.Add(GetTypedValue(leitung.KnotenZulaufRef.Rechts,0));
                result.Add(GetTypedValue(leitung.KnotenZulaufRef.Hoch,0));
                result.Add(GetTypedValue(leitung.KnotenZulaufRef.Hoehe,0));
            }
            else
            {
                result.Add(new TypedValue((int)LispDataType.Nil));
                result.Add(new TypedValue((int)LispDataType.Nil));
                result.Add(new TypedValue((int)LispDataType.Nil));
                result.Add(new TypedValue((int)LispDataType.Nil));
            }
            if (leitung.KnotenAblaufRef != null)
            {
                result.Add(GetSchachtdurchmesser(leitung.KnotenAblaufRef));
                result.Add(GetTypedValue(leitung.KnotenAblaufRef.Rechts,0));
                result.Add(GetTypedValue(leitung.KnotenAblaufRef.Hoch,0));
                result.Add(GetTypedValue(leitung.KnotenAblaufRef.Hoehe,0));
            }
            else
            {
                result.Add(new TypedValue((int)LispDataType.Nil));
                result.Add(new TypedValue((int)LispDataType.Nil));
                result.Add(new TypedValue((int)LispDataType.Nil));
                result.Add(new TypedValue((int)LispDataType.Nil));
            }
            return result;
        }

        private TypedValue GetTypedValue(double? wert, double standard)
        {
            double val = wert ?? standard;
            return new TypedValue((int)LispDataType.Double, val);
        }

        /// <summary>
        /// Bekommt den Namen eines Kanals (Rohr, RohrHausanschluss, ...), sucht das Objekt 
        /// und gibt eine ResultBuffer zurück, der folgende Werte hat:
        /// Die Id des Kanals, der Name des SchachtOben, der Name des Schacht unten, der Schachtdurchmesser oben, der Schachtdurchmesser unten,
        /// die angegebene Länge der Kante und dir berechnete Länge der Kante
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public ResultBuffer GetPipeData(ResultBuffer args)
        {
            if (args == null)
            {
                return null;
            }
            TypedValue[] tva = args.AsArray();

            if (tva == null)
            {
                return null;
            }
            string sname = "";

            if (tva[0].TypeCode == (int)LispDataType.Text)
            {
                sname = tva[0].Value as string;
            }
            if (string.IsNullOrWhiteSpace(sname))
            {
                return null;
            }

            RohrDO item = _project.Daten.GetByName<RohrDO>(sname);
            if (item == null)
            {
                return null;
            }
            ResultBuffer result = new ResultBuffer();
            result.Add(new TypedValue((int)LispDataType.Int32, item.Id));
            result.Add(new TypedValue((int)LispDataType.Text, item.SchachtOben));
            result.Add(new TypedValue((int)LispDataType.Text, item.SchachtUnten));
            result.Add(GetSchachtdurchmesser(item.SchachtObenRef));
            result.Add(GetSchachtdurchmesser(item.SchachtUntenRef));
            result.Add(new TypedValue((int)LispDataType.Double, item.Laenge));
            result.Add(new TypedValue((int)LispDataType.Double, item.BerechneteLaenge));
            return result;
        }

        /// <summary>
        /// Gibt die Größe des Schachtes zurück. Falls kein Wert vorhanden ist, wird 
        /// Nil zurückgegeben.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public ResultBuffer GetManholeData(ResultBuffer args)
        {
            if (args == null)
            {
                return null;
            }
            TypedValue[] tva = args.AsArray();

            if (tva == null)
            {                
                return null;
            }
            string sname = "";

            if (tva[0].TypeCode == (int)LispDataType.Text)
            {
                sname = tva[0].Value as string;
            }
            if (string.IsNullOrWhiteSpace(sname))
            {               
                return null;
            }

            SchachtDO item = _project.Daten.GetByName<SchachtDO>(sname);
            if (item == null)
            {
                return null;
            }
            ResultBuffer result = new ResultBuffer();
            if (item.Durchmesser.HasValue)
            {
                result.Add(new TypedValue((int)LispDataType.Int32, item.Durchmesser.Value));
            }
            else
            {
                result.Add(new TypedValue((int)LispDataType.Nil));
            }
            return result;
        }

        private TypedValue GetSchachtdurchmesser(KnotenDO knoten)
        {
            if (knoten == null)
            {
                return new TypedValue((int)LispDataType.Int32, (int)SchachtdurchmesserStandard);
            }
            SchachtDO schacht = knoten as SchachtDO;
            if (schacht == null)
            {
                return new TypedValue((int)LispDataType.Int32, (int)SchachtdurchmesserStandard);
            }
            if (schacht.Durchmesser.HasValue)
            {
                return new TypedValue((int)LispDataType.Int32, schacht.Durchmesser.Value);
            }
            return new TypedValue((int)LispDataType.Int32, (int)SchachtdurchmesserStandard);
        }
        
        private TypedValue GetSchachtdurchmesser(IsyStammKnotenTypeDO knoten)
        {
            if (knoten==null)
            {
                return new TypedValue((int)LispDataType.Int32, 0);
            }
            IsySchachtDO schacht = knoten as IsySchachtDO;
            KnotenDO maKnoten = null;
            if (schacht==null)
            {
                return new TypedValue((int)LispDataType.Int32, 0);
            }
            maKnoten = schacht.SchachtRef;
            if (maKnoten == null)
            {
                if (!string.IsNullOrWhiteSpace(schacht.Schacht))
                {
                    maKnoten = _project.Daten.GetByName<KnotenDO>(schacht.Schacht);
                }
                else
                {
                    maKnoten = _project.Daten.GetByName<KnotenDO>(schacht.Name);
                }
            }
            return GetSchachtdurchmesser(maKnoten);
        }

        public ResultBuffer GetObjectByUser(ResultBuffer args)
        {
            bool fOK = false;
            if (args == null)
            {
                return null;
            }
            TypedValue[] tva = args.AsArray();

            if (tva == null)
            {
                return null;
            }
            short iOiSelectTyp = -1;
            string sname = "";
            int iid = -1;
            if (tva.Length >0 )
            {
                if (tva[0].TypeCode == (int)LispDataType.Int16)
                {
                    iOiSelectTyp = (short)tva[0].Value;
                }
            }
            if (iOiSelectTyp == -1)
            {
                return null;
            }
            
           
            if (iOiSelectTyp == (int)GipsOi_ElementTyp.selHaltungLeitung)
            {
                short _elementTyp = -1;
                while (_project.Netz.GetObjectByUser(out _elementTyp, out sname, out iid))
                {
                    if (_elementTyp == (short)global::Gips.Interface.Gips7Classes.RohrDO || _elementTyp == (short)global::Gips.Interface.Gips7Classes.IsyLeitungDO)
                    {
                        fOK = true;
                        break;
                    }
                }
            }
            else
            {
                global::Gips.Interface.Gips7Classes? gipsClass = global::Gips.Interface.Gips7Classes.RohrDO;
                switch (iOiSelectTyp)
                {
                    case (short)GipsOi_ElementTyp.selHaltung:
                        gipsClass = global::Gips.Interface.Gips7Classes.RohrDO;
                        break;
                    case (short)GipsOi_ElementTyp.selSchacht:
                        gipsClass = global::Gips.Interface.Gips7Classes.SchachtDO;
                        break;
                    case (short)GipsOi_ElementTyp.selLeitung:
                        gipsClass = global::Gips.Interface.Gips7Classes.IsyLeitungDO;
                        break;
                }
                if (gipsClass.HasValue && _project.Netz.GetObjectByUser(gipsClass.Value, out sname, out iid))
                {
                    fOK = true;
                }
            }
            ResultBuffer result = new ResultBuffer();
            if (fOK)
            {
                result.Add(new TypedValue((int)LispDataType.Text, sname));
                result.Add(new TypedValue((int)LispDataType.Int32, iid));
            }
            return result;
        }

        public ResultBuffer SetColor(ResultBuffer args)
        {
            if (args == null)
            {
                return null;
            }
            TypedValue[] tva = args.AsArray();

            if (tva == null)
            {
                return null;
            }
            short iOiSelectTyp = -1;
            int iid = -1;
            short iColor = -1;
            if (1 < tva.Length)
            {
                if (tva[0].TypeCode == (int)LispDataType.Int16)
                {
                    iOiSelectTyp =  (short)tva[0].Value;
                }
            }
            if (iOiSelectTyp == -1)
            {
                return null;
            }
            if (tva[1].TypeCode == (int)LispDataType.Int32)
            {
                iid = (int)tva[1].Value;
            }
            if (tva[2].TypeCode == (int)LispDataType.Int16)
            {
                iColor = (short)tva[2].Value;
            }

            ModellObjektDO mdo = _project.Daten.GetById(iid) as ModellObjektDO;
            if (mdo != null)
            {
                SetColor(mdo, iColor);
            }

            return new ResultBuffer();
        }

        // sets the color of a single SCHACHT object given by its name
        public ResultBuffer SetSchachtColor(ResultBuffer args)
        {
            if (args == null)
            {
                return null;
            }
            TypedValue[] tva = args.AsArray();

            if (tva == null)
            {
                return null;
            }
            string schachtId = null;
            short iColor = -1;
            if (1 < tva.Length)
            {
                if (tva[0].TypeCode == (int)LispDataType.Text)
                {
                    schachtId = (string)tva[0].Value;
                }
            }
            if (string.IsNullOrEmpty(schachtId))
            {
                // an empty result buffer avoids errors for missing values
                return new ResultBuffer();
            }
            if (tva[1].TypeCode == (int)LispDataType.Int16)
            {
                iColor = (short)tva[1].Value;
            }

            KnotenDO mdo = _project.Daten.GetByName<KnotenDO>(schachtId);
            if (mdo != null)
            {
                SetColor(mdo, iColor);
            }

            return new ResultBuffer();
        }

        private void SetColor(ModellObjektDO gipsObjekt, short iColor)
        {
            Autodesk.AutoCAD.Colors.Color acadColor = null;
            if (iColor != -1)
            {
                acadColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, iColor);
            }
            MapAcadElement mapElement = MapAcadElement.GetOpenMapAcadElement(Drawing.ObjectIdFromHandle(_project.Netz.AcadDatabase, gipsObjekt.Handle), _project.Netz, OpenMode.ForWrite);
            if (mapElement != null)
            {
                if (acadColor != null)
                {
                    mapElement.SetColor(acadColor);
                }
                else
                {
                    mapElement.ResetColor();
                }
                mapElement.Close(true);
            }
            gipsObjekt.ColorIndex = iColor;
        }

    }

}
