/*
 * Lays out a status bar as a dock panel of four row panels: a left notifications area that fills
 * the width and, docked to the right, an area separator, a view-controls area and a sizing-grip
 * area holding one grip element. The owner control supplies width, DPI scaling, ribbon style
 * constants and styles. ApplyStyleSet sizes and styles every panel and each child element, and
 * Layout then temporarily hides children that do not fit. The grip area is shown only when the
 * owner's SizingGrip is on and either no form is found or the form has a sizable border and
 * RibbonTextHelper.m_ac returns false. ContentWidth is the owner width minus the separator width
 * and minus the grip area width when it is shown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using C1.Framework;
using C1.Win.Ribbon;
namespace C1.Win.Ribbon
{
	/// <summary>
	/// Layout guards itself with inLayout, so a nested call only runs the base layout. It restores
	/// temporarily hidden children, lays out, and sums the visible child widths. If the right pane
	/// overflows, its children are hidden from the last one backward until they fit; all left
	/// children are also hidden when that pane auto-sizes or is narrower than the owner's
	/// RightPaneWidth. Otherwise left children are hidden from the end, but a MenuLabelItem is
	/// shrunk when 30 scaled units stay free. At 1:1 scaling, a 300 pane with widths 100,150,120
	/// gives 250 ≤ 270, so p_d = 300−250−6 = 44. Any change triggers a relayout.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]public class XStatusBar:DockPanel {internal XStatusBar(C1StatusBar owner){this.owner=owner;this.leftArea=new RowPanel();this.separatorArea=new RowPanel();this.rightArea=new RowPanel();this.gripArea=new RowPanel();this.sizingGrip=new MenuRowPanel();this.gripArea.Children.Add(this.sizingGrip);AddChild(this.gripArea,DockStyle.Right);AddChild(this.rightArea,DockStyle.Right);AddChild(this.separatorArea,DockStyle.Right);AddChild(this.leftArea,DockStyle.Fill);}public Element LeftPaneArea{get{return this.leftArea;}}public Element RightPaneArea{get{return this.rightArea;}}internal XStyleSet Styles{get{if(this.styleSet==null){this.styleSet=new XStyleSet(this.owner);}if(this.owner.RefreshNeeded){this.styleSet.m_a();this.owner.RefreshNeeded=false;} return this.styleSet;}} internal int ContentWidth{get{int width=this.owner.Width;if(this.gripArea.Visible)width-=this.gripArea.Width;width=width-this.separatorArea.Width;  return width;}} internal bool SizingGripAreaVisible{get{return this.gripArea.Visible;}} internal MenuRowPanel SizingGripElement{get{return this.sizingGrip;}}[EditorBrowsable(EditorBrowsableState.Never)][Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public override string UiaName{get{ return this.owner.Name;}}internal ArrayList GetRibbonElements(){ArrayList list=new ArrayList();RibbonUtil.m_j(list,this.leftArea.Children);RibbonUtil.m_j(list,this.rightArea.Children);if(this.gripArea.Visible){list.Add(this.sizingGrip);}return list;}internal void UpdateSizingGripVisibility(){if(!this.owner.SizingGrip){this.gripArea.Visible=false;return;}Form form=this.owner.FindForm();this.gripArea.Visible=form==null||(!RibbonTextHelper.m_ac(form)&&(form.FormBorderStyle==FormBorderStyle.Sizable||form.FormBorderStyle==FormBorderStyle.SizableToolWindow));}internal void ApplyStyles(){this.ApplyStyleSet(this.Styles);}internal void ApplyStyleSet(XStyleSet styles){RibbonStyle rs=this.owner.RibbonStyle;this.Style=styles[XStatusBarStyles.StatusBar];this.leftArea.Height=this.owner.LogicalToDeviceUnits(rs.ConstSet[StyleConst.StatusBarHeight]);this.leftArea.Style=styles[XStatusBarStyles.NotificationsArea];this.separatorArea.Width=this.owner.LogicalToDeviceUnits(rs.ConstSet[StyleConst.StatusBarAreaSeparatorWidth]);this.separatorArea.Style=styles[XStatusBarStyles.AreaSeparator];this.rightArea.Height=this.owner.LogicalToDeviceUnits(rs.ConstSet[StyleConst.StatusBarHeight]);this.rightArea.Style=styles[XStatusBarStyles.ViewControlsArea];this.sizingGrip.Style=styles[XStatusBarStyles.SizingGrip];this.sizingGrip.Size=new Size(-1,-1);this.gripArea.Width=this.owner.LogicalToDeviceUnits(rs.ConstSet[StyleConst.SizingGripAreaWidth]);this.gripArea.Style=styles[XStatusBarStyles.SizingGripArea];foreach(Object o in this.leftArea.Children){XRibbonElement re=o as XRibbonElement;if(re!=null){re.ApplyStyle2(styles);}}foreach(Object o in this.rightArea.Children){XRibbonElement re=o as XRibbonElement;if(re!=null){re.ApplyStyle2(styles);}}}public override void Layout(Graphics g){if(this.inLayout){base.Layout(g);return;}this.inLayout=true;bool ab=false;ElementList ch1=this.LeftPaneArea.Children;ElementList ch2=this.RightPaneArea.Children;foreach(XRibbonElement Element in ch1){ab|=Element.RestoreTemporarilyHidden();}foreach(XRibbonElement Element in ch2){ab|=Element.RestoreTemporarilyHidden();}base.Layout(g);int w1=0;int w2=0;int[] arr1=new int[ch1.Count];for(int i=0;i<ch1.Count;i++){XRibbonElement element=(XRibbonElement)ch1[i];arr1[i]=element.Visible?element.Width:0;w1+=arr1[i];}int[] arr2=new int[ch2.Count];for(int i=0;i<ch2.Count;i++){XRibbonElement element=(XRibbonElement)ch2[i];arr2[i]=element.Visible?element.Width:0;w2+=arr2[i];}int w=this.RightPaneArea.Width;if(w2>w){for(int i=ch2.Count-1;i>=0&&w2>w;i--){ab|=((XRibbonElement)ch2[i]).HideTemporarily();w2-=arr2[i];}if(this.RightPaneArea.AutoWidth||this.RightPaneArea.Width<this.owner.RightPaneWidth){foreach(XRibbonElement c in ch1){ab|=c.HideTemporarily();}}}else{int w3=this.LeftPaneArea.Width;if(w1>w3){for(int i=ch1.Count-1;i>=0&&w1>w3;i--){XRibbonElement element=(XRibbonElement)ch1[i];w1-=arr1[i];if(element is MenuLabelItem&&w1<=(w3-this.owner.LogicalToDeviceUnits(30))){((MenuLabelItem)element).Label.p_d=w3-w1-this.owner.LogicalToDeviceUnits(6);ab=true;}else{ab|=element.HideTemporarily();}}}}if(ab){this.separatorArea.Width=this.owner.LogicalToDeviceUnits(this.owner.RibbonStyle.ConstSet[StyleConst.StatusBarAreaSeparatorWidth]);base.Layout(g);base.SetDirty(true,true);base.Layout(g);}this.inLayout=false;}
		#region --- private ---
		/// <summary>
		/// styleSet is created lazily by Styles and passed through m_a whenever the owner has
		/// RefreshNeeded set. inLayout stops Layout from re-entering its fitting pass while it
		/// calls base.Layout.
		/// </summary>
		C1StatusBar owner;private XStyleSet styleSet;RowPanel leftArea;RowPanel separatorArea;RowPanel rightArea;RowPanel gripArea;MenuRowPanel sizingGrip;bool inLayout;
		#endregion      
	}
}
