/*
 * Serves as the base for map-object configurations and keeps almost no settings of its own. Name,
 * comment, layer, colour index, object type and label list are forwarded to an inner configuration
 * that a subclass assigns through InnerObject, and each of these members throws when none has been
 * assigned. Besides that it holds a drawing colour, a cached layer wrapper, and default hooks
 * (SetStandard, ShowDialog, GetObject, Check) that do nothing or accept everything. The static
 * GetContentDict picks the point, line or area configuration that lists a data-object class's
 * label contents, and AddPublicProperties fills such a list by reflection.
 */
using ISYBase;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Enumerations;
using Evdania.Gips.Core.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

using ic = ISYBase.IsyCalc;
using sc = ISYBase.SpecialCalc;
using iqs = ISYKernel.Queries;
using qs = ISYKernel.Queries;

using System.Xml.Serialization;

using Gips.Interface;

namespace Evdania.Gips
{
    public abstract class MapObjectConfig : Configuration, IGipsObjectConfiguration
    {
        /// <summary>
        /// The InnerObject setter assigns this field together with innerObject, so both refer to
        /// the same instance when set that way. The forwarding properties below read this typed
        /// field, while the InnerObject getter casts the untyped one.
        /// </summary>
        protected IGipsObjectConfiguration innerObject2;
        protected object innerObject;
        protected IGipsObjectConfiguration InnerObject
        {
            get { return innerObject as IGipsObjectConfiguration; }
            set 
            { 
                innerObject = value;
                innerObject2 = value;
            }
        }

        /// <summary>
        /// Like every forwarding property here, both accessors throw a plain Exception when no
        /// inner object is set. A subclass must therefore assign InnerObject before any of them is
        /// read or written.
        /// </summary>
        public Gips7Classes Objekttyp
        {
            get 
            {
                if (innerObject2 != null)
                    return innerObject2.Objekttyp;
                else
                    throw new Exception("No innerObject2");
            }
            set 
            {
                if (innerObject2 != null)
                    innerObject2.Objekttyp = value;
                else
                    throw new Exception("No innerObject2");
            }
        }

        public string Name
        {
            get
            {
                if (innerObject2 != null)
                    return innerObject2.Name;
                else
                    throw new Exception("No innerObject2");
            }
            set
            {
                if (innerObject2 != null)
                    innerObject2.Name = value;
                else
                    throw new Exception("No innerObject2");
            }
        }

        public string Kommentar
        {
            get
            {
                if (innerObject2 != null)
                    return innerObject2.Kommentar;
                else
                    throw new Exception("No innerObject2");
            }
            set
            {
                if (innerObject2 != null)
                    innerObject2.Kommentar = value;
                else
                    throw new Exception("No innerObject2");
            }
        }

        public string Layer
        {
            get
            {
                if (innerObject2 != null)
                    return innerObject2.Layer;
                else
                    throw new Exception("No innerObject2");
            }
            set 
            {
                if (innerObject2 != null)
                    innerObject2.Layer = value;
                else
                    throw new Exception("No innerObject2");
            }
        }
        protected IGipsLayer aLayer;
        /// <summary>
        /// The wrapper is built on the first read from the current Layer and then cached, so a
        /// later change to Layer is not reflected until ALayer is set again, for example to null.
        /// If the layer name is null or empty, nothing is built and null is returned. Reading Layer
        /// here throws when no inner object is set.
        /// </summary>
        public IGipsLayer ALayer
        {
            get 
            {
                if (aLayer == null)
                {
                    if(!string.IsNullOrEmpty(Layer))
                        aLayer = new Evdania.Acad.AcadLayer(Layer);
                }
                return aLayer; 
            }
            set 
            { 
                aLayer = value; 
            }
        }

        public short ColorIndex
        {
            get 
            {
                if (innerObject2 != null)
                    return innerObject2.ColorIndex;
                else
                    throw new Exception("No innerObject2");
            }
            set 
            {
                if (innerObject2 != null)
                    innerObject2.ColorIndex = value;
                else
                    throw new Exception("No innerObject2");
            }
        }

        public List<IGipsLabelConfiguration> ListLabelConfiguration
        {
            get 
            {
                if (innerObject2 != null)
                    return innerObject2.ListLabelConfiguration;
                else
                    throw new Exception("No innerObject2");
            }
        }

