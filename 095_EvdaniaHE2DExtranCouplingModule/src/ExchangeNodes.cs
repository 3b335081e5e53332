/*
 * Couples sewer and catchment exchange nodes to the coupling engine's shared exchange table, where
 * each node owns one table row. AnounceToEngine must run first: it registers a row per node and
 * stores that row's index in the node's rwindex, which every later read and write uses. After
 * registration, WriteInitialExchangeTableData seeds the rows. Each step, ReadExnValues turns the
 * exchanged volume in the table into inflow or outflow rates on the sewer node's DTO.
 * WriteExnValues then books the net volume into the node's balance and writes the sewer's outgoing
 * values back to the table, and WriteHysExnValues hands over and clears the rain heights.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;
using Evdania.HE2D.CouplingInterface;

namespace Evdania.HE2D.ExtranCouplingModule;

internal class ExchangeNodes
{
    /// <summary>
    /// Filled by ExtranModule through CreateExtran2DParameter; rwindex on these nodes is only set
    /// once AnounceToEngine has run.
    /// </summary>
    public List<ExchangeNode> Exn;
    public List<HystemExchangeNode> HysExn;
    private readonly ICouplingEngine engine;
    private readonly ExchangeColumnDefinitions _exchangeColumnDefinitions;

    public ExchangeNodes(ICouplingEngine engine, ExchangeColumnDefinitions exchangeColumnDefinitions)
    {
        Exn = new List<ExchangeNode>();
        HysExn = new List<HystemExchangeNode>();

        this.engine = engine;
        _exchangeColumnDefinitions = exchangeColumnDefinitions;
    }

    /// <summary>
    /// All sewer nodes are registered before any catchment node. An exception from either loop
    /// stops registration of the nodes that follow it.
    /// </summary>
    public void AnounceToEngine()
    {
        Console.WriteLine("Registering EXTRAN exchange nodes");
        foreach (var exn in Exn)
        {
            AnounceExn(exn);
        }

        Console.WriteLine("Registering HYSTEM exchange nodes");
        foreach (var exn in HysExn)
        {
            AnounceHysExn(exn);
        }
    }

    public void WriteInitialExchangeTableData()
    {
        foreach (var exn in Exn)
        {
            // The ModuleCheck cell is incremented, not overwritten: a cell holding 1 becomes 2.
            double check = engine.ExchangeTable.GetValue(exn.rwindex, _exchangeColumnDefinitions.ModuleCheck.Index);
            SetExchangeValue(exn.rwindex, _exchangeColumnDefinitions.ModuleCheck.Index, check + 1);
            SetExchangeValue(exn.rwindex, _exchangeColumnDefinitions.ExtranNodeVolume.Index, exn.NodeVolume);
        }

        foreach (var hysExn in HysExn)
        {
            double check = engine.ExchangeTable.GetValue(hysExn.rwindex, _exchangeColumnDefinitions.ModuleCheck.Index);
            SetExchangeValue(hysExn.rwindex, _exchangeColumnDefinitions.ModuleCheck.Index, check + 1);

            SetExchangeValue(hysExn.rwindex, _exchangeColumnDefinitions.HysteamArea.Index, hysExn.hystemArea);
        }
    }

    public void ReadExnValues(double dt_exchange)
    {
        // Each iteration reads only its own row and writes only its own node and DTO.
        Parallel.ForEach(Exn, exn =>
        {
            double vexn = GetExchangeValue(exn.rwindex, _exchangeColumnDefinitions.VExchange_1.Index);
            double waterlevel = GetExchangeValue(exn.rwindex,
                _exchangeColumnDefinitions.HWaterLevelSurface.Index);

            IKnotenDTO exnDto = exn.NodeDTO;
            exnDto.ExchangeNodeRisoWaterLevel = waterlevel;

            // The sign of the table volume picks the direction. With dt_exchange 2, vexn 6 gives
            // an inflow of 3 and no outflow, while vexn -4 gives no inflow and a horizontal
            // outflow of 2.
            if (vexn >= 0)
            {
                exnDto.ExchangeNodeRisoInflow = vexn / dt_exchange;
                exnDto.ExchangeNodeRisoOutflowHorizontal = 0;
            }
            else
            {
                exnDto.ExchangeNodeRisoInflow = 0;
                exnDto.ExchangeNodeRisoOutflowHorizontal = Math.Abs(vexn / dt_exchange);
            }

            // The raw signed volume is kept so that WriteExnValues can net it against the overflow
            // of the same step.
            exn.SumVExnCurrentStep = vexn;
        });
    }

    public void WriteExnValues(double dt)
    {
        Parallel.ForEach(Exn, exn =>
        {
            IKnotenDTO exnDto = exn.NodeDTO;
            // The overflow rate from the step just computed, times dt, gives a volume: 1.5 × 2 =
            // 3.
            double sumVExnPrevious = exnDto.ExchangeNodeRisoOverflow * dt;
            // Net volume is overflow minus the volume read in ReadExnValues. With an overflow of 3
            // and 5 read in, the result is -2.
            exn.SumVExnCurrentStep = sumVExnPrevious - exn.SumVExnCurrentStep;

            // A non-negative net adds to the external outflow balance. A negative net adds its
            // magnitude to the inflow balance, so -2 adds 2 to BilanzInExternal.
            if (exn.SumVExnCurrentStep >= 0)
            {
                exnDto.ExchangeNodeRisoBilanzOutExternal += exn.SumVExnCurrentStep;
            }
            else
            {
                exnDto.ExchangeNodeRisoBilanzInExternal += Math.Abs(exn.SumVExnCurrentStep);
            }

            // The overflow volume goes into the same VExchange_1 column that ReadExnValues reads
            // at the start of the next step.
            SetExchangeValue(exn.rwindex, _exchangeColumnDefinitions.VExchange_1.Index, sumVExnPrevious);
            SetExchangeValue(exn.rwindex, _exchangeColumnDefinitions.PipeVelocity.Index, exn.PipeVelocity);
            SetExchangeValue(exn.rwindex, _exchangeColumnDefinitions.Area1D.Index, exn.Area1D);
            SetExchangeValue(exn.rwindex, _exchangeColumnDefinitions.ExtranNodeVolume.Index, exn.NodeVolume);
        });
    }

    public void WriteHysExnValues()
    {
        Parallel.ForEach(HysExn, hysExn =>
        {
            // Gross and net rain heights on the node's area object are copied into the row.
            SetExchangeValue(hysExn.rwindex, _exchangeColumnDefinitions.RainHeight.Index,
                hysExn.flaecheDo.RegenhoeheBrutto);
            SetExchangeValue(hysExn.rwindex, _exchangeColumnDefinitions.EffectiveRainHeight.Index,
                hysExn.flaecheDo.RegenhoeheNetto);

            // Both heights are zeroed after the copy, so the next call writes only what was stored
            // after this one.
            hysExn.flaecheDo.RegenhoeheBrutto = 0;
            hysExn.flaecheDo.RegenhoeheNetto = 0;
        });
    }

    private void AnounceExn(ExchangeNode exchangeNode)
    {
        try
        {
            // The returned row index is stored on the node and addresses all of its later table
            // access.
            exchangeNode.rwindex = engine.ExchangeTable.RegisterRow(exchangeNode.Name);
        }
        catch (Exception e)
        {
            // The failure is logged and printed, then rethrown with `throw;`, which keeps the
            // original exception and stack.
            Report("Error in ExchangeNodes.AnounceExn", e.Message);
            throw;
        }
    }

    /// <summary>
    /// A registration failure for a catchment node is rethrown and stops the run. A failure in
    /// AnounceExn is likewise reported and rethrown.
    /// </summary>
    private void AnounceHysExn(HystemExchangeNode exchangeNode)
    {
        try
        {
            exchangeNode.rwindex = engine.ExchangeTable.RegisterRow(exchangeNode.name);
        }
        catch (Exception e)
        {
            Report("Error in ExchangeNodes.AnounceHysExn", e.Message);
            throw;
        }
    }

    private void SetExchangeValue(int locIdx, int attrIdx, double value)
    {
        engine.ExchangeTable.SetValue(locIdx, attrIdx, value);
    }

    private double GetExchangeValue(int locIdx, int attrIdx)
    {
        return engine.ExchangeTable.GetValue(locIdx, attrIdx);
    }

    /// <summary>
    /// The two parts are joined with a newline, then sent both to the Extran 2D log and to the
    /// console.
    /// </summary>
    private static void Report(string errorMessage1, string errorMessage2)
    {
        string s = errorMessage1 + Environment.NewLine + errorMessage2;
        LoggerForExtran2D.Log(s);
        Console.WriteLine(s);
    }
}
