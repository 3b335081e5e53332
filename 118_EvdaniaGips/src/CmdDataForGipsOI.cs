/*
 * Answers Lisp-style object-interface calls for a GipsProject. Each public method takes a
 * ResultBuffer of typed values, checks the leading argument, looks up a data object in
 * _project.Daten by name or id, and returns a new ResultBuffer whose values come in a fixed order.
 * Line, pipe and manhole queries use name lookups, and GetObjectByUser hands interactive picking
 * to _project.Netz. Both SetColor entry points resolve an object and pass it to the private
 * SetColor, which recolors the object's CAD element through its handle and stores the index on the
 * data object.
 */
using System;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.Runtime;

using Evdania.Extran.Data.DataObjects;

using Gips.Interface;

using Evdania.Gips.UI;

namespace Evdania.Gips
{
  /// <summary>
  /// Klasse mit der Befehle des ObjektInterfaces abgewickelt werden
  /// </summary>
    class CmdDataForGipsOI
    {
        /// <summary>
        /// Project that every lookup, pick and drawing access goes through; assigned once in the
        /// constructor.
        /// </summary>
        private GipsProject _project = null;
        /// <summary>
        /// Fallback diameter used by the KnotenDO overload of GetSchachtdurchmesser; it is cast to
        /// int when written, so 1.0 becomes Int32 1.
        /// </summary>
        private const double SchachtdurchmesserStandard = 1;


        /// <summary>
        /// Every public method dereferences the project once its argument checks pass, so a null
        /// project fails on the first real request.
        /// </summary>
        public CmdDataForGipsOI(GipsProject project)
        {
            _project = project;
        }

        /// <summary>
        /// Returns null when args, the name or the line is missing. Otherwise the buffer holds 12
        /// values: id, inflow node name, outflow node name and length, then a block of four
        /// (diameter, Rechts, Hoch, Hoehe) for the inflow node and a block of four for the outflow
        /// node.
        /// </summary>
        public ResultBuffer GetLeitungData(ResultBuffer args)
        {
            if (args == null) return null;
            TypedValue[] values = args.AsArray();
            if (values == null) return null;

            string name = "";
            // Only a text value is taken as the name; any other type leaves name empty, and the
            // method then returns null.
            if (values[0].TypeCode == (int)LispDataType.Text   &&    // String
                values[0].Value is string)
            {
                name = values[0].Value as string;
            }
            if (string.IsNullOrWhiteSpace(name)) return null;

            IsyLeitungDO isyLeitung = _project.Daten.GetByName<IsyLeitungDO>(name);
            if (isyLeitung == null) return null;

      ResultBuffer result = new ResultBuffer();
      result.Add(new TypedValue((int)LispDataType.Int32, isyLeitung.Id));
      result.Add(new TypedValue((int)LispDataType.Text, isyLeitung.KnotenZulauf));
      result.Add(new TypedValue((int)LispDataType.Text, isyLeitung.KnotenAblauf));
      result.Add(new TypedValue((int)LispDataType.Double, isyLeitung.Laenge));

      // A missing node reference still adds four None values, so the outflow block always starts
      // at the ninth position and callers can read it at fixed offsets.
      if (isyLeitung.KnotenZulaufRef != null)
      {
        result.Add(GetSchachtdurchmesser(isyLeitung.KnotenZulaufRef));
                // Missing coordinates are sent as 0.0 instead of None; for example, a null Hoehe
                // yields Double 0.
                result.Add(GetTypedValue(isyLeitung.KnotenZulaufRef.Rechts, 0));
        result.Add(GetTypedValue(isyLeitung.KnotenZulaufRef.Hoch, 0));
        result.Add(GetTypedValue(isyLeitung.KnotenZulaufRef.Hoehe, 0));
      }
      else
      {
                result.Add(new TypedValue((int)LispDataType.None));
                result.Add(new TypedValue((int)LispDataType.None));
                result.Add(new TypedValue((int)LispDataType.None));
                result.Add(new TypedValue((int)LispDataType.None));
      }

      if (isyLeitung.KnotenAblaufRef != null)
      {
        result.Add(GetSchachtdurchmesser(isyLeitung.KnotenAblaufRef));
                result.Add(GetTypedValue(isyLeitung.KnotenAblaufRef.Rechts, 0));
        result.Add(GetTypedValue(isyLeitung.KnotenAblaufRef.Hoch, 0));
        result.Add(GetTypedValue(isyLeitung.KnotenAblaufRef.Hoehe, 0));
      }
      else
      {
                result.Add(new TypedValue((int)LispDataType.None));
                result.Add(new TypedValue((int)LispDataType.None));
                result.Add(new TypedValue((int)LispDataType.None));
                result.Add(new TypedValue((int)LispDataType.None));
            }

            return result;
    }

