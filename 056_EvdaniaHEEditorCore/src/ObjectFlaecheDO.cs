using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core;

/// <summary>
/// Maske zur Anzeige und Bearbeitung von Flächenobjekten.
/// </summary>
public class ObjectFlaecheDO : FrmObjektdialog<FlaecheDO>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ObjectFlaecheDO" /> class.
    /// </summary>
    public ObjectFlaecheDO()
        : base()
    {
    }
    #endregion
}
