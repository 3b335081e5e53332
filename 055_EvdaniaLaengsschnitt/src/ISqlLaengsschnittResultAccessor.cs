/*
 * Fetches results asynchronously for a Laengsschnitt supplied through SetLaengsschnitt. Each
 * getter takes a result database key, a value and a query string, and returns
 * EvdaniaLaengsschnittKantenResults for Rohr and Sonderbauwerk or a list of knot results for
 * Wasserstand.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Evdania.Laengsschnitt.Drawing;

namespace Evdania.Laengsschnitt
{
  public interface ISqlLaengsschnittResultAccessor
  {
    void SetLaengsschnitt(GipsLaengsschnittDOWrapper laengsschnitt);

    Task<EvdaniaLaengsschnittKantenResults> GetRohrResultsAsync(int resultDbKey, string value, string query);

    Task<List<EvdaniaLaengsschnittKnotenResult>> GetWasserstandResultsAsync(int resultDbKey, string value, string query);

    Task<EvdaniaLaengsschnittKantenResults> GetSonderbauwerkResultsAsync(int resultDbKey, string value, string query);

    /// <summary>
    /// Takes a result database name and reports whether it holds an Extran result.
    /// </summary>
    Task<bool> ContainsExtranResult(string resultDatabase);
  }
}
