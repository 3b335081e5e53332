/*
 * Abstract base for elements shown on a map. Each element holds a Drawing, an object
 * configuration, a GetObjects value, a gipsNo, a name, an id and an untyped Data slot. Derived
 * classes override the virtual lifecycle and colour methods. Most base versions only report
 * success, so an element that overrides nothing still passes every Update, Erase and colour call.
 */
using Gips.Interface;

using System.Drawing;


namespace Evdania.Gips
{
    public abstract class MapElement
    {
        #region Membervariablen

        #region Konfiguration

        private IGipsObjectConfiguration konfiguration;
        public MapObjectConfig_GetObjects GetObjects { get; set; }

        #endregion

        #region allgemeine Daten

        /// <summary>
        /// Data can hold any object the caller attaches; nothing in this class reads it.
        /// </summary>
        public object Data;
        public Drawing Zeichnung { get; set; }
        protected short gipsNo;
        protected string name;
        protected int id;

        #endregion
        #endregion

        #region Konstruktoren

        /// <summary>
        /// GipsNo and Name are set through their properties and id straight through its field; all
        /// three simple setters store the value unchanged.
        /// </summary>
        public MapElement(Drawing zeichnung, short gipsNo, string name, int iD)
        {
            Zeichnung = zeichnung;
            GipsNo = gipsNo;
            Name = name;
            id = iD;
        }
        /// <summary>
        /// This constructor sets only the drawing, so gipsNo and id stay 0 and name stays null
        /// until assigned.
        /// </summary>
        public MapElement(Drawing zeichnung)
        {
            this.Zeichnung = zeichnung;
        }
        /// <summary>
        /// The finalizer does no cleanup, and Dispose is a separate virtual method that owners must
        /// call themselves.
        /// </summary>
        ~MapElement()
        {
        }

        #endregion

        #region Destruktoren

        public virtual void Dispose()
        {
        }

        #endregion

        #region Properties

        public IGipsObjectConfiguration Konfiguration
        {
            get
            {
                return konfiguration;
            }
            set
            {
                konfiguration = value;
            }
        }
        public short GipsNo
        {
            get
            {
                return gipsNo;
            }
            set
            {
                gipsNo = value;
            }
        }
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
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Create does nothing by default. Update, Erase, SetColor and ResetColor return true, and
        /// HasMoved returns false.
        /// </summary>
        public virtual void Create()
        {
        }
        public virtual bool Update()
        {
            return true;
        }
        public virtual bool HasMoved()
        {
            return false;
        }
        public virtual bool Erase()
        {
            return true;
        }
        public virtual bool SetColor(Color color)
        {
            return true;
        }
        public virtual bool ResetColor()
        {
            return true;
        }
        #endregion


    }
}
