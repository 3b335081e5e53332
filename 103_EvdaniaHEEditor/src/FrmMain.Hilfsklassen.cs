/*
 * Nested helper types of the main form that back the display-profile selection. A display profile
 * is wrapped either around a stored profile object, whose XML content is loaded into the layer
 * manager, or around a built-in standard definition picked by name. Applying either kind also
 * pushes node and edge sizes for coloured display into the same layer manager. Combo box entries
 * hold such a wrapper and show standard profiles in square brackets, and a generic wrapper lets
 * callers drive a plain ComboBox or a ToolStripComboBox through one set of members. Wrappers
 * compare by profile id or by name, so separately built wrappers for the same profile are equal.
 */
using DotSpatial.Data;
using DotSpatial.Symbology;
using HEManagerInterface;
using Evdania.Gips.Core;
using Evdania.Laengsschnitt;

namespace Evdania.HE_Editor
{
    public partial class FrmMain : Evdania.Gui.Controls.FrmBasis, Evdania.Gui.Forms.INetzansichtOwner, Evdania.Gui.Controls.IEvdaniaSucheInNetzansicht, Evdania.Gui.Forms.INetzansichtGruppe, Evdania.Gui.Forms.INetzansichtULF, Evdania.Gis.Editor.INetzansichtOwnerEditor, Evdania.Gui.Forms.INetzansichtOwnerEditorEinstellungen, Evdania.HE_Editor.Core.IFrmEditorMain_Ext, Evdania.HE_Editor.Core.IFrmEditorMain, Evdania.HE_Editor.Core.IAcad_GetCoords, Evdania.HE_Editor.Core.IGoDia_GetCoords, Evdania.HE_Editor.Core.IGetClickCoords, Evdania.Gui.Controls.IDockPageContainer, IFrmMain, Evdania.Basestructures.IMainFormUpdateInfo, Evdania.Gui.Controls.IEvdaniaShowObjDialog
    {
        private static bool _mnuSimulationHeViewerv2ClickHasEvent = true;

        /// <summary>
        /// Explicit interface implementation, so callers holding the form as IFrmEditorMain get
        /// Control.Focus, which returns whether input focus was actually taken.
        /// </summary>
        bool Evdania.HE_Editor.Core.IFrmEditorMain.Focus()
        {
            return base.Focus();
        }
        
        /// <summary>
        /// Short-circuit order matters: GetNetzansichtLink is only called with a non-null,
        /// non-empty name. A null edge, an unnamed edge and a name without a link all count as not
        /// being in the network view.
        /// </summary>
        private bool IsKanteNichtInNetzansicht(Evdania.Extran.Data.DataObjects.KanteDO edge)
        {
            return
                edge == null ||
                string.IsNullOrEmpty(edge.Name) ||
                (editorView.GetNetzansichtLink(edge.Name) == null);
        }

        /// <summary>
        /// Empty base type; it exists only as the constraint for ComboBoxWrapper&lt;T&gt;, which
        /// needs T to be a reference type for its "as T" casts.
        /// </summary>
        private class ComboxBoxWrapperItem
        {
        }
        private class DarstellungsprofilComboboxItem : ComboxBoxWrapperItem
        {
            public bool IsStandard { get; set; }

            public DarstellungsprofilWrapper Value { get; set; }

            /// <summary>
            /// For example, a standard profile named Default shows as "[Default]". A null wrapper
            /// or an empty name yields an empty string with no brackets, even when IsStandard is
            /// set.
            /// </summary>
            public string DisplayName
            {
                get
                {
                    var displayName = Value?.Name ?? string.Empty;
                    return !string.IsNullOrEmpty(displayName) && IsStandard ? $"[{displayName}]" : displayName;
                }
            }
        }
        /// <summary>
        /// Name has a protected setter, so only the subclass constructors fill it in.
        /// </summary>
        private abstract class DarstellungsprofilWrapper
        {
            public abstract void Apply();

            protected DarstellungsprofilWrapper() {}

            public string Name { get; protected set; }
        }
        /// <summary>
        /// Wraps a stored profile whose Inhalt holds the layer definition as XML text.
        /// </summary>
        private class DarstellungsprofilDoWrapper : DarstellungsprofilWrapper
        {
            private readonly Evdania.Extran.Data.DataObjects.DarstellungsprofilDO m_darstellungsprofil;
            private readonly Evdania.Gis.UI.EvdaniaLayerManager m_layerManager;

