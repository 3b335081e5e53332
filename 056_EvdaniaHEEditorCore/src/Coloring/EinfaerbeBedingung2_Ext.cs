/*
 * Builds the display name and color of one coloring condition and stores them as a new
 * NamedColoredLayer on that condition. The name starts with the display name of the referenced
 * coloring, and the condition type of that coloring decides which condition value is added to it.
 * For enum conditions the numeric value is replaced by its readable name from the editor catalog
 * whenever the catalog can supply one.
 */
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core.Coloring;

public static class EinfaerbeBedingung2_Ext
{

    /// <summary>
    /// Setzen der Eigenschaft <see cref="EinfaerbeBedingung2DO.NamedColoredLayer">NamedColoredLayer</see>.
    /// </summary>
    public static void SetNamedColoredLayer(this EinfaerbeBedingung2DO bedingung)
    {
        TypEinfaerben? typEinfaerben = null;
        bedingung.NamedColoredLayer = null;
        string? name = null;

        typEinfaerben = bedingung.Einfaerbung2Ref?.Tag as TypEinfaerben;

        name = bedingung.Einfaerbung2Ref.DisplayName;

        switch (bedingung.Einfaerbung2Ref.TypBedingung)
        {
            case ETypBedingung.Gruppe:

                // Group conditions add their String60 text, and state-category colorings also add
                // the localized word for above or below, chosen by Bool.
                name = name + " " + bedingung.String60;

                if (bedingung.Einfaerbung2Ref.Kategorie == EKategorie.Zustaende)
                {
                    if (bedingung.Bool)
                        name = name + " " + Properties.Resources.Oberhalb;
                    else
                        name = name + " " + Properties.Resources.Unterhalb;
                }
                break;
            case ETypBedingung.Boolean:
                name = name + " " + bedingung.Bool.ToString();
                break;
            case ETypBedingung.Wertebereich:
                // SetVonBis builds the range text from the name and from Von and Bis as they
                // appear in the current culture.
                name = NamedColoredLayer.SetVonBis(name, bedingung.Von.ToString(), bedingung.Bis.ToString());
                break;
            case ETypBedingung.Enum:
                // Without a TypEinfaerben on the coloring there is no enum type to look up, so the
                // raw number is appended.
                if (typEinfaerben == null)
                {
                    name = name + " " + bedingung.Enum.ToString();
                }
                else
                {
                    TypEnum? typEnum = EditorManager.GetInstance().Katalog.Enum.Find(delegate(TypEnum ent)
                    {
                        return ent.Name.Equals(typEinfaerben.Enum);
                    });
                    if (typEnum == null)
                    {
                        name = name + " " + bedingung.Enum.ToString();
                    }
                    else
                    {
                        // If no value pair matches bedingung.Enum, nothing is appended and the
                        // name stays the bare display name.
                        foreach (TypEnumWertepaar item in typEnum.Wertepaar)
                        {
                            if (item.Wert == bedingung.Enum)
                            {
                                name = name + " " + item.DisplayName;
                                break;
                            }
                        }
                    }
                }

                break;
            default:
                break;
        }

        // The layer is rebuilt on every call, so a change to the condition shows up only after
        // this method runs again.
        bedingung.NamedColoredLayer = new NamedColoredLayer { Name = name, EvdaniaColor = bedingung.EvdaniaColor };
    }

}
