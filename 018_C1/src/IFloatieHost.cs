/*
 * Lets a floating element read its host's control, owner form, position and opacity, and report
 * back when it shows or hides.
 */
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

internal interface IFloatieHost
{
    Control Control { get; }
    bool ControlSelected { get; }
    Form OwnerForm { get; }
    IDesignerEventService DesignerEventService { get; }
    bool InsideOwner { get; }
    Point Position { get; }
    double Opacity { get; }

    void OnFloatieShowing();

    void OnFloatieHidden();
}
