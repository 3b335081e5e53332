/*
 * Contract whose save step reports, through an out flag, whether anything changed.
 */
namespace Evdania.Gips
{
    public interface ITreeManager
    {
        void SetKnotenKante();
        void SaveToDb(out bool hasChanged);
    }
}
