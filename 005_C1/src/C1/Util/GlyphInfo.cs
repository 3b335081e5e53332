/*
 * Holds the shaping and positioning state of one glyph. Glyphs link to each other through
 * NextGlyph and PrevGlyph, and to cluster head and tail glyphs. Each glyph records the span of
 * code points it came from, its glyph index and advance, its x and y placement offsets, a set of
 * GlyphFlags and a bidi level. ApplyValueRecord adds a positioning record to the advance and
 * placements. SaveMetrics and RestoreMetrics copy those three values to backup fields and back.
 */
using System;

namespace C1.Util
{
	public class GlyphInfo
	{
		#region ** ctor

    /// <summary>
    /// Initializes new instance of the <see cref="GlyphInfo" /> class.
    /// </summary>
    public GlyphInfo()
		{
		}

		#endregion

    #region ** object model

    internal FontSubSet.FontSubSetData SubSetData
    {
      get { return m_prop; }
      set { m_prop = value; }
    }

    public GlyphInfo NextGlyph
    {
      get { return m_nextGlyph; }
      set { m_nextGlyph = value; }
    }

    public GlyphInfo PrevGlyph
    {
      get { return m_prevGlyph; }
      set { m_prevGlyph = value; }
    }

    public int CodePointIndex
    {
      get { return m_codePointIdx; }
      set { m_codePointIdx = value; }
    }

    /// <summary>
    /// The index of the last code point covered, inclusive: CodePointIndex 5 with
    /// ExtraCodePointCount 2 gives 7, and with a count of 0 it equals CodePointIndex.
    /// </summary>
    public int LastCodePointIndex
    {
      get { return m_codePointIdx + m_extraCodePointCount; }
    }

    public byte ExtraCodePointCount
    {
      get { return m_extraCodePointCount; }
      set { m_extraCodePointCount = value; }
    }

    internal GlyphInfo ClusterHead
    {
      get{ return m_clusterHead; }
      set{ m_clusterHead = value; }
    }

    internal GlyphInfo ClusterTail
    {
      get{ return m_clusterTail; }
      set{ m_clusterTail = value; }
    }

    internal ushort ShapedIndex
    {
      get { return m_lookups; }
      set { m_lookups = value; }
    }

    internal byte Auxiliary
    {
      get { return m_auxiliary; }
      set { m_auxiliary = value; }
    }

    public ushort GlyphIndex
    {
      get { return m_glyphIndex; }
      set { m_glyphIndex = value; }
    }

    public int GlyphAdvance
    {
      get { return m_glyphAdvance; }
      set { m_glyphAdvance = value; }
    }

    internal int PlacementShift
    {
      get { return m_glyphOrigin; }
      set { m_glyphOrigin = value; }
    }

    public int XPlacement
    {
      get { return m_xPlacement; }
      set { m_xPlacement = value; }
    }

    public int YPlacement
    {
      get { return m_yPlacement; }
      set { m_yPlacement = value; }
    }

    public GlyphFlags Flags
    {
      get { return m_flags; }
      set { m_flags = value; }
    }

    /// <summary>
    /// The level is kept in m_flags2, and RightToLeft reads only its lowest bit, so levels 1 and 3
    /// count as right-to-left and levels 0 and 2 do not.
    /// </summary>
    public byte BidiLevel
    {
      get { return m_flags2; }
      set { m_flags2 = value; }
    }

    public bool RightToLeft
    {
      get { return (m_flags2 & 1) != 0; }
    }

    public bool ClusterStart
    {
      get { return (m_flags & GlyphFlags.ClusterStart) != 0; }
    }

    public bool RunStart
    {
      get { return (m_flags & GlyphFlags.RunStart) != 0; }
    }

    public bool GSubRunStart
    {
      get { return (m_flags & GlyphFlags.GSubRunStart) != 0; }
    }

    public bool GPosRunStart
    {
      get { return (m_flags & GlyphFlags.GPosRunStart) != 0; }
    }

    public bool BreakGPosContext
    {
      get { return (m_flags & GlyphFlags.BreakGPosContext) != 0; }
    }

    public bool Vertical
    {
      get { return (m_flags & GlyphFlags.Vertical) != 0; }
    }

