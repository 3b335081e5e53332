using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace C1.Chart.Serialization
{
    #region DataLabelModel
    [Serializable]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class DataLabelBaseModel
    {
        /// <summary>
        /// Gets or sets a boolean value determines whether show the text content within a border.
        /// </summary>
        [DataMember]
        public bool Border { get; set; }
        /// <summary>
        /// Only true is written, so an omitted Border reads back as false.
        /// </summary>
        public bool ShouldSerializeBorder()
        {
            return Border;
        }

        /// <summary>
        /// Gets or sets a string representing the text pattern for the data label.
        /// </summary>
        [DataMember]
        public string Content { get; set; }
        /// <summary>
        /// Null or empty content is omitted and reads back as null.
        /// </summary>
        public bool ShouldSerializeContent()
        {
            return !string.IsNullOrEmpty(Content);
        }

        /// <summary>
        /// Gets or sets a boolean value determines whether show connecting line for the data label.
        /// </summary>
        [DataMember]
        public bool ConnectingLine { get; set; }
        public bool ShouldSerializeConnectingLine()
        {
            return ConnectingLine;
        }

        /// <summary>
        /// Gets or sets a value determines the offset in pixels of the label position from its calculated position.
        /// </summary>
        [DataMember]
        public int Offset { get; set; }
        /// <summary>
        /// An offset of zero is omitted from the XML.
        /// </summary>
        public bool ShouldSerializeOffset()
        {
            return Offset != 0;
        }

        /// <summary>
        /// Gets or sets a string representing the style of the text.
        /// </summary>
        [DataMember]
        public string Style { get; set; }

        /// <summary>
        /// Gets or sets a string representing the style of the border.
        /// </summary>
        [DataMember]
        public string BorderStyle { get; set; }
    }

    [Serializable]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class DataLabelModel : DataLabelBaseModel
    {
        public DataLabelModel()
        { }
        /// <summary>
        /// Style is read under the "_" key using the chart as font converter, and the border style
        /// under "_Border" with no converter. Load writes back to the same keys. dataLabel must
        /// implement IStyleProvider, or the cast throws InvalidCastException.
        /// </summary>
        public DataLabelModel(IDataLabel dataLabel, IChartBase chart)
        {
            Border = dataLabel.Border;
            ConnectingLine = dataLabel.ConnectingLine;
            Content = dataLabel.Content;
            Offset = dataLabel.Offset;
            Position = dataLabel.Position;
            Angle = dataLabel.Angle;

            Style = ((IStyleProvider)dataLabel).GetStyle("_").StyleToString(chart, chart as IFontConverter);
            BorderStyle = ((IStyleProvider)dataLabel).GetStyle("_Border").StyleToString(chart, null);
        }

        /// <summary>
        /// Gets or sets a value determines the position of data label comparing to the current data point. 
        /// </summary>
        [DataMember]
        public LabelPosition Position { get; set; }
        /// <summary>
        /// Auto is omitted from the XML.
        /// </summary>
        public bool ShouldSerializePosition()
        {
            return Position != LabelPosition.Auto;
        }

        /// <summary>
        /// Gets or sets a value indicates the degree that the label rotates.
        /// </summary>
        [DataMember]
        public int Angle { get; set; }
        /// <summary>
        /// An angle of zero is omitted from the XML.
        /// </summary>
        public bool ShouldSerializeAngle()
        {
            return Angle != 0;
        }

        /// <summary>
        /// A null model falls back to a fresh DataLabelModel, so a missing element resets the label
        /// instead of keeping its previous settings.
        /// </summary>
        public static void Load(IChartBase chart, IDataLabel dataLabel, DataLabelModel dataLabelModel)
        {
            if (dataLabelModel == null)
            {
                dataLabelModel = new DataLabelModel();
            }
            dataLabel.Border = dataLabelModel.Border;
            dataLabel.ConnectingLine = dataLabelModel.ConnectingLine;
            dataLabel.Content = dataLabelModel.Content;
            dataLabel.Offset = dataLabelModel.Offset;
            dataLabel.Position = dataLabelModel.Position;
            dataLabel.Angle = dataLabelModel.Angle;
            dataLabel.SetStyle(dataLabelModel.Style.StyleFromString(chart as IFontConverter), "_");
            dataLabel.SetStyle(dataLabelModel.BorderStyle.StyleFromString(null), "_Border");
        }
    }
    #endregion DataLabelModel
}
