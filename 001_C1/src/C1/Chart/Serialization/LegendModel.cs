using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace C1.Chart.Serialization
{
    [Serializable]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class LegendModel
    {
        public LegendModel()
        { }
        /// <summary>
        /// legend must implement IStyleProvider, or the cast throws InvalidCastException.
        /// </summary>
        public LegendModel(ILegend legend, IChartBase chart)
        {
            Position = legend.Position;
            Orientation = legend.Orientation;
            Title = legend.Title;
            Reversed = legend.Reversed;

            var converter = chart as IFontConverter;
            Style = ((IStyleProvider)legend).GetStyle("_").StyleToString(chart, converter);
            TitleStyle = ((IStyleProvider)legend).GetStyle("_Title").StyleToString(chart, converter);
        }

        /// <summary>
        /// Gets or sets a value that indicates the position of the legend.
        /// </summary>
        [DataMember]
        public Position Position { get; set; } = Position.Right;
        /// <summary>
        /// Right is both the initializer value and the value left out of the XML, so an omitted
        /// Position reads back as Right.
        /// </summary>
        public bool ShouldSerializePosition()
        {
            return Position != Position.Right;
        }

        /// <summary>
        /// Gets or sets a value that indicates the orientation of the legend.
        /// </summary>
        [DataMember]
        public Orientation Orientation { get; set; }
        public bool ShouldSerializeOrientation()
        {
            return Orientation != Orientation.Vertical;
        }

        /// <summary>
        /// Gets or sets the title of legend.
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a string which specified the style of the text.
        /// </summary>
        [DataMember]
        public string Style { get; set; }

        /// <summary>
        /// Style string for the legend title, encoded the same way as Style.
        /// </summary>
        [DataMember]
        public string TitleStyle { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether the order of the items in the legend is reversed. 
        /// </summary>
        [DataMember]
        public bool Reversed { get; set; }
        /// <summary>
        /// Only true is written, so an omitted Reversed reads back as false.
        /// </summary>
        public bool ShouldSerializeReversed()
        {
            return Reversed;
        }

        /// <summary>
        /// Unlike the data label loaders, this has no fallback for a null model, so callers must
        /// pass one.
        /// </summary>
        public static void Load(IChartBase chart, LegendModel legendModel)
        {
            var legend = chart.Legend;
            legend.Position = legendModel.Position;
            legend.SetProperty("Orientation", legendModel.Orientation);
            legend.SetProperty("Title", legendModel.Title);
            legend.SetProperty("Reversed", legendModel.Reversed);
            var converter = chart as IFontConverter;
            legend.SetStyle(legendModel.Style.StyleFromString(converter), "_");
            legend.SetStyle(legendModel.TitleStyle.StyleFromString(converter), "_Title");
        }
    }
}
