/*
 * Declares a progress-handler delegate and interface whose second overload lacks the out cancel
 * flag.
 */
namespace C1.Win.TrueDBGrid.Util.Xml.Serialization
{
    public delegate void LongOpInProgressHandler(object sender, LongOpInProgressArgs e);
    public interface IOnLongOpInProgressProvider
    {
        void OnLongOpInProgress(out bool cancel);
        void OnLongOpInProgress();
    }
}
