using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;


namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Hilfsklasse zur Serialisierung von Hec- Listen.
    /// </summary>
    public class SerializeXml
    {
        #region Felder
        /// <summary>
        /// These fields are shared by every call, so Serialize and Deserialize must not run at the
        /// same time.
        /// </summary>
        private static List<EvdaniaObjektDOHec> _liste;
        private static TextWriter _textWriter;
        /// <summary>
        /// Cleared at the start of each call. An inner exception message is appended with no
        /// separator.
        /// </summary>
        public static string ErrorMessage { get; set; }
        #endregion

        #region Methoden
        /// <summary>
        /// Serialisiert eine Hec-Liste.
        /// </summary>
        /// <param name="liste">Hec-Liste, die serialisiert werden soll</param>
        /// <param name="fileName">Dateiname</param>
        /// <returns>true falls das Serialisieren fehlerfrei durchgeführt werden konnte.</returns>
        public static bool Serialize(List<EvdaniaObjektDOHec> liste, string fileName)
        {
            ErrorMessage = "";
            bool ret = true;

            _liste = liste;
            // Sorts the caller's list in place, so the caller sees the new order after the call.
            liste.Sort(Compare);
            // Created before the try, so an error opening the file throws to the caller. An
            // existing file is overwritten even if serialization later fails.
            _textWriter = new StreamWriter(fileName);

            List<Type> typelist;
            // False means some EFillingOrder name had no matching type. The result then stays
            // false even when writing succeeds.
            ret = GetTypelist(out typelist);

            try
            {
                // The found types are passed as extra types, since the list's element type is the
                // base class.
                var serializer = new XmlSerializer(liste.GetType(), typelist.ToArray());
                serializer.Serialize(_textWriter, liste);
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                if (e.InnerException != null)
                    ErrorMessage += e.InnerException.Message;
                ret = false;
            }

            _textWriter.Close();
            return ret;
        }

        private static bool GetTypelist(out List<Type> typelist)
        {
            bool ret = true;
            typelist = new List<Type>();
            foreach (string str in Enum.GetNames(typeof(EFillingOrder)))
            {
                // Each enum name must equal a class name in this namespace and assembly. Otherwise
                // Type.GetType returns null and that type is left out.
                Type type = Type.GetType("Evdania.Extran.Data.HECDataObjects." + str + ",Extran.Data.DataObjects");
                if (type != null)
                {
                    typelist.Add(type);
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Deserialisiert eine Hec-Liste.
        /// </summary>
        /// <param name="liste">Hec-Liste</param>
        /// <param name="fileName">Dateiname</param>
        /// <returns>true falls das Deserialisieren fehlerfrei durchgeführt werden konnte.</returns>
        public static bool Deserialize(out List<EvdaniaObjektDOHec> liste, string fileName)
        {
            ErrorMessage = "";
            liste = _liste = new List<EvdaniaObjektDOHec>();
            bool ret = true;

            List<Type> typelist;
            ret = GetTypelist(out typelist);

            // Opening the file and creating the serializer sit outside the try, so their
            // exceptions reach the caller.
            FileStream fs = new FileStream(fileName, FileMode.Open);
            XmlSerializer serializer = new XmlSerializer(liste.GetType(), typelist.ToArray());
            try
            {
                // On failure, liste keeps the empty list assigned above.
                liste = _liste = (List<EvdaniaObjektDOHec>)serializer.Deserialize(fs);
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                if (e.InnerException != null)
                    ErrorMessage += e.InnerException.Message;
                ret = false;
            }
            fs.Close();

            return ret;
        }

        /// <summary>
        /// Determines the order of the elements in the XML file.
        /// </summary>
        /// <param name="x">The first element in the comparison.</param>
        /// <param name="y">The second element in the comparison</param>
        /// <returns>An integer which is less than, equal to, or greater than zero based
        /// on whether the x parameter sorts less than, equal to, or greater than the y
        /// parameter.</returns>
        public static int Compare(EvdaniaObjektDOHec x, EvdaniaObjektDOHec y)
        {
            EFillingOrder e1 = EFillingOrder.RisikoklasseHec;
            EFillingOrder e2 = EFillingOrder.RisikoklasseHec;

            // Orders by the exact runtime type's position in EFillingOrder, then by Name in the
            // current culture. For example, RisikoklasseHec (0) sorts before NotizHec (26).
            if (Enum.TryParse<EFillingOrder>(x.GetType().Name, out e1) && Enum.TryParse<EFillingOrder>(y.GetType().Name, out e2))
            {
                if (e1 > e2)
                    return 1;
                if (e1 == e2)
                    return String.Compare(x.Name, y.Name, StringComparison.CurrentCulture);
                return -1;
            }
            // If either type name is missing from EFillingOrder, the pair compares equal, so such
            // objects get no defined place.
            return 0;
        }
        #endregion
    }
}
