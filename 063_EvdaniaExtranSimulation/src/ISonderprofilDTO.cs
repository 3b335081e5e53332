/*
 * Sonderprofil queries: width, hydraulic radius and area for a given y, plus the parameterless
 * GetaMax, GetyFull and GetwMax.
 */
namespace Evdania.Extran.Simulation
{
    public interface ISonderprofilDTO
    {
        double GetWidth(double y);
        double GetHydRad(double y);
        double GetArea(double y);
        double GetaMax();
        double GetyFull();
        double GetwMax();
    }
}
