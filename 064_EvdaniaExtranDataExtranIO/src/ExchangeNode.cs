/*
 * Wraps a node data object for exchange with the simulation, exposing its velocity, area and
 * current volume, a supplied volume-by-waterlevel table and, for outlet nodes, a volume table
 * built on demand. GetVolumes must run before GetVolume, SohlHoehe or HoechsterWertVolumentabelle
 * hold data. Until then VolumesCount is 0. rwindex and SumVExnCurrentStep are public fields that
 * callers read and write.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
namespace Evdania.Extran.Data.ExtranIO
{
    public class ExchangeNode
    {
        public static readonly int volumes_count_within_pipe = 50;
        private readonly double? _auslassPipeHeight;

        private double[] m_volumes;
        public int rwindex;
        public double SumVExnCurrentStep;
        private double[] m_volumeByWaterlevelTable;

        public ExchangeNode(IKnotenDTO dto, double[] volumeByWaterlevelTable, double? auslassPipeHeight)
        {
            NodeDTO = dto;
            m_volumeByWaterlevelTable = volumeByWaterlevelTable;
            _auslassPipeHeight = auslassPipeHeight;
        }

        public IKnotenDTO NodeDTO { get; private set; }

        public string Name { get; set; }

        public double PipeVelocity
        {
            get { return NodeDTO.SinglePipeVelocity; }
        }

        public double NodeVolume
        {
            get
            {
            	// The DTO's GetCurrentData is called before Volumen is read, so NodeVolume is not
            	// the same as reading NodeDTO.Volumen directly.
            	NodeDTO.GetCurrentData();
                return NodeDTO.Volumen;
            }
        }

        public double Area1D
        {
            get
            {
                return NodeDTO.NodeArea1d;
            }
        }

        public bool GetVolumes()
        {
            if (NodeDTO is IAuslassDTO aus)
            {
                double d = 0.0;
                // The step h is the pipe height split into 50 parts, and the array gets max(50,
                // 10/h) entries. A height of 2.0 gives h = 0.04 and 250 entries. A height of 20.0
                // gives 10/h = 25, so the floor of 50 applies. Outlet nodes need a pipe height
                // here.
                double h = (_auslassPipeHeight.Value / volumes_count_within_pipe);
                int c = Math.Max(volumes_count_within_pipe, (int) (10.0 / h));

                m_volumes = new double[c];
                HoechsterWertVolumentabelle = aus.HaltungVolumen(ref d, m_volumes);
                SohlHoehe = d;
            }

            // The maximum is only set in the outlet branch, so non-outlet nodes return false.
            return HoechsterWertVolumentabelle > 0.0;
        }

        public double SohlHoehe { get; private set; }

        public double DeckelHoehe { get; private set; }

        public double HoechsterWertVolumentabelle { get; private set; }

        public double GetVolume(int i)
        {
            return m_volumes[i];
        }

        public double GetVolumeByWaterlevelTableEntry(int i)
        {
            return m_volumeByWaterlevelTable[i];
        }

        public int VolumesCount
        {
            // Zero until GetVolumes has built the array.
            get { return m_volumes?.Length ?? 0; }
        }

        public int VolumeByWaterlevelTableLength
        {
            get { return m_volumeByWaterlevelTable.Length; }
        }
    }
}
