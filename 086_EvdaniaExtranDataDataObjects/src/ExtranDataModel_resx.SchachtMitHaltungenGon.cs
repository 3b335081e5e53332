namespace Evdania.Extran.Data.DataObjects {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class ExtranDataModel_resx {

        /// <summary>
        ///   Looks up a localized string similar to Sohlenhöhe größer Deckelhöhe.
        /// </summary>
        internal static string SchachtDO_CV_ConditionClassValidator4 {
            // The key literal is resolved only at run time; the compiler does not tie it to the
            // property name. Renaming the property leaves the lookup unchanged. Changing the
            // literal without renaming the .resx entry makes GetString return null instead of
            // failing at build time.
            get {
                // This message reads the same as
                // SchachtMitHaltungenGonDO_CV_ConditionClassValidator1 but lives under its own key
                // with the suffix 4. The numeral is part of the key, so if the wording changes,
                // both entries must be edited by hand.
                return ResourceManager.GetString("SchachtDO_CV_ConditionClassValidator4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deckelhöhe.
        /// </summary>
        internal static string SchachtDO_Deckelhoehe {
            get {
                // resourceCulture is passed through on every call. When it is null, GetString uses
                // the current UI culture. Nothing is cached here, so a later culture change shows
                // up on the next read.
                return ResourceManager.GetString("SchachtDO_Deckelhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Deckelhöhe muss angegeben werden.
        /// </summary>
        internal static string SchachtDO_Deckelhoehe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SchachtDO_Deckelhoehe_ConditionValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhe Oberkante Schachtdeckel (Straßenniveau) [m ü. NN].
        /// </summary>
        internal static string SchachtDO_Deckelhoehe_Description {
            get {
                return ResourceManager.GetString("SchachtDO_Deckelhoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m ü. NN.
        /// </summary>
        internal static string SchachtDO_Deckelhoehe_Unit {
            get {
                // The unit is stored separately from the bracketed unit inside the description
                // ("[m ü. NN]"). Both must change together, otherwise the unit label and the
                // description text disagree.
                return ResourceManager.GetString("SchachtDO_Deckelhoehe_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schacht in einer Hydraulischen Simulation.
        /// </summary>
        internal static string SchachtDO_Description {
            get {
                return ResourceManager.GetString("SchachtDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Berücksichtigung des Schachtdeckels als Sonderbauwerk.
        /// </summary>
        internal static string SchachtDO_DruckdichterDeckel {
            get {
                // The label for the pressure-tight cover describes it as a special structure. The
                // same label text is repeated under the SchachtMitHaltungenGonDO prefix.
                return ResourceManager.GetString("SchachtDO_DruckdichterDeckel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein druckdichter Schachtdeckel ermöglicht den Überstau in der Kanalisation bis zum Erreichen der Schachtdeckelobergante und im Anschluss darüber hinaus. Es ergeben sich Gesamtfläche des Systems, Überstaufläche und die Annahmetabelle nach Stau.
        /// </summary>
        internal static string SchachtDO_DruckdichterDeckel_Description {
            get {
                // The plain-manhole and manhole-with-pipes classes carry this long text under two
                // separate keys. Editing one leaves the other unchanged.
                return ResourceManager.GetString("SchachtDO_DruckdichterDeckel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Durchmesser.
        /// </summary>
        internal static string SchachtDO_Durchmesser {
            get {
                return ResourceManager.GetString("SchachtDO_Durchmesser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schachtdurchmesser [mm].
        /// </summary>
        internal static string SchachtDO_Durchmesser_Description {
            get {
                // The diameter is in millimetres while cover level is in metres. A 1000 mm manhole
                // diameter equals 1.0 m, so any arithmetic that combines the two needs a factor of
                // 1000.
                return ResourceManager.GetString("SchachtDO_Durchmesser_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mm.
        /// </summary>
        internal static string SchachtDO_Durchmesser_Unit {
            get {
                // This is the stand-alone unit for the diameter. It must match the "[mm]" inside
                // SchachtDO_Durchmesser_Description.
                return ResourceManager.GetString("SchachtDO_Durchmesser_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kanalart.
        /// </summary>
        internal static string SchachtDO_Kanalart {
            get {
                return ResourceManager.GetString("SchachtDO_Kanalart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ergibt die Haltung für eine Mischkanal- oder Schmutzwasserberechnung.
        /// </summary>
        internal static string SchachtDO_Kanalart_Description {
            get {
                // The channel type selects combined-sewer or foul-water calculation for the pipe.
                // Only the plain-manhole class has this key here.
                return ResourceManager.GetString("SchachtDO_Kanalart_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oberfläche.
        /// </summary>
        internal static string SchachtDO_Oberflaeche {
            get {
                return ResourceManager.GetString("SchachtDO_Oberflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schachtdeckelfläche [m²].
        /// </summary>
        internal static string SchachtDO_Oberflaeche_Description {
            get {
                // The cover area uses m², and the overflow area uses m² under a separate key. The
                // two unit entries are independent, so translating one does not translate the
                // other.
                return ResourceManager.GetString("SchachtDO_Oberflaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m².
        /// </summary>
        internal static string SchachtDO_Oberflaeche_Unit {
            get {
                return ResourceManager.GetString("SchachtDO_Oberflaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Überstauflaeche.
        /// </summary>
        internal static string SchachtDO_Ueberstauflaeche {
            get {
                return ResourceManager.GetString("SchachtDO_Ueberstauflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Überstauflaeche des an den Knoten angeschlossenen Teileinzugsgebietes [m²].
        /// </summary>
        internal static string SchachtDO_Ueberstauflaeche_Description {
            get {
                // The overflow area belongs to the sub-catchment attached to the node, not to the
                // manhole cover. The unit in brackets must stay in line with
                // SchachtDO_Ueberstauflaeche_Unit.
                return ResourceManager.GetString("SchachtDO_Ueberstauflaeche_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m².
        /// </summary>
        internal static string SchachtDO_Ueberstauflaeche_Unit {
            get {
                return ResourceManager.GetString("SchachtDO_Ueberstauflaeche_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anzahl der angeschlossenen Haltungen.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_AnzahlHaltungen {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_AnzahlHaltungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anzahl der vom Schacht abgehenden Haltungen (1, 2, 3 oder 4).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_AnzahlHaltungen_Description {
            get {
                // The permitted counts 1 to 4 exist only in this display text; this property
                // checks nothing. The four key groups H1 to H4 are the only pipe slots this class
                // provides, so a fifth connection would need a whole new group of keys.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_AnzahlHaltungen_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anzahl der Sonderbauwerke.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_AnzahlSonderbauwerke {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_AnzahlSonderbauwerke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anzahl der angeschlossenen Sonderbauwerke (0, 1, 2 oder 3).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_AnzahlSonderbauwerke_Description {
            get {
                // The range 0 to 3 for special structures is stated only in the text. This getter
                // returns the string and enforces nothing about the count.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_AnzahlSonderbauwerke_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_Bemerkung {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Bemerkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung zu angeschlossenen Sonderbauwerken.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_Bemerkung_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Bemerkung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schacht mit angeschlossenen Haltungen und ggf. Sonderbauwerken (gon) (SchachtMitHaltungenGonDO).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_ClassName {
            get {
                // The class name text ends with the type name in parentheses. That part is a plain
                // string and does not follow a rename of the type.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sohlenhöhe größer Deckelhöhe.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_CV_ConditionClassValidator1 {
            get {
                // This is the same "invert above cover" message as
                // SchachtDO_CV_ConditionClassValidator4, stored under suffix 1. Each class's
                // validator resolves its own key.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deckelhöhe.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_Deckelhoehe {
            get {
                // This is the cover-level label for the manhole with pipes. It duplicates the
                // SchachtDO entry but has its own key.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Deckelhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhe Oberkante Schachtdeckel (Straßenniveau) [m ü. NN].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_Deckelhoehe_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Deckelhoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m ü. NN.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_Deckelhoehe_Unit {
            get {
                // This unit must match the "[m ü. NN]" written inside
                // SchachtMitHaltungenGonDO_Deckelhoehe_Description.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Deckelhoehe_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schacht mit angeschlossenen Haltungen und ggf. Sonderbauwerken (gon).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Berücksichtigung des Schachtdeckels als Sonderbauwerk.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_DruckdichterDeckel {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_DruckdichterDeckel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ein druckdichter Schachtdeckel ermöglicht den Überstau in der Kanalisation bis zum Erreichen der Schachtdeckelobergante und im Anschluss darüber hinaus. Es ergeben sich Gesamtfläche des Systems, Überstaufläche und die Annahmetabelle nach Stau.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_DruckdichterDeckel_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_DruckdichterDeckel_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Durchmesser.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_Durchmesser {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Durchmesser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schachtdurchmesser [mm].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_Durchmesser_Description {
            get {
                // The diameter is again in mm here, while per-pipe heights further down are in
                // metres.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Durchmesser_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mm.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_Durchmesser_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Durchmesser_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Altgrad.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Altgrad {
            get {
                // This is slot 1's label for the loss value on the "Altgrad" basis. The matching
                // "Neugrad" label uses a separate key, so the two can be translated independently.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Altgrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break down-Verluste: Stoß- und Richtungsverluste nach DIN EN 752 (10.1 bis 10.4) oder DWA-A 118 (zweite Berechnungsart des 4. Abschnitts) bezogen auf das Eingangsprofil [-]. Ermittelt aus Normwinkel und vorhandenem Winkel.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Altgrad_Description {
            get {
                // The loss is dimensionless and is referred to the inlet profile. The "[-]" in the
                // text and the "-" unit entry must stay consistent.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Altgrad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Altgrad_Unit {
            get {
                // The unit "-" marks a dimensionless coefficient, not a missing unit. It is kept
                // as its own entry in every slot.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Altgrad_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung (H1).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Bemerkung {
            get {
                // Only slot 1 puts the slot number into its remark label ("Bemerkung (H1)"). The
                // labels for slots 2 to 4 read just "Bemerkung".
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Bemerkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung zur angeschlossenen Haltung 1.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Bemerkung_Description {
            get {
                // The slot-1 remark has no "if present" wording, in line with a pipe count of at
                // least one.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Bemerkung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhenänderung.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Hoehe {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Hoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatzhöhe für Altgrad Wertausgabe für RSV; Höhenänderung bei Übergang Altgrad nach Neugrad, addierte Absturzhöhe [m].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Hoehe_Description {
            get {
                // The height change is in metres and includes any added drop height. It is
                // reported alongside the "Altgrad" value, not in place of it.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Hoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Hoehe_Unit {
            get {
                // This is the metre unit for the height change. It must match the "[m]" at the end
                // of the matching description.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Hoehe_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Materialart {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Materialart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materialbeschreibung der Haltung 1.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Materialart_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Materialart_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Name {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haltungsname 1 im Schacht.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Name_Description {
            get {
                // The slot number is part of the name text. Each slot's description names its own
                // pipe, so the entries cannot be shared across slots.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nennweite.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Nennweite {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Nennweite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Große Achse für ein Maulprofil [mm] / Außendurchmesser fü® ein anderes Profil.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Nennweite_Description {
            get {
                // What "Nennweite" means depends on the profile type of the same pipe. It is the
                // major axis for a Maulform profile (code 3) and the outside diameter for any
                // other profile, and the unit is mm in both cases.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Nennweite_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mm.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Nennweite_Unit {
            get {
                // The nominal width is always in mm, whichever profile type applies to the slot.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Nennweite_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neugrad.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Neugrad {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Neugrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break down-Verluste: Stoß- und Richtungsverluste (nach DIN EN 752 - 10.1 bis 10.4) oder (DWA A118 - zweite Berechnungsart des 4. Abschnitts) bezogen auf das Eingangsprofil [-]. Ermittelt aus Normwinkel und vorhandenem Winkel.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Neugrad_Description {
            get {
                // "Neugrad" uses the same standards text as "Altgrad", with both computed from the
                // standard angle and the actual angle. The two keys are still separate.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Neugrad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Neugrad_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Neugrad_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profiltyp.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Profiltyp {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profilform (1 = Vollkreis, 3 = Maulform, 4 = Ei, 43 = Fuller, 70 = Sonderprofil).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Profiltyp_Description {
            get {
                // The profile codes (1, 3, 4, 43, 70) appear only as readable text. Nothing in
                // this class maps them to behaviour, so editing a number here changes only what
                // users read.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Profiltyp_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Typ.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Typ {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verlustangabe im Schacht bezüglich der Haltungen 1 bis (0 = Standard, 1 = Altgrad, 2 = Altgrad + Altniveaudifferenz, 3 = Neugrad, 4 = Neugrad + Neuniveaudifferenz, 5 = Wende bis 160° - Stoß/Reibung/Abbiegung, 6 = Wende ab 120° - Stoß/Reibung/Abbiegung).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Typ_Description {
            get {
                // The loss-type codes 0 to 6 are listed in the same order in all four slots. A
                // change to the list has to be repeated in the H2, H3 and H4 entries, or the slots
                // will describe different codes.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Typ_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oberkante über Kanalsohle.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_UeberSohle {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_UeberSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhendifferenz zwischen der Sohle der Kanalhaltung 1 [m].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_UeberSohle_Description {
            get {
                // This is the height difference at the invert of pipe 1 in metres. Each slot
                // states its own pipe number in the text.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_UeberSohle_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_UeberSohle_Unit {
            get {
                // This is the metre unit for the height above the invert. It pairs with the "[m]"
                // in the description above.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_UeberSohle_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatztext 1.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Zusatztext_1 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Zusatztext_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// No preview text exists for this entry. The value comes only from the .resx file. If no
        /// culture, including the neutral fallback, defines the key, GetString returns null and
        /// callers receive null.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Zusatztext_1_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Zusatztext_1_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatztext 2.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Zusatztext_2 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Zusatztext_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the Zusatztext_1 description above, this entry has no preview text. The property
        /// returns whatever the resource files hold for this exact key, or null if none of them
        /// defines it.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H1_Zusatztext_2_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H1_Zusatztext_2_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Altgrad.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Altgrad {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Altgrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break down-Verluste: Stoß- und Richtungsverluste nach DIN EN 752 (10.1 bis 10.4) oder DWA-A 118 (zweite Berechnungsart des 4. Abschnitts) bezogen auf das Eingangsprofil [-]. Ermittelt aus Normwinkel und Ist-Winkel.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Altgrad_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Altgrad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Altgrad_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Altgrad_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Bemerkung {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Bemerkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung zur angeschlossenen Haltung 2 (wenn vorhanden).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Bemerkung_Description {
            get {
                // From slot 2 onwards the remark is described as applying "if present". Slots
                // beyond the actual pipe count have no pipe behind them.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Bemerkung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhenänderung .
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Hoehe {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Hoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatzhöhe für Altgrad Wertausgabe für RSV; Höhenänderung bei Übergang Altgrad nach Neugrad, addierte Absturzhöhe [m].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Hoehe_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Hoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Hoehe_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Hoehe_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Materialart {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Materialart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materialbeschreibung der Haltung 2.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Materialart_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Materialart_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Name {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haltungsname 2 im Schacht .
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Name_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nennweite.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Nennweite {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Nennweite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Große Achse für ein Maulprofil [mm] / Außendurchmesser fü® ein anderes Profil.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Nennweite_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Nennweite_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mm.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Nennweite_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Nennweite_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neugrad.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Neugrad {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Neugrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break down-Verluste nach DIN EN 752 (10.1 bis 10.4) oder DWA-A 118 (zweite Berechnungsart des 4. Abschnitts) bezogen auf das Eingangsprofil [-]. Ermittelt aus Normwinkel und Ist-Winkel.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Neugrad_Description {
            get {
                // The slot-2 "Neugrad" description is worded more briefly than the others. The
                // resource file alone decides what users see for each slot.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Neugrad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Neugrad_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Neugrad_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profiltyp.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Profiltyp {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profilform (1 = Vollkreis, 3 = Maulform, 4 = Ei, 43 = Fuller, 70 = Sonderprofil).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Profiltyp_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Profiltyp_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Typ.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Typ {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verlustangabe im Schacht bezüglich der Haltungen 2 bis (0 = Standard, 1 = Altgrad, 2 = Altgrad + Altniveaudifferenz, 3 = Neugrad, 4 = Neugrad + Neuniveaudifferenz, 5 = Wende bis 160° - Stoß/Reibung/Abbiegung, 6 = Wende ab 120° - Stoß/Reibung/Abbiegung).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Typ_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Typ_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oberkante über Kanalsohle.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_UeberSohle {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_UeberSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhendifferenz zwischen der Sohle der Kanalhaltung 2 [m].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_UeberSohle_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_UeberSohle_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_UeberSohle_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_UeberSohle_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatztext 1.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Zusatztext_1 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Zusatztext_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the slot-2 counterpart of the undocumented Zusatztext_1 description. Its key
        /// differs from slot 1 only in "H2", so a typo in the literal quietly moves the lookup to a
        /// missing or wrong entry.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Zusatztext_1_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Zusatztext_1_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatztext 2.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Zusatztext_2 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Zusatztext_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the undocumented slot-2 Zusatztext_2 description. It has no preview, so the
        /// resource file is the only place its text can be checked.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H2_Zusatztext_2_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H2_Zusatztext_2_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Altgrad.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Altgrad {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Altgrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break down-Verluste: Stoß- und Richtungsverluste nach DIN EN 752 (10.1 bis 10.4) oder DWA-A 118 (zweite Berechnungsart des 4. Abschnitts) bezogen auf das Eingangsprofil [-]. Ermittelt aus Normwinkel und vorhandenem Winkel.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Altgrad_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Altgrad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Altgrad_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Altgrad_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Bemerkung {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Bemerkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung zur angeschlossenen Haltung 3 (wenn vorhanden).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Bemerkung_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Bemerkung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhenänderung.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Hoehe {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Hoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatzhöhe für Altgrad Wertausgabe für RSV; Höhenänderung bei Übergang Altgrad nach Neugrad, addierte Absturzhöhe [m].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Hoehe_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Hoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Hoehe_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Hoehe_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Materialart {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Materialart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materialbeschreibung der Haltung 3.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Materialart_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Materialart_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Name {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haltungsname 3 im Schacht (falls größer als 2 angeschlossene Haltungen vorhanden).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Name_Description {
            get {
                // Slot 3 is described as used only when more than two pipes are connected. With a
                // count of 1 or 2, its texts describe an unused slot.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nennweite.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Nennweite {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Nennweite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Große Achse für ein Maulprofil [mm] / Außendurchmesser fü® ein anderes Profil.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Nennweite_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Nennweite_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mm.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Nennweite_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Nennweite_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neugrad.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Neugrad {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Neugrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break down-Verluste: Stoß- und Richtungsverluste nach DIN EN 752 (10.1 bis 10.4) oder DWA-A 118 (zweite Berechnungsart des 4. Abschnitts) bezogen auf das Eingangsprofil [-]. Ermittelt aus Normwinkel und Ist-Winkel.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Neugrad_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Neugrad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Neugrad_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Neugrad_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profiltyp.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Profiltyp {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profilform (1 = Vollkreis, 3 = Maulform, 4 = Ei, 43 = Fuller, 70 = Sonderprofil).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Profiltyp_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Profiltyp_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Typ.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Typ {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verlustangabe im Schacht bezüglich der Haltungen 3 bis (0 = Standard, 1 = Altgrad, 2 = Altgrad + Altniveaudifferenz, 3 = Neugrad, 4 = Neugrad + Neuniveaudifferenz, 5 = Wende bis 160° - Stoß/Reibung/Abbiegung, 6 = Wende ab 120° - Stoß/Reibung/Abbiegung).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Typ_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Typ_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oberkante über Kanalsohle.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_UeberSohle {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_UeberSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhendifferenz zwischen der Sohle der Kanalhaltung 3 [m].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_UeberSohle_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_UeberSohle_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_UeberSohle_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_UeberSohle_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatztext 1.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Zusatztext_1 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Zusatztext_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the undocumented slot-3 Zusatztext_1 description. Like slot 2, it follows the
        /// "H&lt;n&gt;_" key pattern, and the literal must keep that pattern exactly.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Zusatztext_1_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Zusatztext_1_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatztext 2.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Zusatztext_2 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Zusatztext_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the undocumented slot-3 Zusatztext_2 description. No slot-4 Zusatztext keys
        /// appear in this class, so slot 4 has no text under this pattern.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H3_Zusatztext_2_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H3_Zusatztext_2_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Altgrad.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Altgrad {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Altgrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break down-Verluste: Stoß- und Richtungsverluste nach DIN EN 752 (10.1 bis 10.4) oder DWA-A 118 (zweite Berechnungsart des 4. Abschnitts) bezogen auf das Eingangsprofil [-]. Ermittelt aus Normwinkel und vorhandenem Winkel.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Altgrad_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Altgrad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Altgrad_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Altgrad_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Bemerkung {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Bemerkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkung zur angeschlossenen Haltung 4 (wenn vorhanden).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Bemerkung_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Bemerkung_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhenänderung.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Hoehe {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Hoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zusatzhöhe für Altgrad Wertausgabe für RSV; Höhenänderung bei Übergang Altgrad nach Neugrad, addierte Absturzhöhe [m].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Hoehe_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Hoehe_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Hoehe_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Hoehe_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Materialart {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Materialart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materialbeschreibung der Haltung 4.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Materialart_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Materialart_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Name {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haltungsname 4 im Schacht (falls 4 angeschlossene Haltungen vorhanden).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Name_Description {
            get {
                // Slot 4 is described as used only when four pipes are connected, the highest
                // count the description allows.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nennweite.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Nennweite {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Nennweite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Große Achse für ein Maulprofil [mm] / Außendurchmesser fü® ein anderes Profil.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Nennweite_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Nennweite_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mm.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Nennweite_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Nennweite_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neugrad.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Neugrad {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Neugrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break down-Verluste: Stoß- und Richtungsverluste nach DIN EN 752 (10.1 bis 10.4) oder DWA-A 118 (zweite Berechnungsart des 4. Abschnitts) bezogen auf das Eingangsprofil [-]. Ermittelt aus Normwinkel und Ist-Winkel.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Neugrad_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Neugrad_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Neugrad_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Neugrad_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profiltyp.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Profiltyp {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profilform (1 = Vollkreis, 3 = Maulform, 4 = Ei, 43 = Fuller, 70 = Sonderprofil).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Profiltyp_Description {
            get {
                // The profile code list is repeated verbatim in each slot. A new profile code must
                // be added to all four descriptions.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Profiltyp_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Typ.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Typ {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Typ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verlustangabe im Schacht bezüglich der Haltungen 4 bis (0 = Standard, 1 = Altgrad, 2 = Altgrad + Altniveaudifferenz, 3 = Neugrad, 4 = Neugrad + Neuniveaudifferenz, 5 = Wende bis 160° - Stoß/Reibung/Abbiegung, 6 = Wende ab 120° - Stoß/Reibung/Abbiegung).
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_Typ_Description {
            get {
                // Slot 4 carries the same 0 to 6 loss-type list as slots 1 to 3, under its own
                // key.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Typ_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oberkante über Kanalsohle.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_UeberSohle {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_UeberSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Höhendifferenz zwischen der Sohle der Kanalhaltung 4 [m].
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_UeberSohle_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_UeberSohle_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        internal static string SchachtMitHaltungenGonDO_H4_UeberSohle_Unit {
            get {
                // This is the last metre unit in the file. Every height-type field in every slot
                // has its own unit entry rather than a shared one.
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_UeberSohle_Unit", resourceCulture);
            }
        }
    }
}