        /// <summary>
        /// Wraps a nullable double as a Double typed value, using standard when it is null: (null,
        /// 0) gives 0.0 and (12.5, 0) gives 12.5.
        /// </summary>
        private TypedValue GetTypedValue(double? wert, double standard)
        {
            double dwert = wert != null? wert.Value: standard;
            return new TypedValue((int)LispDataType.Double, dwert);
        }


        /// <summary>
        /// Uses the same name lookup as GetLeitungData but for a RohrDO, and returns seven values:
        /// id, upper and lower manhole names, their two diameters, the stored length and the
        /// computed length. A missing manhole reference adds no None; the KnotenDO overload sends
        /// the default diameter 1 in its place.
        /// </summary>
        public ResultBuffer GetPipeData(ResultBuffer args)
        {
            if (args == null) return null;
            TypedValue[] values = args.AsArray();
            if (values == null) return null;

            string name = "";
            if (values[0].TypeCode == (int)LispDataType.Text &&    // String
                values[0].Value is string)
            {
                name = values[0].Value as string;
            }
            if (string.IsNullOrWhiteSpace(name)) return null;

            RohrDO pipe = _project.Daten.GetByName<RohrDO>(name);
            if (pipe == null) return null;

            ResultBuffer result = new ResultBuffer();
            result.Add(new TypedValue((int)LispDataType.Int32, pipe.Id));
            result.Add(new TypedValue((int)LispDataType.Text, pipe.SchachtOben));
            result.Add(new TypedValue((int)LispDataType.Text, pipe.SchachtUnten));
            result.Add(GetSchachtdurchmesser(pipe.SchachtObenRef));
            result.Add(GetSchachtdurchmesser(pipe.SchachtUntenRef));
            result.Add(new TypedValue((int)LispDataType.Double, pipe.Laenge));
            result.Add(new TypedValue((int)LispDataType.Double, pipe.BerechneteLaenge));

            return result;
        }


        /// <summary>
        /// Returns a one-value buffer holding the diameter, or None when the manhole has none; null
        /// is returned only for a bad argument or an unknown name.
        /// </summary>
        public ResultBuffer GetManholeData(ResultBuffer args)
        {
            if (args == null) return null;
            TypedValue[] values = args.AsArray();
            if (values == null) return null;

            string name = "";
            if (values[0].TypeCode == (int)LispDataType.Text &&    // String
                values[0].Value is string)
            {
                name = values[0].Value as string;
            }
            if (string.IsNullOrWhiteSpace(name)) return null;

            SchachtDO manhole = _project.Daten.GetByName<SchachtDO>(name);
            if (manhole == null) return null;

            ResultBuffer result = new ResultBuffer();
            if (manhole.Durchmesser != null)
            {
                result.Add(new TypedValue((int)LispDataType.Int32, manhole.Durchmesser.Value));
            }
            else
            {
                result.Add(new TypedValue((int)LispDataType.None));
            }

            return result;
        }

