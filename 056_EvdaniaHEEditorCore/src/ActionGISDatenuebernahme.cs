/*
 * Imports the features of a GIS feature set into an ExtranSystem as domain objects of one target
 * type. Datenuebernahme shows a dialog that supplies the target type, the column-to-property
 * assignments, the merge option and the group settings. It then passes each feature row to
 * Uebernahme, which finds an existing object by the name read from the feature and creates,
 * updates or skips it. ReadFromFeature copies the geometry and every assigned value onto that
 * object through reflection. CheckUebernahmezuordnungen reuses ReadFromFeature on a throwaway
 * system to count assignment errors, and the append, update and error counts end in one summary
 * message box.
 */
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Datenuebernahme;
using Evdania.IO.Logger;
using DotSpatial.Data;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Evdania.Gis.Base;
using System.Linq.Expressions;


namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Holds no state: every method is static and works only on its arguments.
    /// </summary>
    public static class ActionGISDatenuebernahme
    {
        /// <summary>
        /// Does nothing when no system is given or the dialog is not confirmed. The dialog's
        /// provider may read a different feature set, so the loop works on frm.FeatureSet rather
        /// than on the argument.
        /// </summary>
        public static void Datenuebernahme(ExtranSystem extranSystem, Icon icon, IFeatureSet featureSet, Type type = null, IFeatureSetProvider featureSetProvider = null)
        {
            if (extranSystem == null)
                return;

            FrmShapeImportDatenuebernahme frm = new FrmShapeImportDatenuebernahme(extranSystem, featureSet, type);
            if (icon != null)
                frm.Icon = icon;
            else
                frm.ShowIcon = false;

            // Optionale Providerfunktion
            if (featureSetProvider != null)
                frm.FeatureSetProvider = featureSetProvider;

            // Any result other than OK ends the call before anything in the system is changed.
            if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK) 
                return;

            // ggf. Providerfunktion hat FeatureSet gelesen: dieses auslesen
            featureSet = frm.FeatureSet;

            // Collects every object that Uebernahme returns, whether created or updated, so they
            // can be put into a new group after the loop.
            List<EvdaniaObjektDO> importedObjects = new List<EvdaniaObjektDO>();

            // The summary message box is shown inside this block, so the wait cursor stays until
            // the box is closed.
            using (WaitCursorHelper h = new WaitCursorHelper())
            {
                EMergeOption option = frm.MergeOption;
                int numAppended = 0;
                int numUpdated = 0;
                UebernahmeZuordnungen zuordnungen = frm.Zuordnungen;
                Type targetType = frm.TargetType;
                                
                // Counts failed features, not failed assignments: a feature with three failed
                // properties adds one.
                int numErrors = 0;

                // With an empty set, the loop and the group are skipped and the message reports
                // zero objects.
                if (featureSet.NumRows() > 0)
                {
                    // Hole einmalig das erste feature, wenn dies nicht geht dann ist das files kaputt
                    DotSpatial.Data.IFeature firstFeature = featureSet.GetFeature(0);
                    // A null first feature ends the import silently: no message box is shown, and
                    // NotifyPasteStartet has not been called yet.
                    if (firstFeature == null)
                        return;

                    // NotifyPasteStartet and NotifyPasteBeendet bracket the whole loop, because
                    // each feature's exceptions are caught inside it.
                    extranSystem.NotifyPasteStartet();
                    for (int i = 0; i < featureSet.NumRows(); i++)
                    {
                        // A fresh list per feature makes errors.Count describe only this feature.
                        List<UebernahmezuordnungFehler> errors = new List<UebernahmezuordnungFehler>();
                        bool importError = false;

                        try
                        {
                            DotSpatial.Data.IFeature feature = featureSet.GetFeature(i);
                            if (feature == null)
                            {
                                // A row that yields no feature counts as an error and is skipped.
                                numErrors++;
                                continue;
                            }
                            // Uebernahme raises numAppended or numUpdated itself through the ref
                            // parameters.
                            EvdaniaObjektDO newOb = Uebernahme(targetType, extranSystem, feature, zuordnungen, option, ref numAppended, ref numUpdated, errors);

                            // continue still runs the finally block, but errors is empty for a
                            // skipped feature, so nothing is counted.
                            if (newOb == null)
                                continue;

                            importedObjects.Add(newOb);

                            // Only after all values are set are dependent data refreshed: a
                            // surface revalidates its referenced Haltung, and an edge rebuilds its
                            // geometry.
                            if (newOb is FlaecheDO flaeche)
                            {
                                flaeche.HaltungRef?.ReValidate();
                            }
                            else if (newOb is KanteDO kante)
                            {
                                kante.UpdateGeometry();
                            }
                        }
                        catch (Exception e)
                        {
                            // Marks the whole feature as failed. Counters that Uebernahme already
                            // raised stay raised, and the loop goes on with the next row.
                            importError = true;
                        }
                        finally
                        {
                            // Example: a feature with two failed assignments and no exception
                            // raises numErrors by one.
                            if (importError || errors.Count > 0)
                                numErrors++;
                        }
                    } // for
                    extranSystem.NotifyPasteBeendet(false);

                    // The group is created even when no feature produced an object, and it then
                    // stays empty.
                    if (frm.GruppeErzeugen && !string.IsNullOrEmpty(frm.GruppeName))
                    {
                        // Erzeuge die Gruppe
                        GruppeDO gr = extranSystem.CreateEntity<GruppeDO>();
                        gr.Name = frm.GruppeName;
                        gr.Kommentar = frm.GruppeKommentar;
                        // und fuege Elemente hinzu
                        foreach (var impNew in importedObjects)
                        {
                            gr.AddEntity(impNew);
                        }
                    }

                    // Aktualisiere die Grafik
                    if (numAppended > 0 || numUpdated > 0)
                    {
                        // Redraws only when something changed. The null-conditional skips the
                        // redraw when no net view is open.
                        EditorManager.Manager.NetzansichtOwner?.RefreshObjectType(frm.TargetType);
                    }
                }
                // The arguments are the total, the appended count and the updated count; for
                // example, 3 appended and 2 updated give 5, 3, 2.
                string message = string.Format(Properties.Resources.GISDatenuebernahmeErfolgreich, numAppended + numUpdated, numAppended, numUpdated);
                System.Windows.Forms.MessageBoxIcon icontype = System.Windows.Forms.MessageBoxIcon.Information;
                if (numErrors > 0)
                {
                    // Errors add a second sentence and switch the icon from Information to Error.
                    message += " " + String.Format(Properties.Resources.GISDatenuebernahmeDatenfehler, numErrors);
                    icontype = System.Windows.Forms.MessageBoxIcon.Error;
                }

                System.Windows.Forms.MessageBox.Show(message, Properties.Resources.Information, System.Windows.Forms.MessageBoxButtons.OK, icontype);
            }
        }

        /// <summary>
        /// Same import without a feature set provider.
        /// </summary>
        internal static void DoGisDatenuebernahme(ExtranSystem extranSystem, Icon icon, IFeatureSet featureSet, Type type = null)
        {
            Datenuebernahme(extranSystem, icon, featureSet, type);
        }

        /// <summary>
        /// Records one failed assignment with its target type, assignment and exception. Geometry
        /// failures are recorded with a null Zuordnung.
        /// </summary>
        internal class UebernahmezuordnungFehler
        {
            internal UebernahmezuordnungFehler()
            {
            }
            internal UebernahmezuordnungFehler(Type type, UebernahmeZuordnung zu, Exception ex)
            {
                Type = type;
                Zuordnung = zu;
                Error = ex;
            }

            internal Type Type
            {
                get;
                set;
            }

            internal String PropertyName
            {
                get
                {
                    // Takes the name from the assignment's PropertyInfo, so it needs a non-null
                    // Zuordnung.
                    return Zuordnung.ForPropertyInfo.Name;
                }
            }

            internal UebernahmeZuordnung Zuordnung
            {
                get;
                set;
            }

            internal Exception Error
            {
                get;
                set;
            }
            public override string ToString()
            {
                // Example: property Flaeche read from column AREA gives "Flaeche / AREA".
                return this.PropertyName + " / " + Zuordnung.ColumnNameInFeatureSet;
            }
        }

        /// <summary>
        /// Passes a null target, so ReadFromFeature builds a temporary object in a throwaway system
        /// and the real data stay untouched. A caller-supplied list that already holds entries adds
        /// them to the returned count.
        /// </summary>
        internal static int CheckUebernahmezuordnungen(Type targetType, DotSpatial.Data.IFeature feature, UebernahmeZuordnungen zuordnungen, List<UebernahmezuordnungFehler> fehler = null)
        {
            if (fehler == null)
                fehler = new List<UebernahmezuordnungFehler>();
            ReadFromFeature(targetType, null, feature, zuordnungen, fehler );
            return fehler.Count;
        }

        /// <summary>
        /// Automatic names are generated rather than read, so they cannot repeat and the check
        /// returns false.
        /// </summary>
        internal static bool HasNameDuplicates(IFeatureSet features, UebernahmeZuordnungen zuordnungen)
        {
            UebernahmeZuordnung nameZuordnung = zuordnungen.Zuordnungen.Find(z => z.ForPropertyInfo.Name == "Name");
            if (nameZuordnung.UseAutomaticValue)
                return false;
            int numRows = features.NumRows();
            HashSet<object> names = new HashSet<object>(numRows);
            for (int i = 0; i < numRows; ++i)
            {
                var value = features.GetFeature(i).DataRow[nameZuordnung.ColumnNameInFeatureSet];
                names.Add(value);
            }

            // Fewer distinct cell values than rows means at least one name repeats: rows A, B, A
            // give 2 against 3, so the result is true.
            return (names.Count != numRows);
        }

        /// <summary>
        /// Returns null when there is no Name assignment or the name is automatic. Uebernahme then
        /// looks up by a null name.
        /// </summary>
        private static  string GetNameFromFeature(IFeature feature, UebernahmeZuordnungen zuordnungen)
        {
            UebernahmeZuordnung nameZuordnung = zuordnungen.Zuordnungen.Find(z => z.ForPropertyInfo.Name == "Name");
            if (nameZuordnung == null || nameZuordnung.UseAutomaticValue)
                return null;
            // An empty DBNull cell gives an empty string.
            return feature.DataRow[nameZuordnung.ColumnNameInFeatureSet].ToString();
        }

        /// <summary>
        /// When targetObject is null, creates a temporary system and object so the assignments can
        /// be tried without side effects, and deleteTarget marks that case. Each assignment has its
        /// own try block, so one failed property does not stop the others.
        /// </summary>
        private static void ReadFromFeature(Type targetType, EvdaniaObjektDO targetObject, IFeature feature, UebernahmeZuordnungen zuordnungen, List<UebernahmezuordnungFehler> fehler = null)
        {
            ExtranSystem tmpSystem = null;
            bool deleteTarget = false;
            if (targetObject == null)
            {
                deleteTarget = true;
                tmpSystem = new ExtranSystem();
                targetObject = (EvdaniaObjektDO)tmpSystem.CreateEntity(targetType.Name);
            }
            // A property named Geometry is preferred. Otherwise the runtime geometry type picks
            // the property: a Point feature looks for GeometryPoint.
            PropertyInfo piGeometry = GetProperty(targetType, "Geometry");
            if (piGeometry != null)
            {
                AssignToGeometryProperty(targetType, targetObject, feature, fehler, piGeometry);
            }
            else if (feature.Geometry != null)
            {
                string genericgeometryname = "Geometry" + feature.Geometry.GetType().Name;
                piGeometry = GetProperty(targetType, genericgeometryname);
                if (piGeometry != null)
                {
                    AssignToGeometryProperty(targetType, targetObject, feature, fehler, piGeometry);
                }
            }

            foreach (UebernahmeZuordnung uz in zuordnungen.Zuordnungen)
            {
                PropertyInfo piTarget = uz.ForPropertyInfo;
                if (piTarget == null)
                    continue;
                try
                {
                    // ggf. Wert konvertieren
                    object value = null;
                    // A name comes from its column unless it is automatic or the cell is empty. In
                    // that case it is built from the current time, its milliseconds and the
                    // feature's Fid, so rows read within one second still differ by Fid.
                    if (uz.ForPropertyInfo.Name == "Name")
                    {
                        if (!string.IsNullOrEmpty(uz.ColumnNameInFeatureSet))
                        {
                            value = feature.DataRow[uz.ColumnNameInFeatureSet];
                        }

                        if (uz.UseAutomaticValue || value == null || value is System.DBNull)
                            value = DateTime.Now.ToString("yyyMMddHHmmss") + DateTime.Now.Millisecond.ToString() + feature.Fid.ToString();
                    }
                    else if (uz.HasNumericValue)
                        value = uz.NumericValue;
                    else if (uz.HasBoolValue)
                        value = uz.BoolValue;
                    else if (uz.HasStringValue)
                        value = uz.StringValue;
                    else
                        value = feature.DataRow[uz.ColumnNameInFeatureSet];
                        

                    // Null leaves the property unchanged. DBNull passes on to the later steps.
                    if (value == null)
                        continue;

                    if (uz.HasConversion)
                    {
                        // The value is turned into a double first, so a DBNull or a non-numeric
                        // cell throws and is recorded as an error.
                        value = uz.Conversion.Convert(Convert.ToDouble(value));
                    }

                    // The mapping is keyed by the value's string form. Values without an entry are
                    // kept unchanged.
                    if (uz.HasEnumMapping && uz.EnumMapping.ValuesToEnumerationMembers.ContainsKey(value.ToString()))
                    {
                        value = uz.EnumMapping.ValuesToEnumerationMembers[value.ToString()];
                    }

                    // DBNull is skipped here, so an empty cell reaches the setter as DBNull.
                    if (uz.HasTextOp && !(value is System.DBNull))
                    {
                        value = uz.TextOp.Apply(value?.ToString());
                    }
                    // Runs only on real imports and never for the temporary check object. It
                    // creates a missing parameter set or rain gauge with the assigned name, so the
                    // name set below has an object of that name in the system.
                    if (uz.RefErzeugen && !deleteTarget)
                    {                       
                        if (uz.ForPropertyInfo.DeclaringType.Name == "FlaecheDO" && uz.ForPropertyInfo.Name == "Parametersatz" && !targetObject.EvdaniaSystem.ExistsByName<AbflussParameterDO>(value.ToString()))
                        {
                            ((EvdaniaObjektDO)targetObject.EvdaniaSystem.CreateEntity<AbflussParameterDO>()).Name = value.ToString();
                        }
                        if (uz.ForPropertyInfo.DeclaringType.Name == "FlaecheDO" && uz.ForPropertyInfo.Name == "Regenschreiber" && !targetObject.EvdaniaSystem.ExistsByName<RegenschreiberDO>(value.ToString()))
                        {
                            ((EvdaniaObjektDO)targetObject.EvdaniaSystem.CreateEntity<RegenschreiberDO>()).Name = value.ToString();
                        }
                    }

                    // ReflectionValueSetter.SetValue gets the whole assignment, not only the
                    // value.
                    ReflectionValueSetter.SetValue(targetObject, uz, value);

                }
                catch (Exception e)
                {
                    // The failure is logged and recorded, and the loop continues with the next
                    // assignment.
                    Log.Message("Uebernahme T=" + targetType.Name + " Fid=" + feature.Fid.ToString() + " + property=" + piTarget.Name + "UebernahmeZuordnung=" + uz.ToString());
                    Log.Message(e.Message);
                    fehler?.Add(new UebernahmezuordnungFehler(targetType, uz, e));
                }
            }
            // Accept runs after all assignments, the temporary object included.
            targetObject.Accept();

            // Only the temporary system is disposed; a passed-in object's system is left alone.
            if (tmpSystem != null)
                tmpSystem.Dispose();
        }

        private static void AssignToGeometryProperty(Type targetType, EvdaniaObjektDO targetObject, IFeature feature, List<UebernahmezuordnungFehler> fehler, PropertyInfo piGeometry)
        {
            try
            {
                // A feature without geometry leaves the property unset and records no error.
                if (feature.Geometry == null)
                    return;

                // The feature's geometry is copied before use rather than assigned itself.
                Geometry geometry = feature.Geometry.Copy();
                // Node types get a point: a polygon or multipolygon is reduced to its centroid.
                // Other targets get a single polygon wrapped as a multipolygon, and any other
                // geometry is set as it is.
                if ((geometry is Polygon || geometry is MultiPolygon) && IsNodeType(targetType))
                {
                    geometry = geometry.Centroid.Copy();
                }
                else if (geometry is Polygon)
                {
                    geometry = GeometryUtils.CreateMultiPolygon((Polygon)geometry);
                }

                piGeometry.SetValue(targetObject, geometry);
                // Runs only after the geometry is set, so the object sees the final geometry.
                targetObject.OnShapeImportGeometrySet();
            }
            catch (Exception e)
            {
                Log.Message("Uebernahme Geometry Fid=" + feature.Fid.ToString() + " " + feature.Fid.ToString());
                Log.Message(e.Message);
                fehler?.Add(new UebernahmezuordnungFehler(targetType, null, e));
            }
        }

        private static PropertyInfo GetProperty(Type targetType, string propName)
        {
            // Matches public properties by exact, case-sensitive name and returns null when there
            // is none.
            return targetType.GetProperties().ToList().Find(prop => prop.Name == propName);
        }

        private static bool IsNodeType(Type type)
        {
            // Compares exact types, so subclasses of these five types do not count as nodes.
            if (type == typeof(SchachtDO) || type == typeof(SpeicherschachtDO) || type == typeof(AuslassDO) || type == typeof(VersickerungselementDO) || type == typeof(RegenwasserbehandlungDO))
                return true;
            return false;
        }

        /// <summary>
        /// Ggf. wird ein neues Objekt angelegt und in das extranSystem übernommen. Auf jeden Fall wird es zurückgegeben, damit ggf. Gruppen oder andere von aussen gebildet werden können. 
        /// </summary>
        private static EvdaniaObjektDO Uebernahme(Type targetType, ExtranSystem extranSystem, IFeature feature, UebernahmeZuordnungen zuordnungen, EMergeOption option, ref int numAppended, ref int numUpdated, List<UebernahmezuordnungFehler> fehler = null)
        {
            string name = GetNameFromFeature(feature, zuordnungen);
            EvdaniaObjektDO target = null;
            // Each option matches exactly one branch. A null return means the feature was skipped:
            // under NurAnlegen the name already exists, and under NurAendern it does not. Skipped
            // features are neither counted nor grouped.
            if (option == EMergeOption.NurAnlegen)
            {
                if (extranSystem.GetByName(name, targetType) != null)
                    return null;
                // A new object is created in the real system first and then filled, so the values
                // land on the stored object.
                target = (EvdaniaObjektDO)extranSystem.CreateEntity(targetType.Name);
                ReadFromFeature(targetType, target, feature, zuordnungen, fehler);
                // References are checked and the object revalidated only after all values have
                // been read.
                target.CheckReferences();
                target.ReValidate();

                numAppended++;
            }

            if (option == EMergeOption.NurAendern)
            {
                target = (EvdaniaObjektDO)extranSystem.GetByName(name, targetType);
                if (target == null)
                    return null;
                ReadFromFeature(targetType, target, feature, zuordnungen, fehler);
                target.CheckReferences();
                target.ReValidate();
                numUpdated++;
            }

            // Updates when the name exists and creates otherwise, so every feature that reaches
            // this branch is counted exactly once.
            if (option == EMergeOption.UpdateAppend)
            {
                target = (EvdaniaObjektDO)extranSystem.GetByName(name, targetType);
                if (target == null)
                {
                    target = (EvdaniaObjektDO)extranSystem.CreateEntity(targetType.Name);
                    ReadFromFeature(targetType, target, feature, zuordnungen, fehler);
                    target.CheckReferences();
                    target.ReValidate();
                    numAppended++;
                }
                else
                {
                    ReadFromFeature(targetType, target, feature, zuordnungen, fehler);
                    target.CheckReferences();
                    target.ReValidate();
                    numUpdated++;
                }
            }

            // Runs under every option whenever an object was created or updated.
            if (target is FlurstueckDO teilFlaeche)
                teilFlaeche.ReInitTeilflaechen();

            // If option is none of the three values, target stays null and the feature is skipped.
            return target;
        }
    }
}
