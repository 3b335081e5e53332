using C1.Util.Win;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace C1.Win.Themes.Shared
{
}
