/*
 * Master list of object classes. The captioned classes take implicit values 0 to 27. The point,
 * line and area configuration enums copy their values from here, so renumbering a class changes
 * those enums too. NoOfClasses follows the last class and so equals their count, 28. undefined is
 * pinned to 1000, and the uncaptioned names after it run from 1001 upward.
 */
using System.ComponentModel;

namespace Gips.Interface
{

     public enum Gips7Classes
    {
        [Description("Knoten-Klasse")]
        KnotenDO = 0,

        [Description("Schacht-Klasse")]
        SchachtDO,

        [Description("Speicherschacht-Klasse")]
        SpeicherschachtDO,

        [Description("Auslass-Klasse")]
        AuslassDO,

        [Description("Kante-Klasse")]
        KanteDO,

        [Description("Rohr-Klasse")]
        RohrDO,

        [Description("Pumpe-Klasse")]
        PumpeDO,

        [Description("Wehr-Klasse")]
        WehrDO,

        [Description("Grund-Seitenauslass-Klasse")]
        GrundSeitenauslassDO,

        [Description("Qrequ.-Regler-Klasse")]
        QReglerDO,

        [Description("hReg-Regler-Klasse")]
        HReglerDO,

        [Description("Schieber-Klasse")]
        SchieberDO,

        [Description("Drossel-Klasse")]
        DrosselDO,

        [Description("Fläche-Klasse")]
        FlaecheDO,

        [Description("Regenschreiber-Klasse")]
        RegenschreiberDO,

        [Description("Einzeleinleiter-Klasse")]
        EinzeleinleiterDO,

        [Description("Aussengebiet-Klasse")]
        AussengebietDO,

        /// <summary>
        /// Haltungsflaeche (17) belongs to none of the point, line or area enums, so IsPoint,
        /// IsLine and IsArea are all false for it.
        /// </summary>
        [Description("Haltungsfläche (Fließfläche)-Klasse")]
        Haltungsflaeche,

        [Description("IsyAnschlusspunkt-Klasse")]
        IsyAnschlusspunktDO,

        [Description("IsyBauwerk-Klasse")]
        IsyBauwerkDO,

        [Description("Iwww-Leitung-Klasse")]
        IsyLeitungDO,

        [Description("Bauwerk (allg.)-Klasse")]
        BauwerkDO,

        [Description("Einzugsfläche-Klasse")]
        GipsEinzugsflaecheDO,

        [Description("Versickerung-Klasse")]
        VersickerungselementDO,

        [Description("Regenwasserbehandlung-Klasse")]
        RegenwasserbehandlungDO,

        [Description("Flurstück-Klasse")]
        FlurstueckDO,

        [Description("Notiz-Klasse")]
        NotizDO,

        [Description("Pauschalfläche-Klasse")]
        PauschalflaecheDO,

        /// <summary>
        /// Must stay directly after the last class. GipsObjekttyp.ToGips7Classes(Int16) accepts
        /// numbers only up to this value, so a class placed after it would be rejected there.
        /// </summary>
        NoOfClasses,

        /// <summary>
        /// Pinned so that it and the names after it keep their numbers when classes are added;
        /// FREI, NoConfig and Generic take this value.
        /// </summary>
        undefined = 1000,
        // Names 118/119's code uses from older schemes
        A_OBJ_BASE = 1001, A_SYSTEM_BASE, Anschlusspunkt,
        B_Bauwerk, B_Knoten, BauwerksKnoten, Becken, Beschriftung, 
        cHaltung, CMT_BEHAELTER, CMT_SCHACHT, cSchacht, D_Regler, Ditch, Drosselleitung, Drosselorgan, 
        EINZELFLAECHE, Einzugsgebietpunkt, Fangbecken, FKLASSE, @float,
        Freispiegelleitung, GIPS7002Polygon, Gips7Flaeche, GIPS_DGM, GipsFlaeche,
        gipsObjekttypEinzugsgebiet, Gp_Auslass, Gp_DHAL,
        Gp_Kreuzungspunkt, Gp_RBTank, 
        Gp_Speicherschacht, Gp_VersickerungsbauwerkAllgemein, GSAuslass, IsyKante, IsyKnotenOehr,
        IsyStammHaltung, IsyStammKnoten, IsyStammSchacht, Knotenpunkt,
        Leitung, MESS_GEOM, Messpunkt, NETWORKANYLINK, NETWORKANYNODE, OTHERENTITY,
        otLabel, Pipe, PLAN_GEOM, Pruefbauwerk, Pumpleitung, RBEHANDLUNG, Regler_H, Regler_Q, 
        SchaechteUebergreifendeDaten,
        Sonderbauwerk, SonstigeKante, 
        Tauchmotorpumpe, TEILEINZUGSGEBIET, Teilgebieteinteilung,
        testBndgl, typeDrossel, typePump, typeRRB, typeSchieber, typeStauraumueberlauf, typeVCHalter,
        typeVCKnoten, typeVCNetzteilHaltung, typeVCNetzteilVersickerung, typeVersickerung, typeWehr,
        vorrichtungAusleitung, vorrichtungHaltung, vorrichtungKnoten, vorrichtungVersickerung,
        AreaObject, DEFAULT, Drainage, Entwaesserungsrinne, Gelaendeprofilpfad, Graph, Grundstuecksbegrenzung,
        Hoehenlinie, Hydrant, Label, Leitungskanten, LineObject, Mischwasser, OtherObject, PointObject, Regenwasser,
        Schmutzwasser, STANDARD, Strassenablauf, Strasseneinlauf, Strassenkante_links, Strassenkante_rechts, Symbol,
        Versickerung, Wasseruhr, FLURSTUECKINFO
    }
}
