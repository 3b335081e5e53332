using Evdania.HE2D.CouplingInterface;

namespace Evdania.HE2D.CouplingEngine
{
  /// <summary>
  /// Helper class to keep track of coupling modules
  /// </summary>
  internal class ModuleInfo
  {
    public double TimeAcc;

    /// <summary>
    /// coupling module instance
    /// </summary>
    public ICouplingModule Instance { get; set;}
    /// <summary>
    /// Name of sum-variable for inflow
    /// </summary>
    public ExchangeColumnDefinition SumInCol { get; set; }
    /// <summary>
    /// Name of sum-variable for outflow
    /// </summary>
    public ExchangeColumnDefinition SumOutCol { get; set; }
  }
}
