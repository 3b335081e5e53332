/*
 * Combines selection and filtering, and adds per-type load and close notifications plus a
 * property-changed handler.
 */
using System.ComponentModel;

namespace Evdania.Gui.Forms
{
    public interface IInterfaceTabelle : INetzansichtSelektion, IFilterTabelle
    {
        PropertyChangedEventHandler aPropertyChangedEventHandler { get; }
        void FrmTabellendialog_FormClosed(System.Type objektTyp);
        void FrmTabellendialog_Load(System.Type objektTyp);
    }
}
