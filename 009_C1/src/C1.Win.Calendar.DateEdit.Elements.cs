/*
 * Popup form for the calendar: when the owner's drop-down closes it resets the hosted panel, and
 * an Enter keypress left unhandled commits the selection and closes.
 */
using System.Windows.Forms;
using C1.Win.Input;
using C1.Win.Input.Base;
using C1.Win.Themes;

internal class CalendarDropDownForm : DropDownForm
{
	public CalendarDropDownForm(C1DropDownControlBase activator) : base(activator)
	{
		PlainBorders = false;
		NoPostOnEnter = true;
	}

	private IDropDownHost CalendarPanel => (IDropDownHost)Control;

	protected override void OnOwnerDropDownClosed()
	{
		base.OnOwnerDropDownClosed();
		CalendarPanel.ResetSettings();
	}

	public override void ApplyStyle(BaseStyle style, int part)
	{

	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		base.OnKeyPress(e);

		if(e.Handled)
			return;

		// Marking Enter handled before committing keeps it from being processed further.
		if(e.KeyChar == '\r')
		{
			e.Handled = true;

			CalendarPanel.Content.CommitAndClose();
		}
	}
}
