namespace C1.FenleVel
{
    /// <summary>
    /// This class contains information about the portions of document that found the effect of repeatGridLinesHorz and RepeatGridLinesVert
    /// to simulate each row (if TableResolvedInfo.RepeatGridLinesHorz is false) or column (if TableResolvedInfo.RepeatGridLinesVert is false)
    /// of each such table fragment as having a top and bottom (or, correspondingly, left and right) borders that are sharply different from
    /// the ones the table has, possibly having no borders at all.
    /// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class TitleResolvedInfo
	{
        /// <summary>
        /// The parent table layout vector group. If null, the title is anyway a part of the table and so, should be split together with it.
        /// </summary>
        public TableVectorGroup Group;
        /// <summary>
        /// When Group is not null, this list contains either a single Ordinal object (if the title doesn't cross any holding line)
        /// or the Ordinal objects at the beginning and end of the title.
        /// </summary>
        public System.Collections.ArrayList Objects;
        /// <summary>
        /// When Group is not null and Objects contains two Ordinal objects, contains the ordinal of the corresponding row/column
        /// header elements with repeated grid lines.
        /// </summary>
        public int[] Ordinals;
        /// <summary>
        /// When Group is not null and Objects contains two Ordinal objects, contains the sizes of the holding lines
        /// corresponding with the Ordinals values.
        /// </summary>
        public double[] Sizes;
        /// <summary>
        /// When Group is not null and Objects contains two Ordinal objects, indicates whether the border lines are painted outside the corresponding
        /// vectors.
        /// </summary>
        public bool IsAtEdge;
        /// <summary>
        /// When Group is not null, contains the total size of holding line overlaps with the title object.
        /// </summary>
        public double Size;
    }

}
