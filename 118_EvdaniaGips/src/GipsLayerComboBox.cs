/*
 * Narrows a layer combo box to the layers that exist in the project's data, optionally only those
 * of one object type, and then drops auxiliary layers for some types. Items are matched by their
 * ToString text against each layer's Name, and unmatched items are removed in place.
 */
namespace Evdania.Gips;

using System;
using System.Collections.Generic;
using global::Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.Acad;

/// <summary>
/// Enthält Funktionen zur Manipulation von GipsLayerComboBox
/// </summary>
public static class GipsLayerComboBox
{
    /// <summary>
    /// Methode, um die ComboBox anzupassen
    /// </summary>
    /// <param name="layerComboBox">die ComboBox, die angepaßt werden soll</param>
    /// <param name="projekt">The projekt.</param>
    /// <param name="objekttyp">der Typ, für den die Layer verfügbar sein sollen</param>
    public static void OnlyGipsLayer(LayerComboBox layerComboBox, GipsProject projekt,
                                global::Gips.Interface.Gips7Classes? objekttyp)
    {
        // With a type, only layers whose Objekttyp equals it are kept; without one, any layer of
        // the project counts.
        if (objekttyp.HasValue)
        {
            List<GipsLayerDO> layer =
                projekt.Daten.GetList<GipsLayerDO>(ent => ent.Objekttyp == objekttyp);

            // Walks backwards so RemoveAt does not shift items that are still to be checked.
            for (int i = layerComboBox.Items.Count - 1; i >= 0; i--)
            {
                // Exact, case-sensitive name comparison; Find returns null when no layer has that
                // name.
                if (layer.Find(ent => ent.Name == layerComboBox.Items[i].ToString()) == null)
                {
                    layerComboBox.Items.RemoveAt(i);
                }
            }
        }
        else
        {
            List<GipsLayerDO> layer = projekt.Daten.GetList<GipsLayerDO>();

            for (int i = layerComboBox.Items.Count - 1; i >= 0; i--)
            {
                if (layer.Find(ent => ent.Name == layerComboBox.Items[i].ToString()) == null)
                {
                    layerComboBox.Items.RemoveAt(i);
                }
            }
        }

        // Verfügbare Layer filtern
        if (objekttyp == null)
        {
            return;
        }
        // Only übrigeQuerschnitte and Wehr get extra filtering; other types keep the list from the
        // first pass.
        switch ((Gips7Classes)objekttyp)
        {
            #region Übrige Querschnitte und Wehre
            case Gips7Classes.übrigeQuerschnitte:
            case Gips7Classes.Wehr:
                for (int i = layerComboBox.Items.Count - 1; i >= 0; i--)
                {
                    string text = layerComboBox.Items[i].ToString();
                    // Removes items ending with any of the three GipsLayer postfixes, even when
                    // they passed the project check above.
                    if (text.EndsWith(GipsLayer.Postfix_CONN) ||
                        text.EndsWith(GipsLayer.Postfix_TEXT1) ||
                        text.EndsWith(GipsLayer.Postfix_NAME))
                    {
                        layerComboBox.Items.RemoveAt(i);
                    }
                }
                break;
                #endregion
        }
    }
}
