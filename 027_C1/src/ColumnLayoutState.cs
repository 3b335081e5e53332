using C1.Win.TrueDBGrid;

// saved layout settings of a single column
internal class ColumnLayoutState
{
	#region [Private data]
	internal bool Locked;
	internal bool AllowSizing;
	/// <summary>
	/// -1 marks an index or width as not stored; the Has properties test for exactly that value.
	/// </summary>
	internal int AlignmentIndex = -1;
	internal int WidthValue = -1;
	internal int VisibilityIndex = -1;
	internal string Caption = string.Empty;
	internal string Format = string.Empty;
	internal string DataField = string.Empty;
	internal bool WrapText;
	internal AlignHorzEnum Alignment;
	internal int SortIndex = -1;
	internal bool AllowFiltering;
	internal bool Frozen;
	#endregion
	//--------------------------------------------------------------------//
	#region [Public methods]
	public void Reset()
		// set the members of the class back to their default values
	{
		this.Locked = false;
		this.AllowSizing = false;
		this.AlignmentIndex = -1;
		this.WidthValue = -1;
		this.VisibilityIndex = -1;
		this.Caption = string.Empty;
		this.Format = string.Empty;
		this.DataField = string.Empty;
		this.WrapText = false;
		this.Alignment = AlignHorzEnum.General;
		this.SortIndex = -1;
		this.AllowFiltering = true;
	}
	#endregion
	//--------------------------------------------------------------------//
	#region [Public properties]
	public bool HasVisibilitySet
		// returns true if a visibility value was stored
	{
		get { return (this.VisibilityIndex != -1); }
	}

	// simplified access to the column visibility
	public bool Visible
	{
		// Only index 1 means visible; 0, other values and the unset -1 all read as hidden.
		get { return (this.VisibilityIndex == 1); }
	}

	public bool HasAlignmentIndex
		// returns true if an alignment value was stored
	{
		get { return (this.AlignmentIndex != -1); }
	}

	// stored alignment index mapped to the horizontal alignment
	public AlignHorzEnum HorizontalAlignment
	{
		get {
			AlignHorzEnum Align = AlignHorzEnum.Near;
			// Indexes outside 0 to 4, including the unset -1, fall back to Near; index 2 gives
			// Center.
			switch(this.AlignmentIndex)
			{
				case 0 : Align = AlignHorzEnum.General;
					break;
				case 1 : Align = AlignHorzEnum.Near;
					break;
				case 2 : Align = AlignHorzEnum.Center;
					break;
				case 3 : Align = AlignHorzEnum.Far;
					break;
				case 4 : Align = AlignHorzEnum.Justify;
					break;
			}
			return Align;
		}
	}

	public bool IsActive
	{
		get { return this.Locked; }
	}

	public bool HasWidth
		// returns true if a width value was stored
	{
		get { return (this.WidthValue != -1); }
	}

	public int Width
	{
		// Returns -1 when no width was stored, so check HasWidth first.
		get { return this.WidthValue; }
	}
	#endregion
}
