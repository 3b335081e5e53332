using System;
using Evdania.Extran.Data.DataObjects;
using Northwoods.Go;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Diagram node for one single inflow point; the bound EinzeleinleiterDO is kept in UserObject
    /// and its PropertyChanged events keep icon, tooltip and position in step with the data.
    /// </summary>
    public class EvdaniaNodeEEL : GoIconicNode, IEvdaniaNetzElement, IEvdaniaKoordinatenObj
    {
        /// <summary>
        /// Shared by all instances; the 2pt size matches the small diagram coordinate scale,
        /// although the label is hidden after Init.
        /// </summary>
        private static readonly Font fontLabel = new Font("Arial", 2f);

        /// <summary>
        /// contextmenu for this graphic node/element
        /// </summary>
        private ViewContextMenuHandler menu;

        private readonly EvdaniaView netzansicht;

        private float iconDurchmesser;

        /// <summary>
        /// normaler, nicht bearbeitbarer tooltiptext (als default, bzw. beim losloesen)
        /// </summary>
        private string stdTooltipText;

        /// <summary>
        /// hold catalog for display name translation of ENUM-Values
        /// </summary>
        private static Katalogdefinition katalog;

        #region IEvdaniaNetzElement Members

        public ViewContextMenuHandler ContextMenuHandler
        {
            get { return menu; }
        }

        public String StandardTooltipText
        {
            get { return stdTooltipText; }
        }

        #endregion

        /// <summary>
        /// Static catalog shared by every node; it must be set before any tooltip is built, because
        /// GetDisplayName reads Katalog.Enum.
        /// </summary>
        public static Katalogdefinition Katalog
        {
            set { katalog = value; }
            get { return katalog; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="netzansicht"></param>
        /// <param name="eelObj"></param>
        public EvdaniaNodeEEL(EvdaniaView netzansicht, EinzeleinleiterDO eelObj)
        {
            this.netzansicht = netzansicht;

            //propertychanged event
            eelObj.PropertyChanged += entity_PropertyChanged;
        }

        #region Initialisierung

        /// <summary>
        /// initialisiert ein node-objekt
        /// </summary>
        /// <param name="eelObj"><see cref="EvdaniaObjektDO"/></param>
        internal void Init(EinzeleinleiterDO eelObj, double xKoordinate, double yKoordinate)
        {
            // Icon muß vorher gesetzt werden, weil bei Initialize die Icon.Size benutzt wird, um die Label-Position zu bestimmen
            int abwasserartBitmapIndex = GetImageIndexForAbwasserart(eelObj);
            // Must come before the icon size and location are set; Initialize creates the Icon and
            // Label that the following lines change.
            Initialize(netzansicht.imageListEinzeleinleiterIcons, abwasserartBitmapIndex, eelObj.Name);

            Label.Font = fontLabel;

            //label verstecken
            Label.Visible = false;

            // tooltip
            UpdateTooltipText(eelObj);

            // user data
            UserFlags = eelObj.Id;

            // set object property
            UserObject = eelObj;

            //context menu
            if(UserObject != null)
            {
                // menu stays null when UserObject is not a BusinessEntity-compatible object, and
                // GetContextMenu would then fail.
                menu = new ViewContextMenuHandler(UserObject as BusinessEntity);
            }
            // icon size
            iconDurchmesser = netzansicht.Einstellungen.KnotenSize * 2;
            Icon.Size = new SizeF(iconDurchmesser, iconDurchmesser);

            // node location
            Location = new PointF((float)xKoordinate, (float)yKoordinate);
        }

        #endregion Initialisierung

        #region IDisposable member

        public void Dispose()
        {
            // Only unsubscribes; the constructor subscribed on the object passed there, so that
            // object must be the same one later given to Init.
            if (UserObject is EinzeleinleiterDO)
            {
                (UserObject as EinzeleinleiterDO).PropertyChanged -= entity_PropertyChanged;
            }
        }

        #endregion IDisposable member

        //Contextmenue des Elements auf Schacht zurueckliefern
        public override GoContextMenu GetContextMenu(GoView view)
        {
            return menu.GetContextMenu(view);
        }

        #region Tooltiptext bestimmen

        private void UpdateTooltipText(EinzeleinleiterDO k)
        {
            stdTooltipText = stdTooltipText = k.Objektart + ": " + k.Name
                             + "\n  " + Properties.Resources.Abwasserart_AbkFuerTooltip + " " + GetDisplayName<EAbwasserArt>(k, "Abwasserart")
                             + "\n  " + Properties.Resources.Herkunft_AbkFuerTooltip + " " + k.Herkunft
                             + "\n  " + Properties.Resources.ZuflusMod_AbkFuerTooltip + " " + k.ZuflussModell.ToString("N04") + " " + k.GetUnit("ZuflussModell");
        }

        #endregion

        #region Labelausgabe

        /// <summary>
        /// Maps an enum property to its catalog display name, e.g. the enum value 2 becomes the
        /// DisplayName of the catalog pair with Wert 2; if the enum type or value is not found, or
        /// any lookup throws, it falls back to value.ToString().
        /// </summary>
        private string GetDisplayName<T>(EvdaniaObjektDO entity, string property)
        {
            PropertyInfo info = entity.GetType().GetProperty(property);
            // The reflection read and cast stay outside the try, so a missing property or wrong T
            // throws to the caller.
            T value = (T) info.GetValue(entity, null);

            Type myEnumType;
            try
            {
                myEnumType = info.PropertyType;
                List<TypEnumWertepaar> paarList = null;
                if (myEnumType.IsEnum)
                {
                    foreach (TypEnum myEnum in Katalog.Enum)
                    {
                        if (myEnum.Name == myEnumType.Name)
                        {
                            paarList = myEnum.Wertepaar;
                            break;
                        }
                    }

                    if (paarList != null)
                    {
                        foreach (TypEnumWertepaar paar in paarList)
                        {
                            if (paar.Wert == Convert.ToInt32(value))
                                return paar.DisplayName;
                        }
                    }                    
                }
            }
            catch (Exception)
            {}
            
            return value.ToString();      
        }

        #endregion

        /// <summary>
        /// Event-Handler fuer Aenderungen am Objekt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // check sender
            if(!(sender is EinzeleinleiterDO))
                return;

            // check property name
            if(e.PropertyName == "Color" || e.PropertyName == "ColorIndex")
                return;

            EinzeleinleiterDO k = (EinzeleinleiterDO)sender;

            // property changed: rename node
            Label.Text = k.Name;

            // property changed: tooltiptext
            UpdateTooltipText(k);

            // property changed: coordinates
            if(e.PropertyName.Contains("Koordinate"))
            {
                // nodes with pos nulls are not displayed!
                if(k.XKoordinate.HasValue && k.YKoordinate.HasValue)
                {
                    // set node location
                    Location = EvdaniaView.ConvertRealCoord2FakeCoord(new PointF((float)k.XKoordinate.Value, (float)k.YKoordinate.Value));
                    // recalc extend
                    netzansicht.CheckNetzausdehnung();

                    // visible again
                    if(netzansicht.Ignoriere0Koordinaten && !Visible)
                    {
                        double launiXNull = Math.Round(k.XKoordinate.Value, 4, MidpointRounding.AwayFromZero);
                        double launiYNull = Math.Round(k.YKoordinate.Value, 4, MidpointRounding.AwayFromZero);

                        if(Math.Abs(launiXNull) > 0.01 && Math.Abs(launiYNull) > 0.01)
                        { Visible = true; }
                    }

                    // event for recalc of net extend
                    if(netzansicht.NetExtentCouldBeChangedEvent != null)
                    {
                        netzansicht.NetExtentCouldBeChangedEvent();
                    }
                }
            }
            // property changed: symbol
            else if(e.PropertyName.Contains("Abwasserart"))
            {
                // get new bitmap index
                int imgIndex = GetImageIndexForAbwasserart(k);

                // node icon
                Bitmap icon = new Bitmap(netzansicht.ImageList.Images[imgIndex]);
                // The icon is replaced as a whole, so the size must be applied again after it.
                GoImage img = new GoImage
                {
                    Image = icon,
                };
                Icon = img;
                Icon.Size = new SizeF(iconDurchmesser, iconDurchmesser);

                // set position to 0/0?
                if(!k.XKoordinate.HasValue || !k.YKoordinate.HasValue)
                {
                    if(!k.XKoordinate.HasValue) k.XKoordinate = 0;
                    if(!k.YKoordinate.HasValue) k.YKoordinate = 0;
                }

                // wenn knoten durch setzen der typart ge√§ndert wird muss die position kaputtgehen! (neuer symbol-mittelpunkt)
                // zur erstmaligen positionierung wird die position eingegeben
                Location = EvdaniaView.ConvertRealCoord2FakeCoord(new PointF((float)k.XKoordinate.Value, (float)k.YKoordinate.Value));

            }
        }

        /// <summary>
        /// returns the index for bitmap in imagelist
        /// </summary>
        /// <param name="eelObj"></param>
        /// <returns></returns>
        private static int GetImageIndexForAbwasserart(EinzeleinleiterDO eelObj)
        {
            // Every Abwasserart other than E1, E2 and E5 gets image 0; the indexes must match the
            // order of the icon image list.
            int imgIndex = 0; // default/BM

            if(eelObj.Abwasserart == EAbwasserArt.E1)
            {
                imgIndex = 1; // fm
            }
            else if(eelObj.Abwasserart == EAbwasserArt.E2)
            {
                imgIndex = 2; // tw
            }
            else if(eelObj.Abwasserart == EAbwasserArt.E5)
            {
                imgIndex = 3; // s
            }

            return imgIndex;
        }

        #region IEvdaniaNetzelement

        /// <summary>
        /// liefert den Tooltiptext
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public string GetNetzElementToolTip(GoView view)
        {
            return GetToolTip(view);
        }

        /// <summary>
        /// setzt den tooltiptext
        /// </summary>
        /// <param name="tooltipText"></param>
        public void SetNetzElementToolTip(string tooltipText)
        {
            this.ToolTipText = tooltipText;
        }

        /// <summary>
        /// liefert den Objektnamen des grafischen Elements
        /// </summary>
        /// <returns></returns>
        public string ObjektName
        {
            get
            {
                // Empty string when no inflow object is bound.
                return UserObject != null && UserObject is EinzeleinleiterDO
                           ? (UserObject as EinzeleinleiterDO).Name
                           : "";
            }
        }

        /// <summary>
        /// liefert die Klasse des grafischen Elements
        /// </summary>
        /// <returns></returns>
        public string KlassenName
        {
            get
            {
                return UserObject != null && UserObject is EinzeleinleiterDO
                           ? (UserObject as EinzeleinleiterDO).Objektart
                           : "";
            }
        }

        #endregion IEvdaniaNetzElement

    }
}
