using System;
using C1.Win.TrueDBGrid;

namespace Evdania.Gui.Controls.C1Extensions
{
    public static class C1TrueDBGridExtension
    {
        /// <summary>
        /// Growing the grid by one pixel forces it to lay out again; any failure is ignored so the
        /// caller carries on.
        /// </summary>
        public static void Adapt(this C1TrueDBGrid grid)
        {
            try
            {
                grid.Size = new System.Drawing.Size(grid.Width + 1, grid.Height + 1);
            }
            catch (Exception)
            {
                //Es ist irgendwas passiert. Ein Fehler darf aber nicht das weitere Programm Abarbeitung blockieren!
            }
        }
    }
}
