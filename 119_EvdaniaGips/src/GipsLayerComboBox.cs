/*
 * Narrows a layer combo box to the layers recorded in a project's data, optionally limited to one
 * object type. Items are removed while walking backwards, so RemoveAt never shifts an index that
 * has not been visited yet. For the float and KnotenDO types, a second pass also drops names
 * ending in the CONN, TEXT1 or NAME postfixes.
 */
using System;
using System.Collections.Generic;
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using Evdania.Extran.Data;

namespace Evdania.Gips
{
	public static class GipsLayerComboBox
	{
		public static void OnlyGipsLayer(LayerComboBox layerComboBox, GipsProject projekt, Gips7Classes? objekttyp)
        {
            List<GipsLayerDO> gipsLayerList;
            // With a null type, every GipsLayerDO in the project counts as allowed.
            if (objekttyp != null)
            {
                gipsLayerList = projekt.Daten.GetList<GipsLayerDO>(ent => ent.Objekttyp == objekttyp.Value);
            }
            else
            {
                gipsLayerList = projekt.Daten.GetList<GipsLayerDO>();
            }
               
            for (int i = layerComboBox.Items.Count - 1; i >= 0; i--)
            {
                // Each item's ToString is compared to GipsLayerDO.Name exactly and
                // case-sensitively; one matching layer is enough to keep the item.
                if (gipsLayerList.Find(ent => ent.Name == layerComboBox.Items[i].ToString()) == null)
                {
                    layerComboBox.Items.RemoveAt(i);
                }
            }
            if (objekttyp != null)
            {
                switch (objekttyp.Value)
                {
                    case Gips7Classes.@float:
                    case Gips7Classes.KnotenDO:
                        for (int i = layerComboBox.Items.Count - 1; i >= 0; i--)
                        {
                            string name = layerComboBox.Items[i].ToString();
                            if (name.EndsWith(GipsLayer.Postfix_CONN) || name.EndsWith(GipsLayer.Postfix_TEXT1) || name.EndsWith(GipsLayer.Postfix_NAME))
                            {
                                layerComboBox.Items.RemoveAt(i);
                            }
                        }
                        break;
                }
            }
        }
	}

}
