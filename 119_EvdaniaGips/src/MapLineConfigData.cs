/*
 * Holds the display settings for line objects on top of the name, layer, colour and label settings
 * inherited from MapObjectConfigData. These settings are the line type, a flow-direction arrow and
 * an incline arrow with their layers, the profile layer and colour, the linetype scale and two
 * display flags. Each setting is a plain backing field behind a property with no checks, so any
 * value, including a null layer name, is stored as given. The two arrow configurations are created
 * together with the instance.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

using ic = ISYBase.IsyCalc;
using sc = ISYBase.SpecialCalc;
using iqs = ISYKernel.Queries;
using qs = ISYKernel.Queries;
using System.Xml.Serialization;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    public class MapLineConfigData : MapObjectConfigData, global::Gips.Interface.IGipsLineConfiguration
    {   
        public MapLineConfigData()
        {
        }

        ~MapLineConfigData()
        {}

        /// <summary>
        /// There is nothing to release, so this override does no work; the finalizer above is empty
        /// as well.
        /// </summary>
        public override void Dispose()
        {

        }
        // Element Typ (HL, Druckrohr, ...)
        global::Gips.Interface.EGipsLineConfigurationType typ;
        public global::Gips.Interface.EGipsLineConfigurationType Typ
        {
            get
            {
                return typ;
            }
            set
            {
                typ = value;
            }
        }

        MapArrowConfig arrowFlowDirection = new MapArrowConfig();
        /// <summary>
        /// The arrow is exposed through its interface and has no setter, so callers can change the
        /// arrow's settings but cannot swap the arrow object for another.
        /// </summary>
        public global::Gips.Interface.IGipsArrowConfiguration FlowDirectionArrowObj
        {
            get
            {
                return arrowFlowDirection;
            }
        }

        /// <summary>
        /// The incline arrow config is created eagerly, so InclineArrowObj is never null on a fresh
        /// instance.
        /// </summary>
        MapArrowConfig arrowIncline = new MapArrowConfig();
        public global::Gips.Interface.IGipsArrowConfiguration InclineArrowObj 
        {
            get
            {
                return arrowIncline;
            }
        }


        // Pfeil-Layer
        string layerFlowDirectionArrow;
        /// <summary>
        /// Stays null until it is set, because string fields start as null; the same holds for
        /// LayerInclineArrow and LayerProfil.
        /// </summary>
        public string LayerFlowDirectionArrow
        {
            get
            {
                return layerFlowDirectionArrow;
            }
            set
            {
                layerFlowDirectionArrow = value;
            }
        }

        string layerInclineArrow;
        public string LayerInclineArrow
        {
            get
            {
                return layerInclineArrow;
            }
            set
            {
                layerInclineArrow = value;
            }
        }

        /// <summary>
        /// Starts at 0 on a new instance, because the constructor sets nothing. It holds the scale
        /// only until a caller assigns one.
        /// </summary>
        double lineTypeScale; // Strichfaktor

        public double LineTypeScale
        {
            get
            {
                return lineTypeScale;
            }
            set
            {
                lineTypeScale = value;
            }
        }

        string layerProfil;
        public string LayerProfil
        {
            get
            {
                return layerProfil;
            }
            set
            {
                layerProfil = value;
            }
        }

        short profilColorIndex;
        public short ProfilColorIndex
        {
            get
            {
                return profilColorIndex;
            }
            set
            {
                profilColorIndex = value;
            }
        }

        /// <summary>
        /// Both flags start as false on a new instance; this one and ShowInclineArrowAlways are
        /// only stored here.
        /// </summary>
        bool infoboxRahmen;
        public bool InfoboxRahmen
        {
            get
            {
                return infoboxRahmen;
            }
            set
            {
                infoboxRahmen = value;
            }
        }


        bool showInclineArrowAlways;
        public bool ShowInclineArrowAlways
        {
            get
            {
                return showInclineArrowAlways;
            }
            set
            {
                showInclineArrowAlways = value;
            }
        }


    }
}