            public DarstellungsprofilDoWrapper(Evdania.Extran.Data.DataObjects.DarstellungsprofilDO darstellungsprofil,
                Evdania.Gis.UI.EvdaniaLayerManager layerManager)
            {
                Name = darstellungsprofil.Name;
                m_darstellungsprofil = darstellungsprofil;
                // Because of this subscription, later edits to the profile's coloured-display
                // sizes reach the layer manager without Apply being called again.
                m_darstellungsprofil.PropertyChanged += DarstellungsprofilOnPropertyChanged;
                m_layerManager = layerManager;
            }

            private void DarstellungsprofilOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
            {
                // Any property whose name contains Eingefaerbt, such as KnotenSizeEingefaerbt or
                // KanteWidthEingefaerbt, triggers the update, and both sizes are sent together.
                if (propertyChangedEventArgs.PropertyName.Contains("Eingefaerbt"))
                {
                    m_layerManager?.SetEinfaerbeEinstellungen(m_darstellungsprofil.KnotenSizeEingefaerbt,
                        m_darstellungsprofil.KanteWidthEingefaerbt);
                }
            }

            public override void Apply()
            {
                // Inhalt is turned into a string and parsed with LoadXml, which throws
                // XmlException on malformed content before SetLayerDefinition is reached.
                var darstellung = new string(m_darstellungsprofil.Inhalt);
                if (m_layerManager != null)
                {
                    var definition = new System.Xml.XmlDocument();
                    definition.LoadXml(darstellung);
                    m_layerManager.SetLayerDefinition(definition);
                    m_layerManager.SetEinfaerbeEinstellungen(m_darstellungsprofil.KnotenSizeEingefaerbt, m_darstellungsprofil.KanteWidthEingefaerbt);
                }
            }

            public Evdania.Extran.Data.DataObjects.DarstellungsprofilDO InternesDarstellungsprofil => m_darstellungsprofil;

            /// <summary>
            /// Equality is by database Id only, so two wrappers around different object instances
            /// with the same Id are equal. GetHashCode uses the same Id to stay consistent with
            /// this.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is not DarstellungsprofilDoWrapper other) return false;
                return InternesDarstellungsprofil.Id.Equals(other.InternesDarstellungsprofil.Id);
            }

            public override int GetHashCode()
            {
                return InternesDarstellungsprofil.Id.GetHashCode();
            }

            public int Id => InternesDarstellungsprofil.Id;
        }
        /// <summary>
        /// Has no stored content. The layer manager resolves the built-in definition from Name, and
        /// the coloured-display sizes come from the fixed product settings.
        /// </summary>
        private class StandardDarstellungssprofilWrapper : DarstellungsprofilWrapper
        {
            private readonly Evdania.Gui.Controls.FesteProduktabhaengeEinstellung m_festeEinstellungen;
            private readonly Evdania.Gis.UI.EvdaniaLayerManager m_layerManager;

            public StandardDarstellungssprofilWrapper(string name, Evdania.Gui.Controls.FesteProduktabhaengeEinstellung festeEinstellungen, Evdania.Gis.UI.EvdaniaLayerManager layerManager)
            {
                Name = name;
                m_festeEinstellungen = festeEinstellungen;
                m_layerManager = layerManager;
            }

            public override void Apply()
            {
                if (m_layerManager != null)
                {
                    m_layerManager.SetStandardLayerDefinition(Name);
                    m_layerManager.SetEinfaerbeEinstellungen(m_festeEinstellungen.KnotenSizeEingefaerbt, m_festeEinstellungen.KanteWidthEingefaerbt);
                }
            }

            /// <summary>
            /// Compares names with string.Equals, which is ordinal and case-sensitive, and
            /// GetHashCode matches it.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is not StandardDarstellungssprofilWrapper other) return false;
                return Name.Equals(other.Name);
            }

