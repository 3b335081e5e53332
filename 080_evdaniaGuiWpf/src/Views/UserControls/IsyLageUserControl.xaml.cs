/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout, with the
 * class-coupling analysis warning suppressed for the class.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views.UserControls
{
	/// <summary>
	/// Interaktionslogik für IsyLageUserControl.xaml
	/// </summary>
	[SuppressMessage(
		"Microsoft.Maintainability",
		"CA1506:AvoidExcessiveClassCoupling",
		Justification = "Class needs a lot of information from other classes.")]
	public partial class IsyLageUserControl : UserControl
	{
		public IsyLageUserControl()
		{
			InitializeComponent();
		}
	}
}
