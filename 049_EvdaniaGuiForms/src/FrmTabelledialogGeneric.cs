/*
 * Opens a table dialog for a data-object class known only by its name. The generic
 * FrmTabelledialogGeneric`1 is closed over that class through reflection, and its constructor is
 * called with the given arguments.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.IO;
using Evdania.Gui.Controls;

namespace Evdania.Gui.Forms
{
    public class FrmTabelledialogGeneric
    {
        /// <summary>
        /// Bestimmt, ob die CtrlCVWorkaround initial gesetzt wird.
        /// </summary>
        public static bool CtrlCVWorkaround { get; set; }
        
        public static Form? CreateDialog(string className, EvdaniaSystem extranSystem, string fenstertitel,
            Katalogdefinition katalog, IInterfaceTabelle ifTabelle, INetzansichtOwner netzansichtOwner,
            EditorEinstellungen einstellungen)
        {
            // For className X this resolves
            // FrmTabelledialogGeneric`1[[Evdania.Extran.Data.DataObjects.X,Extran.Data.DataObjects]];
            // an unknown class gives null, and so does the method.
            Type? t = Type.GetType("Evdania.Gui.Forms.FrmTabelledialogGeneric`1" +
								   "[[Evdania.Extran.Data.DataObjects." + className + ",Extran.Data.DataObjects]]");
            
			if (t != null)
			{
				// Activator picks the constructor that matches the six arguments; "as Form" gives
				// null for a type that is not a Form.
				return Activator.CreateInstance(t, extranSystem, fenstertitel, katalog, ifTabelle, netzansichtOwner,
                    einstellungen) as Form;
            }
            return null;
        }
    }
} 
