using System.ComponentModel.DataAnnotations;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips.LangzeitThemenplan
{
    /// <summary>
    /// Konfiguration für die Beschriftung eines <see cref="LzThema"/>. 
    /// </summary>
    public class LzThemaBeschriftung
    {
        /// <summary>
        /// Zusätzlich zum Thema wird auch die Beschriftung gezeichnet, wenn true gesetzt ist.
        /// </summary>
        public bool ZeichneBeschriftung;

        /// <summary>
        /// Es wird ein Haken an den Knoten gezeichnet an dem der Themenbezogene Wert aufgetreten ist.
        /// </summary>
        public bool ZeichneBeschriftungsanzeiger;

        /// <summary>
        /// Die Informationen die auf die Datenbank geschrieben werden sollen.
        /// <para>Knoten, Anzahl, Dauer, Haeufigkeit, Volumen, ElementID</para>
        /// Wenn das hier Array-Element = true, dann wird dieses Feld beschriftet.
        /// </summary>
        public bool[] BeschriftungsObjekte; //0 = Knoten, 1 = LzKnotenStauEreignis.StauFeld-Werte

        /// <summary>
        /// Der Layer in welchen die Beschriftung gezeichnet wird. Registriert sich auf den Mutterlayer und liegt 
        /// unterhalb des Layers.
        /// </summary>
        public string LayerName;

        /// <summary>
        /// Der Schriftstil in welchen der Text geschrieben wird.
        /// </summary>
        public string Schriftstil;

        /// <summary>
        /// Die Farbe des Textes.
        /// </summary>
        public EvdaniaColor Farbe;

        /// <summary>
        /// Den Versatz der Koordinaten.
        /// </summary>
        public int OffsetX;

        /// <summary>
        /// Der Horzontale Versatz der Koordinaten.
        /// </summary>
        public int OffsetY;

        /// <summary>
        /// Der Faktor für die Textbreite.
        /// </summary>
        public double TextBreitenFaktor;

        /// <summary>
        /// Der Faktor für die Texthöhe.
        /// </summary>
        public double TextHoehenFaktor;

        /// <summary>
        /// Der Textzeilenabstand.
        /// </summary>
        public double TextZeilenAbstandFaktor;

        /// <summary>
        /// Der Layergruppenname.
        /// </summary>
        public string Gruppe;

        /// <summary>
        /// Das Setzen eines Standart Layers für <see cref="LayerName"/> für einen gegebenen <see cref="ThemaTyp"/> und auf den 
        /// darüber liegenden Layer.
        /// </summary>
        /// <param name="Typ">Typ für welchen der Standart Layer gewählt wird.</param>
        /// <param name="isUeberstau">Flag welches angibt ob <see cref="LzThema.IsUeberstauThema"/> true ist.</param>
        public void InitStandardLayer(ThemaTyp Typ, bool isUeberstau)
        {
            // Text layer names mirror the symbol layer names of LzThema with a "_TEXT" suffix.
            switch (Typ)
            {
                case ThemaTyp.Anzahl:
                    LayerName = "GIPS_LZ_UE-ANZAHL_TEXT";
                    break;

                case ThemaTyp.Haeufigkeit:
                    LayerName = "GIPS_LZ_UE-HAEUFIGKEIT_TEXT";
                    break;

                case ThemaTyp.Volumen:
                    LayerName = "GIPS_LZ_UE-VOLUMEN_TEXT";
                    break;

                case ThemaTyp.Dauer:
                    LayerName = "GIPS_LZ_UE-DAUER_TEXT";
                    break;
                case ThemaTyp.HundV:
                    LayerName = "GIPS_LZ_UE-HAEUFIGK-VOL_TEXT";
                    break;
            }

            //NotUeberstauThemen
            if (isUeberstau == false)
                LayerName = LayerName.Replace("_UE-", "_EIN-");
        }

        /// <summary>
        /// Gibt an ob die Beschriftungen im Standardlayer <see cref="GipsLzThemaDO.STANDARDLAYER"/> gezeichnet wird.
        /// </summary>
        public bool ZeichneAufStandardLayer = true;

        /// <summary>
        /// Gibt an, ob alle Beschriftungsobjekte eines Schachtes gezeichnet werden, auch wenn der Knoten nicht an das Thema gebunden ist.
        /// </summary>
        public bool ZeichneAlleSchaechte = true;

        /// <summary>
        /// Standardkonstruktor.
        /// <para>Init.</para>
        /// <para>Für alle Felder des <see cref="LzKnotenStauEreignis.StauFeld"/> wird ein Eintrag angelegt</para>.
        /// </summary>
        public LzThemaBeschriftung()
        {
            // Defaults: 20 units offset on both axes, factors 1 and colour index 256.
            OffsetX = 20;
            OffsetY = 20;
            Farbe = new EvdaniaColor(256); // nach Layer
            Schriftstil = "";
            TextBreitenFaktor = 1;
            TextHoehenFaktor = 1;
            TextZeilenAbstandFaktor = 1;

            // One flag per StauFeld value; index 0 is the node name and the remaining indexes are
            // cast straight to StauFeld, so the enum must stay contiguous from 0.
            int countStaufelder = System.Enum.GetValues(typeof(LzKnotenStauEreignis.StauFeld)).Length;

            BeschriftungsObjekte = new bool[countStaufelder];
        }

    }
}
