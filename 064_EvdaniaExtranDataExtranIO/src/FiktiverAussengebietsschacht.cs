/*
 * Records per-substance freight for one Aussengebiet and adds each step's rate to the rate of its
 * SchachtRef.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Evdania.Extran.Data.ExtranIO
{
	internal class FiktiverAussengebietsschacht
	{
		private int id;
		private string name;
		private AussengebietDO aussengebiet;
		private List<FrachtAbflussAussengebietDO> m_Frachtliste;

		public int Id { get { return id; } }

		public string Name { get { return name; } }

		public AussengebietDO Aussengebiet { get { return aussengebiet; } }

		public List<FrachtAbflussAussengebietDO> Frachtliste
		{
			get { return m_Frachtliste; }
			set { m_Frachtliste = value; }
		}

		public FiktiverAussengebietsschacht(int id, string name, AussengebietDO aussengebiet)
		{
			this.id = id;
			this.name = name;
			this.aussengebiet = aussengebiet;
		}

		/// <summary>
		/// Frachtliste must be assigned first, because the constructor leaves it null; stoffindex
		/// must be valid there and in AktuelleFrachtrate. Example: fracht 2 and faktor 300 set the
		/// rate to 2 and add 600 to Gesamtfracht.
		/// </summary>
		public void StoffverteilungOberflaechenzufluss(double fracht, int stoffindex, double faktor)
		{
			Frachtliste[stoffindex].FrachtrateZeitschritt = fracht;
			Frachtliste[stoffindex].Gesamtfracht += fracht * faktor;

			// Added without faktor, so faktor scales only Gesamtfracht.
			aussengebiet.SchachtRef.AktuelleFrachtrate[stoffindex] += fracht;
		}
	}
}
