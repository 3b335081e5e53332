#pragma warning disable 1591
namespace C1.Win.Command
{
	using System.Drawing.Design;
	using System.Security;
	using System.Windows.Forms;

	/// <summary>
	/// A borderless form that is positioned manually and not shown in the taskbar.
	/// </summary>
	internal class BorderlessForm : System.Windows.Forms.Form
	{
		public BorderlessForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
		}
	}
}
#pragma warning restore 1591
