/*
 * Draws an AussengebietDO as an icon node in an EvdaniaView and keeps it in step with that data
 * object. The constructor subscribes to the object's PropertyChanged, Init sets the icon, a hidden
 * label, the tooltip text, the context menu, the icon size and the location, and Dispose removes
 * the subscription. Changes other than colour refresh the label text and the stored tooltip text;
 * coordinate changes move the node, may make it visible again and signal that the net extent may
 * have changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Properties;
using Northwoods.Go;

namespace Evdania.HE_Editor
{
    /// <summary>
    ///     Darstellung eines Aussengebiets
    /// </summary>
    public class EvdaniaNodeAg : GoIconicNode, IEvdaniaNetzElement, IEvdaniaKoordinatenObj
    {
        /// <summary>
        /// Set in Init only when UserObject is not null; GetContextMenu relies on it.
        /// </summary>
        private ViewContextMenuHandler menu;
        private readonly EvdaniaView netzansicht;

        private static readonly Font fontLabel = new Font("Arial", 2);

        private float iconDurchmesser;

        private string stdTooltipText;

        public ViewContextMenuHandler ContextMenuHandler
        {
            get
            {
                return menu;
            }
        }

        public string StandardTooltipText
        {
            get
            {
                return stdTooltipText;
            }
        }

        public EvdaniaNodeAg(EvdaniaView netzansicht, AussengebietDO agObj)
        {
            this.netzansicht = netzansicht;
            agObj.PropertyChanged += entity_PropertyChanged;
        }

        internal void Init(AussengebietDO agObj, double xKoordinate, double yKoordinate)
        {
            // Uses image index 4 from the view's image list; the label is hidden, so only the icon
            // shows, but its text is still kept in step.
            Initialize(netzansicht.imageListEinzeleinleiterIcons, 4, agObj.Name);
            Label.Font = fontLabel;
            Label.Visible = false;

            // The object is passed in directly, so the tooltip text can be built before UserObject
            // is set.
            UpdateTooltipText(agObj);

            UserFlags = agObj.Id;
            UserObject = agObj;

            // Create context menu for view
            if (UserObject != null)
            {
                menu = new ViewContextMenuHandler(UserObject as BusinessEntity);
            }

            // The icon diameter is three times KnotenSize, computed once here; for example 8 gives
            // 24.
            iconDurchmesser = netzansicht.Einstellungen.KnotenSize * 3;
            Icon.Size = new SizeF(iconDurchmesser, iconDurchmesser);

            Location = new PointF((float)xKoordinate, (float)yKoordinate);
        }

        public void Dispose()
        {
            if (UserObject is AussengebietDO)
            {
                (UserObject as AussengebietDO).PropertyChanged -= entity_PropertyChanged;
            }
        }

        public override GoContextMenu GetContextMenu(GoView view)
        {
            return menu.GetContextMenu(view);
        }

        private void UpdateTooltipText(AussengebietDO k)
        {
            // A fresh SchachtDO is used only to read its Objektart and the unit for Gesamtflaeche.
            var sammelschacht = new SchachtDO();
            var sammelschachtTooltip = sammelschacht.Objektart
                              + ": "
                              + k.Schacht;
            // Fills only the stored StandardTooltipText, not ToolTipText: area with two decimals
            // (12.345 becomes 12.35), and mean CN as a whole number, where null shows as 0.
            stdTooltipText = k.Objektart + " " + k.Name
                             + "\n  " + sammelschachtTooltip
                             + "\n  " + Resources.Flaeche_AbkFuerTooltip + " "
                            + (k.Gesamtflaeche.ToString("N02")) + " "
                                + sammelschacht.GetUnit("Gesamtflaeche")
                             + "\n  " + Resources.MitlCN_AbkFuerTooltip + " "
                            + (k.CalcCNMittelwert().GetValueOrDefault().ToString("N00"));
        }

        private void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is AussengebietDO)) { return; }
            // Colour changes are ignored; every other property refreshes the label and the stored
            // tooltip text before any coordinate handling.
            if (e.PropertyName == "Color" || e.PropertyName == "ColorIndex") { return; }
            var aussengebietObj = (AussengebietDO)sender;

            Label.Text = aussengebietObj.Name;
            UpdateTooltipText(aussengebietObj);

            if (e.PropertyName.Contains("Koordinate"))
            {
                if (aussengebietObj.XKoordinate != null && aussengebietObj.YKoordinate != null)
                {
                    // Converts real coordinates into view space and asks the view to recheck the
                    // net extent.
                    Location = EvdaniaView.ConvertRealCoord2FakeCoord(
                        new PointF((float)aussengebietObj.XKoordinate, (float)aussengebietObj.YKoordinate));

                    netzansicht.CheckNetzausdehnung();


                    #region Ausblendung von 0-Koordinaten
                    if (netzansicht.Ignoriere0Koordinaten)
                    {
                        if (!Visible)
                        {
                            var aussengebietX =
                                Math.Round((double)aussengebietObj.XKoordinate,
                                4, MidpointRounding.AwayFromZero);
                            var aussengebietY =
                                Math.Round((double)aussengebietObj.YKoordinate,
                                4, MidpointRounding.AwayFromZero);
                            // A hidden node is shown again only when both rounded coordinates
                            // exceed 0.01 in absolute value, for example X = 0.005 keeps it
                            // hidden; links are not touched here.
                            if (Math.Abs(aussengebietX) > 0.01 && Math.Abs(aussengebietY) > 0.01)
                            {
                                Visible = true;
                            }
                        }
                    }
                    #endregion
                    // Unlike EvdaniaNode, the extent event is raised after the visibility check.
                    if (netzansicht.NetExtentCouldBeChangedEvent != null)
                    {
                        netzansicht.NetExtentCouldBeChangedEvent();
                    }
                }
            }
        }

        public string GetNetzElementToolTip(GoView view)
        {
            return GetToolTip(view);
        }

        public void SetNetzElementToolTip(string tooltipText)
        {
            ToolTipText = tooltipText;
        }

        public string ObjektName
        {
            get
            {
                if (UserObject != null && UserObject is AussengebietDO)
                {
                    return (UserObject as AussengebietDO).Name;
                }
                return "";
            }
        }

        public string KlassenName
        {
            get
            {
                if (UserObject != null && UserObject is AussengebietDO)
                {
                    return (UserObject as AussengebietDO).Objektart;
                }
                return "";
            }
        }
    }
}
