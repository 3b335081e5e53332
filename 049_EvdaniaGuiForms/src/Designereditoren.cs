// Missing from the first commit: the design-time editors that the properties of the Evdania controls
// name in their [Editor] attributes. They only serve the forms designer, which does not run here; the
// base editor's behaviour (plain text entry in the property grid) stands for them.
using System.Drawing.Design;

namespace Evdania.Gui.Forms
{
    public class NameEvdaniaComponentEditor : UITypeEditor { }

    public class IsyDisplayValueMemberEditor : UITypeEditor { }

    public class IsyTypeNameEditor : UITypeEditor { }

    public class DataMemberEditor : UITypeEditor { }

    public class DataClassEditor : UITypeEditor { }

    /// <summary>A control whose data class and members the designer editors above browse.</summary>
    public interface IBrowsableEvdaniaUserControl { }
}
