/*
 * Wraps an Einfaerbung2DO colouring record and keeps the catalogue entry (TypEinfaerben) it was
 * built from in the record's Tag. The display name, enum, class name and foreign class name are
 * all read through that tag. Two constructors build a new record, either from a catalogue entry or
 * from explicit values. Both compose NameEinfaerbung as Modus/Kategorie/SubKategorie/InternerName,
 * which the reader uses to match stored records. The Einfaerbung2 setter swaps in another record
 * and fills its empty display name from that record's own tag.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core.Coloring
{

    public class EinfaerbungHeEditor
    {
        private Einfaerbung2DO einfaerbung2;

        public Einfaerbung2DO Einfaerbung2
        {
            get { return einfaerbung2; }
            // TypEinfaerben reads the Tag of the record just assigned, so a caller must set the
            // new record's Tag before assigning it for the display name to be filled in.
            set { 
                einfaerbung2 = value;
                if (string.IsNullOrWhiteSpace(einfaerbung2.DisplayName))
                    if( TypEinfaerben != null )
                        einfaerbung2.DisplayName = TypEinfaerben.DisplayName;
            }
        }

        /// <summary>
        /// Leaves the wrapped record null, so Einfaerbung2 must be assigned before any other member
        /// is used, since they all dereference it.
        /// </summary>
        public EinfaerbungHeEditor() { }
        public EinfaerbungHeEditor(Einfaerbung2DO einf2)
        {
            einfaerbung2 = einf2;
            // Unlike the setter, this overwrites any existing display name whenever the record's
            // Tag already holds a catalogue entry.
            if (TypEinfaerben != null)
                einfaerbung2.DisplayName = TypEinfaerben.DisplayName;
        }

        public TypEinfaerben TypEinfaerben
        {
            // The "as" cast yields null when Tag holds nothing or another type; the name
            // properties below then return null.
            get { return einfaerbung2.Tag as TypEinfaerben; }
            set { einfaerbung2.Tag = value; }
        }

        #region Konstruktoren

        public EinfaerbungHeEditor(TypEinfaerben einf, EKategorie kategorie, ESubKategorie ukategorie)
        {
            einfaerbung2 = new Einfaerbung2DO();
            einfaerbung2.Tag = einf;
            einfaerbung2.DisplayName = einf.DisplayName;
            // The condition type comes from the catalogue entry rather than from the caller.
            einfaerbung2.TypBedingung = einf.GetBedingung();
            einfaerbung2.Kategorie = kategorie;
            einfaerbung2.SubKategorie = ukategorie;
            einfaerbung2.InternerName = einf.InternerName;
            // Enum values print as their names; for example Modus M, Bestand, Kante and
            // InternerName X give "M/Bestand/Kante/X", with Modus taken from the new record's
            // default.
            einfaerbung2.NameEinfaerbung = einfaerbung2.Modus + "/" + einfaerbung2.Kategorie + "/" + einfaerbung2.SubKategorie + "/" + einfaerbung2.InternerName;
        }

        public EinfaerbungHeEditor(EKategorie kategorie, ESubKategorie ukategorie, string internerName, ETypBedingung typ, string displayName)
        {
            einfaerbung2 = new Einfaerbung2DO();
            // Without a tag, EnumName, KlassenName and FremdKlassenName return null for entries
            // built this way.
            einfaerbung2.Tag = null;
            einfaerbung2.DisplayName = displayName;
            einfaerbung2.TypBedingung = typ;
            einfaerbung2.Kategorie = kategorie;
            einfaerbung2.SubKategorie = ukategorie;
            einfaerbung2.InternerName = internerName;
            einfaerbung2.NameEinfaerbung = einfaerbung2.Modus + "/" + einfaerbung2.Kategorie + "/" + einfaerbung2.SubKategorie + "/" + einfaerbung2.InternerName;
    }
    #endregion

    public string EnumName
    {
      get
      {
        if( TypEinfaerben != null )
          return TypEinfaerben.Enum;
        return null;
      }
    }

    public string KlassenName
    {
      get
      {
        if( TypEinfaerben != null )
          return TypEinfaerben.Klassenname;
        return null;
      }
    }
    public string FremdKlassenName
    {
        get
        {
            if (TypEinfaerben != null)
                return TypEinfaerben.ForeignClassName;
            return null;
        }
    }
  }
}
