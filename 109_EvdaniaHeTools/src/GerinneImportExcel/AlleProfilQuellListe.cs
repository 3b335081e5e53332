/*
 * Holds every profile read from the workbook; ConvertProfile calls Convert on each profile list in
 * turn.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Evdania.HeTools.GerinneImportExcel
{
    public class AlleProfilQuellListe : List<ProfilQuellWertListe>
    {


        public void ConvertProfile()
        {
            foreach (ProfilQuellWertListe profil in this)
            {
                profil.Convert();
            }
        }
    }
}
