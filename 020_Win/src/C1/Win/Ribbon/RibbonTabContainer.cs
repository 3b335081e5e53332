using C1.Framework;


namespace C1.Win.Ribbon
{
	/// <summary>
	/// <para>Represents a group containing tabs that appear on demand when a document 
	/// or object related to the contextual tab is the active object.</para>
	/// </summary>
	internal class RibbonTabContainer : RowPanel
	{
		private XRibbonContextualTabGroup tabGroup;

		internal RibbonTabContainer(XRibbonContextualTabGroup tabGroup)
		{
			this.tabGroup = tabGroup;
		}

		/// <summary>
		/// <para>Gets the contextual tab group shown by this element.</para>
		/// </summary>
		internal XRibbonContextualTabGroup TabGroup
		{
			get
			{
				return this.tabGroup;
			}
		}

		/// <summary>
		/// <para>Notifies that the <see cref="C1.Framework.DynamicStyle"/> object is being updated.</para>
		/// </summary>
		/// <param name="ds">
		/// <para>Style</para>
		/// </param>
		/// <param name="el">
		/// <para>Appliance Element</para>
		/// </param>
		/// <returns>
		/// <para>True if the state was processed, false otherwise</para>
		/// </returns>
		protected override bool UpdateStyle(DynamicStyle ds, Element el)
		{
			RibbonStyle ribbonStyle = ((XStyleSet)ds.Owner).p_b;
			if (ds.Name == "ContextTabPlace")
			{
				// Only the last Thickness side is non-zero, so the strip gets a single edge that
				// is TabGroupTopLineHeight thick.
				ds.Border = new C1.Framework.Thickness(0, 0, 0, ribbonStyle.ConstSet[StyleConst.TabGroupTopLineHeight]);
				// A colour without a case here keeps StyleBrush.None.
				StyleBrush styleBrush = StyleBrush.None;
				switch (this.tabGroup.TabColor)
				{
				case RibbonTabColor.Blue:
					styleBrush = StyleBrush.TabGroup_Blue;
					break;
				case RibbonTabColor.Cyan:
					styleBrush = StyleBrush.TabGroup_Cyan;
					break;
				case RibbonTabColor.Green:
					styleBrush = StyleBrush.TabGroup_Green;
					break;
				case RibbonTabColor.Orange:
					styleBrush = StyleBrush.TabGroup_Orange;
					break;
				case RibbonTabColor.Red:
					styleBrush = StyleBrush.TabGroup_Red;
					break;
				case RibbonTabColor.Violet:
					styleBrush = StyleBrush.TabGroup_Violet;
					break;
				case RibbonTabColor.Yellow:
					styleBrush = StyleBrush.TabGroup_Yellow;
					break;
				}
				// The brush is built for the bounds of the whole group.
				ds.BackBrushProvider = ribbonStyle.BrushSet.m_c(styleBrush, this.tabGroup.GetTabGroupBounds(ribbonStyle));
				return true;
			}
			return false;
		}

		internal void ApplyStyle(XStyleSet styleSet)
		{
			base.Style = styleSet[XRibbonStyles.ContextTabPlace];
			// Every child is cast to XRibbonTab, so any other child type throws
			// InvalidCastException.
			foreach (XRibbonTab xribbonTab in this.Children)
			{
				xribbonTab.ApplyStyle(styleSet, null);
			}
		}
	}
}
