using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#if !GRAPECITY
namespace C1.Win.Ribbon
#else
namespace GrapeCity.Win.Ribbon
#endif
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XRibbonQatGroupButton : XRibbonDropDownBase, Accessibility.Items.IUiaButton, Accessibility.Items.BaseInterfaces.IUiaInvokeProvider
	{
		#region ** fields
		private IconElementWithStates _elImage;
		private XRibbonGroup _group;
		#endregion

		public override bool IsDraggable
		{
			get { return false; }
		}

		#region ** ctor
		internal XRibbonQatGroupButton(IRibbonItem owner)
			: base(owner)
		{ }
		protected override void Initialize()
		{
			base.Initialize();

			_elImage = new IconElementWithStates(RibbonItem);
			btn.Children.Add(_elImage);

			Children.Add(btn);
		}
		#endregion

		#region ** object model
		#region Group

		internal void SetGroup(XRibbonGroup group)
		{
			_group = group;

			ft.Children.Add(group);

			UpdateTooltip();

			Visible = group.Visible;
		}
		internal override void SetGroupItems(List<RibbonItemInfo> sets)
		{
			_group.CollectElements(sets);
		}
		internal XRibbonGroup Group
		{
			get { return _group; }
		}

		internal void UpdateTooltip()
		{
			string tip = _group.LauncherKeyTip;
			if (tip.Length == 0)
				tip = RibbonTextHelper.CreateTooltip(_group.Text);
			ToolTip = tip;
		}
		#endregion
		#endregion

		#region ** implementation
		internal override XRibbonDropDownPane CreateDropDownPane()
		{
			return new GroupPopupPane(this);
		}
		internal override DropDownPopupBase CreateDropDownContent()
		{
			return new RibbonDropDownPopup(this);
		}
		internal override void RefreshItems()
		{
			if(_group != null)
				_group.OwnerGroup.Items.EnsureVisibleItems();
		}

		internal override void ResetHot()
		{
			base.ResetHot();

			_group.IsHot = false;
		}

		protected override bool UpdateStyle(C1.Framework.DynamicStyle ds, C1.Framework.Element te)
		{
			C1.Framework.Style st = ds.Owner as XStyleSet;
			RibbonStyle rs = ((XStyleSet)st).RibbonStyle;
			StyleColorSet cs = rs.ColorSet;

			switch (ds.Name)
			{
				case "ButtonImage":
					if (_menu)
						ds.ForeColor = cs[StyleColor.DropDownText];
					else if (IsMdiMenuActive)
						ds.ForeColor = cs[StyleColor.FormActiveTitleText];
					else
						ds.ForeColor = cs[StyleColor.FormItemText];
					break;
				case "SmallButton":
					if (IsMdiMenuActive && !_menu)
					{
						if (IsDroppedDown)
						{
							ds.BackBrushProvider = rs.BrushSet.CreateProvider(StyleBrush.FormPressedButton);
						}
						else if (IsHot)
						{
							ds.BackBrushProvider = rs.BrushSet.CreateProvider(IsItemWithoutSubItems ? StyleBrush.FormHotStickyButton : StyleBrush.FormHotButton);
						}
					}
					else if (IsDroppedDown)
					{
						ds.BackBrushProvider = rs.BrushSet.CreateProvider(StyleBrush.Pressed);
					}
					else if (IsHot)
					{
						ds.BackBrushProvider = rs.BrushSet.CreateProvider(StyleBrush.Hot);
					}
					break;
				default:
					return false;
			}
			return true;
		}

		internal override void ApplyStyle(XStyleSet styleSet)
		{
			RibbonStyle rs = styleSet.RibbonStyle;

			#region ** size
			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
			#endregion

			Style = styleSet[XCommonStyles.SpreadContents];

			btn.Style = styleSet[XElementStyles.SmallButton];

			#region ** icon
			if(_group.IsInQatDropDown)
				_elImage.ShowAsMonochrome = C1.Framework.ShowAsMonochrome.ForegroundKeepStates;
			else
			{
				Color c = Color.Transparent;

				_elImage.Style.ForeColor = c;
				if(rs != null)
					c = rs.GetValue(StyleImagePalette.FormItem);
				if(c.A != 0)
					_elImage.Style.ForeColor = c;

				_elImage.ShowAsMonochrome = C1.Framework.ShowAsMonochrome.Auto;
			}

			_elImage.SetIconSet(IconVisualState.Normal, _group.GroupIconSet);
			_elImage.AllowImageScaling = true;

			_elImage.Style = styleSet[XCommonStyles.ButtonImage];

			int px = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);
			_elImage.Size = _elImage.Style.Inflate(px, px);
			#endregion
		}

		#region State Update
		protected override void ProcessHotChanged()
		{
			_elImage.IsHot = IsHot;
		}
		protected override void ProcessPressedChanged()
		{
			_elImage.IsPressed = IsPressed;
		}
		#endregion

		#endregion

		#region ** C1ViewModels
		#region UiaName
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string UiaName
		{
			get { return RibbonTextHelper.CreateTooltip(_group.Text); }
		}
		#endregion

		#region AccessKey (IUiaButton)
		string Accessibility.Items.IUiaButton.AcceleratorKey
		{
			get { return AccelsStr; }
		}
		#endregion

		#region Invoke() (IUiaInvokeProvider)
		void Accessibility.Items.BaseInterfaces.IUiaInvokeProvider.Invoke()
		{
			InvokeSelect();
		}
		#endregion
		#endregion
	}
}
