/*
 * Holds the editable and derived properties of a pipe object, each pairing a backing field with
 * change detection and property-change notification. Most setters follow one sequence: normalise
 * the value, compare it with the stored one, call SetModified and store it only on a difference,
 * then run the property's validation rule and raise the Started, Changed and Finished
 * notifications when it changed. Properties backed by the HaltungVerlustExt and HaltungLangzeitExt
 * extensions read from a shared StandardObjekt until the first write replaces it with an object
 * created for this pipe. The Teileinzugsgebiet name and TeileinzugsgebietRef reference are set
 * through helpers that keep the two fields in step. HatFlaeche and Gefaelle store nothing and are
 * recomputed on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DotSpatial.Data;
using DotSpatial.Projections;

using Evdania.Business.Framework;

using Evdania.Gis.Interfaces;

using Evdania.Extran.Database;
using Evdania.Extran.Data;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
/// <summary>
/// Das Datenobjekt Rohr
/// </summary>
public partial class RohrDO : KanteProfilDO, IRohr, IHaltungVerlustExt, IExtendedObject, IHaltungLangzeitExt, IGetListRefsFlaechen
{
    /// <summary>
    /// Number of house connections, read from and written to the HaltungVerlustExt extension rather
    /// than a field of this class.
    /// </summary>
    [EvdaniaMetaData("HaltungVerlustExt_HausAnschlAnzahl", -1, false, true, false, false, false, -1, true)]
    [Description("Anzahl Hausanschlüsse")]
    public int HaltungVerlustExt_HausAnschlAnzahl
    {
        // A getter with no extension yet stores the shared HaltungVerlustExt.StandardObjekt in the
        // field, so a read has the side effect of filling m_HaltungVerlustExt and never creates a
        // per-pipe object.
        get
        {
            // Null is treated the same as "no own extension": the shared default answers the read.
            if (m_HaltungVerlustExt == null)
                m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
            return m_HaltungVerlustExt.HausAnschlAnzahl;
        }
        // The setter must not write into the shared default, because every pipe that has only been
        // read points at that same instance.
        set
        {
            // Both null and the shared default (compared with ==) lead to a new HaltungVerlustExt
            // created for this pipe before any value is written. The replacement happens even if
            // the value then turns out equal, so a set with an unchanged value still leaves the
            // pipe with its own extension object.
            if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt)
                m_HaltungVerlustExt = new HaltungVerlustExt(this);

            // Exact int comparison; setting the current value leaves the modified state and
            // notifications untouched.
            if (m_HaltungVerlustExt.HausAnschlAnzahl != value)
            {
                // Marking the object modified before storing means anything reacting in
                // SetModified still sees the old count.
                SetModified();
                m_HaltungVerlustExt.HausAnschlAnzahl = value;
                // Notification is only raised when the system cast to ExtranSystem reports IsGips
                // as true; a null EvdaniaSystem makes the conditional access yield null, which is
                // not equal to true, so nothing is raised. Unlike the plain properties below, no
                // Started or Finished notification is sent.
                if (((ExtranSystem)(object)EvdaniaSystem)?.IsGips == true)
                    NotifyPropertyChanged("HaltungVerlustExt_HausAnschlAnzahl");
            }
        }
    }

    /// <summary>
    /// Loss coefficient for flow junctions, kept in the HaltungVerlustExt extension with the same
    /// shared-default read and own-object write as the house-connection count.
    /// </summary>
    [EvdaniaMetaData("HaltungVerlustExt_VerlBeiwStroemZusammenfrng", 3, false, true, false, false, false, -1, true)]
    [Description("Verlustbeiwert Strömungszusammenführung")]
    public double HaltungVerlustExt_VerlBeiwStroemZusammenfrng
    {
        // Reading stores the shared default into the field when none is set, exactly as for the
        // other extension properties.
        get
        {
            if (m_HaltungVerlustExt == null)
                m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
            return m_HaltungVerlustExt.VerlBeiwStroemZusammenfrng;
        }
        // The value is compared exactly as a double, with no rounding applied here.
        set
        {
            // Replacing the shared default before writing keeps the value from leaking to every
            // other pipe that still uses StandardObjekt.
            if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt)
                m_HaltungVerlustExt = new HaltungVerlustExt(this);

            // A coefficient such as 0.5 set twice only marks the pipe modified the first time.
            if (m_HaltungVerlustExt.VerlBeiwStroemZusammenfrng != value)
            {
                SetModified();
                m_HaltungVerlustExt.VerlBeiwStroemZusammenfrng = value;
                // Same IsGips gate as the other extension properties; without an ExtranSystem
                // reporting IsGips the change is stored silently.
                if (((ExtranSystem)(object)EvdaniaSystem)?.IsGips == true)
                    NotifyPropertyChanged("HaltungVerlustExt_VerlBeiwStroemZusammenfrng");
            }
        }
    }

    /// <summary>
    /// Switch stored in HaltungVerlustExt that decides whether the junction loss coefficient is
    /// used; the coefficient itself is stored independently of this flag.
    /// </summary>
    [EvdaniaMetaData("HaltungVerlustExt_VerwendeVBWStroemungsZF", -1, false, true, false, false, false, -1, true)]
    [Description("Verlustbeiwert für Strömungszusammenführung verwenden")]
    public bool HaltungVerlustExt_VerwendeVBWStroemungsZF
    {
        // Reads fall back to the shared default and store it in the field.
        get
        {
            if (m_HaltungVerlustExt == null)
                m_HaltungVerlustExt = HaltungVerlustExt.StandardObjekt;
            return m_HaltungVerlustExt.VerwendeVBWStroemungsZF;
        }
        // Writes first give the pipe its own HaltungVerlustExt, then change the flag only on a
        // real difference.
        set
        {
            // Same replacement rule as above: null or the shared default is swapped for a new
            // extension owned by this pipe.
            if (m_HaltungVerlustExt == null || m_HaltungVerlustExt == HaltungVerlustExt.StandardObjekt)
                m_HaltungVerlustExt = new HaltungVerlustExt(this);

            // Toggling to the current value does nothing beyond the possible extension replacement
            // above.
            if (m_HaltungVerlustExt.VerwendeVBWStroemungsZF != value)
            {
                SetModified();
                m_HaltungVerlustExt.VerwendeVBWStroemungsZF = value;
                // Notification again depends on an ExtranSystem with IsGips set.
                if (((ExtranSystem)(object)EvdaniaSystem)?.IsGips == true)
                    NotifyPropertyChanged("HaltungVerlustExt_VerwendeVBWStroemungsZF");
            }
        }
    }

    /// <summary>
    /// Installs a given HaltungLangzeitExt as this pipe's long-term extension and keeps the
    /// Extensions collection holding at most the current one of the two.
    /// </summary>
    public void SetHaltungLangzeitExt(HaltungLangzeitExt ext)
    {
        // The previous extension is removed from Extensions only if it is actually listed there,
        // so a field holding the shared default, which may not be in the list, does not cause a
        // failed removal.
        if ((m_HaltungLangzeitExt != null) && (Extensions.Contains(m_HaltungLangzeitExt)))
            Extensions.Remove(m_HaltungLangzeitExt);

        // The Contains check prevents adding the same extension twice when it is set again.
        if (!Extensions.Contains(ext))
            Extensions.Add(ext);

        // The field is updated last, after the collection reflects the new extension, so the
        // property getters below read from the object just installed.
        m_HaltungLangzeitExt = ext;
    }

    /// <summary>
    /// Development class from the HaltungLangzeitExt extension, handled with the same
    /// shared-default read and own-object write as the HaltungVerlustExt properties.
    /// </summary>
    [EvdaniaMetaData("HaltungLangzeitExt_Bebauungsklasse", -1, false, true, false, false, false, -1, true)]
    [Description("")]
    public EBebauungsklasse HaltungLangzeitExt_Bebauungsklasse
    {
        // When no long-term extension exists the getter stores HaltungLangzeitExt.StandardObjekt
        // in the field and reads from it.
        get
        {
            if (m_HaltungLangzeitExt == null)
                m_HaltungLangzeitExt = HaltungLangzeitExt.StandardObjekt;
            return m_HaltungLangzeitExt.Bebauungsklasse;
        }
        // Writes never change the shared default; they replace it with an object created for this
        // pipe first.
        set
        {
            // The new HaltungLangzeitExt is created here but, in the code shown, not added to
            // Extensions; SetHaltungLangzeitExt is the method that updates that collection.
            if ((m_HaltungLangzeitExt == null) || (m_HaltungLangzeitExt == HaltungLangzeitExt.StandardObjekt))
            {
                m_HaltungLangzeitExt = new HaltungLangzeitExt(this);
            }

            // Enum values are compared directly; an equal value does not mark the pipe modified.
            if (m_HaltungLangzeitExt.Bebauungsklasse != value)
            {
                SetModified();
                m_HaltungLangzeitExt.Bebauungsklasse = value;
                // Change notification only with an ExtranSystem that reports IsGips.
                if (((ExtranSystem)(object)EvdaniaSystem)?.IsGips == true)
                    NotifyPropertyChanged("HaltungLangzeitExt_Bebauungsklasse");
            }
        }
    }

    /// <summary>
    /// Required rainfall frequency per year, nullable, stored in the long-term extension.
    /// </summary>
    [EvdaniaMetaData("HaltungLangzeitExt_RegenspendeHaeufigkeit", 3, true, true, false, false, false, -1, true)]
    [Description("Erforderliche Häufigkeit der Regenspende gemäß BFR Abwasser")]
    [Unit("Häufigkeit", "1/a", "")]
    public Double? HaltungLangzeitExt_RegenspendeHaeufigkeit
    {
        // Like the other extension getters, a read stores the shared default when the field is
        // null.
        get
        {
            if (m_HaltungLangzeitExt == null)
                m_HaltungLangzeitExt = HaltungLangzeitExt.StandardObjekt;
            return m_HaltungLangzeitExt.RegenspendeHaeufigkeit;
        }
        // Nullable comparison: null to null counts as unchanged, null to 0.5 or 0.5 to null counts
        // as a change.
        set
        {
            // The shared default is replaced before writing so that other pipes reading it keep
            // their value.
            if ((m_HaltungLangzeitExt == null) || (m_HaltungLangzeitExt == HaltungLangzeitExt.StandardObjekt))
            {
                m_HaltungLangzeitExt = new HaltungLangzeitExt(this);
            }

            // No rounding is applied, although the metadata names three decimals; 0.2 and
            // 0.2000001 are treated as different.
            if (m_HaltungLangzeitExt.RegenspendeHaeufigkeit != value)
            {
                SetModified();
                m_HaltungLangzeitExt.RegenspendeHaeufigkeit = value;
                // Notification only with an ExtranSystem that reports IsGips.
                if (((ExtranSystem)(object)EvdaniaSystem)?.IsGips == true)
                    NotifyPropertyChanged("HaltungLangzeitExt_RegenspendeHaeufigkeit");
            }
        }
    }

    /// <summary>
    /// Hydraulic condition class, an int in the long-term extension with the same read and write
    /// pattern.
    /// </summary>
    [EvdaniaMetaData("HaltungLangzeitExt_HydrZustandsklasse", -1, false, true, false, false, false, -1, true)]
    [Description("")]
    public int HaltungLangzeitExt_HydrZustandsklasse
    {
        // Reads fall back to the shared default stored in the field.
        get
        {
            if (m_HaltungLangzeitExt == null)
                m_HaltungLangzeitExt = HaltungLangzeitExt.StandardObjekt;
            return m_HaltungLangzeitExt.HydrZustandsklasse;
        }
        // Writes operate on an extension owned by this pipe.
        set
        {
            // Null or the shared default is swapped for a new HaltungLangzeitExt for this pipe.
            if ((m_HaltungLangzeitExt == null) || (m_HaltungLangzeitExt == HaltungLangzeitExt.StandardObjekt))
            {
                m_HaltungLangzeitExt = new HaltungLangzeitExt(this);
            }

            // Unchanged values skip SetModified and the notification.
            if (m_HaltungLangzeitExt.HydrZustandsklasse != value)
            {
                SetModified();
                m_HaltungLangzeitExt.HydrZustandsklasse = value;
                // Notification only with an ExtranSystem that reports IsGips.
                if (((ExtranSystem)(object)EvdaniaSystem)?.IsGips == true)
                    NotifyPropertyChanged("HaltungLangzeitExt_HydrZustandsklasse");
            }
        }
    }

    /// <summary>
    /// Returns help id 0 for this pipe type.
    /// </summary>
    public override int GetHelpId()
    {
        return 0;
    }

    /// <summary>
    /// definierbare Länge des Rohres (kann von berechneter Länge abweichen) (Edit), Format F2
    /// </summary>
    [EvdaniaMetaData("RohrDO_Laenge", 2, false, true, false, false, false, -1, true)]
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("definierbare Länge des Rohres (kann von berechneter Länge abweichen)")]
    [Unit("m", "m", "Meter ")]
    public double Laenge
    {
        // Returns the stored length, which is always rounded to two decimals by the setter.
        get { return m_Laenge; }
        set
        {
            bool hasChanged = false;
			// Rounding happens before the comparison, so values that round to the stored length
			// are no change; with 12.34 stored, setting 12.3449 rounds to 12.34 and nothing is
			// marked or notified.
			value = Math.Round(value,2);
            if (value != m_Laenge)
            {
                // Only a real change after rounding marks the pipe modified.
                SetModified();
                m_Laenge = Math.Round(value,2);
                hasChanged = true;
            }
            // The Started notification precedes validation, so listeners see the change begin
            // before the rule runs.
            if (hasChanged) NotifyPropertyChangedStarted("Laenge");
            // The length rule is evaluated on every set, including sets that changed nothing.
            ruleRohrLaenge.IsValid(this);
            if (hasChanged)
            {
                // Changed and Finished are only raised after validation and only when the value
                // differed.
                NotifyPropertyChanged("Laenge");
                NotifyPropertyChangedFinished("Laenge");
            }
        }
    }



    /// <summary>
    /// Berechnungswert der Rauigkeit (ReadOnly), Format F4
    /// </summary>
    [EvdaniaMetaData("RohrDO_Rauigkeitsbeiwert", -1, false, false, false, false, false, -1, true)]
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("Berechnungswert der Rauigkeit")]
    public double Rauigkeitsbeiwert
    {
        // Computed roughness value; the setter still marks the pipe modified on a change.
        get { return m_Rauigkeitsbeiwert; }
        set
        {
            bool hasChanged = false;
            // Exact double comparison with no rounding and no validation rule.
            if (value != m_Rauigkeitsbeiwert)
            {
                SetModified();
                m_Rauigkeitsbeiwert = value;
                hasChanged = true;
            }
            // Started, Changed and Finished are raised back to back, as there is no rule in
            // between.
            if (hasChanged) NotifyPropertyChangedStarted("Rauigkeitsbeiwert");
            if (hasChanged)
            {
                NotifyPropertyChanged("Rauigkeitsbeiwert");
                NotifyPropertyChangedFinished("Rauigkeitsbeiwert");
            }
        }
    }



    /// <summary>
    /// maximaler Durchfluss durch das Rohr (Edit), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_MaximalerDurchfluss", -1, true, false, false, false, false, -1, true)]
    [Description("maximaler Durchfluss durch das Rohr")]
    [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
    public Double? MaximalerDurchfluss
    {
        // Maximum flow through the pipe, nullable.
        get { return m_MaximalerDurchfluss; }
        set
        {
            // This setter does not call SetModified, so a new maximum flow is announced to
            // listeners but does not mark the object modified.
            bool hasChanged = false;
            // Nullable comparison: null to null is unchanged, a number replacing null is a change.
            if (value != m_MaximalerDurchfluss)
            {
                m_MaximalerDurchfluss = value;
                hasChanged = true;
            }
            // Notifications run only on a change; no rule is evaluated for this property.
            if (hasChanged) NotifyPropertyChangedStarted("MaximalerDurchfluss");
            if (hasChanged)
            {
                NotifyPropertyChanged("MaximalerDurchfluss");
                NotifyPropertyChangedFinished("MaximalerDurchfluss");
            }
        }
    }



    /// <summary>
    /// Eintrittsverlust (entrance minor head loss coefficient) (Läge * (v^2/2g))^2 (Edit), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_Eintrittsverlust", -1, true, true, false, false, false, -1, false)]
    [DBModel("double")]
    [Description("Eintrittsverlust (entrance minor head loss coefficient)")]
    public double? Eintrittsverlust
    {
        // Nullable entrance loss coefficient with no rounding and no validation.
        get { return m_Eintrittsverlust; }
        set
        {
            bool hasChanged = false;
            // Null and a number differ, two nulls are equal.
            if (value != m_Eintrittsverlust)
            {
                SetModified();
                m_Eintrittsverlust = value;
                hasChanged = true;
            }
            // Started, Changed and Finished follow immediately after the store when the value
            // differed.
            if (hasChanged) NotifyPropertyChangedStarted("Eintrittsverlust");
            if (hasChanged)
            {
                NotifyPropertyChanged("Eintrittsverlust");
                NotifyPropertyChangedFinished("Eintrittsverlust");
            }
        }
    }



    /// <summary>
    /// Austrittsverlust (exit minor head loss coefficient) (Edit), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_Austrittsverlust", -1, true, true, false, false, false, -1, false)]
    [DBModel("double")]
    [Description(" Austrittsverlust (exit minor head loss coefficient)")]
    public double? Austrittsverlust
    {
        // Nullable exit loss coefficient handled exactly like Eintrittsverlust.
        get { return m_Austrittsverlust; }
        set
        {
            bool hasChanged = false;
            // A change marks the pipe modified before the new value is stored.
            if (value != m_Austrittsverlust)
            {
                SetModified();
                m_Austrittsverlust = value;
                hasChanged = true;
            }
            // No rule runs between the Started and Changed notifications here.
            if (hasChanged) NotifyPropertyChangedStarted("Austrittsverlust");
            if (hasChanged)
            {
                NotifyPropertyChanged("Austrittsverlust");
                NotifyPropertyChangedFinished("Austrittsverlust");
            }
        }
    }


    /// <summary>
    /// Wandreibungsverlust (Lambda * L / (4 * D) * velocity^2 / (2 * g), (Edit), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_Wandreibungsverlust", -1, true, true, false, false, false, -1, false)]
    [DBModel("double")]
    [Description("Durchschnittlicher Verlustbeiwert über die Länge der Haltung.")]
    public double? Wandreibungsverlust
    {
        // Nullable wall friction loss; unlike the entrance and exit losses, its setter evaluates a
        // validation rule.
        get { return m_Wandreibungsverlust; }
        set
        {
            bool hasChanged = false;
            // Exact nullable comparison, no rounding.
            if (value != m_Wandreibungsverlust)
            {
                SetModified();
                m_Wandreibungsverlust = value;
                hasChanged = true;
            }
            if (hasChanged) NotifyPropertyChangedStarted("Wandreibungsverlust");
            // The rule runs on every set, whether or not the value changed.
            ruleRohrWandreibungsverlust.IsValid(this);
            if (hasChanged)
            {
                NotifyPropertyChanged("Wandreibungsverlust");
                NotifyPropertyChangedFinished("Wandreibungsverlust");
            }
        }
    }



    /// <summary>
    /// Rückschlagklappe (Edit), Format
    /// </summary>
    [EvdaniaMetaData("RohrDO_Rueckschlagklappe", -1, false, true, false, false, false, -1, true)]
    [DBModel("bool")]
    [ResultOutput("bool")]
    [Description("Rückschlagklappe")]
    public bool Rueckschlagklappe
    {
        // Backflow flap flag.
        get { return m_Rueckschlagklappe; }
        set
        {
            bool hasChanged = false;
            // Toggling to the current value does nothing.
            if (value != m_Rueckschlagklappe)
            {
                SetModified();
                m_Rueckschlagklappe = value;
                hasChanged = true;
            }
            // Notifications only follow a real toggle.
            if (hasChanged) NotifyPropertyChangedStarted("Rueckschlagklappe");
            if (hasChanged)
            {
                NotifyPropertyChanged("Rueckschlagklappe");
                NotifyPropertyChangedFinished("Rueckschlagklappe");
            }
        }
    }



    /// <summary>
    /// Zufluss von Einzeleinleitern (Edit), Format F7
    /// </summary>
    [EvdaniaMetaData("RohrDO_KonstanterZufluss", 7, false, true, false, false, false, -1, false)]
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("Zufluss von Einzeleinleitern")]
    [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
    public double KonstanterZufluss
    {
        // Returns the inflow, which the setter keeps rounded to seven decimals.
        get { return m_KonstanterZufluss; }
        set
        {
            bool hasChanged = false;
			// Rounded before comparing; setting 0.00123456789 stores 0.0012346, and setting it
			// again is no change.
			value = Math.Round(value,7);
            if (value != m_KonstanterZufluss)
            {
                // The pipe is only marked modified when the rounded value differs.
                SetModified();
                m_KonstanterZufluss = Math.Round(value,7);
                hasChanged = true;
            }
            // Started precedes the rule so listeners can see the start of the change before
            // validation.
            if (hasChanged) NotifyPropertyChangedStarted("KonstanterZufluss");
            // The inflow rule is checked on every set, including unchanged ones.
            ruleRohrKonstanterZufluss.IsValid(this);
            if (hasChanged)
            {
                NotifyPropertyChanged("KonstanterZufluss");
                NotifyPropertyChangedFinished("KonstanterZufluss");
            }
        }
    }



    /// <summary>
    /// Trockenwetterzufluss abhängig vom Siedlungstyp und dem Einzugsgebiet (Edit), Format F7
    /// </summary>
    [EvdaniaMetaData("RohrDO_KonstanterZuflussTezg", 7, false, true, true, false, false, -1, false)]
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("Trockenwetterzufluss abhängig vom Siedlungstyp und dem Einzugsgebiet")]
    [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
    public double KonstanterZuflussTezg
    {
        // Dry-weather inflow that the setter keeps rounded to seven decimals, handled like
        // KonstanterZufluss.
        get { return m_KonstanterZuflussTezg; }
        set
        {
            bool hasChanged = false;
			// Rounding to seven decimals before the comparison makes values that differ only
			// beyond that place count as equal.
			value = Math.Round(value,7);
            if (value != m_KonstanterZuflussTezg)
            {
                // Only a real change after rounding marks the pipe modified.
                SetModified();
                m_KonstanterZuflussTezg = Math.Round(value,7);
                hasChanged = true;
            }
            // Started is raised before the rule runs.
            if (hasChanged) NotifyPropertyChangedStarted("KonstanterZuflussTezg");
            // The rule is evaluated on every set.
            ruleRohrKonstanterZuflussTezg.IsValid(this);
            if (hasChanged)
            {
                NotifyPropertyChanged("KonstanterZuflussTezg");
                NotifyPropertyChangedFinished("KonstanterZuflussTezg");
            }
        }
    }



    /// <summary>
    /// Anzahl paralleler Rohre gleicher Abmessung (Edit), Format 
    /// </summary>
    [EvdaniaMetaData("RohrDO_Anzahl", -1, true, true, false, false, false, -1, true)]
    [DBModel("int")]
    [ResultOutput("int")]
    [Description("Anzahl paralleler Rohre gleicher Abmessung")]
    public int? Anzahl
    {
        // Nullable count of parallel pipes.
        get { return m_Anzahl; }
        set
        {
            bool hasChanged = false;
            // Nullable comparison: changing from null to 1 counts as a change, null to null does
            // not.
            if (value != m_Anzahl)
            {
                SetModified();
                m_Anzahl = value;
                hasChanged = true;
            }
            // Started is raised before the rule runs.
            if (hasChanged) NotifyPropertyChangedStarted("Anzahl");
            // The count rule runs for every set, so an invalid stored count is rechecked even when
            // the same value is set again.
            ruleRohrAnzahl.IsValid(this);
            if (hasChanged)
            {
                NotifyPropertyChanged("Anzahl");
                NotifyPropertyChangedFinished("Anzahl");
            }
        }
    }



    /// <summary>
    /// Zufluss von angeschlossenen Flächen (Edit), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_Oberflaechenzufluss", -1, false, false, false, false, false, -1, true)]
    [Description("Zufluss von angeschlossenen Flächen")]
    [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
    public double Oberflaechenzufluss
    {
        // Surface inflow from connected areas.
        get { return m_Oberflaechenzufluss; }
        set
        {
            // No SetModified here: a new value is announced but the object is not marked modified.
            bool hasChanged = false;
            // Exact double comparison without rounding.
            if (value != m_Oberflaechenzufluss)
            {
                m_Oberflaechenzufluss = value;
                hasChanged = true;
            }
            // Notifications follow directly, with no rule.
            if (hasChanged) NotifyPropertyChangedStarted("Oberflaechenzufluss");
            if (hasChanged)
            {
                NotifyPropertyChanged("Oberflaechenzufluss");
                NotifyPropertyChangedFinished("Oberflaechenzufluss");
            }
        }
    }



    /// <summary>
    /// Gibt an, ob an dem Rohr eine Fläche angeschlossen ist. (ReadOnly), Format 
    /// </summary>
    [EvdaniaMetaData("RohrDO_HatFlaeche", -1, false, true, true, true, false, -1, true)]
    [ResultOutput("bool")]
    [Description("Gibt an, ob an dem Rohr eine Fläche angeschlossen ist.")]
    public bool HatFlaeche
    {
        // Computed on every read by CalcHatFlaeche; nothing is stored and no change notification
        // is raised for this property.
        get
        {
            return CalcHatFlaeche();
        }
    }



    /// <summary>
    /// maximaler Oberflächenzufluss (ReadOnly), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_OberflaechenzuflussMax", -1, false, false, false, false, false, -1, true)]
    [Description("maximaler Oberflächenzufluss")]
    [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
    public double OberflaechenzuflussMax
    {
        // Maximum surface inflow.
        get { return m_OberflaechenzuflussMax; }
        set
        {
            // Like Oberflaechenzufluss, this setter announces changes without calling SetModified.
            bool hasChanged = false;
            // Exact double comparison without rounding.
            if (value != m_OberflaechenzuflussMax)
            {
                m_OberflaechenzuflussMax = value;
                hasChanged = true;
            }
            // Started comes before the rule runs.
            if (hasChanged) NotifyPropertyChangedStarted("OberflaechenzuflussMax");
            // The rule runs on every set, whether or not the value changed.
            ruleRohrOberflaechenzuflussMax.IsValid(this);
            if (hasChanged)
            {
                NotifyPropertyChanged("OberflaechenzuflussMax");
                NotifyPropertyChangedFinished("OberflaechenzuflussMax");
            }
        }
    }



    /// <summary>
    /// Rauigkeitsansatz wird anhand der selektierten Option geprüft (prühen ob mn oder kb Option gewählt ist).
    /// </summary>
    [EvdaniaMetaData("RohrDO_Rauigkeitsansatz", -1, false, true, false, false, false, -1, true)]
    [DBModel("bool")]
    [ResultOutput("bool")]
    [Description("Rauheitsansatz wird unabhängig vom Zahlenwert definiert. Option: Prandtl-Colebrook (sonst Manning-Strickler).")]
    public bool Rauigkeitsansatz
    {
        // Selects the roughness approach as a flag; the numeric Rauigkeitsbeiwert is a separate
        // property.
        get { return m_Rauigkeitsansatz;}
        set
        {
            bool hasChanged = false;
            // Toggling to the current value does nothing.
            if (value != m_Rauigkeitsansatz)
            {
                SetModified();
                m_Rauigkeitsansatz = value;
                hasChanged = true;
            }
            // Notifications only after a real toggle, with no rule.
            if (hasChanged) NotifyPropertyChangedStarted("Rauigkeitsansatz");
            if (hasChanged)
            {
                NotifyPropertyChanged("Rauigkeitsansatz");
                NotifyPropertyChangedFinished("Rauigkeitsansatz");
            }
        }
    }

    #region IFrachtFlaellDO Members



    /// <summary>
    /// FrachtListe (Edit), Format 
    /// </summary>
    [EvdaniaMetaData("RohrDO_FrachtListe", -1, false, true, false, false, false, -1, true)]
    [Description("")]
    public List<FrachtAbflussOberflaecheDO> FrachtListe
    {
        // Returns the list instance itself, so callers may change its contents directly.
        get { return m_FrachtListe; }
        set
        {
            // No SetModified: replacing the list is announced but does not mark the pipe modified.
            bool hasChanged = false;
            // Lists are compared by reference; assigning the same list after changing its items
            // counts as no change and raises nothing.
            if (value != m_FrachtListe)
            {
                m_FrachtListe = value;
                hasChanged = true;
            }
            // Notifications only when a different list instance was assigned.
            if (hasChanged) NotifyPropertyChangedStarted("FrachtListe");
            if (hasChanged)
            {
                NotifyPropertyChanged("FrachtListe");
                NotifyPropertyChangedFinished("FrachtListe");
            }
        }
    }

    #endregion

    #region IKP_Rohr Members

    /// <summary>
    /// Geschwindigkeit bei Vollfüllung (ReadOnly), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_GeschwindigkeitVollfuellung", -1, true, true, true, false, false, -1, true)]
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("Geschwindigkeit bei Vollfüllung")]
    [Unit("m_s", "m/s", "Meter pro Sekunde")]
    public Double? GeschwindigkeitVollfuellung
    {
        // Nullable velocity at full flow; changing it marks the pipe modified.
        get { return m_GeschwindigkeitVollfuellung; }
        set
        {
            bool hasChanged = false;
            // Null to null is unchanged, null to a number is a change.
            if (value != m_GeschwindigkeitVollfuellung)
            {
                SetModified();
                m_GeschwindigkeitVollfuellung = value;
                hasChanged = true;
            }
            // No rule runs between Started and Changed.
            if (hasChanged) NotifyPropertyChangedStarted("GeschwindigkeitVollfuellung");
            if (hasChanged)
            {
                NotifyPropertyChanged("GeschwindigkeitVollfuellung");
                NotifyPropertyChangedFinished("GeschwindigkeitVollfuellung");
            }
        }
    }



    /// <summary>
    /// Durchfluss bei Vollfüllung (ReadOnly), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_DurchflussVollfuellung", -1, true, true, true, false, false, -1, true)]
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("Durchfluss bei Vollfüllung")]
    [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
    public double? DurchflussVollfuellung
    {
        // Nullable discharge at full flow, handled like GeschwindigkeitVollfuellung.
        get { return m_DurchflussVollfuellung; }
        set
        {
            bool hasChanged = false;
            // Exact nullable comparison without rounding.
            if (value != m_DurchflussVollfuellung)
            {
                SetModified();
                m_DurchflussVollfuellung = value;
                hasChanged = true;
            }
            // Notifications only when the value differed.
            if (hasChanged) NotifyPropertyChangedStarted("DurchflussVollfuellung");
            if (hasChanged)
            {
                NotifyPropertyChanged("DurchflussVollfuellung");
                NotifyPropertyChangedFinished("DurchflussVollfuellung");
            }
        }
    }



    /// <summary>
    /// Querschnittsfläche (ReadOnly), Format F5
    /// </summary>
    [EvdaniaMetaData("RohrDO_Querschnitt", -1, true, true, true, false, false, -1, true)]
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("Querschnittsfläche")]
    [Unit("qm", "qm", "Quadratmeter")]
    public Double? Querschnitt
    {
        // Nullable cross-section area.
        get { return m_Querschnitt; }
        set
        {
            bool hasChanged = false;
            // Exact nullable comparison without rounding.
            if (value != m_Querschnitt)
            {
                SetModified();
                m_Querschnitt = value;
                hasChanged = true;
            }
            // Started is raised before the cross-section rule runs.
            if (hasChanged) NotifyPropertyChangedStarted("Querschnitt");
            // The rule runs on every set, including unchanged ones.
            ruleRohrQuerschnitt.IsValid(this);
            if (hasChanged)
            {
                NotifyPropertyChanged("Querschnitt");
                NotifyPropertyChangedFinished("Querschnitt");
            }
        }
    }

    /// <summary>
    /// Teileinzugsgebiet (Edit), Format 30
    /// </summary>
    [EvdaniaMetaData("RohrDO_Teileinzugsgebiet", -1, true, true, false, false, true, 30, true)]
    [DBModel(30)]
    [ResultOutput(30)]
    [Description("")]
    public string Teileinzugsgebiet
    {
        // Name of the sub-catchment; it is kept in step with TeileinzugsgebietRef.
        get { return m_Teileinzugsgebiet; }
        set
        {
            // Trailing whitespace is removed before comparing when the system has TrimEnd enabled
            // and the value is not null, so "A1  " and "A1" are the same name.
            bool hasChanged = false;
            // Without a system, or with TrimEnd off, the value is kept exactly as given, including
            // trailing spaces.
            if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd();
            if (value != m_Teileinzugsgebiet)
            {
                // A changed name marks the pipe modified before the field is updated.
                SetModified();
                m_Teileinzugsgebiet = value;
                hasChanged = true;
            }
            // Started precedes resolving the reference.
            if (hasChanged) NotifyPropertyChangedStarted("Teileinzugsgebiet");
            // The reference is resolved from the stored name on every set, even when the name is
            // unchanged, so the reference field can be refreshed by setting the same name again.
            this.SetReferenceName(ref m_TeileinzugsgebietRef, m_Teileinzugsgebiet);
            // Validation runs after the reference was resolved, so the rule sees the new name and
            // reference together.
            ruleRohrTeileinzugsgebietRef.IsValid(this);
            if (hasChanged)
            {
                // Both the name and the reference are announced, since resolving the name may have
                // changed the reference.
                NotifyPropertyChanged("Teileinzugsgebiet");
                NotifyPropertyChanged("TeileinzugsgebietRef");
                NotifyPropertyChangedFinished("Teileinzugsgebiet");
            }
        }
    }



    /// <summary>
    /// Referenz (Ref), Format N0
    /// </summary>
    [ResultOutput("int?")]
    [DBModel("int?")]
    [Description("Referenz")]
    public TeileinzugsgebietDO TeileinzugsgebietRef
    {
        // Referenced sub-catchment object; setting it also updates the name field.
        get { return m_TeileinzugsgebietRef; }
        set
        {
            // The change test compares references before anything is stored, so it reflects the
            // incoming object, not the result of SetReference.
            bool hasChanged = (value != m_TeileinzugsgebietRef);
            if (hasChanged) NotifyPropertyChangedStarted("TeileinzugsgebietRef");
            // The old name is captured so that, after SetReference updates both fields, a name
            // change can be detected and announced separately.
            string oldTeileinzugsgebietValue = m_Teileinzugsgebiet;
            // SetReference writes both the reference field and the name field from the given
            // object.
            this.SetReference(ref m_TeileinzugsgebietRef, ref m_Teileinzugsgebiet, value);
            // The rule runs for every set, after both fields are updated.
            ruleRohrTeileinzugsgebietRef.IsValid(this);
            if (hasChanged)
            {
                // SetModified is only called when the reference object differs.
                SetModified(); NotifyPropertyChanged("TeileinzugsgebietRef");
                NotifyPropertyChangedFinished("TeileinzugsgebietRef");
                // Teileinzugsgebiet is only announced if the name actually changed, for example
                // not when a different object with the same name is assigned.
                if (oldTeileinzugsgebietValue != m_Teileinzugsgebiet) NotifyPropertyChanged("Teileinzugsgebiet");
            }
        }
    }



    /// <summary>
    /// Berechnetes Gefälle (ReadOnly), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_Gefaelle", 3, false, true, false, true, false, -1, true)]
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("Berechnetes Gefälle")]
    [Unit("Prozent", "%", "Prozent")]
    public double Gefaelle
    {
        // Computed on every read by CalcGefaelle; no stored value and no change notification for
        // this property.
        get
        {
            return CalcGefaelle();
        }
    }
    /// <summary>
    /// Geschwindigkeit bei Trockenwetter (ReadOnly), Format F3
    /// </summary>
    [EvdaniaMetaData("RohrDO_GeschwindigkeitTrocken", -1, false, false, false, false, false, -1, true)]
    [ResultOutput("double")]
    [Description("Geschwindigkeit bei Trockenwetter")]
    public double GeschwindigkeitTrocken
    {
        // Dry-weather velocity.
        get { return m_GeschwindigkeitTrocken; }
        set
        {
            // Exact double comparison without rounding.
            bool hasChanged = false;
            if (value != m_GeschwindigkeitTrocken)
            {
                // A change marks the pipe modified before the value is stored.
                SetModified();
                m_GeschwindigkeitTrocken = value;
                hasChanged = true;
            }
            // Started, Changed and Finished are raised together on a change, with no rule.
            if (hasChanged) NotifyPropertyChangedStarted("GeschwindigkeitTrocken");
            if (hasChanged)
            {
                NotifyPropertyChanged("GeschwindigkeitTrocken");
                NotifyPropertyChangedFinished("GeschwindigkeitTrocken");
            }
        }
    }

    #endregion
}
}
