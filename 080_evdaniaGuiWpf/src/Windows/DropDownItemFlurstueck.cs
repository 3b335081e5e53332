using System.Windows;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.Properties;
using evdania.Gui.Wpf.ViewModels;

namespace evdania.Gui.Wpf.Windows
{
    /// <summary>
    /// Wird fuer das Dropdown verwendet 
    /// Enthaelt den Namen z.B. flurstueck und das Objekt, wohin der aktuelle Typ umgewandelt werden soll
    /// </summary>
    public class DropDownItemFlurstueck : DropDownItemBase
    {

        /// <summary>
        /// Erstellt ein neues DropDownItem.
        /// </summary>
        /// <param name="name"></param>
        public DropDownItemFlurstueck(string name) : base(name)
        {
        }

        /// <inheritdoc />
        public override EvdaniaObjektDO Convert(EvdaniaObjektDO obj)
        {
            // A non-FlurstueckDO argument becomes null here and the call throws a
            // NullReferenceException; only parcels may be passed.
            return (obj as FlurstueckDO).ConvertFlurstueckType();
        }

        /// <inheritdoc />
        public override System.Type GetElementType()
        {
            // Es handelt sich auch immer um ein Flurstueck
            return null;
        }

        /// <inheritdoc />
        public override bool ConversionNecessary(EvdaniaObjektDO obj)
        {
            // Pruefung ob Konvertierung moeglich ist
            // Pruefung, ob man ein normales Flurstueck in ein Einzelflaechenflurstueck umwandeln kann
            bool ok = true;

            // As in Convert, the argument must be a FlurstueckDO, because the property access
            // below does not check for null.
            FlurstueckDO flurstueckDO = obj as FlurstueckDO;
            // Entries are told apart by comparing their display names with the resource strings,
            // so renaming an entry or changing a resource changes this check.
            if (Name == Resources.FlurstueckBefestigungsgrad && flurstueckDO.Typ == EFlurstueckTyp.Befestigungsgrad)
            {
                ok = false;
            }
            else if (Name == Resources.FlurstueckEinzelflaechen && flurstueckDO.Typ == EFlurstueckTyp.Einzelflaechen)
            {
                ok = false;
            }

            // The message box is shown from this check, so calling it also prompts the user, once
            // for each rejected conversion.
            if (!ok)
            {
                MessageBox.Show(Resources.FlurstueckConversionNotNecessary, Resources.Information,
                    MessageBoxButton.OK, MessageBoxImage.Information);
            }

            return ok;
        }

        /// <summary>
        /// Fuegt die DropDown-Eintraege hinzu.
        /// </summary>
        /// <param name="parent">Parent sieht alle GridButtons</param>
        public static void AddDropDownItem(SelectableViewModelBase<FlurstueckDO> parent)
        {
            // A null parent or an empty selection adds no entries.
            if (parent?.Elements.Count > 0)
            {
                // For a single parcel only the opposite type is offered; for example, an
                // Einzelflaeche parcel gets only the Befestigungsgrad entry.
                if (parent.Elements.Count == 1)
                {
                    // wir wissen, dass es sich um ein Flurstueck handelt
                    // Hole ob es ein Flurstueck oder ein flaechenflurstueck ist
                    // dann nehmen wir den anderen Wert
                    string name = (parent.Elements[0] as FlurstueckDO).Typ == EFlurstueckTyp.Einzelflaechen ? Resources.FlurstueckBefestigungsgrad : Resources.FlurstueckEinzelflaechen;
                    parent.DropDownItems.Add(new DropDownItemFlurstueck(name));
                    // Returning here prevents the two general entries below from being added as
                    // well.
                    return;
                }

                // Kann in beide Typen umgewandelt werden
                parent.DropDownItems.Add(new DropDownItemFlurstueck(Resources.FlurstueckBefestigungsgrad));
                // With several parcels both entries are added, because their types may differ;
                // ConversionNecessary then rejects a target type that already matches.
                parent.DropDownItems.Add(new DropDownItemFlurstueck(Resources.FlurstueckEinzelflaechen));
            }

        }
    }

}
