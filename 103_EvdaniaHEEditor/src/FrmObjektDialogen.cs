/*
 * ButtonState stores a button's visibility, enabled state and text and can later put them back
 * onto a button. ObjectEinzeleinleiterDO is the object dialog for EinzeleinleiterDO, taken from
 * the generic FrmObjektdialog with no behaviour of its own.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;
using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    class ButtonState
    {
        private bool m_bVisible;
        private bool m_bEnabled;
        private string m_strText;

        public void Save(Button btn)
        {
            m_bVisible = btn.Visible;
            m_bEnabled = btn.Enabled;
            m_strText = btn.Text;
        }

        /// <summary>
        /// Call Save first; otherwise this sets Visible and Enabled to false and Text to null.
        /// </summary>
        public void Restore(Button btn)
        {
            btn.Visible = m_bVisible;
            btn.Enabled = m_bEnabled;
            btn.Text = m_strText;
        }
    }

    #region form ObjectEinzeleinleiterDO

    /// <summary>
    /// Objektdialog für EinzeleinleiterDO
    /// </summary>
    public class ObjectEinzeleinleiterDO : FrmObjektdialog<EinzeleinleiterDO>
    {
        public ObjectEinzeleinleiterDO()
        {
        }
    }
    #endregion
}