    public bool Sideways
    {
      get { return (m_flags & GlyphFlags.Sideways) != 0; }
    }

    public bool NoKerning
    {
      get { return (m_flags & GlyphFlags.NoKerning) != 0; }
    }

    public bool IsInlineObject
    {
      get { return (m_flags & GlyphFlags.IsInlineObject) != 0; }
    }

    public bool IsTab
    {
      get { return (m_flags & GlyphFlags.IsTab) != 0; }
    }

    public bool TabWithAlignment
    {
      get { return (m_flags & GlyphFlags.TabWithAlignment) != 0; }
      // Sets or clears only the TabWithAlignment bit and leaves every other flag as it was.
      internal set
      {
        if (value)
          m_flags |= GlyphFlags.TabWithAlignment;
        else
          m_flags &= ~GlyphFlags.TabWithAlignment;
      }
    }

    public bool BaseClass
    {
      get { return (m_flags & GlyphFlags.BaseClass) != 0; }
    }

    public bool LigatureClass
    {
      get { return (m_flags & GlyphFlags.LigatureClass) != 0; }
    }

    /// <summary>
    /// Unlike the other flag tests, this needs every bit of GlyphFlags.MarkClass to be set, not
    /// just any one of them.
    /// </summary>
    public bool MarkClass
    {
      get { return (m_flags & GlyphFlags.MarkClass) == GlyphFlags.MarkClass; }
    }

    /// <summary>
    /// A null record leaves the glyph unchanged. For vertical glyphs YAdvance goes into the advance
    /// and XPlacement is added. For horizontal glyphs XAdvance goes into the advance, and the
    /// placement depends on bit 0 of the bidi level. For right-to-left glyphs the placement is
    /// mirrored around the advance: with XAdvance 10 and XPlacement 3, m_xPlacement grows by 7 and
    /// PlacementShift by 10. YPlacement is always subtracted, so its sign is inverted.
    /// </summary>
    internal void ApplyValueRecord(FontSubSet.ValueRecord record)
    {
      if (record != null)
      {
        if ((m_flags & GlyphFlags.Vertical) != 0)
        {
          m_glyphAdvance += record.YAdvance;
          m_xPlacement += record.XPlacement;
        }
        else
        {
          int advance = record.XAdvance;
          m_glyphAdvance += advance;

          if ((m_flags2 & 1) == 0)
            m_xPlacement += record.XPlacement;
          else
          {
            m_xPlacement -= record.XPlacement - advance;
            m_glyphOrigin += advance;
          }
        }

        m_yPlacement -= record.YPlacement;
      }
    }

    /// <summary>
    /// Only the advance and the two placements are backed up, not PlacementShift. A RestoreMetrics
    /// call made before any SaveMetrics sets all three to zero, the default of the backup fields.
    /// </summary>
    internal void SaveMetrics()
    {
      m_xLog2VisAdvance = m_glyphAdvance;
      m_xLog2VisXPlacement = m_xPlacement;
      m_xLog2VisYPlacement = m_yPlacement;
    }

    internal void RestoreMetrics()
    {
      m_glyphAdvance = m_xLog2VisAdvance;
      m_xPlacement = m_xLog2VisXPlacement;
      m_yPlacement = m_xLog2VisYPlacement;
    }

    #endregion

    #region ** fields

    /// <summary>
    /// Neighbour links in the glyph sequence and references to the first and last glyph of this
    /// glyph's cluster.
    /// </summary>
    GlyphInfo m_nextGlyph, m_prevGlyph, m_clusterHead, m_clusterTail;

    FontSubSet.FontSubSetData m_prop;

    int m_codePointIdx;
    int m_glyphAdvance;
    int m_glyphOrigin;
    int m_xLog2VisAdvance;
    int m_xPlacement;
    int m_xLog2VisXPlacement;
    int m_yPlacement;
    int m_xLog2VisYPlacement;

    GlyphFlags m_flags;

    ushort m_glyphIndex;
    ushort m_lookups;

    /// <summary>
    /// Holds the bidi level, whose lowest bit is the right-to-left test.
    /// </summary>
    byte m_flags2;
    byte m_extraCodePointCount;
    byte m_auxiliary;

    #endregion
  }
}
