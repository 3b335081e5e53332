namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Grundinterface für jede Evdania-Component.
    /// <BR/>Das Naming-Scheme für UserControls sollte den Prefix "Ctrl" verwenden, Forms den Prefix
    /// "Frm" und Klassen bekommen den Prefix "Cls". Kommt die Zahl wie in AreaTo<BR/>
    /// UControl aus diesem Muster ist dies nicht weiter schlimm. Die Prefixe sind nur dafür gedacht,
    /// Elementen ausschließen zu konnen, oder bei Suchfelder über Wildcards
    /// </summary>
    public interface IEvdaniaComponentControl
    {
        /// <summary>
        /// Name des Elementes ohne Prefix, d.h. für Klasse "CtrlHeResultat" also "HeResultat"
        /// </summary>
        string NameEvdaniaComponent { get; }
        
        /// <summary>
        /// Prefix des Controlnames
        /// </summary>
        string PrefixControlName { get; }
    }
}
