/*
 * Wraps an editor button as a UI Automation button, handing the base class the button, its owner
 * and host control.
 */
using System.Windows.Automation.Provider;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Input.Base.Views;

internal class EditorButtonAutomation : UiaButton
{
	public EditorButtonAutomation(UiaItem parent, InputEditorViewBase.EditorButton button)
		: base(button, button, parent, button.Owner, button.HostControl, null, null, null)
	{
	}
}
