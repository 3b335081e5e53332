namespace C1.Chart.Standard {
    /// <summary>
    /// Represents a data label and its visual style of 
    /// <see cref="C1.Chart.Standard.PieChart{T}"/> and <see cref="C1.Chart.Standard.FunnelChart{T}"/>.
    /// </summary>
    public class PieDataLabel : DataLabelBase, IPieDataLabel {
        /// <summary>
        /// Internal constructor, so only chart code creates pie labels, which get their style
        /// defaults from that chart.
        /// </summary>
        internal PieDataLabel(FlexChartBase flexChart) : base(flexChart) { }

        /// <summary>
        /// Gets or sets the position of the data label in the <see cref="C1.Chart.Standard.PieChart{T}"/> 
        /// and <see cref="C1.Chart.Standard.FunnelChart{T}"/>.
        /// </summary>
        public PieLabelPosition Position { get; set; }

        /// <summary>
        /// Gets or sets how to display overlapping data labels if PieDataLabel.Position is set to 
        /// <see cref="LabelPosition.Outside"/> on the <see cref="C1.Chart.Standard.PieChart{T}"/> and 
        /// <see cref="C1.Chart.Standard.FunnelChart{T}"/>.
        /// </summary>
        public PieLabelOverlapping Overlapping { get; set; }
    }
}