            public override int GetHashCode()
            {
                return Name.GetHashCode();
            }
        }
        private class Gruppenfilter
        {
            public Evdania.Extran.Data.DataObjects.GruppeDO Gruppe;
            public bool Invers;
        }
        /// <summary>
        /// Exactly one of the two controls is set, depending on the constructor used. Most members
        /// test m_cmb first and otherwise use the tool-strip control. ValueMember and DisplayMember
        /// go through its inner ComboBox, because ToolStripComboBox does not expose them itself.
        /// </summary>
        private class ComboBoxWrapper<T> where T : ComboxBoxWrapperItem
        {
            private readonly System.Windows.Forms.ComboBox m_cmb;
            private readonly System.Windows.Forms.ToolStripComboBox m_tscmb;

            public ComboBoxWrapper(System.Windows.Forms.ComboBox cmb)
            {
                m_cmb = cmb;
            }

            public ComboBoxWrapper(System.Windows.Forms.ToolStripComboBox tscmb)
            {
                m_tscmb = tscmb;
            }

            /// <summary>
            /// ToolStripComboBox.Items is also a ComboBox.ObjectCollection, so both branches return
            /// the same type.
            /// </summary>
            public System.Windows.Forms.ComboBox.ObjectCollection Items
            {
                get
                {
                    if (m_cmb != null)
                    {
                        return m_cmb.Items;
                    }
                    return m_tscmb.Items;
                }
            }

            public string ValueMember
            {
                get
                {
                    if (m_cmb != null)
                    {
                        return m_cmb.ValueMember;
                    }
                    return m_tscmb.ComboBox.ValueMember;
                }

                set
                {
                    if (m_cmb != null)
                    {
                        m_cmb.ValueMember = value;
                    }
                    else
                    {
                        m_tscmb.ComboBox.ValueMember = value;
                    }
                }
            }

            public string DisplayMember
            {
                get
                {
                    if (m_cmb != null)
                    {
                        return m_cmb.DisplayMember;
                    }
                    return m_tscmb.ComboBox.DisplayMember;
                }

                set
                {
                    if (m_cmb != null)
                    {
                        m_cmb.DisplayMember = value;
                    }
                    else
                    {
                        m_tscmb.ComboBox.DisplayMember = value;
                    }
                }
            }

            public void AddEventhandler(System.EventHandler eh)
            {
                if (m_cmb != null)
                {
                    m_cmb.SelectedIndexChanged += eh;
                }
                else
                {
                    m_tscmb.SelectedIndexChanged += eh;
                }
            }

            /// <summary>
            /// Unlike the other members, this checks both fields independently.
            /// </summary>
            public void Clear()
            {
                if (m_cmb != null)
                {
                    m_cmb.Items.Clear();
                }
                if (m_tscmb != null)
                {
                    m_tscmb.Items.Clear();
                }
            }

            public void RemoveEventhandler(System.EventHandler eh)
            {
                if (m_cmb != null)
                {
                    m_cmb.SelectedIndexChanged -= eh;
                }
                else
                {
                    m_tscmb.SelectedIndexChanged -= eh;
                }
            }

            /// <summary>
            /// Returns null when nothing is selected or when the selected entry is not a T.
            /// </summary>
            public T SelectedItem
            {
                get
                {
                    if (m_cmb != null)
                    {
                        return m_cmb.SelectedItem as T;
                    }
                    if (m_tscmb != null)
                    {
                        return m_tscmb.SelectedItem as T;
                    }
                    return null;
                }
                set
                {
                    // The != here compares references, so an equal but distinct wrapper instance
                    // is still handed to the control.
                    if (m_cmb == null)
                    {
                        if (m_tscmb.SelectedItem != value)
                        {
                            m_tscmb.SelectedItem = value;
                        }
                    }
                    else
                    {
                        if (m_cmb.SelectedItem != value)
                        {
                            m_cmb.SelectedItem = value;
                        }
                    }
                }
            }

            public int SelectedIndex
            {
                get
                {
                    // m_cmb?.SelectedIndex is null when only the tool-strip control exists, and ??
                    // then falls back to it.
                    return m_cmb?.SelectedIndex ?? m_tscmb.SelectedIndex;
                }
                set
                {
                    if (m_cmb == null)
                    {
                        if (m_tscmb.SelectedIndex != value)
                        {
                            m_tscmb.SelectedIndex = value;
                        }
                    }
                    else
                    {
                        if (m_cmb.SelectedIndex != value)
                        {
                            m_cmb.SelectedIndex = value;
                        }
                    }
                }
            }
        }
    }
}
