/*
 * Exposes a GipsLabelConfigurationDO to WPF bindings and keeps its label content list and change
 * state in step with edits. The constructor runs Init, which gets a string dictionary from the
 * editor manager for the object type and content type. Init then builds DictValues from that
 * dictionary and wraps each entry of the entity's ListLabelContent in a LabelContentExt that
 * shares the same dictionary. Any later change to LabelContents rewrites the entity content
 * through SetLabelContent. Entity PropertyChanged events mark the object changed only when they
 * belong to the active text mode. Cleanup must be called to detach that handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using CommunityToolkit.Mvvm.ComponentModel;

namespace evdania.Gui.Wpf.ViewModels.Objects;

internal partial class GipsLabelConfigurationViewModel : ObjectsViewModelBase<GipsLabelConfigurationDO>
{
    /// <summary>
    /// The CommunityToolkit generator turns this field into an observable MTextHeight property.
    /// Within this class it is assigned only in the constructor: 27 when the entity is in MText
    /// mode, otherwise 0.
    /// </summary>
    [ObservableProperty]
    private int _MTextHeight;
    /// <summary>
    /// Stays null when the entity has no configuration object type or GipsContentDict returns null.
    /// In that case Init stops early and DictValues and LabelContents are never built. When set,
    /// the same instance is handed to every LabelContentExt, so all entries resolve against one
    /// map.
    /// </summary>
    internal Dictionary<string, string> dict = null;


    /// <summary>
    /// Holds the dictionary's values in its enumeration order, followed by one extra empty string.
    /// For example, a map with two values "A" and "B" gives ["A", "B", ""].
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<string> _dictValues;


    /// <summary>
    /// Wraps the entity's label content entries. It is replaced as a whole only in Init, so the
    /// CollectionChanged handler attached there covers every later add or remove.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<LabelContentExt> _labelContents;

    /// <summary>
    /// The base constructor runs first so that EvdaniaObjekt is available to Init. MTextHeight is
    /// set after Init from the entity passed in.
    /// </summary>
    public GipsLabelConfigurationViewModel(EvdaniaSystem system, GipsLabelConfigurationDO obj, IEditorManagerWpf editorManager)
       : base(system, obj)
    {
        Init(editorManager);
        MTextHeight = obj.IsMText ? 27 : 0;
    }

    /// <summary>
    /// Returns an empty string, so no specific help topic is linked to this view model.
    /// </summary>
    public override string HelpId
    {
        get
        {
            return "";
        }
    }

    /// <summary>
    /// Converts the editable entries back into plain LabelContent objects and stores them on the
    /// entity. Entries whose DisplayName is null or empty are dropped. For example, three entries
    /// with one blank name give a list of two. A null or empty collection passes null rather than
    /// an empty list. If entries exist but every name is blank, an empty list is passed instead.
    /// </summary>
    public void SetLabelContent()
    {
        List<LabelContent> content = new List<LabelContent>();
        // The null-conditional comparison is false when LabelContents is null, so a view model
        // whose dictionary was never loaded falls through to the null branch.
        if (LabelContents?.Count > 0)
        {
            foreach (LabelContentExt el in LabelContents)
            {
                if (!String.IsNullOrEmpty(el.DisplayName))
                    content.Add(el.ToLabelContent());
            }

            EvdaniaObjekt.SetContent(content);
        }
        else
            EvdaniaObjekt.SetContent(null);
    }
    /// <summary>
    /// Must run once, from the constructor. It loads the dictionary, builds the bindable
    /// collections and subscribes to both the collection and the entity. Nothing is subscribed when
    /// the dictionary cannot be obtained.
    /// </summary>
    private void Init(IEditorManagerWpf editorManager)
    {
        // The null-conditional chain guards against a missing entity or configuration before the
        // object type is read. The configuration is fetched again in the next line.
        if (EvdaniaObjekt?.GetKonfiguration()?.Objekttyp is not null)
        {
            dict = editorManager.GipsContentDict(EvdaniaObjekt.GetKonfiguration().Objekttyp, EvdaniaObjekt.ContentType);
        }

        // Returning here also skips subscribing Entity_PropertyChanged, so a view model without a
        // dictionary never flags the entity as changed through that handler.
        if (dict == null)
            return;
        DictValues = new ObservableCollection<string>(dict.Values.ToList<string>());
        // Appended after the copy, so the empty option is always last.
        DictValues.Add("");

        if (EvdaniaObjekt != null)
        {
            ObservableCollection<LabelContentExt> listLabelContent = new ObservableCollection<LabelContentExt>();
            // A null ListLabelContent leaves the collection empty instead of failing. Each wrapper
            // receives the shared dictionary at creation.
            EvdaniaObjekt.ListLabelContent?.ForEach(ent => listLabelContent.Add(new LabelContentExt(ent, dict)));

            LabelContents = listLabelContent;
            // The handler is attached only after the initial entries are added, so building the
            // collection does not write content back to the entity.
            LabelContents.CollectionChanged += (s, e) =>
            {
                // Only items arriving through an Add action get the shared dictionary assigned
                // here. Items present at creation already received it through the constructor.
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (LabelContentExt el in e.NewItems)
                    {
                        el.Dict = dict;
                    }
                }
                // Runs for every collection action, including removals, moves and resets, so the
                // entity content always mirrors the current list.
                SetLabelContent();
            };

            // Pairs with the removal in Cleanup. Without that removal the entity would keep a
            // reference to this view model.
            EvdaniaObjekt.PropertyChanged += Entity_PropertyChanged;
        }

    }

    /// <summary>
    /// Decides whether a property change on the entity marks it as changed. Names starting with
    /// "TP" count only when the entity is not in MText mode, and names starting with "MTP" count
    /// only when it is. Every other name always counts. For example, with IsMText true, a TPHeight
    /// change is ignored while an MTPTextHeight change calls HasChanged. "MTP..." names never start
    /// with "TP", so the branches do not overlap.
    /// </summary>
    protected void Entity_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        GipsLabelConfigurationDO objekt = EvdaniaObjekt;
        if (objekt != null)
        {
            if (e.PropertyName.StartsWith("TP"))
            {
                if (!objekt.IsMText)
                    objekt.HasChanged();
            }
            else if (e.PropertyName.StartsWith("MTP"))
            {
                if (objekt.IsMText)
                    objekt.HasChanged();
            }
            else
                objekt.HasChanged();
        }
    }

    /// <summary>
    /// Calls the base cleanup first, then detaches the handler added in Init.
    /// </summary>
    public override void Cleanup()
    {
        base.Cleanup();
        EvdaniaObjekt.PropertyChanged -= Entity_PropertyChanged;
    }

    /// <summary>
    /// Each forwarding property below follows the same pattern. The getter reads the entity
    /// directly. The setter acts only when the new value differs from the entity's value. In that
    /// case it calls NotifyPropertyChangeStarted, assigns the value, raises OnPropertyChanged, then
    /// calls NotifyPropertyChangeFinished, all with the property's own name as a string. Assigning
    /// an equal value raises nothing.
    /// </summary>
    public short PositionNo
    {
        get
        {
            return EvdaniaObjekt.PositionNo;
        }
        set
        {
            if (EvdaniaObjekt.PositionNo != value)
            {
                NotifyPropertyChangeStarted("PositionNo");
                EvdaniaObjekt.PositionNo = value;
                OnPropertyChanged("PositionNo");
                NotifyPropertyChangeFinished("PositionNo");
            }
        }
    }

    /// <summary>
    /// Switching this flag changes which group, TP or MTP, Entity_PropertyChanged treats as
    /// relevant. MTextHeight is not recomputed by this setter.
    /// </summary>
    public bool IsMText
    {
        get
        {
            return EvdaniaObjekt.IsMText;
        }
        set
        {
            if (EvdaniaObjekt.IsMText != value)
            {
                NotifyPropertyChangeStarted("IsMText");
                EvdaniaObjekt.IsMText = value;
                OnPropertyChanged("IsMText");
                NotifyPropertyChangeFinished("IsMText");
            }
        }
    }
    /// <summary>
    /// The layer name and LayerRef are forwarded independently. This view model does not keep the
    /// two in sync.
    /// </summary>
    public string Layer
    {
        get
        {
            return EvdaniaObjekt.Layer;
        }
        set
        {
            if (EvdaniaObjekt.Layer != value)
            {
                NotifyPropertyChangeStarted("Layer");
                EvdaniaObjekt.Layer = value;
                OnPropertyChanged("Layer");
                NotifyPropertyChangeFinished("Layer");
            }
        }
    }
    public GipsLayerDO LayerRef
    {
        get
        {
            return EvdaniaObjekt.LayerRef;
        }
        set
        {
            if (EvdaniaObjekt.LayerRef != value)
            {
                NotifyPropertyChangeStarted("LayerRef");
                EvdaniaObjekt.LayerRef = value;
                OnPropertyChanged("LayerRef");
                NotifyPropertyChangeFinished("LayerRef");
            }
        }
    }
    /// <summary>
    /// The comparison is an exact double inequality, so any change in value, however small,
    /// triggers the notification sequence.
    /// </summary>
    public double XOffset
    {
        get
        {
            return EvdaniaObjekt.XOffset;
        }
        set
        {
            if (EvdaniaObjekt.XOffset != value)
            {
                NotifyPropertyChangeStarted("XOffset");
                EvdaniaObjekt.XOffset = value;
                OnPropertyChanged("XOffset");
                NotifyPropertyChangeFinished("XOffset");
            }
        }
    }
    public double YOffset
    {
        get
        {
            return EvdaniaObjekt.YOffset;
        }
        set
        {
            if (EvdaniaObjekt.YOffset != value)
            {
                NotifyPropertyChangeStarted("YOffset");
                EvdaniaObjekt.YOffset = value;
                OnPropertyChanged("YOffset");
                NotifyPropertyChangeFinished("YOffset");
            }
        }
    }
    public short ColorIndex
    {
        get
        {
            return EvdaniaObjekt.ColorIndex;
        }
        set
        {
            if (EvdaniaObjekt.ColorIndex != value)
            {
                NotifyPropertyChangeStarted("ColorIndex");
                EvdaniaObjekt.ColorIndex = value;
                OnPropertyChanged("ColorIndex");
                NotifyPropertyChangeFinished("ColorIndex");
            }
        }
    }
    /// <summary>
    /// TextProperties and TextPropertiesRef do not start with "TP", so their entity change events
    /// always mark the object changed, whichever text mode is active.
    /// </summary>
    public string TextProperties
    {
        get
        {
            return EvdaniaObjekt.TextProperties;
        }
        set
        {
            if (EvdaniaObjekt.TextProperties != value)
            {
                NotifyPropertyChangeStarted("TextProperties");
                EvdaniaObjekt.TextProperties = value;
                OnPropertyChanged("TextProperties");
                NotifyPropertyChangeFinished("TextProperties");
            }
        }
    }
    public GipsTextPropertiesDO TextPropertiesRef
    {
        get
        {
            return EvdaniaObjekt.TextPropertiesRef;
        }
        set
        {
            if (EvdaniaObjekt.TextPropertiesRef != value)
            {
                NotifyPropertyChangeStarted("TextPropertiesRef");
                EvdaniaObjekt.TextPropertiesRef = value;
                OnPropertyChanged("TextPropertiesRef");
                NotifyPropertyChangeFinished("TextPropertiesRef");
            }
        }
    }
    /// <summary>
    /// Because the name starts with "TP", entity change events for it call HasChanged only while
    /// IsMText is false.
    /// </summary>
    public double TPHeight
    {
        get
        {
            return EvdaniaObjekt.TPHeight;
        }
        set
        {
            if (EvdaniaObjekt.TPHeight != value)
            {
                NotifyPropertyChangeStarted("TPHeight");
                EvdaniaObjekt.TPHeight = value;
                OnPropertyChanged("TPHeight");
                NotifyPropertyChangeFinished("TPHeight");
            }
        }
    }
    public double TPWidthFactor
    {
        get
        {
            return EvdaniaObjekt.TPWidthFactor;
        }
        set
        {
            if (EvdaniaObjekt.TPWidthFactor != value)
            {
                NotifyPropertyChangeStarted("TPWidthFactor");
                EvdaniaObjekt.TPWidthFactor = value;
                OnPropertyChanged("TPWidthFactor");
                NotifyPropertyChangeFinished("TPWidthFactor");
            }
        }
    }
    public string TPTextStyle
    {
        get
        {
            return EvdaniaObjekt.TPTextStyle;
        }
        set
        {
            if (EvdaniaObjekt.TPTextStyle != value)
            {
                NotifyPropertyChangeStarted("TPTextStyle");
                EvdaniaObjekt.TPTextStyle = value;
                OnPropertyChanged("TPTextStyle");
                NotifyPropertyChangeFinished("TPTextStyle");
            }
        }
    }
    public string MTextProperties
    {
        get
        {
            return EvdaniaObjekt.MTextProperties;
        }
        set
        {
            if (EvdaniaObjekt.MTextProperties != value)
            {
                NotifyPropertyChangeStarted("MTextProperties");
                EvdaniaObjekt.MTextProperties = value;
                OnPropertyChanged("MTextProperties");
                NotifyPropertyChangeFinished("MTextProperties");
            }
        }
    }
    public GipsMTextPropertiesDO MTextPropertiesRef
    {
        get
        {
            return EvdaniaObjekt.MTextPropertiesRef;
        }
        set
        {
            if (EvdaniaObjekt.MTextPropertiesRef != value)
            {
                NotifyPropertyChangeStarted("MTextPropertiesRef");
                EvdaniaObjekt.MTextPropertiesRef = value;
                OnPropertyChanged("MTextPropertiesRef");
                NotifyPropertyChangeFinished("MTextPropertiesRef");
            }
        }
    }
    /// <summary>
    /// Because the name starts with "MTP", entity change events for it call HasChanged only while
    /// IsMText is true.
    /// </summary>
    public double MTPTextHeight
    {
        get
        {
            return EvdaniaObjekt.MTPTextHeight;
        }
        set
        {
            if (EvdaniaObjekt.MTPTextHeight != value)
            {
                NotifyPropertyChangeStarted("MTPTextHeight");
                EvdaniaObjekt.MTPTextHeight = value;
                OnPropertyChanged("MTPTextHeight");
                NotifyPropertyChangeFinished("MTPTextHeight");
            }
        }
    }
    public string MTPTextStyle
    {
        get
        {
            return EvdaniaObjekt.MTPTextStyle;
        }
        set
        {
            if (EvdaniaObjekt.MTPTextStyle != value)
            {
                NotifyPropertyChangeStarted("MTPTextStyle");
                EvdaniaObjekt.MTPTextStyle = value;
                OnPropertyChanged("MTPTextStyle");
                NotifyPropertyChangeFinished("MTPTextStyle");
            }
        }
    }
    public EGipsMTextAttachment MTPAttachment
    {
        get
        {
            return EvdaniaObjekt.MTPAttachment;
        }
        set
        {
            if (EvdaniaObjekt.MTPAttachment != value)
            {
                NotifyPropertyChangeStarted("MTPAttachment");
                EvdaniaObjekt.MTPAttachment = value;
                OnPropertyChanged("MTPAttachment");
                NotifyPropertyChangeFinished("MTPAttachment");
            }
        }
    }
    public double MTPLineSpacingFactor
    {
        get
        {
            return EvdaniaObjekt.MTPLineSpacingFactor;
        }
        set
        {
            if (EvdaniaObjekt.MTPLineSpacingFactor != value)
            {
                NotifyPropertyChangeStarted("MTPLineSpacingFactor");
                EvdaniaObjekt.MTPLineSpacingFactor = value;
                OnPropertyChanged("MTPLineSpacingFactor");
                NotifyPropertyChangeFinished("MTPLineSpacingFactor");
            }
        }
    }
    public short MTPLineSpacingStyle
    {
        get
        {
            return EvdaniaObjekt.MTPLineSpacingStyle;
        }
        set
        {
            if (EvdaniaObjekt.MTPLineSpacingStyle != value)
            {
                NotifyPropertyChangeStarted("MTPLineSpacingStyle");
                EvdaniaObjekt.MTPLineSpacingStyle = value;
                OnPropertyChanged("MTPLineSpacingStyle");
                NotifyPropertyChangeFinished("MTPLineSpacingStyle");
            }
        }
    }
    public bool MTPBackgroundFill
    {
        get
        {
            return EvdaniaObjekt.MTPBackgroundFill;
        }
        set
        {
            if (EvdaniaObjekt.MTPBackgroundFill != value)
            {
                NotifyPropertyChangeStarted("MTPBackgroundFill");
                EvdaniaObjekt.MTPBackgroundFill = value;
                OnPropertyChanged("MTPBackgroundFill");
                NotifyPropertyChangeFinished("MTPBackgroundFill");
            }
        }
    }
    /// <summary>
    /// Nullable values use lifted inequality. Two nulls compare equal and raise nothing, while null
    /// against any number counts as a change.
    /// </summary>
    public short? MTPBackgroundFillColor
    {
        get
        {
            return EvdaniaObjekt.MTPBackgroundFillColor;
        }
        set
        {
            if (EvdaniaObjekt.MTPBackgroundFillColor != value)
            {
                NotifyPropertyChangeStarted("MTPBackgroundFillColor");
                EvdaniaObjekt.MTPBackgroundFillColor = value;
                OnPropertyChanged("MTPBackgroundFillColor");
                NotifyPropertyChangeFinished("MTPBackgroundFillColor");
            }
        }
    }
    public double? MTPBackgroundScaleFactor
    {
        get
        {
            return EvdaniaObjekt.MTPBackgroundScaleFactor;
        }
        set
        {
            if (EvdaniaObjekt.MTPBackgroundScaleFactor != value)
            {
                NotifyPropertyChangeStarted("MTPBackgroundScaleFactor");
                EvdaniaObjekt.MTPBackgroundScaleFactor = value;
                OnPropertyChanged("MTPBackgroundScaleFactor");
                NotifyPropertyChangeFinished("MTPBackgroundScaleFactor");
            }
        }
    }
    public short? MTPBackgroundTransparency
    {
        get
        {
            return EvdaniaObjekt.MTPBackgroundTransparency;
        }
        set
        {
            if (EvdaniaObjekt.MTPBackgroundTransparency != value)
            {
                NotifyPropertyChangeStarted("MTPBackgroundTransparency");
                EvdaniaObjekt.MTPBackgroundTransparency = value;
                OnPropertyChanged("MTPBackgroundTransparency");
                NotifyPropertyChangeFinished("MTPBackgroundTransparency");
            }
        }
    }
    /// <summary>
    /// Content and ContentRef are forwarded like the other fields. The label list itself is written
    /// separately, through SetContent in SetLabelContent.
    /// </summary>
    public string Content
    {
        get
        {
            return EvdaniaObjekt.Content;
        }
        set
        {
            if (EvdaniaObjekt.Content != value)
            {
                NotifyPropertyChangeStarted("Content");
                EvdaniaObjekt.Content = value;
                OnPropertyChanged("Content");
                NotifyPropertyChangeFinished("Content");
            }
        }
    }
    public GipsLabelContentDO ContentRef
    {
        get
        {
            return EvdaniaObjekt.ContentRef;
        }
        set
        {
            if (EvdaniaObjekt.ContentRef != value)
            {
                NotifyPropertyChangeStarted("ContentRef");
                EvdaniaObjekt.ContentRef = value;
                OnPropertyChanged("ContentRef");
                NotifyPropertyChangeFinished("ContentRef");
            }
        }
    }
    public string Objektkonfiguration
    {
        get
        {
            return EvdaniaObjekt.Objektkonfiguration;
        }
        set
        {
            if (EvdaniaObjekt.Objektkonfiguration != value)
            {
                NotifyPropertyChangeStarted("Objektkonfiguration");
                EvdaniaObjekt.Objektkonfiguration = value;
                OnPropertyChanged("Objektkonfiguration");
                NotifyPropertyChangeFinished("Objektkonfiguration");
            }
        }
    }
    public short? Nr
    {
        get
        {
            return EvdaniaObjekt.Nr;
        }
        set
        {
            if (EvdaniaObjekt.Nr != value)
            {
                NotifyPropertyChangeStarted("Nr");
                EvdaniaObjekt.Nr = value;
                OnPropertyChanged("Nr");
                NotifyPropertyChangeFinished("Nr");
            }
        }
    }
    public string ContentType
    {
        get
        {
            return EvdaniaObjekt.ContentType;
        }
        set
        {
            if (EvdaniaObjekt.ContentType != value)
            {
                NotifyPropertyChangeStarted("ContentType");
                EvdaniaObjekt.ContentType = value;
                OnPropertyChanged("ContentType");
                NotifyPropertyChangeFinished("ContentType");
            }
        }
    }
    public int? ObjektkonfigurationId
    {
        get
        {
            return EvdaniaObjekt.ObjektkonfigurationId;
        }
        set
        {
            if (EvdaniaObjekt.ObjektkonfigurationId != value)
            {
                NotifyPropertyChangeStarted("ObjektkonfigurationId");
                EvdaniaObjekt.ObjektkonfigurationId = value;
                OnPropertyChanged("ObjektkonfigurationId");
                NotifyPropertyChangeFinished("ObjektkonfigurationId");
            }
        }
    }
    /// <summary>
    /// TPAttachment uses EGipsTextAttachment, while MTPAttachment uses EGipsMTextAttachment. Each
    /// is filtered by its own prefix in Entity_PropertyChanged.
    /// </summary>
    public EGipsTextAttachment TPAttachment
    {
        get
        {
            return EvdaniaObjekt.TPAttachment;
        }
        set
        {
            if (EvdaniaObjekt.TPAttachment != value)
            {
                NotifyPropertyChangeStarted("TPAttachment");
                EvdaniaObjekt.TPAttachment = value;
                OnPropertyChanged("TPAttachment");
                NotifyPropertyChangeFinished("TPAttachment");
            }
        }
    }
    /// <summary>
    /// This property is read-only, with no setter and no notification sequence. Init reads the
    /// object type from the entity's configuration instead of from this property.
    /// </summary>
    public Gips7Classes Objekttyp
    {
        get
        {
            return EvdaniaObjekt.Objekttyp;
        }
    }
    /// <summary>
    /// This flag and MTPNotUseBackgroundColor are forwarded as separate entity properties. Neither
    /// setter changes the other.
    /// </summary>
    public bool MTPUseBackgoundColor
    {
        get
        {
            return EvdaniaObjekt.MTPUseBackgoundColor;
        }
        set
        {
            if (EvdaniaObjekt.MTPUseBackgoundColor != value)
            {
                NotifyPropertyChangeStarted("MTPUseBackgoundColor");
                EvdaniaObjekt.MTPUseBackgoundColor = value;
                OnPropertyChanged("MTPUseBackgoundColor");
                NotifyPropertyChangeFinished("MTPUseBackgoundColor");
            }
        }
    }
    public double? Rotation
    {
        get
        {
            return EvdaniaObjekt.Rotation;
        }
        set
        {
            if (EvdaniaObjekt.Rotation != value)
            {
                NotifyPropertyChangeStarted("Rotation");
                EvdaniaObjekt.Rotation = value;
                OnPropertyChanged("Rotation");
                NotifyPropertyChangeFinished("Rotation");
            }
        }
    }
    public int? Winkel
    {
        get
        {
            return EvdaniaObjekt.Winkel;
        }
        set
        {
            if (EvdaniaObjekt.Winkel != value)
            {
                NotifyPropertyChangeStarted("Winkel");
                EvdaniaObjekt.Winkel = value;
                OnPropertyChanged("Winkel");
                NotifyPropertyChangeFinished("Winkel");
            }
        }
    }
    public bool MTPNotUseBackgroundColor
    {
        get
        {
            return EvdaniaObjekt.MTPNotUseBackgroundColor;
        }
        set
        {
            if (EvdaniaObjekt.MTPNotUseBackgroundColor != value)
            {
                NotifyPropertyChangeStarted("MTPNotUseBackgroundColor");
                EvdaniaObjekt.MTPNotUseBackgroundColor = value;
                OnPropertyChanged("MTPNotUseBackgroundColor");
                NotifyPropertyChangeFinished("MTPNotUseBackgroundColor");
            }
        }
    }
    public EGipsColoringPart ColoringPart
    {
        get
        {
            return EvdaniaObjekt.ColoringPart;
        }
        set
        {
            if (EvdaniaObjekt.ColoringPart != value)
            {
                NotifyPropertyChangeStarted("ColoringPart");
                EvdaniaObjekt.ColoringPart = value;
                OnPropertyChanged("ColoringPart");
                NotifyPropertyChangeFinished("ColoringPart");
            }
        }
    }
    public bool Rahmen
    {
        get
        {
            return EvdaniaObjekt.Rahmen;
        }
        set
        {
            if (EvdaniaObjekt.Rahmen != value)
            {
                NotifyPropertyChangeStarted("Rahmen");
                EvdaniaObjekt.Rahmen = value;
                OnPropertyChanged("Rahmen");
                NotifyPropertyChangeFinished("Rahmen");
            }
        }
    }
    /// <summary>
    /// DateTime inequality compares only the tick values, so two timestamps with the same ticks but
    /// different Kind count as equal and raise nothing.
    /// </summary>
    public DateTime LastModified
    {
        get
        {
            return EvdaniaObjekt.LastModified;
        }
        set
        {
            if (EvdaniaObjekt.LastModified != value)
            {
                NotifyPropertyChangeStarted("LastModified");
                EvdaniaObjekt.LastModified = value;
                OnPropertyChanged("LastModified");
                NotifyPropertyChangeFinished("LastModified");
            }
        }
    }
    /// <summary>
    /// Read-only pass-through of the entity's record state, so bindings can observe it but not
    /// change it.
    /// </summary>
    public BaseEntity.ERecordState StateModelDB
    {
        get
        {
            return EvdaniaObjekt.StateModelDB;
        }
    }
    public string Objektart
    {
        get
        {
            return EvdaniaObjekt.Objektart;
        }
    }
    /// <summary>
    /// Delegate inequality compares target and method lists, so assigning an equivalent delegate
    /// instance raises no notification.
    /// </summary>
    public AcceptPendingChangeHandler PendingChange
    {
        get
        {
            return EvdaniaObjekt.PendingChange;
        }
        set
        {
            if (EvdaniaObjekt.PendingChange != value)
            {
                NotifyPropertyChangeStarted("PendingChange");
                EvdaniaObjekt.PendingChange = value;
                OnPropertyChanged("PendingChange");
                NotifyPropertyChangeFinished("PendingChange");
            }
        }
    }
}
