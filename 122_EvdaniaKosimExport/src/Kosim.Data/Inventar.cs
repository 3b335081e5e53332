// Written for 122 from its callers (the KOSIM data library with the namespace Evdania.Kosim.Data.Inventory is not in
// this repository): one class per object kind of the inventory (Create gives the new object's id, 0 when none was
// made; Get gives its row), and the kinds of the values.
using System;
using System.Drawing;
using System.Linq;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>Herkunft der Daten eines Objekts.</summary>
    public enum DatenKind
    {
        Eingabe = 0,
        Berechnung = 1,
        Entwurf = 2,
        PLAN = 3
    }

    public enum DrosselabflusstypKind
    {
        Konstant = 0
    }

    public enum MischwasserbauwerktypKind
    {
        Beckenueberlauf = 0,
        HaltungMitStauraum = 1,
        Drossel = 2,
        Schuetz = 3,
        Wehrschwelle = 4,
        Absturzbauwerk = 5,
        Damm = 6
    }

    public enum TypUeberlaufRegenwasserbehandlungKind
    {
        Beckenueberlauf = 0
    }

    public enum TransporttypKind
    {
        Transport = 0,
        Strecke = 1,
        Rohrleitung = 2,
        tKontrollschacht = 3
    }

    public enum FlaechentypParamKind
    {
        Befestigt = 0
    }

    public enum BodentypUnbefestigtKind
    {
        Lockere_bzw_rissige_Oberflaechen = 0
    }

    public enum ModusStoffRW
    {
        Konstant = 0
    }

    public static class Mischwasserbauwerk
    {
        public static int Create(ref InventoryManager im, DatenKind art) => im.Neu(im.dsKosimInventory.Mischwasserbauwerk, r => r.Datenart = (int)art);
        public static KosimInventory.MischwasserbauwerkRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Mischwasserbauwerk.FindById(id);
    }

    public static class Regenrueckhaltebecken
    {
        public static int Create(ref InventoryManager im, DatenKind art) => im.Neu(im.dsKosimInventory.Regenrueckhaltebecken, r => r.Datenart = (int)art);
        public static KosimInventory.RegenrueckhaltebeckenRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Regenrueckhaltebecken.FindById(id);
    }

    public static class Regenwasserbehandlung
    {
        public static int Create(ref InventoryManager im, DatenKind art) => im.Neu(im.dsKosimInventory.Regenwasserbehandlung, r => r.Datenart = (int)art);
        public static KosimInventory.RegenwasserbehandlungRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Regenwasserbehandlung.FindById(id);
    }

    public static class Klaeranlage
    {
        public static int Create(ref InventoryManager im, DatenKind art) => im.Neu(im.dsKosimInventory.Klaeranlage, r => r.Datenart = (int)art);
        public static KosimInventory.KlaeranlageRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Klaeranlage.FindById(id);
    }

    public static class Gebiet
    {
        public static int Create(ref InventoryManager im, DatenKind art) => im.Neu(im.dsKosimInventory.Gebiet, r => r.Datenart = (int)art);
        public static KosimInventory.GebietRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Gebiet.FindById(id);
    }

    public static class Aussengebiet
    {
        public static int Create(ref InventoryManager im, DatenKind art) => im.Neu(im.dsKosimInventory.Aussengebiet, r => r.Datenart = (int)art);
        public static KosimInventory.AussengebietRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Aussengebiet.FindById(id);
    }

    public static class Einzeleinleiter
    {
        public static int Create(ref InventoryManager im, DatenKind art) => im.Neu(im.dsKosimInventory.Einzeleinleiter, r => r.Datenart = (int)art);
        public static KosimInventory.EinzeleinleiterRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Einzeleinleiter.FindById(id);
    }

    public static class Transport
    {
        public static int Create(ref InventoryManager im, DatenKind art, TransporttypKind typ = TransporttypKind.Transport)
        {
            return im.Neu(im.dsKosimInventory.Transport, r => { r.Datenart = (int)art; r.transporttyp = (int)typ; });
        }
        public static KosimInventory.TransportRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Transport.FindById(id);
    }

    /// <summary>Teilflächen; jede gehört zu einem Gebiet oder Außengebiet.</summary>
    public static class Flaeche
    {
        public static int Create(ref InventoryManager im, DatenKind art, int idGebiet)
        {
            return im.Neu(im.dsKosimInventory.Flaeche, r => { r.Datenart = (int)art; r.IDGebiet = idGebiet; });
        }
        public static KosimInventory.FlaecheRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Flaeche.FindById(id);
    }

    public static class Periode
    {
        /// <summary>Id der Periode mit dem Namen (Groß-/Kleinschreibung gleich) oder 0.</summary>
        public static int GetID(ref InventoryManager im, string strName)
        {
            return im.dsKosimInventory.Periode.Zeilen.FirstOrDefault(r => string.Equals(r.Bezeichnung, strName, StringComparison.OrdinalIgnoreCase))?.id ?? 0;
        }
    }

    public static class GenerierungGebietsdaten
    {
        /// <summary>Die Vorgaben der Gebietsdatengenerierung (eine Zeile, von Complete angelegt).</summary>
        public static KosimInventory.GenerierungGebietsdatenRow Get(ref InventoryManager im) => im.dsKosimInventory.GenerierungGebietsdaten.Zeilen.First();
    }

    /// <summary>Stoffgrößen; jeder Stoff hat in jeder Stofftabelle (Regen- und Trockenwetter) ein Element.</summary>
    public static class Stoffgroessen
    {
        public static int Create(ref InventoryManager im)
        {
            KosimInventory ds = im.dsKosimInventory;
            int idStoff = im.Neu(ds.Stoffgroessen);
            foreach (KosimInventory.StoffRWRow rw in ds.StoffRW.Zeilen.ToList())
            {
                im.Neu(ds.StoffRWElement, e => { e.IDStoffRW = rw.id; e.IDStoff = idStoff; });
            }
            foreach (KosimInventory.StoffTWRow tw in ds.StoffTW.Zeilen.ToList())
            {
                im.Neu(ds.StoffTWElement, e => { e.IDStoffTW = tw.id; e.IDStoff = idStoff; });
            }
            return idStoff;
        }

        public static KosimInventory.StoffgroessenRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.Stoffgroessen.FindById(id);

        /// <summary>Id des Stoffs (Groß-/Kleinschreibung gleich) oder 0.</summary>
        public static int GetID(ref InventoryManager im, string strName) => GetID(im, strName, StringComparison.OrdinalIgnoreCase);

        /// <summary>Id des Stoffs mit genau diesem Namen oder 0.</summary>
        public static int GetIDCaseSens(ref InventoryManager im, string strName) => GetID(im, strName, StringComparison.Ordinal);

        private static int GetID(InventoryManager im, string strName, StringComparison vergleich)
        {
            return im.dsKosimInventory.Stoffgroessen.Zeilen.FirstOrDefault(r => string.Equals(r.Bezeichnung, strName, vergleich))?.id ?? 0;
        }
    }

    /// <summary>Stofftabelle eines Regenwetter-Parametersatzes, angelegt mit dem Parametersatz.</summary>
    public static class StoffRW
    {
        internal static void Create(InventoryManager im, int idRW)
        {
            KosimInventory ds = im.dsKosimInventory;
            int id = im.Neu(ds.StoffRW, r => r.IDRW = idRW);
            foreach (KosimInventory.StoffgroessenRow stoff in ds.Stoffgroessen.Zeilen.ToList())
            {
                im.Neu(ds.StoffRWElement, e => { e.IDStoffRW = id; e.IDStoff = stoff.id; });
            }
        }

        public static KosimInventory.StoffRWRow GetByRWID(ref InventoryManager im, int idRW) => im.dsKosimInventory.StoffRW.Zeilen.FirstOrDefault(r => r.IDRW == idRW);
    }

    public static class StoffRWElement
    {
        public static KosimInventory.StoffRWElementRow Get(ref InventoryManager im, int idStoffRW, int idStoff)
        {
            return im.dsKosimInventory.StoffRWElement.Zeilen.FirstOrDefault(e => e.IDStoffRW == idStoffRW && e.IDStoff == idStoff);
        }
    }

    /// <summary>Stofftabelle einer Trockenwetter-Gebietsabflussspende, angelegt mit ihr.</summary>
    public static class StoffTW
    {
        internal static void Create(InventoryManager im, int idTW)
        {
            KosimInventory ds = im.dsKosimInventory;
            int id = im.Neu(ds.StoffTW, r => r.IDTW = idTW);
            foreach (KosimInventory.StoffgroessenRow stoff in ds.Stoffgroessen.Zeilen.ToList())
            {
                im.Neu(ds.StoffTWElement, e => { e.IDStoffTW = id; e.IDStoff = stoff.id; });
            }
        }

        public static KosimInventory.StoffTWRow GetByTWID(ref InventoryManager im, int idTW) => im.dsKosimInventory.StoffTW.Zeilen.FirstOrDefault(r => r.IDTW == idTW);
    }

    public static class StoffTWElement
    {
        public static KosimInventory.StoffTWElementRow Get(ref InventoryManager im, int idStoffTW, int idStoff)
        {
            return im.dsKosimInventory.StoffTWElement.Zeilen.FirstOrDefault(e => e.IDStoffTW == idStoffTW && e.IDStoff == idStoff);
        }
    }

    public static class ParametersatzAbflussBefestigt
    {
        public static int Create(ref InventoryManager im, DatenKind art, FlaechentypParamKind typ)
        {
            int id = im.Neu(im.dsKosimInventory.ParametersatzAbflussBefestigt, r => { r.Datenart = (int)art; r.Flaechentyp = (int)typ; });
            StoffRW.Create(im, id);
            return id;
        }
        public static KosimInventory.ParametersatzAbflussBefestigtRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.ParametersatzAbflussBefestigt.FindById(id);

        /// <summary>Id des Parametersatzes mit dem Namen oder 0.</summary>
        public static int GetID(ref InventoryManager im, string strName) => im.dsKosimInventory.ParametersatzAbflussBefestigt.Zeilen.FirstOrDefault(r => r.Bezeichnung == strName)?.id ?? 0;
    }

    public static class ParametersatzAbflussUnbefestigt
    {
        public static int Create(ref InventoryManager im, DatenKind art)
        {
            int id = im.Neu(im.dsKosimInventory.ParametersatzAbflussUnbefestigt, r => r.Datenart = (int)art);
            StoffRW.Create(im, id);
            return id;
        }
        public static KosimInventory.ParametersatzAbflussUnbefestigtRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.ParametersatzAbflussUnbefestigt.FindById(id);

        /// <summary>Id des Parametersatzes mit dem Namen oder 0.</summary>
        public static int GetID(ref InventoryManager im, string strName) => im.dsKosimInventory.ParametersatzAbflussUnbefestigt.Zeilen.FirstOrDefault(r => r.Bezeichnung == strName)?.id ?? 0;
    }

    public static class ParametersatzAbflussNatuerlich
    {
        public static int Create(ref InventoryManager im, DatenKind art) => im.Neu(im.dsKosimInventory.ParametersatzAbflussNatuerlich, r => r.Datenart = (int)art);
        public static KosimInventory.ParametersatzAbflussNatuerlichRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.ParametersatzAbflussNatuerlich.FindById(id);

        /// <summary>Id des Parametersatzes mit dem Namen oder 0.</summary>
        public static int GetID(ref InventoryManager im, string strName) => im.dsKosimInventory.ParametersatzAbflussNatuerlich.Zeilen.FirstOrDefault(r => r.Bezeichnung == strName)?.id ?? 0;
    }

    public static class ParametersatzTWAbflussspende
    {
        public static int Create(ref InventoryManager im, DatenKind art)
        {
            int id = im.Neu(im.dsKosimInventory.ParametersatzTWAbflussspende, r => r.Datenart = (int)art);
            StoffTW.Create(im, id);
            return id;
        }
        public static KosimInventory.ParametersatzTWAbflussspendeRow Get(ref InventoryManager im, int id) => im.dsKosimInventory.ParametersatzTWAbflussspende.FindById(id);
    }

    /// <summary>Systemplan: Lage und Beschriftung der Elemente.</summary>
    public static class KosimSystemScreen
    {
        /// <summary>Setzt Lage und Beschriftung des Elements mit der Id (legt den Eintrag an, wenn er fehlt).</summary>
        public static void SetElevationData(ref InventoryManager im, int idElement, PointF position, int iLabelOrientierung, int iTextOrientierung, double dSchriftgroesse, int iLabelModus)
        {
            KosimTable<KosimInventory.SystemScreenRow> table = im.dsKosimInventory.SystemScreen;
            KosimInventory.SystemScreenRow row = table.Zeilen.FirstOrDefault(r => r.IDElement == idElement);
            if (row == null)
            {
                row = table.FindById(im.Neu(table, r => r.IDElement = idElement));
            }
            row.X = position.X;
            row.Y = position.Y;
            row.LabelOrientierung = iLabelOrientierung;
            row.TextOrientierung = iTextOrientierung;
            row.Schriftgroesse = dSchriftgroesse;
            row.LabelModus = iLabelModus;
        }
    }
}
