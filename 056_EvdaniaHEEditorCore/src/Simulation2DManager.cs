/*
 * Starts a coupled 2D surface simulation for a parameter set. StartSimulation works out a start
 * delay, writes the control file Steuer0.xml next to the model database, and then launches the run
 * through Simulation2DStarter. m_delay and m_parameters are set by StartSimulation and read by
 * WriteControlFile, so the control file can only be written after both are set. The working
 * directory is fixed by the constructor, so a later call with other parameters still writes into
 * the first database's directory.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Evdania.HE_Editor.Core
{
    class Simulation2DManager
    {
        Extran2DParametersatzDO m_parameters;

        double m_delay;

        string WorkDirectory;

        public Simulation2DManager(Extran2DParametersatzDO parameters)
        {
            this.m_parameters = parameters;

            // Both the control file and the starter use this directory.
            WorkDirectory = System.IO.Path.GetDirectoryName(parameters.EvdaniaSystem.ModelDatabaseName);
        }

        public void StartSimulation(Extran2DParametersatzDO parameters)
        {
            m_parameters = parameters;



            double delay = 0;

            if (parameters.Starte2DSpaeter)
            {
                // The 2D run may begin later than the referenced Extran run, and the gap in
                // minutes goes into the control file; e.g. starts at 10:30 and 10:00 give 30.
                delay = (parameters.SimulationAnfang - parameters.ExtranParametersatzRef.SimulationAnfang).TotalMinutes;
            }

            m_delay = delay;

            string path = Path.Combine(WorkDirectory, "Steuer0.xml");

            // Only the file name is written, since the control file lies in the same directory as
            // the database.
            string sewerModelDatabasePath = Path.GetFileName(m_parameters.EvdaniaSystem.ModelDatabaseName);

            WriteControlFile(path, sewerModelDatabasePath);

            // Any failure to start ends in InvalidOperationException; the underlying exception is
            // caught in StartSimulationProcess and not passed on.
            if (!StartSimulationProcess())
            {
                throw new InvalidOperationException("The simulation program could not be started.");
            }
        }

        bool StartSimulationProcess()
        {
            try
            {
                var starter = new Simulation2DStarter(WorkDirectory, m_parameters.ResultDirectory);

                starter.Start();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        void WriteControlFile(string filePath, string sewerModelDatabasePath)
        {
            XmlDocument document = new XmlDocument();

            var rootNode = document.CreateElement("RISURSIM");
            document.AppendChild(rootNode);

            var modules = document.CreateElement("modules");
            rootNode.AppendChild(modules);

            var sewerProg = document.CreateElement("SewerProg");
            modules.AppendChild(sewerProg);

            XmlTools.CreateChildNodeWithValue(document, sewerProg, "filename", "Extran.Communication.dll");
            XmlTools.CreateChildNodeWithValue(document, sewerProg, "ModelDatabase", sewerModelDatabasePath);
            XmlTools.CreateChildNodeWithValue(document, sewerProg, "Extran2DParameterSet", m_parameters.Name);
            XmlTools.CreateChildNodeWithValue(document, sewerProg, "ExtranParameterSet", m_parameters.ExtranParametersatz);
            XmlTools.CreateChildNodeWithValue(document, sewerProg, "Modelname2D", m_parameters.ModelName);
            XmlTools.CreateChildNodeWithValue(document, sewerProg, "Resultname2D", m_parameters.ResultName);

            var riso2dWaterhalvingmodule = document.CreateElement("RisoSurfModule");
            modules.AppendChild(riso2dWaterhalvingmodule);

            XmlTools.CreateChildNodeWithValue(document, riso2dWaterhalvingmodule, "modelname", m_parameters.ModelName);
            XmlTools.CreateChildNodeWithValue(document, riso2dWaterhalvingmodule, "filename", "risosurfmodule");
            // Mindestwasserstand is scaled by 0.001 and rounded to four places (e.g. 5 gives
            // 0.005), then written with invariant culture so the decimal mark is always a dot.
            var formattedMaxWasserstand = Math.Round(m_parameters.Mindestwasserstand * 0.001, 4);
            XmlTools.CreateChildNodeWithValue(document, riso2dWaterhalvingmodule, "hdry", formattedMaxWasserstand.ToString(CultureInfo.InvariantCulture));
            // A delay of zero or less, including every run where Starte2DSpaeter is off, leaves
            // the delay element out.
            if (m_delay > 0)
            {
                XmlTools.CreateChildNodeWithValue(document, riso2dWaterhalvingmodule, "delay", m_delay, 0);
            }
            if (!string.IsNullOrEmpty(m_parameters.RainSeriesFileName))
            {
                XmlTools.CreateChildNodeWithValue(document, riso2dWaterhalvingmodule, "cell_rain_series_file", m_parameters.RainSeriesFileName);
            }

            XmlTools.CreateChildNodeWithValue(document, riso2dWaterhalvingmodule, "output_velocity", m_parameters.AusgabeGeschw ? 1 : 0);
            XmlTools.CreateChildNodeWithValue(document, riso2dWaterhalvingmodule, "output_velocity_timesteps", m_parameters.ZeitschrittausgabeGeschw ? 1 : 0);
            XmlTools.CreateChildNodeWithValue(document, riso2dWaterhalvingmodule, "output_waterlevel_timesteps", m_parameters.Zeitschrittausgabe ? 1 : 0);

            var engine = document.CreateElement("ENGINE");
            rootNode.AppendChild(engine);

            XmlTools.CreateChildNodeWithValue(document, engine, "jobname", m_parameters.ResultName);
            // Start and end come from the referenced Extran set, not from the 2D set; a later 2D
            // start is expressed only through the delay.
            XmlTools.CreateChildNodeWithValue(document, engine, "STARTTIME", FormatDate(m_parameters.ExtranParametersatzRef.SimulationAnfang));
            XmlTools.CreateChildNodeWithValue(document, engine, "ENDTIME", FormatDate(m_parameters.ExtranParametersatzRef.SimulationEnde));

            // The output step is written in seconds and tagged with unit 's'.
            double printIntervalInSeconds = m_parameters.Ausgabezeitschritt.TotalSeconds;
            var printInterval = XmlTools.CreateChildNodeWithValue(document, engine, "PrintInterval", printIntervalInSeconds, 1);
            XmlTools.AddAttributeToNode(printInterval, "unit", "s");
            XmlTools.CreateChildNodeWithValue(document, engine, "MinimumExchangeTimestep", m_parameters.TimeStepMin, 4);
            XmlTools.CreateChildNodeWithValue(document, engine, "MaximumExchangeTimestep", m_parameters.TimeStepMax, 4);

            SaveToFileWithEnconcoding(document, rootNode, filePath);
        }

        private void SaveToFileWithEnconcoding(XmlDocument document, XmlNode rootNode, string filePath)
        {
            // The declaration names the encoding through WebName, and the writer uses the same
            // encoding, so the declared and actual encodings match.
            var coding = Encoding.GetEncoding(28591);
            var xmldecl = document.CreateXmlDeclaration("1.0", coding.WebName, null);
            document.InsertBefore(xmldecl, rootNode);

            var xmlWriterSettings = new XmlWriterSettings
            {
                Indent = true,
                Encoding = coding
            };

            XmlWriter xmlWriter = XmlWriter.Create(filePath, xmlWriterSettings);
            document.Save(xmlWriter);
            xmlWriter.Close();
        }

        private static string FormatDate(DateTime date)
        {
            string hundredths;
            // Milliseconds are cut to hundredths and padded to two digits: 457 ms gives '45', and
            // 50 ms gives '05'.
            int ms = date.Millisecond / 10;
            if (ms > 9)
                hundredths = System.Convert.ToString(ms);
            else
            {
                hundredths = "0" + System.Convert.ToString(ms);
            }

            // The date part is fixed as day.month.year. The time part is fixed as 24-hour
            // hours:minutes:seconds, so it is the same on every machine.
            string result = date.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) + " " + date.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + "." + hundredths;
            return result;
        }
    }
}
