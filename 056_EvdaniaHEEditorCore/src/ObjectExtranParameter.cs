using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core;

/// <inheritdoc />
public class ObjectExtranParameter : FrmObjektdialog<ExtranParametersatzDO>
{
}
