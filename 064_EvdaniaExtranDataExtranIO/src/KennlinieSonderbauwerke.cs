/*
 * Builds a discharge characteristic for a single edge by computing the flow for every pair of
 * water levels in its upper and lower shafts. The constructor sizes a grid from each shaft's depth
 * and the step. Berechnen fills the grid with level pairs, sets each pair on the simulation
 * objects, and stores the computed flow and edge water level. The other methods read the grid out
 * as arrays or sorted point lists. Berechnen must run first, because the read methods loop up to
 * the counts it sets and read the cells it creates.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using System.Collections.Generic;

namespace Evdania.Extran.Data.ExtranIO
{

  public class KennlinieSonderbauwerke
  {

    private KanteDO kante;
    private double increment;
    private KnotenDO schachtOben;
    private KnotenDO schachtUnten;
    /// <summary>
    /// Indexed [upper level step, lower level step]; row i holds the upper level Sohlhoehe +
    /// i·increment.
    /// </summary>
    private KennlinieSonderbauwerkeResult[,] kennlinie;
    /// <summary>
    /// Number of rows and columns Berechnen actually filled. Both stay 0 until it runs, so the read
    /// methods then return empty results.
    /// </summary>
    private int countX;
    private int countY;

    public KennlinieSonderbauwerke(KanteDO kante, double increment = 0.01)
    {
      this.kante = kante;
      this.increment = increment;

      schachtOben = kante.SchachtObenRef;
      schachtUnten = kante.SchachtUntenRef;

      if (schachtOben != null && schachtUnten != null)
      {
        // One cell per step plus one for the bottom level. For example, ground 3.0, bottom 1.0 and
        // step 0.01 give ceiling(200) + 1 = 201.
        int size1 = (int)System.Math.Ceiling((schachtOben.Gelaendehoehe - schachtOben.Sohlhoehe) / increment) + 1;
        int size2 = (int)System.Math.Ceiling((schachtUnten.Gelaendehoehe - schachtUnten.Sohlhoehe) / increment) + 1;

        kennlinie = new KennlinieSonderbauwerkeResult[size1, size2];
      }
    }

    public void Berechnen()
    {
      countX = 0;
      var zaehl = 0;
      // Levels are stepped by repeated addition, so rounding can end a loop one step early. Cells
      // it doesn't reach stay null, and the flow loop below skips them.
      for (double iteratorOben = schachtOben.Sohlhoehe; iteratorOben <= schachtOben.Gelaendehoehe; iteratorOben += increment)
      {
        countY = 0;

        for (double iteratorUnten = schachtUnten.Sohlhoehe; iteratorUnten <= schachtUnten.Gelaendehoehe; iteratorUnten += increment)
        {
          kennlinie[countX, countY] = new KennlinieSonderbauwerkeResult(iteratorOben, iteratorUnten);

          countY++;
          zaehl++;
        }
        countX++;
      }

      // The helper gets both shafts and the edge before the edge's DTO is checked. Without a DTO
      // no flows are computed, and every cell keeps 0.
      var helper = new ExtranSimulationHelper();
      helper.PerformanceHint(2, 1);
      helper.AddSchacht(kante.SchachtObenRef);
      helper.AddSchacht(kante.SchachtUntenRef);
      helper.AddKante(kante);

      if (kante.DTO != null)
      {
        kante.DTO.Validate();

        foreach (KennlinieSonderbauwerkeResult k in kennlinie)
        {
          if (k != null)
          {
            // Both shaft levels are set before the flow is computed, and GetCurrentData is called
            // before the edge water level is read.
            kante.SchachtObenRef.DTO.Wasserstand = k.HoeheOben;
            kante.SchachtUntenRef.DTO.Wasserstand = k.HoeheUnten;

            k.Durchfluss = (kante.DTO as IKanteDTO).DurchflussBerechnen();

            (kante.DTO as IKanteDTO).GetCurrentData();
            k.Wasserstand = (kante.DTO as IKanteDTO).Wasserstand;
          }
        }
      }
      // After the helper is disposed, the DTO references on the edge and both shafts are cleared.
      helper.Dispose();

      kante.DTO = null;
      kante.SchachtObenRef.DTO = null;
      kante.SchachtUntenRef.DTO = null;
    }
    public double[,] Durchfluss()
    {
      // Copies the flow of each filled cell into a plain array with the same indices; Wasserstand
      // does the same for the edge water level.
      double[,] durchfluss = new double[countX, countY];

      for (int iteratorOben = 0; iteratorOben < countX; iteratorOben++)
      {
        for (int iteratorUnten = 0; iteratorUnten < countY; iteratorUnten++)
        {
          durchfluss[iteratorOben, iteratorUnten] = kennlinie[iteratorOben, iteratorUnten].Durchfluss;
        }
      }
      return durchfluss;
    }

    public double[,] Wasserstand()
    {
      double[,] wasserstand = new double[countX, countY];

      for (int iteratorOben = 0; iteratorOben < countX; iteratorOben++)
      {
        for (int iteratorUnten = 0; iteratorUnten < countY; iteratorUnten++)
        {
          wasserstand[iteratorOben, iteratorUnten] = kennlinie[iteratorOben, iteratorUnten].Wasserstand;
        }
      }
      return wasserstand;
    }

    /// <summary>
    /// Each cell becomes a point with head = lower level minus upper level and Q = flow, so levels
    /// 2.0 above and 1.5 below give head −0.5. Points are sorted by ascending head, and X and Y
    /// stay aligned.
    /// </summary>
    public void WasserstandHead(out double[] X, out double[] Y)
    {
      var m_coordinates = new List<QKennlinie>();

      for (int iteratorOben = 0; iteratorOben < countX; iteratorOben++)
      {
        for (int iteratorUnten = 0; iteratorUnten < countY; iteratorUnten++)
        {
          KennlinieSonderbauwerkeResult k = kennlinie[iteratorOben, iteratorUnten];
          m_coordinates.Add(new QKennlinie(k.HoeheUnten - k.HoeheOben, k.Durchfluss));
        }
      }

      X = new double[m_coordinates.Count];
      Y = new double[m_coordinates.Count];

      int i = 0;
      m_coordinates.Sort();

      foreach (QKennlinie t in m_coordinates)
      {
        X[i] = t.H;
        Y[i] = t.Q;
        i++;
      }
    }

    /// <summary>
    /// Picks the cells whose upper level (oben) or lower level lies within half a step of fixedX,
    /// and returns the other level against flow, sorted by that level. With step 0.01 and fixedX
    /// 2.343, only the 2.34 row matches. minY and maxY give the flow range; if nothing matches they
    /// stay at double.MaxValue and double.MinValue.
    /// </summary>
    public void WasserstandFixed(bool oben, double fixedX, out List<KeyValuePair<double, double>> coordinates, out double minY, out double maxY)
    {
      minY = double.MaxValue;
      maxY = double.MinValue;

      var m_coordinates = new List<QKennlinie>();

      for (int iteratorOben = 0; iteratorOben < countX; iteratorOben++)
      {
        for (int iteratorUnten = 0; iteratorUnten < countY; iteratorUnten++)
        {
          KennlinieSonderbauwerkeResult k = kennlinie[iteratorOben, iteratorUnten];
          if (oben)
          {
            if (System.Math.Abs(k.HoeheOben - fixedX) <= (increment / 2))
            {
              m_coordinates.Add(new QKennlinie(k.HoeheUnten, k.Durchfluss));
            }
          }
          else
          {
            if (System.Math.Abs(k.HoeheUnten - fixedX) <= (increment / 2))
            {
              m_coordinates.Add(new QKennlinie(k.HoeheOben, k.Durchfluss));
            }
          }
        }
      }

      coordinates = new List<KeyValuePair<double, double>>();
      int i = 0;
      m_coordinates.Sort();

      foreach (QKennlinie t in m_coordinates)
      {
        coordinates.Add(new KeyValuePair<double, double>(t.H, t.Q));
        if (t.Q > maxY)
        {
          maxY = t.Q;
        }
        if (t.Q < minY)
        {
          minY = t.Q;
        }
        i++;
      }
    }

    /// <summary>
    /// A point of a characteristic, ordered by head only.
    /// </summary>
    private class QKennlinie : System.IComparable
    {
      private double head;
      private double q;

      public double H => head;

      public double Q => q;

      public QKennlinie(double h, double q)
      {
        this.head = h;
        this.q = q;
      }

      #region IComparable Members

      /// <summary>
      /// Comparing with anything that is not a QKennlinie counts as equal.
      /// </summary>
      public int CompareTo(object obj)
      {
        QKennlinie k = obj as QKennlinie;
        if (k == null)
        {
          return 0;
        }

        return head.CompareTo(k.head);
      }

      #endregion
    }
  }

  /// <summary>
  /// One grid cell. The level pair is set at construction; flow and edge water level stay 0 until
  /// Berechnen fills them.
  /// </summary>
  public class KennlinieSonderbauwerkeResult
  {
    public double HoeheOben = 0;
    public double HoeheUnten = 0;
    public double Durchfluss = 0;
    public double Wasserstand = 0;

    public KennlinieSonderbauwerkeResult(double oben, double unten)
    {
      HoeheOben = oben;
      HoeheUnten = unten;
    }
  }
}