        /// <summary>
        /// Only a SchachtDO with a diameter yields its own value. A null node, a node of another
        /// kind, or a manhole without a diameter all yield SchachtdurchmesserStandard, that is
        /// Int32 1.
        /// </summary>
        private TypedValue GetSchachtdurchmesser(KnotenDO knoten)
        {
            if (knoten == null) return new TypedValue((int)LispDataType.Int32, (int)SchachtdurchmesserStandard);

            SchachtDO schacht = knoten as SchachtDO;
            if (schacht == null) return new TypedValue((int)LispDataType.Int32, (int)SchachtdurchmesserStandard);

            if (schacht.Durchmesser != null)
            {
                return new TypedValue((int)LispDataType.Int32, schacht.Durchmesser.Value);
            }
            return new TypedValue((int)LispDataType.Int32, (int)SchachtdurchmesserStandard);
        }


        /// <summary>
        /// Isy overload used by GetLeitungData. It returns 0, not the default 1, when the node is
        /// null or is not an IsySchachtDO. Otherwise it follows SchachtRef. If that is unset, it
        /// looks the node up by the Schacht name, or by the Isy node's own Name when Schacht is
        /// blank, and passes the result to the KnotenDO overload, so a failed lookup ends in 1.
        /// </summary>
        private TypedValue GetSchachtdurchmesser(IsyStammKnotenTypeDO knoten)
        {
            if (knoten == null) return new TypedValue((int)LispDataType.Int32, 0);

            IsySchachtDO isyschacht = knoten as IsySchachtDO;
            KnotenDO schacht = null;
            if (isyschacht == null) return new TypedValue((int)LispDataType.Int32, 0);
            schacht = isyschacht.SchachtRef;
            if (schacht == null)
            {
                if (!string.IsNullOrWhiteSpace(isyschacht.Schacht))
                    schacht = _project.Daten.GetByName<KnotenDO>(isyschacht.Schacht);
                else
                    schacht = _project.Daten.GetByName<KnotenDO>(isyschacht.Name);
            }

            return GetSchachtdurchmesser(schacht);
        }


        /// <summary>
        /// Expects an Int16 element type (see GipsOi_ElementTyp) first. Returns null when that is
        /// missing. Otherwise it returns a buffer that is empty when nothing suitable was picked,
        /// or that holds the picked name (Text) and id (Int32).
        /// </summary>
        public ResultBuffer GetObjectByUser(ResultBuffer args)
        {
            bool bGenug = false;
            if (args == null) return null;
            TypedValue[] values = args.AsArray();
            if (values == null) return null;

            short iTyp = -1;

            if (values.Length >= 1
                && values[0].TypeCode == (int)LispDataType.Int16)
            {
                iTyp = (short)values[0].Value;
            }

            if (iTyp == -1) return null;


            string sName = "";
            int id_sel = -1;

            if (iTyp == (int)GipsOi_ElementTyp.selHaltungLeitung)
            {
                short iClass = -1;
                // Asks again and again while the pick call returns true, dropping picks of other
                // classes until a STRECKE or REGENLEITUNG is chosen; a false return ends the loop
                // with bGenug unset and an empty result.
                while (_project.Netz.GetObjectByUser(out iClass, out sName, out id_sel))
                {
                    if (iClass == (short)Gips7Classes.STRECKE ||
                        iClass == (short)Gips7Classes.REGENLEITUNG)
                    {
                        bGenug = true;
                        break;
                    }
                }
            }
            else
            {
                // Maps the element type to the class to pick. Types without a case, such as
                // selAlle (4) or unknown numbers, keep the initial STRECKE and so pick like
                // selHaltung.
                Gips7Classes? iClass = Gips7Classes.STRECKE;
                switch (iTyp)
                {
                    case (int)GipsOi_ElementTyp.selHaltung:
                        iClass = Gips7Classes.STRECKE;
                        break;
                    case (int)GipsOi_ElementTyp.selSchacht:
                        iClass = Gips7Classes.KNOTEN;
                        break;
                    case (int)GipsOi_ElementTyp.selLeitung:
                        iClass = Gips7Classes.REGENLEITUNG;
                        break;
                    case (int)GipsOi_ElementTyp.selHaltungLeitung:
                        iClass = null;
                        break;
                    default:
                        break;
                }

                if (iClass != null)
                {
                    if (_project.Netz.GetObjectByUser((Gips7Classes)iClass, out sName, out id_sel))
                    {
                        bGenug = true;
                    }
                } 

            }

            ResultBuffer result = new ResultBuffer();
            if (bGenug)
            {
                result.Add(new TypedValue((int)LispDataType.Text, sName));
                result.Add(new TypedValue((int)LispDataType.Int32, id_sel));
            }
            return result;
        }

