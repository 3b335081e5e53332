using System;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// One coupling point between a network node and the 2D model, holding exchange volumes and
    /// volume tables.
    /// </summary>
    public class ExchangeNode
    {
        public static readonly int volumes_count_within_pipe = 50;
        private readonly double? _auslassPipeHeight;
        public int rwindex;     // index of extran cell in risomesh.rexch
        public string name;       // name of extran cell
        /// <summary>
        /// Positive means water from the 2D model into the network.
        /// </summary>
        public double V;        // current exchange volume (from 2d to ex) in m3 (for sum within GetKommunikationsdaten) (from 2d with sign)
        public double FreeManholeVolume; // free volume above pressure close
        public double dQ;       // current delta inflow in extran cell (in l/s) (from 2d)
        public double H;        // current water depth in extran cell (in m)
        public double xloc;     // x-coordinate
        public double yloc;     // y-coordinate
        public double elevinvert; // manhole's invert elevation
        public double elevsurface;// surface elevation
        public double pondedArea; // flooded area allowed for manhole (Not used in EXTRAN SWMM)
        public double qmaxtos;    // maximun flow allowed (Not used in SWMM)
        public double SumVExnCurrentStep;  // Accumulated ex volume in this step of the coupling

        // current values in volume table of all data
        private double[] m_volumes;
        private double[] m_volumeByWaterlevelTable;


        public ExchangeNode(IKnotenDTO dto, double[] volumeByWaterlevelTable, double? auslassPipeHeight)
        {
            NodeDTO = dto;
            FreeManholeVolume = dto.ExchangeNodeFreeManholeVolume;
            m_volumeByWaterlevelTable = volumeByWaterlevelTable;
            _auslassPipeHeight = auslassPipeHeight;
        }

        #region Properties
        /// <summary>
        /// DTO object created with extran -> will be used during simulation to get and set model quantities
        /// </summary>
        public IKnotenDTO NodeDTO { get; private set; }

        /// <summary>
        /// Accumulated exchange node outflow volume in m³
        /// </summary>
        public double SumVExnOut
        {
            get { return NodeDTO.ExchangeNodeRisoBilanzOutExternal; }  // do not convert from m³ to liters, as in NodeOutVolume, because this methode is both used in press group tests and kommunikationsmitriso.cs, where is m³ is already expected
        }
         /// <summary>
         /// Accumulated exchange node inflow volume in m³
         /// </summary>
        public double SumVExnIn
        {
            get { return NodeDTO.ExchangeNodeRisoBilanzInExternal; }   // do not convert from m³ to liters, as in NodeInVolume, because this methode is both used in press group tests and kommunikationsmitriso.cs, where is m³ is already expected
        }

        public double PipeVelocity
        {
            get { return NodeDTO.SinglePipeVelocity; }
        }

        public double NodeVolume      // in m³, but the node dto volumes are stored in l
        {
            get { NodeDTO.GetCurrentData(); return NodeDTO.Volumen / 1000.0; }
        }

        public double Area1D
        {
            get { return NodeDTO.NodeArea1d; }
        }

        #endregion
        #region Methods
        // Generates the volume table
        public bool GetVolumes()
        {
            // Only outlet nodes fill the volume table; they need a pipe height, or Value throws.
            var auslassNode = NodeDTO as Evdania.Extran.Simulation.IAuslassDTO;
            if (auslassNode != null)
            {
                double dzu = 0;
                // Splits the pipe height into 50 steps; the table covers at least 10 m, e.g. 0.5 m
                // pipe gives 0.01 m steps and 1000 entries.
                var volume_dwh = _auslassPipeHeight.Value / (double)ExchangeNode.volumes_count_within_pipe;  // The step should be equal to the Riso input step
                int volumeTableDataCount = Math.Max(ExchangeNode.volumes_count_within_pipe, (int)(10.0 / volume_dwh));   // we want 10 m to check, because in extran the maximal pipeheight is 10 m.
                var v_new = new double[volumeTableDataCount];
                HoechsterWertVolumentabelle = auslassNode.HaltungVolumen(ref dzu, v_new);
                m_volumes = v_new;
                SohlHoehe = dzu;
            }
            // False when no positive highest volume was returned, also for every non-outlet node.
            return (HoechsterWertVolumentabelle > 0);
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

        /// <summary>
        /// Zero until GetVolumes has filled the table.
        /// </summary>
        public int VolumesCount => m_volumes?.Length ?? 0;

        /// <summary>
        /// Throws for outlet nodes, which have no level–volume table.
        /// </summary>
        public int VolumeByWaterlevelTableLength => m_volumeByWaterlevelTable.Length;

        #endregion
    }
}
