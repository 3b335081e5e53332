/*
 * Holder of optional module settings; nullable numbers stay null when a value was not given.
 */
namespace Evdania.HE2D.CouplingInterface
{
    public class CustomParameters
    {
        public string Rainfile { get; set; }

        public string ResultName { get; set; }

        public int? SweSwitch { get; set; }

        public double? HLim { get; set; }

        public double? VMax { get; set; }

        public int? DebugLevel { get; set; }

        public double? ClfMax { get; set; }

        public double? ClfGrad { get; set; }

        public double? ClfMult { get; set; }

    }
}
