/*
 * Fills a system object from a user-chosen XML file by reflection. After a file dialog, each child
 * of the Model root is created by element name, added to the system and linked back to it. Each of
 * its children then sets one property, and the text value is converted according to the property's
 * declared type.
 */
using System;
using System.Reflection;
using System.Xml;
using Evdania.Extran.Data.DataObjects;
using System.Globalization;
using Evdania.Business.Framework;
using System.Windows.Forms;
using System.IO;


namespace Evdania.HE_Editor.Core.TestUtilities
{
    public static class XmlModelLoader
    {
        /// <summary>
        /// Test helper: lets the user pick an XML file whose /Model children name types in
        /// Evdania.Extran.Data.DataObjects; each is created, added to the system and filled from
        /// its child nodes' name/value attributes.
        /// </summary>
        public static void LoadModelFromXmlFile(EvdaniaSystem extranSystem)
        {
            // A null system returns before any dialog is shown.
            if (extranSystem == null)
            {
                return;
            }

            OpenFileDialog openFileDialog=new OpenFileDialog();
            openFileDialog.Filter = "xml files (*.xml)|*.xml";
            string fileName=string.Empty;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                fileName = openFileDialog.FileName;
            }

            // Cancelling leaves fileName empty, which File.Exists rejects, so the method returns
            // quietly.
            if (!File.Exists(fileName))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            // Without a resolver, external DTDs and entities referenced by the file are not
            // fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);

            // The file needs a Model root element, and its children become the entities in
            // document order.
            XmlNodeList nodesList = xmlDoc.SelectSingleNode("/Model").ChildNodes;

            for (int i = 0; i < nodesList.Count; i++)
            {
                XmlNode node = nodesList[i];

                string typeName = "Evdania.Extran.Data.DataObjects." + node.Name;

                // The type is found in the assembly that defines ExtranSystem and built with its
                // public parameterless constructor. For example, an element Foo creates
                // DataObjects.Foo, which must derive from BusinessEntity.
                var element = Assembly.GetAssembly(typeof(ExtranSystem)).CreateInstance(typeName) as BusinessEntity;
                extranSystem.Add(element);

                element.EvdaniaSystem = extranSystem;

                XmlNodeList propertyNodes = node.ChildNodes;

                for (int j = 0; j < propertyNodes.Count; j++)
                {
                    XmlNode propertyNode = propertyNodes[j];

                    // Every property node needs a name attribute naming a public property of the
                    // created type, matched case-sensitively.
                    string propertyName = propertyNode.Attributes["name"].Value;

                    string value = null;
                    // The value attribute is optional. When it is absent the indexer yields null,
                    // reading Value throws, and the empty catch leaves value null.
                    try
                    {
                        value = propertyNode.Attributes["value"].Value;
                    }
                    catch (Exception)
                    {
                    }

                    PropertyInfo propertyInfo = element.GetType().GetProperty(propertyName);

                    // A null value is set unconverted whatever the property type, and a property
                    // whose type matches no branch below is left unset.
                    if (value == null || propertyInfo.PropertyType == typeof(string))
                    {
                        element.SetPropertyValue(propertyName, value);
                    }
                    else if (propertyInfo.PropertyType == typeof(double))
                    {
                        // Doubles, dates and time spans use the invariant culture, so 1.5 or
                        // 01:30:00 parse the same on any machine. int.Parse uses the current
                        // culture.
                        element.SetPropertyValue(propertyName, double.Parse(value, CultureInfo.InvariantCulture));
                    }
                    else if (propertyInfo.PropertyType == typeof(int))
                    {
                        element.SetPropertyValue(propertyName, int.Parse(value));
                    }
                    else if (propertyInfo.PropertyType == typeof(bool))
                    {
                        element.SetPropertyValue(propertyName, bool.Parse(value));
                    }
                    else if (propertyInfo.PropertyType.IsEnum)
                    {
                        // Enums are read as their numeric value, such as 2 rather than a member
                        // name, and passed on as an int.
                        element.SetPropertyValue(propertyName, int.Parse(value));
                    }
                    else if (propertyInfo.PropertyType == typeof(DateTime))
                    {
                        element.SetPropertyValue(propertyName, DateTime.Parse(value, CultureInfo.InvariantCulture));
                    }
                    else if (propertyInfo.PropertyType == typeof(TimeSpan))
                    {
                        element.SetPropertyValue(propertyName, TimeSpan.Parse(value, CultureInfo.InvariantCulture));
                    }
                }

            }

        }
    }
}
