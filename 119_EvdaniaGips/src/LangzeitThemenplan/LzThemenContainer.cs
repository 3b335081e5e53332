/*
 * Keeps one Überstau and one Einstau container of thematic-map settings as static instances, each
 * with five LzThema slots. GetInstance hands out a container, building defaults on first use and
 * otherwise rebinding every theme to fresh data. Init loads the instances from stored
 * GipsLzThemenContainerDO records named "Einstau" and "Ueberstau", and Save writes them back as
 * compressed XML. Init has to run before the first GetInstance call for a kind, because it only
 * loads into an instance that is still null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using C1.Zip;

namespace Evdania.Gips.LangzeitThemenplan
{
    public class LzThemenContainer
    {
        #region Singleton-Instances

        /// <summary>
        /// Ist die Instanz für die Überstau-Themen.
        /// </summary>
        private static LzThemenContainer ueberstauInstance = null;

        /// <summary>
        /// Ist die Instanz für die Einstau-Themen.
        /// </summary>
        private static LzThemenContainer einstauInstance = null;

        /// <summary>
        /// Records which kind the container was built for, so the parameterless SetStandard
        /// rebuilds the same kind. As a public field it is also written to the stored XML.
        /// </summary>
        public bool MIsUeberstauThemenplan;

        /// <summary>
        /// Die Themen im Container.
        /// </summary>
        public LzThema[] themen;

        public ThemaTyp lastActiveTheme;

        /// <summary>
        /// Set by Init to the project data it receives, and null until Init has run.
        /// </summary>
        public static ExtranSystem e;

        /// <summary>The project data the thematic maps were initialised with (their groups are offered for filtering).</summary>
        public static ExtranSystem Instance => e;

        /// <summary>
        /// gibt an ob nach erstellen der Symboldefinition bestehende Entitäten im Objekt gelöscht werden sollen
        /// </summary>
        public bool DeleteObjectsOnExistingLayer;

        /// <summary>
        /// An existing instance is not rebuilt. Each of its themes runs InitialisiereDatenbindung
        /// again, which reloads the node rows through LzDatenbindung.GetInstance and recomputes the
        /// theme's maximum values. Themes restored by Init get their data binding this way, because
        /// their parameterless constructor binds none.
        /// </summary>
        public static LzThemenContainer GetInstance(bool isUeberstau)
        {
            if (isUeberstau)
            {
                if (ueberstauInstance != null)
                    foreach (LzThema t in ueberstauInstance.themen)
                        t.InitialisiereDatenbindung();
                return ueberstauInstance ?? (ueberstauInstance = new LzThemenContainer(true));
            }

            // An Einstau container fills only slots 0, 1 and 3, so the null-conditional call skips
            // the empty slots 2 and 4.
            if (einstauInstance != null)
                foreach (LzThema t in einstauInstance.themen)
                    t?.InitialisiereDatenbindung();
            return einstauInstance ?? (einstauInstance = new LzThemenContainer(false));
        }

        #endregion Singleton-Instances

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. It leaves themen unset, and the
        /// stored XML supplies that field.
        /// </summary>
        public LzThemenContainer()
        {
        }

        /// <summary>
        /// Privater Konstruktor der eine Ein- oder Überstaustandard erstellt.
        /// </summary>
        /// <param name="isUeberstauThemenplan"></param>
        private LzThemenContainer(bool isUeberstauThemenplan)
        {
            SetStandard(isUeberstauThemenplan);
        }

        /// <summary>
        /// Setzt die standard Werte der <see cref="LzThemenContainer"/>.
        /// </summary>
        private void SetStandard(bool isUeberstauThemenplan)
        {
            // Five slots. Slot i gets the ThemaTyp value at position i of Enum.GetValues, which
            // orders values by their underlying number.
            themen = new LzThema[5];
            MIsUeberstauThemenplan = isUeberstauThemenplan;
            if (isUeberstauThemenplan)
            {
                for (int i = 0; i < 5; i++)
                {
                    if(themen[i] == null)
                        themen[i] = new LzThema((ThemaTyp)System.Enum.GetValues(typeof(ThemaTyp)).GetValue(i), true);
                }
            }
            else
            {
                if (themen[0] == null)
                    themen[0] = new LzThema((ThemaTyp)System.Enum.GetValues(typeof(ThemaTyp)).GetValue(0), false);
                if (themen[1] == null)
                    themen[1] = new LzThema((ThemaTyp)System.Enum.GetValues(typeof(ThemaTyp)).GetValue(1), false);
                if (themen[3] == null) 
                    themen[3] = new LzThema((ThemaTyp)System.Enum.GetValues(typeof(ThemaTyp)).GetValue(3), false);
            }
        }

        public static void Init(ExtranSystem extranSystem)
        {
            e = extranSystem;
            // If there are no stored records at all, both instances stay as they are and
            // GetInstance later builds defaults.
            var list = extranSystem.GetList<GipsLzThemenContainerDO>();
            if(list.Count == 0)
                return;
            // A container already created in this session is kept. Stored data is only read into a
            // null instance, and the instance stays null if the data is missing or cannot be read.
            if (einstauInstance == null)
            {
                GipsLzThemenContainerDO Einstau = list.Find(ent => ent.Name == "Einstau");
                if(Einstau != null)
                    Deserialize(Einstau.Einstellungen, out einstauInstance);
            }

            if (ueberstauInstance == null)
            {
                GipsLzThemenContainerDO Ueberstau = list.Find(ent => ent.Name == "Ueberstau");
                if (Ueberstau != null)
                    Deserialize(Ueberstau.Einstellungen, out ueberstauInstance);
            }
        }

        public void SetStandard()
        {
            SetStandard(MIsUeberstauThemenplan);
        }

        public static void Save(ExtranSystem extranSystem)
        {
            var list = extranSystem.GetList<GipsLzThemenContainerDO>();
            // Only existing containers are saved. A missing record is created with the matching
            // name and registered through AddNew before its settings are assigned.
            if(einstauInstance != null)
            {
                GipsLzThemenContainerDO Einstau = list?.Find(ent => ent.Name == "Einstau") ?? null;
                if (Einstau == null)
                {
                    Einstau = new GipsLzThemenContainerDO() {Name = "Einstau"};
                    extranSystem.AddNew(Einstau);
                }
                Einstau.Einstellungen = Serialize(einstauInstance);
            }

            if(ueberstauInstance != null)
            {
                GipsLzThemenContainerDO Ueberstau = list?.Find(ent => ent.Name == "Ueberstau") ?? null;
                if (Ueberstau == null)
                {
                    Ueberstau = new GipsLzThemenContainerDO() { Name = "Ueberstau" };
                    extranSystem.AddNew(Ueberstau);
                }
                Ueberstau.Einstellungen = Serialize(ueberstauInstance);
            }
        }

        #region Serialisation

        /// <summary>
        /// Passed to XmlSerializer so the theme, label and color types reachable from the
        /// container's public fields can be written and read.
        /// </summary>
        static List<Type> ExtraTypes = new List<Type>()
        {
            typeof(LzThema), typeof(LzThemaBeschriftung),
            typeof(EvdaniaColor)
        };

        /// <summary>
        /// Lädt den Inhalt des xml konformen <paramref name="einstellungen"/> in einen <see cref="LzThemenContainer"/>.
        /// </summary>
        /// <param name="einstellungen">De XML-Inhalt des <see cref="GipsLzThemenContainerDO"/>.</param>
        /// <param name="container">Der Container in welchen die Daten geschrieben werden.</param>
        private static void Deserialize(byte[] einstellungen, out LzThemenContainer container)
        {
            // The out value stays null on null input and whenever reading throws.
            container = null;
            if(einstellungen == null)
                return;
            XmlSerializer serializer = new XmlSerializer(typeof(LzThemenContainer), ExtraTypes.ToArray());
            MemoryStream memStream = new MemoryStream(einstellungen);
            try
            {
                // The stored bytes are compressed, so the XML is read through the C1Zip stream
                // reader over the byte array.
                C1ZStreamReader c1ZStreamReader = new C1ZStreamReader(memStream);
                container = serializer.Deserialize(c1ZStreamReader) as LzThemenContainer;
            }
            catch (Exception)
            {
                //Fehler beim Deserialisieren
            }
        }

        /// <summary>
        /// Schreibt den aktuellen <see cref="container"/> xml konform in den Byte-Stream.
        /// </summary>
        /// <param name="container">Der zu serialisierende Container.</param>
        /// <returns>Der serialisierte Container.</returns>
        private static byte[] Serialize(LzThemenContainer container)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(LzThemenContainer), ExtraTypes.ToArray());
            MemoryStream memStream = new MemoryStream();
            try
            {
                C1ZStreamWriter c1ZStreamWriter = new C1ZStreamWriter(memStream);
                serializer.Serialize(c1ZStreamWriter, container);
                // The writer is closed before the buffer is taken, so the compressed data it still
                // holds reaches memStream.
                c1ZStreamWriter.Close();
            }
            catch (Exception)
            {
                //Fehler beim serialisieren
            }

            return memStream.GetBuffer();
        }

        #endregion
    }
}
