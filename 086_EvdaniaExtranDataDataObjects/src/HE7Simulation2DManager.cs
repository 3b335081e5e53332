/*
 * Writes an XML control file named Steuer0.xml into the folder of the model database, then starts
 * an external 2D simulation program on that folder. StartSimulation stores the parameters, times
 * and delay in fields first, because WriteControlFile reads those fields rather than taking them
 * as arguments. XmlTools builds child elements and attributes, and reads single XPath values back
 * as nullable results. ConversionTools formats numbers with a fixed "en" culture so the decimal
 * separator is a period on every machine. Simulation2DStarter supplies the program name and
 * command line to ProcessStarter.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using Fog.Project.HE7Flooding2D;

namespace Evdania.Extran.Data.DataObjects
{
    class Simulation2DManager
    {
        private Extran2DParametersatzDO m_parameters;
        private double m_delay;
        private DateTime m_simStart;
        private DateTime m_simEnd;
        private TimeSpan m_printInterval;
        private string WorkDirectory;

        /// <summary>
        /// WorkDirectory is taken from the database path of the parameters passed here, and
        /// StartSimulation does not recompute it, so the control file and process always use this
        /// folder.
        /// </summary>
        public Simulation2DManager(Extran2DParametersatzDO parameters)
        {
            m_parameters = parameters;
            WorkDirectory = Path.GetDirectoryName(parameters.EvdaniaSystem.ModelDatabaseName);
        }

        /// <summary>
        /// The fields must be assigned before WriteControlFile runs, since it reads m_delay,
        /// m_simStart, m_simEnd and m_printInterval from them. Only the bare database file name
        /// goes into the control file, so the simulation program resolves it relative to
        /// WorkDirectory.
        /// </summary>
        public void StartSimulation(Extran2DParametersatzDO parameters, DateTime simulationStart, DateTime simulationEnd, double delay, TimeSpan printInterval)
        {
            string fullResultDirectoryName = Path.Combine(WorkDirectory, parameters.ResultDirectory);
            m_parameters = parameters;
            m_delay = delay;
            m_simStart = simulationStart;
            m_simEnd = simulationEnd;
            m_printInterval = printInterval;

            string controlFilePath = Path.Combine(WorkDirectory, "Steuer0.xml");
            string databaseName = Path.GetFileName(m_parameters.EvdaniaSystem.ModelDatabaseName);
            string sewerDatabasePath = Path.Combine(WorkDirectory, databaseName);

            WriteControlFile(controlFilePath, databaseName);

            // A failed start is reported to the caller as an exception.
            if (!StartSimulationProcess())
            {
                throw new InvalidOperationException("The simulation program could not be started.");
            }

        }

        /// <summary>
        /// Any exception from constructing or starting the process is turned into false, and its
        /// details are discarded; StartSimulation then throws its own exception.
        /// </summary>
        private bool StartSimulationProcess()
        {
            try
            {
                Simulation2DStarter starter = new Simulation2DStarter(WorkDirectory, m_parameters.ResultDirectory);

                starter.Start();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a RISURSIM root holding a modules section (SewerProg and RisoSurfModule) and an
        /// ENGINE section with times and time steps. The second argument receives only a file name
        /// from StartSimulation, not a full path.
        /// </summary>
        private void WriteControlFile(string filePath, string sewerModelDatabasePath)
        {
            XmlDocument doc = new XmlDocument();

            XmlNode risoSurfRoot = doc.CreateElement("RISURSIM");
            doc.AppendChild(risoSurfRoot);

            XmlNode moduleSection = doc.CreateElement("modules");
            risoSurfRoot.AppendChild(moduleSection);

            XmlNode sewerModuleSection = doc.CreateElement("SewerProg");
            moduleSection.AppendChild(sewerModuleSection);
            // The string overload of CreateChildNodeWithValue returns null and adds nothing when
            // the value is null, so a null string leaves that element out of the file.
            XmlTools.CreateChildNodeWithValue(doc, sewerModuleSection, "filename", "Extran.Communication.dll");
            XmlTools.CreateChildNodeWithValue(doc, sewerModuleSection, "ModelDatabase", sewerModelDatabasePath);
            XmlTools.CreateChildNodeWithValue(doc, sewerModuleSection, "ExtranParameterSet", m_parameters.ExtranParametersatz);
            XmlTools.CreateChildNodeWithValue(doc, sewerModuleSection, "Modelname2D", m_parameters.ModelName);

            XmlNode surfaceModuleSection = doc.CreateElement("RisoSurfModule");
            moduleSection.AppendChild(surfaceModuleSection);
            XmlTools.CreateChildNodeWithValue(doc, surfaceModuleSection, "modelname", m_parameters.ModelName);
            XmlTools.CreateChildNodeWithValue(doc, surfaceModuleSection, "filename", "risosurfmodule");
            // A zero or negative delay writes no delay element; a positive one is rounded to a
            // whole number, for example 2.6 becomes "3".
            if (m_delay > 0)
            {
                XmlTools.CreateChildNodeWithValue(doc, surfaceModuleSection, "delay", m_delay, 0);
            }

            XmlNode modelControlNode = doc.CreateElement("ENGINE");
            risoSurfRoot.AppendChild(modelControlNode);

            XmlTools.CreateChildNodeWithValue(doc, modelControlNode, "jobname", m_parameters.ResultName);

            XmlTools.CreateChildNodeWithValue(doc, modelControlNode, "STARTTIME", FormatDate(m_simStart));
            XmlTools.CreateChildNodeWithValue(doc, modelControlNode, "ENDTIME", FormatDate(m_simEnd));
            // The nullable-double overload always returns a node, even for null, so the unit
            // attribute can be added without a check. Example: an interval of 90 seconds is
            // written as "90.0".
            XmlNode printIntervalNode = XmlTools.CreateChildNodeWithValue(doc, modelControlNode, "PrintInterval", m_printInterval.TotalSeconds, 1);
            XmlTools.AddAttributeToNode(printIntervalNode, "unit", "s");

            // Four decimals are written, so a step of 0.5 becomes "0.5000".
            XmlTools.CreateChildNodeWithValue(doc, modelControlNode, "MinimumExchangeTimestep", m_parameters.TimeStepMin, 4);
            XmlTools.CreateChildNodeWithValue(doc, modelControlNode, "MaximumExchangeTimestep", m_parameters.TimeStepMax, 4);


            // Save file with encoding set to UTF8
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.WebName, null);
            // The root is the only child at this point, so inserting before it puts the
            // declaration at the top of the document.
            doc.InsertBefore(dec, risoSurfRoot);

            doc.Save(filePath);

        }

        /// <summary>
        /// Produces "dd.MM.yyyy" plus 24-hour "HH:mm:ss", plus hundredths of a second. Example:
        /// 123 ms gives "12", 45 ms gives "04", 5 ms gives "00".
        /// </summary>
        private static string FormatDate(DateTime date)
        {
            string millisec;
            // Integer division drops the last millisecond digit, leaving 0 to 99, so padding to
            // two digits covers every case.
            int ms = date.Millisecond / 10;
            if (ms > 9)
            {
                millisec = Convert.ToString(ms);
            }
            else
            {
                millisec = "0" + Convert.ToString(ms);
            }
            // The time part is fixed as 24-hour hours:minutes:seconds, so it is the same on every
            // machine.
            string result = date.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture) + " " + date.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "." + millisec;
            return result;
        }

    }

    /// <summary>
    /// The writers skip or empty a null value, and the readers return null both when the XPath
    /// finds no node and when the value does not convert.
    /// </summary>
    static class XmlTools
    {
        public static void AddAttributeToNode(XmlNode node, string name, string value)
        {
            // Uses the node's OwnerDocument, so the node must belong to a document; an XmlDocument
            // itself has no owner document.
            XmlAttribute attr = node.OwnerDocument.CreateAttribute(name);
            attr.Value = value;
            node.Attributes.Append(attr);
        }

        public static void AddAttributeToNode(XmlNode node, string name, int value)
        {
            AddAttributeToNode(node, name, Convert.ToString(value));
        }

        public static void AddDoubleChildNodeToNode(XmlDocument doc, XmlNode node, string childNodeName, double? value)
        {
            AddDoubleChildNodeToNode(doc, node, childNodeName, value, 3);
        }

        /// <summary>
        /// A null value adds no element at all, unlike the nullable-double
        /// CreateChildNodeWithValue, which writes an empty one.
        /// </summary>
        public static void AddDoubleChildNodeToNode(XmlDocument doc, XmlNode node, string childNodeName, double? value, uint length)
        {
            if (value == null) return;

            XmlNode child = doc.CreateElement(childNodeName);
            child.InnerText = ConversionTools.FormatDouble((double)value, length);

            node.AppendChild(child);
        }

        public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName, string value)
        {
            if (value == null) return null;
            XmlNode childNode = doc.CreateElement(childNodeName);
            childNode.InnerText = value;
            parent.AppendChild(childNode);
            return childNode;
        }

        public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName, int value)
        {
            return CreateChildNodeWithValue(doc, parent, childNodeName, Convert.ToString(value));
        }

        /// <summary>
        /// Null produces an empty element rather than no element, so the tag is still present in
        /// the file.
        /// </summary>
        public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName, double? value, uint length)
        {
            return (value == null) ? CreateChildNodeWithValue(doc, parent, childNodeName, "") :
                CreateChildNodeWithValue(doc, parent, childNodeName, ConversionTools.FormatDouble((double)value, length));
        }

        /// <summary>
        /// ValueAsInt uses XML Schema conversion, so "12" gives 12 while "12.5" or non-numeric text
        /// gives null, the same result as a missing node.
        /// </summary>
        public static int? GetSingleIntValueFromPath(System.Xml.XPath.XPathNavigator navigator, string path)
        {
            System.Xml.XPath.XPathNavigator node = navigator.SelectSingleNode(path);
            if (node == null) return null;

            int value;
            try
            {
                value = node.ValueAsInt;
                return value;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// XML Schema number rules apply regardless of machine culture: "1.5" reads as 1.5, while
        /// "1,5" gives null.
        /// </summary>
        public static double? GetSingleDoubleValueFromPath(System.Xml.XPath.XPathNavigator navigator, string path)
        {
            System.Xml.XPath.XPathNavigator node = navigator.SelectSingleNode(path);
            if (node == null) return null;

            double value;
            try
            {
                value = node.ValueAsDouble;
                return value;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string GetSingleStringFromPath(System.Xml.XPath.XPathNavigator navigator, string path)
        {
            System.Xml.XPath.XPathNavigator node = navigator.SelectSingleNode(path);
            if (node == null) return null;

            try
            {
                return node.Value;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// ValueAsDateTime expects the XML Schema dateTime form, not the "dd.MM.yyyy HH:mm:ss.ff"
        /// text that FormatDate writes, which would give null here.
        /// </summary>
        public static DateTime? GetSingleDateTimeFromPath(System.Xml.XPath.XPathNavigator navigator, string path)
        {
            System.Xml.XPath.XPathNavigator node = navigator.SelectSingleNode(path);
            if (node == null) return null;

            try
            {
                return node.ValueAsDateTime;
            }
            catch (Exception)
            {
                return null;
            }
        }

    }


    static class ConversionTools
    {
        /// <summary>
        /// Null or empty text gives null without attempting conversion. Convert.ChangeType uses the
        /// current culture, so how "1.5" converts to a double depends on the machine; any failed
        /// conversion also gives null.
        /// </summary>
        public static T? ConvertStringToNullable<T>(string valueAsString) where T : struct
        {
            if (String.IsNullOrEmpty(valueAsString)) return null;

            T result;
            try
            {
                result = (T)Convert.ChangeType(valueAsString, typeof(T));
            }
            catch (Exception)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Builds a custom format of "0", then a period and n zeros when n is positive: n = 2 gives
        /// "0.00", so 3.14159 becomes "3.14", and n = 0 gives "0", which rounds to a whole number.
        /// </summary>
        public static string FormatDouble(double d, uint n)
        {
            string format = "0";
            if (n > 0)
            {
                format += ".";
            }
            for (int i = 0; i < n; i++)
            {
                format += "0";
            }
            return d.ToString(format, System.Globalization.CultureInfo.CreateSpecificCulture("en"));
        }

    }

    /// <summary>
    /// Provides the program name, command-line arguments and process type that ProcessStarter uses;
    /// the result directory name is only stored for ResultDirectoryName and is not passed to the
    /// program.
    /// </summary>
    class Simulation2DStarter : ProcessStarter
    {

        private const string m_exeName = "Simulation2D.exe";
        private readonly string m_arguments;
        private readonly string m_resultDirectoryName;

        public Simulation2DStarter(string workDirectoryPath, string resultDirectoryName)
        {
            // The work directory is wrapped in quotes so a path containing spaces stays a single
            // argument, followed by the -pipe switch.
            m_arguments = "\"" + workDirectoryPath + "\" -pipe";
            m_resultDirectoryName = resultDirectoryName;
        }

        public string ResultDirectoryName
        {
            get { return m_resultDirectoryName; }
        }

        public override EProcessType ProcessType => EProcessType.Simulation;

        /// <summary>
        /// Exposes the protected ExeName to callers outside the class hierarchy.
        /// </summary>
        public string MyExeNamePublic
        {
            get { return ExeName; }
        }


        protected override string ExeName
        {
            get { return m_exeName; }
        }

        public override string Name
        {
            get { return m_exeName; }
        }

        protected override string Arguments
        {
            get { return m_arguments; }
        }
    }
}
