/*
 * Shared constants: directory name extensions, a demo-mode triangle limit and the largest exchange
 * timestep.
 */
namespace Evdania.HE2D.CouplingInterface
{
    public static class Globals
    {
        public const string RESULT_DIR_EXTENSION = ".result";

        public const string MODEL_DIR_EXTENSION = ".model";

        public const int MAX_NUMBER_TRIANGLES_IN_DEMO_MODE = 5000;

        public const double MAX_EXCHANGE_TIMESTEP = 10;
    }
}