        /// <summary>
        /// These numbers are compared with the Int16 first argument of GetObjectByUser, so they
        /// must match what the caller sends.
        /// </summary>
        private enum GipsOi_ElementTyp
        {
            selHaltung = 1,
            selSchacht = 2,
            selLeitung = 3,
            selAlle = 4,
            selHaltungLeitung = 5
        }


        /// <summary>
        /// Expects a Gips type (Int16), an object id (Int32) and an ACI color index (Int16). The
        /// type is only checked for presence. If the third value is not Int16, the index stays -1,
        /// which resets the color. Once the type is present, the result is always an empty buffer,
        /// whether or not an object was found.
        /// </summary>
        public ResultBuffer SetColor(ResultBuffer args)
        {
            if (args == null) return null;
            TypedValue[] values = args.AsArray();
            if (values == null) return null;

            short iTyp = -1; // Gips-Typ
            int id_gips = -1;
            short iColor = -1; // ColorIndex

            if (values.Length > 1 &&
                values[0].TypeCode == (int)LispDataType.Int16)
            {
                iTyp = (short)values[0].Value;
            }
            if (iTyp == -1) return null;

            // An id of another type leaves id_gips at -1 for the lookup below.
            if (values[1].TypeCode == (int)LispDataType.Int32)
            {
                id_gips = (int)values[1].Value;
            }

            if (values[2].TypeCode == (int)LispDataType.Int16)
            {
                iColor = (short)values[2].Value;
            }

            ModellObjektDO gipsObjekt = _project.Daten.GetById(id_gips) as ModellObjektDO;
            if (gipsObjekt != null)
            {
                SetColor(gipsObjekt, iColor);
            }

            return new ResultBuffer();
        }

        
        /// <summary>
        /// Index -1 leads to ResetColor; any other index becomes an ACI color. The element found
        /// through the stored handle is opened for write and closed again here. The index is
        /// written to the data object whether or not a drawing element was found.
        /// </summary>
        private void SetColor(ModellObjektDO gipsObjekt, short iColor)
        {
            Color color = null;
            if (iColor != -1)
            {
                color = Color.FromColorIndex(ColorMethod.ByAci, iColor);
            }

            ObjectId id = Drawing.ObjectIdFromHandle(_project.Netz.AcadDatabase, gipsObjekt.Handle);
            MapAcadElement acadElement = MapAcadElement.GetOpenMapAcadElement(id, _project.Netz, OpenMode.ForWrite);
            if (acadElement != null)
            {
                if (color != null)
                {
                    acadElement.SetColor(color);
                }
                else
                {
                    acadElement.ResetColor();
                }
                acadElement.Close(true);
            }
            gipsObjekt.ColorIndex = iColor;
        }


        /// <summary>
        /// Expects a node name (Text) and an ACI index (Int16). An empty or missing name returns an
        /// empty buffer rather than null. The node is looked up by name as a KnotenDO and recolored
        /// through the shared private SetColor.
        /// </summary>
        public ResultBuffer SetSchachtColor(ResultBuffer args)
        {
            if (args == null) return null;
            TypedValue[] values = args.AsArray();
            if (values == null) return null;

            string name = null;
            short iColor = -1; // ColorIndex

            if (values.Length > 1 &&
                values[0].TypeCode == (int)LispDataType.Text)
            {
                name = (string)values[0].Value;
            }
            if (String.IsNullOrEmpty(name)) return new ResultBuffer();

            if (values[1].TypeCode == (int)LispDataType.Int16)
            {
                iColor = (short)values[1].Value;
            }

            KnotenDO gipsObjekt = _project.Daten.GetByName<KnotenDO>(name);
            if (gipsObjekt != null)
            {
                SetColor(gipsObjekt, iColor);
            }

            return new ResultBuffer();
        }
     }
}
