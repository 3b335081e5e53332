using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

using ic = ISYBase.IsyCalc;
using sc = ISYBase.SpecialCalc;
using iqs = ISYKernel.Queries;
using qs = ISYKernel.Queries;
using System.Xml.Serialization;

namespace Evdania.Gips
{
    /// <summary>
    /// Data-Objekt, das Methoden des HE-Editor für XMapLine - also fast alle 
    /// Graphikdatenbankobjekte - behinhaltet.
    /// </summary>
    public class MapObjectConfigData : Configuration, global::Gips.Interface.IGipsObjectConfiguration
    {
        /// <summary>
        /// Plain data holder for the settings shared by all drawable objects, such as type, name,
        /// comment, layer, colour and labels.
        /// </summary>
        public MapObjectConfigData()
        {
        }

        ~MapObjectConfigData()
        {}

        public override void Dispose()
        {

        }

        /// <summary>
        /// Objekt-Typ (E5DataObjekte)
        /// </summary>
        global::Gips.Interface.Gips7Classes objekttyp;
        public global::Gips.Interface.Gips7Classes Objekttyp
        {
            get
            {
                return objekttyp;
            }
            set
            {
                objekttyp = value;
            }
        }

        /// <summary>
        /// Name des Elements (Haltungs-, Rohrname)
        /// </summary>
        string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// In der folgenden Variable muss der Kommentar des Elementes stehen.
        /// </summary>
        string kommentar;
        public string Kommentar
        {
            get
            {
                return kommentar;
            }
            set
            {
                kommentar = value;
            }
        }

        /// <summary>
        /// In der folgenden Variablen muss der Layer stehen.
        /// 
        /// Beispiel: "GIPS_HE_Gut"
        /// </summary>
        string layer;
        public string Layer
        {
            get
            {
                return layer;
            }
            set
            {
                layer = value;
            }
        }


        /// <summary>
        /// In der folgenden Variablen muss der ColorIndex stehen.
        /// </summary>
        short colorIndex;
        /// <summary>
        /// Holds a colour index; the value 0 is the default when nothing is set.
        /// </summary>
        public short ColorIndex
        {
            get
            {
                return colorIndex;
            }
            set
            {
                colorIndex = value;
            }
        }

        /// <summary>
        /// Konfiguration der Beschriftungen
        /// </summary>
        protected List<global::Gips.Interface.IGipsLabelConfiguration> labelConfiguration = new List<global::Gips.Interface.IGipsLabelConfiguration>();
        public List<global::Gips.Interface.IGipsLabelConfiguration> ListLabelConfiguration
        {
            get
            {
                return labelConfiguration;
            }
        }

        

    }
}
