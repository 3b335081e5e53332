/*
 * Converts a chart's settings to and from XML by choosing a serializable model class that matches
 * the chart's kind. When saving, a model is built from the live chart and written with
 * XmlSerializer. When loading, the XML is parsed back into that same model type and its Load
 * method pushes the values onto the chart. The save and load branches test chart interfaces in the
 * same order, so a chart is read back with the model type it was written with.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace C1.Chart.Serialization
{
    /// <summary>
    /// Contains methods to convert a chart's settings to and from xml.
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Serializes the settings of the specified chart to an xml string. 
        /// </summary>
        /// <param name="chart">The source chart.</param>
        /// <returns>An xml string containing chart's settings.</returns>
        public static string SerializeToXml(this IChartBase chart, bool serializeData = true)
        {
            // Charts that supply their own model take priority when saving and when loading.
            if (chart is IChartSerializer charSer)
            {
                // The chart chooses its own model, and serializeData controls whether a DataSource
                // snapshot is included.
                var model = charSer.GetModel(serializeData);
                return SerializeToXml(model);
            }
            // Radar is tested before IChart, so a chart matching both gets the radar-specific
            // fields as well.
            if (chart is IRadarChart radarChart)
            {
                var model = new RadarModel(radarChart, serializeData);
                return SerializeToXml(model);
            }
            else if (chart is IChart c)
            {
                var model = new ChartModel(c, serializeData);
                return SerializeToXml(model);
            }
            else if (chart is ISunburst sunburst)
            {
                var model = new SunburstModel(sunburst, serializeData);
                return SerializeToXml(model);
            }
            else if (chart is IPieChart pie)
            {
                var model = new PieModel(pie, serializeData);
                return SerializeToXml(model);
            }
            else if (chart is ITreeMap treeMap)
            {
                var model = new TreeMapModel(treeMap, serializeData);
                return SerializeToXml(model);
            }
            else
            {
                // Chart kinds with no matching branch cannot be saved.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Sets the settings of the specified chart from the xml string. 
        /// </summary>
        /// <param name="chart">The destination chart.</param>
        /// <param name="xml">An xml string containing chart's settings.</param>
        public static void DeserializeFromXml(this IChartBase chart, string xml)
        {
            if (chart is IChartSerializer charSer)
            {
                // Parsing uses the type the chart reports rather than a fixed one. That type must
                // match what GetModel produced, or the XML will not map.
                var serializer = new XmlSerializer(charSer.GetModelType());
                var reader = new StringReader(xml);
                var model = serializer.Deserialize(reader) as ChartBaseModel;
                // The model is handed the chart so it can push its own values.
                model.Load(chart);
                return;
            }
            else if (chart is IRadarChart radarChart)
            {
                var model = DeserializeFromXml<RadarModel>(xml);
                RadarModel.Load(radarChart, model);
                return;
            }
            else if (chart is IChart c)
            {
                // Overload resolution picks the private IChart overload here instead of this
                // IChartBase extension, so the call does not recurse.
                DeserializeFromXml(c, xml);
                return;
            }
            else if (chart is ISunburst sunburst)
            {
                var model = DeserializeFromXml<SunburstModel>(xml);
                SunburstModel.Load(sunburst, model);
                return;
            }
            else if (chart is IPieChart pie)
            {
                DeserializeFromXml(pie, xml);
                return;
            }
            else if (chart is ITreeMap treeMap)
            {
                var model = DeserializeFromXml<TreeMapModel>(xml);
                TreeMapModel.Load(treeMap, model);
                return;
            }
        }

        static string SerializeToXml(object obj)
        {
            string str = null;
            using (var writer = new StringWriter())
            {
                // The runtime type is used so that derived models such as RadarModel write their
                // extra properties.
                var serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(writer, obj);
                str = writer.ToString();
            }
            return str;
        }

        static T DeserializeFromXml<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            var reader = new StringReader(xml);
            return (T)serializer.Deserialize(reader);
        }

        static void DeserializeFromXml(IChart chart, string xml)
        {
            var model = DeserializeFromXml<ChartModel>(xml);
            ChartModel.Load(chart, model);
        }

        static void DeserializeFromXml(IPieChart chart, string xml)
        {
            var model = DeserializeFromXml<PieModel>(xml);
            PieModel.Load(chart, model);
        }
    }
}
