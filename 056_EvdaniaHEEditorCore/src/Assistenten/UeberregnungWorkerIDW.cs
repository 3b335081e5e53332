/*
 * Builds rain rasters by inverse distance weighting between rain gauges. DoZuordnungIDW runs the
 * work, logs any exception and reports it as a failed result. DoZuordnungIDWInner picks or copies
 * a parameter set, links it to the IDW rain raster, sizes a grid from the current map extent, then
 * steps through the simulation period. At each time step it interpolates the gauge values onto the
 * grid and writes one file through RadarFileWriter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Data;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gui.Forms;
using evdania.GridGenerator;
using Evdania.IO.Logger;
using NetTopologySuite.Geometries;
using Evdania.HE_Editor.Core.Assistenten.Ueberregnung;

namespace Evdania.HE_Editor.Core.Assistenten
{
    class UeberregnungWorkerIDW : UeberregnungBase
    {
        public UeberregnungWorkerIDW(EvdaniaSystem extranSystem) : base(extranSystem)
        { }

        public UeberregnungResult DoZuordnungIDW(HystemParametersatzDO hyspar, int exponent, bool bNeuerParameter, int aufloesung, string verzeichnis)
        {
            try
            {
                DoZuordnungIDWInner(hyspar, exponent, bNeuerParameter, aufloesung, verzeichnis);
            }
            catch (Exception e)
            {
                Log.Message(e);
                return new UeberregnungResult(false, e.Message);
            }
            return new UeberregnungResult(true, Properties.Resources.InterpolErfolgrAbgeschlossen);
        }

        protected TimeSpan TimeShift(DateTime refDateTime)
        {
            // The shift is applied only when the Timeshift environment variable is unset or empty;
            // any other value makes the result zero.
            bool TimeShift = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("Timeshift"));
            TimeSpan result = new TimeSpan(0, 0, 0);
            // sommerzeit verschiebung
            if (TimeShift)
            {
                result = TimeZone.CurrentTimeZone.GetUtcOffset(refDateTime);
                // In the region DEU, for daylight-saving times in the years 1950 to 1979, one hour
                // is taken off the local UTC offset, so a +2 h offset becomes +1 h there.
                if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(refDateTime) &&
                    refDateTime.Year >= 1950 && refDateTime.Year <= 1979 &&
                    System.Globalization.RegionInfo.CurrentRegion.ThreeLetterISORegionName == "DEU")
                {
                    result -= TimeSpan.FromHours(1);
                }
            }                
            return result;
        }

            private void DoZuordnungIDWInner(HystemParametersatzDO hyspar, int exponent, bool bNeuerParameter, int aufloesung, string verzeichnis)
        {
            HystemParametersatzDO newHyspar = null;
            if (bNeuerParameter)
            {
                newHyspar = hyspar.Copy<HystemParametersatzDO>();
                newHyspar.Name = m_extranSystem.GetUniqueName<HystemParametersatzDO>(hyspar.Name + "_" + Properties.Resources.IDW);
                // If the generated name is longer than 30 characters, the original name loses its
                // last five characters and a unique name is generated again.
                if (newHyspar.Name.Length > 30)
                {
                    var str = hyspar.Name.Substring(0, hyspar.Name.Length - 5);
                    newHyspar.Name = m_extranSystem.GetUniqueName<HystemParametersatzDO>(str + "_" + Properties.Resources.IDW);
                }
            }
            else
                newHyspar = hyspar;

            // Without a copy, the chosen parameter set itself is changed. The IDW raster object is
            // looked up by name and is shared, so its settings are overwritten on every run.
            RegenrasterDO regenraster = m_extranSystem.GetByUniqueName<RegenrasterDO>(Properties.Resources.Regenraster + "_" + Properties.Resources.IDW);
            regenraster.Verzeichnispfad = verzeichnis;
            newHyspar.RegenrasterRef = regenraster;
            newHyspar.HerkunftRegenreihe = HystemParametersatzDO.EHerkunftRegenreihe.IDW;
            // get Mapwindoow extent;
            InitEngine();
            Extent ext = ((IEditorView)EditorManager.Manager.NetzansichtOwner.GetView()).Extent;
            // Worked example: extent MinX 1000.7, MinY 2000, width 950, height 480, aufloesung 100
            // gives offset 50 and grid origin (950, 1950). Rows = ceil(580/100) = 6 and cols =
            // ceil(1050/100) = 11. The raster's X coordinate stays unrounded at 950.7, unlike the
            // truncated grid origin.
            int offset = aufloesung / 2;
            TemplateGridPoint origin = new TemplateGridPoint((int)(ext.MinX) - offset, (int)(ext.MinY) - offset);
            int value = -9999;
            int rows = (int)Math.Ceiling((ext.Height + 2 * offset) / aufloesung);
            int cols = (int)Math.Ceiling((ext.Width + 2 * offset) / aufloesung);
            regenraster.X_Koordinate = ext.MinX - offset;
            regenraster.Y_Koordinate = ext.MinY - offset;
            regenraster.Spalten = cols;
            regenraster.Reihen = rows;
            regenraster.Zellengroesse = aufloesung;
            regenraster.Beginn = newHyspar.SimulationAnfang;
            regenraster.Ende = newHyspar.SimulationEnde;
            var TemplateGrid = GridGenerator.BuildEmptyTemplateGrid(origin, aufloesung, value, rows, cols);

            var regenreihen = new List<KeyValuePair<RegenschreiberDO, RegenreiheDO>>();
            var rsz = newHyspar.GetRegenschreiberZuordnung();
            int interval = -1;
            // Every gauge assignment must have a rain series, and all series must share one
            // interval width, because a single step width drives the time loop.
            foreach (RegenschreiberZuordnungDO zuordnung in rsz)
            {
                if (zuordnung.RegenreiheRef == null)
                    throw new Exception(Properties.Resources.RegenschrZuordnUnvollstaendig);
                if (interval < 0)
                    interval = zuordnung.RegenreiheRef.Intervallbreite;
                if (interval != zuordnung.RegenreiheRef.Intervallbreite)
                    throw new Exception(Properties.Resources.IntervRegenreiheUngleich);

            }
            // Also catches an empty assignment list, where interval is still -1.
            if (interval <= 0)
                throw new Exception(Properties.Resources.RegenschrZuordnUnvollstaendig);
            DateTime curr = newHyspar.SimulationAnfang;
            // The offset is computed once for the start time and used for the whole period, even
            // if the period crosses a daylight-saving change.
            var tspan = TimeShift(curr);
            
            // The end time is included: each step adds interval minutes, and a step landing
            // exactly on SimulationEnde is still written.
            while (curr <= newHyspar.SimulationEnde)
            {
                List<ValuePoint> vp = new List<ValuePoint>(rsz.Count());
                foreach (RegenschreiberZuordnungDO zuordnung in rsz)
                {
                    // Only an entry with exactly the current time counts; a missing entry or a
                    // null value enters the interpolation as 0.
                    var niederschlag = zuordnung.RegenreiheRef.Niederschlag.Find(kvp => kvp.Key == curr);
                    double v = 0;
                    if (niederschlag != null)
                        v = niederschlag.Value.GetValueOrDefault();
                    ValuePoint pva = new ValuePoint(v, zuordnung.RegenschreiberRef.XKoordinate.Value, zuordnung.RegenschreiberRef.YKoordinate.Value);
                    vp.Add(pva);
                }
                string s = GridGenerator.GetInterpolatedGrid(TemplateGrid, vp, exponent, rsz.Count());
                // The file is named after the current time minus the offset, for example 12:00
                // with a +1 h offset gives the 11:00 file.
                RadarFileWriter.WriteFile(verzeichnis, curr-tspan, s);
                curr = curr.AddMinutes(interval);
            }
        }
    }
}