        /// <summary>
        /// Starts as colour index 0 with ColorMethod.None. It is kept here and is separate from
        /// ColorIndex, which lives in the inner object.
        /// </summary>
        protected Color color = Color.FromColorIndex(ColorMethod.None, 0);
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public MapObjectConfig()
        {
        }

        ~MapObjectConfig()
        {}

        public override void Dispose()
        {

        }

        /// <summary>
        /// Setzt die Konfiguration auf die Standard-Werte
        /// </summary>
        /// <param name="strLayer">GIPS-Layer der Schachts</param>
        public virtual void SetStandard(string strLayer)
        {
        }

        /// <summary>
        /// Both overloads are empty defaults. Calling an overload that a subclass does not override
        /// changes nothing and reports no error.
        /// </summary>
        public virtual void SetStandard(MapObjectConfigManager man, Gips7Classes objekttyp, string mainlayer = null)
        {
        }

        public virtual void SetStandard(MapObjectConfigManager man, Gips7Classes objekttyp, EKanalart kanalart)
        {

        }
        /// <summary>
        /// Methode, die den EditierDialog aufruft und einrichtet, aber aber noch kein Modal-Dialog.
        /// </summary>
        public virtual void ShowDialog()
        {
        }

        /// <summary>
        /// Produces one entry per label content, in list order, by passing each Content string
        /// together with the data object to GetObject. A null list gives an empty array. With the
        /// base GetObject each entry is null, so two contents give {null, null}.
        /// </summary>
        public virtual object[] GetObjects(List<LabelContent> listLabelContent, object objekt)
        {
            List<object> ret = new List<object>();
            if (listLabelContent != null)
            {
                foreach (LabelContent content in listLabelContent)
                {
                    ret.Add(GetObject(content.Content, objekt));
                }
            }
            return (object[])ret.ToArray();
        }

        /// <summary>
        /// Subclasses resolve one content key against the data object here. The base knows no keys
        /// and returns null for every content.
        /// </summary>
        protected virtual object GetObject(string content, object dataObjekt)
        {
            return null;
        }

        /// <summary>
        /// By default every configuration passes the check.
        /// </summary>
        public virtual bool Check()
        {
            return true;
        }

        /// <summary>
        /// The helper is chosen by object class: the cases marked as point objects go to
        /// MapPointConfig, the line cases including IsyLeitungDO go to MapLineConfig, and the area
        /// cases go to MapAreaConfig. Each call is typed with the matching data-object class.
        /// contentType is passed through unchanged.
        /// </summary>
        public static Dictionary<string, string> GetContentDict(Gips7Classes objekttyp, string contentType)
        {
            Dictionary<string, string> dictContentTypes = new Dictionary<string, string>();
            switch (objekttyp)
            {
                case Gips7Classes.KnotenDO:
                    {
                        return MapPointConfig.GetContentDict<KnotenDO>(objekttyp, contentType);
                    }
                case Gips7Classes.SchachtDO:
                    {
                        return MapPointConfig.GetContentDict<SchachtDO>(objekttyp, contentType);
                    }
                case Gips7Classes.SpeicherschachtDO:
                    {
                        return MapPointConfig.GetContentDict<SpeicherschachtDO>(objekttyp, contentType);
                    }
                case Gips7Classes.AuslassDO:
                    {
                        return MapPointConfig.GetContentDict<AuslassDO>(objekttyp, contentType);
                        }
                case Gips7Classes.VersickerungselementDO:
                    {
                        return MapPointConfig.GetContentDict<VersickerungselementDO>(objekttyp, contentType);
                        }


                // Haltungsobjekte
                case Gips7Classes.KanteDO:
                    {
                        return MapLineConfig.GetContentDict<KanteDO>(objekttyp, contentType);
                    }
                case Gips7Classes.RohrDO:
                    {
                        return MapLineConfig.GetContentDict<RohrDO>(objekttyp, contentType);
                    }
                case Gips7Classes.PumpeDO:
                    {
                        return MapLineConfig.GetContentDict<PumpeDO>(objekttyp, contentType);
                    }
                case Gips7Classes.WehrDO:
                    {
                        return MapLineConfig.GetContentDict<WehrDO>(objekttyp, contentType);
                    }
                case Gips7Classes.GrundSeitenauslassDO:
                    {
                        return MapLineConfig.GetContentDict<GrundSeitenauslassDO>(objekttyp, contentType);
                    }
                case Gips7Classes.QReglerDO:
                    {
                        return MapLineConfig.GetContentDict<QReglerDO>(objekttyp, contentType);
                    }
                case Gips7Classes.HReglerDO:
                    {
                        return MapLineConfig.GetContentDict<HReglerDO>(objekttyp, contentType);
                    }
                case Gips7Classes.SchieberDO:
                    {
                        return MapLineConfig.GetContentDict<SchieberDO>(objekttyp, contentType);
                    }
                case Gips7Classes.DrosselDO:
                    {
                        return MapLineConfig.GetContentDict<DrosselDO>(objekttyp, contentType);
                    }


                // Flächenobjekte
                case Gips7Classes.FlaecheDO:
                    {
                        return MapAreaConfig.GetContentDict<FlaecheDO>(objekttyp, contentType);
                    }
                case Gips7Classes.FlurstueckDO:
                    {
                        return MapAreaConfig.GetContentDict<FlurstueckDO>(objekttyp, contentType);
                    }
                case Gips7Classes.GipsEinzugsflaecheDO:
                    {
                        return MapAreaConfig.GetContentDict<GipsEinzugsflaecheDO>(objekttyp, contentType);
                    }
                case Gips7Classes.PauschalflaecheDO:
                    {
                        return MapAreaConfig.GetContentDict<PauschalflaecheDO>(objekttyp, contentType);
                    }

                // Punktobjekte
                case Gips7Classes.RegenschreiberDO:
                    {
                        return MapPointConfig.GetContentDict<RegenschreiberDO>(objekttyp, contentType);
                    }
                case Gips7Classes.EinzeleinleiterDO:
                    {
                        return MapPointConfig.GetContentDict<EinzeleinleiterDO>(objekttyp, contentType);
                    }
                case Gips7Classes.AussengebietDO:
                    {
                        return MapPointConfig.GetContentDict<AussengebietDO>(objekttyp, contentType);
                    }
                case Gips7Classes.BauwerkDO:
                    {
                        return MapPointConfig.GetContentDict<BauwerkDO>(objekttyp, contentType);
                    }
                case Gips7Classes.NotizDO:
                    {
                        return MapPointConfig.GetContentDict<NotizDO>(objekttyp, contentType);
                    }

                case Gips7Classes.IsyBauwerkDO:
                    {
                        return MapPointConfig.GetContentDict<IsyBauwerkDO>(objekttyp, contentType);
                    }
                case Gips7Classes.IsyAnschlusspunktDO:
                    {
                        return MapPointConfig.GetContentDict<IsyAnschlusspunktDO>(objekttyp, contentType);
                    }
                case Gips7Classes.IsyLeitungDO:
                    {
                        return MapLineConfig.GetContentDict<IsyLeitungDO>(objekttyp, contentType);
                    }

                case Gips7Classes.RegenwasserbehandlungDO:
                    {
                        return MapPointConfig.GetContentDict<RegenwasserbehandlungDO>(objekttyp, contentType);
                    }
            }
            // Only classes missing from the switch get here. They receive a new empty dictionary
            // rather than null, so callers can iterate the result without a check.
            return dictContentTypes;
        }

        /// <summary>
        /// Adds one entry per public property of T that carries a DBAttribute. The key is the
        /// property name and the value is the display name followed by " (Property)". Keys already
        /// present are left as they are, so the first call that adds a name decides its text. For
        /// example, a property Laenge with display name L on a non-abstract T gives Laenge → "L
        /// (Property)".
        /// </summary>
        protected static void AddPublicProperties<T>(Dictionary<string, string> aDictContentTypes) 
            where T : BaseEntity
        {
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                if (property.GetCustomAttributes(typeof(DBAttribute), false).GetLength(0) > 0)
                {
                    // The existence check covers the lower-cased and the original name; the entry
                    // is added under the original name.
                    if(!aDictContentTypes.ContainsKey(property.Name.ToLower()) && !aDictContentTypes.ContainsKey(property.Name) && property.Name != null && !string.IsNullOrEmpty(property.Name.Trim()))
                    {
                        string strPropDispayName = property.Name;
                        // For abstract types the display-name lookup is skipped, so the bare
                        // property name is shown, for example "Laenge (Property)".
                        if(!typeof(T).IsAbstract)
                            strPropDispayName = BaseEntity.GetDisplayName<T>(property.Name);
                        aDictContentTypes.Add(property.Name, string.Concat(strPropDispayName, " (Property)"));
                    }
                }
            }
        }
    }
}
