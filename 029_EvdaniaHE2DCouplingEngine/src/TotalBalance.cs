/*
 * Collects volume balance entries from coupling modules and reports them in two ways. Entries stay
 * in a list in registration order until ResetAll clears it. WriteHTML groups them by module name
 * and writes one row per entry, then per-module and grand-total sums with the resulting balance.
 * GetSimulationApdapterBalanceEntries picks single figures from Extran and RisoSurf entries by
 * exact comment text and adds a volume error computed over all entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Evdania.HE2D.CouplingEngine.Properties;
using Evdania.HE2D.CouplingInterface;
using Evdania.Extran.Data.ExtranIO;


namespace Evdania.HE2D.CouplingEngine
{
  /// <summary>
  /// The total balance for all coupling modules
  /// </summary>
  internal class TotalBalance : ITotalBalance
  {
    /// <summary>
    /// Holds entries in registration order. Duplicates are kept, so an entry registered twice is
    /// listed twice and counts twice in every sum.
    /// </summary>
    private readonly List<IBalanceEntry> _entries;

    /// <summary>
    /// To be called first to generate TotalBalance
    /// </summary>
    public TotalBalance()
    {
      _entries = new List<IBalanceEntry>();
    }

    /// <summary>
    /// Resets all entries
    /// </summary>
    public void ResetAll()
    {
      // After clearing, WriteHTML still writes the header and an all-zero grand-total block, and
      // every simulation figure, including the error, comes back as zero.
      _entries.Clear();
    }

    /// <summary>
    /// Creates a new registration entry
    /// </summary>
    /// <param name="name">Name of the entry</param>
    /// <param name="comment">Comment of the entry</param>
    /// <param name="type">Total balance type</param>
    /// <param name="value">Value of reistration</param>
    public void RegisterEntry(string name, string comment, EBalanceType type, double value)
    {
      BalanceEntry entry = new BalanceEntry(name, comment, type, value);
      _entries.Add(entry);
    }

    public IEnumerator<IBalanceEntry> GetEnumerator()
    {
      // Enumerates the live list, so registering or resetting while a caller enumerates makes the
      // enumerator throw.
      return _entries.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    /// <summary>
    /// Writes five rows for one module or for the grand total: the sums of the four balance types,
    /// then Initial + In - Out - Store. Example: initial 10, in 5, out 4 and store 11 give a
    /// balance of 0.000, meaning all volume is accounted for.
    /// </summary>
    private void WriteHTMLModBalance(StringBuilder sb, string modname,
      double balanceInitial, double balanceIn, double balanceOut, double balanceStore, string bgColor)
    {
      sb.Append("<tr><td bgcolor=\"" + bgColor + "\">Sum " + modname + "</td>");
      sb.Append("<td bgcolor=\"" + bgColor + "\">&#160;</td><td bgcolor=\"" + bgColor + "\">");
      sb.Append(TypeToString(EBalanceType.RUSBAL_INITIAL) + "</td>");
      sb.AppendLine("<td bgcolor=\"" + bgColor + "\" align=\"right\">" + Format(balanceInitial) + "</td></tr>");
      sb.Append("<tr><td bgcolor=\"" + bgColor + "\">Sum " + modname + "</td>");
      sb.Append("<td bgcolor=\"" + bgColor + "\">&#160;</td><td bgcolor=\"" + bgColor + "\">");
      sb.Append(TypeToString(EBalanceType.RUSBAL_IN) + "</td>");
      sb.AppendLine("<td bgcolor=\"" + bgColor + "\" align=\"right\">" + Format(balanceIn) + "</td></tr>");
      sb.Append("<tr><td bgcolor=\"" + bgColor + "\">Sum " + modname + "</td>");
      sb.Append("<td bgcolor=\"" + bgColor + "\">&#160;</td><td bgcolor=\"" + bgColor + "\">");
      sb.Append(TypeToString(EBalanceType.RUSBAL_OUT) + "</td>");
      sb.AppendLine("<td bgcolor=\"" + bgColor + "\" align=\"right\">" + Format(balanceOut) + "</td></tr>");
      sb.Append("<tr><td bgcolor=\"" + bgColor + "\">Sum " + modname + "</td>");
      sb.Append("<td bgcolor=\"" + bgColor + "\">&#160;</td><td bgcolor=\"" + bgColor + "\">");
      sb.Append(TypeToString(EBalanceType.RUSBAL_STORE) + "</td>");
      sb.AppendLine("<td bgcolor=\"" + bgColor + "\" align=\"right\">" + Format(balanceStore) + "</td></tr>");
      sb.Append("<tr><td bgcolor=\"" + bgColor + "\">Balance of " + modname + "</td>");
      sb.Append("<td bgcolor=\"" + bgColor + "\">&#160;</td><td bgcolor=\"" + bgColor + "\">&#160;</td>");
      sb.AppendLine("<td bgcolor=\"" + bgColor + "\" align=\"right\">" +
        Format(balanceInitial + balanceIn - balanceOut - balanceStore) + "</td></tr>");
    }

    public void WriteHTML(string totalFileName, string title)
    {
      string title1;
      // Only an exactly empty title falls back to the default. A null title stays null and is
      // concatenated as empty text into the title and heading.
      if (title == "") { title1 = "Total Balance"; } else { title1 = title; }
      StringBuilder sb = new StringBuilder();
      sb.AppendLine(" <!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Strict//EN\" \"http://www.w3.org/TR/html4/strict.dtd\"> ");
      sb.Append("<html><head><title>" + title1 + "</title></head><body>");
      sb.AppendLine("<h1>" + title1 + "</h1>");
      sb.AppendLine("<table border=\"1\" width=\"100%\">");
      sb.Append("<colgroup><col width=\"1*\"><col width=\"3*\"><col width=\"1*\" align=\"center\">");
      sb.AppendLine("<col width=\"1*\" align=\"center\"></colgroup>");
      sb.AppendLine("<tr><th>Module</th><th>Comment</th><th>Type</th><th>Value</th></tr>");

      double balanceInitialTOT = 0;
      double balanceInTOT = 0;
      double balanceOutTOT = 0;
      double balanceStorageTOT = 0;

      // Groups by module name and orders the groups by the default string comparison of their
      // keys. Within a group the entries keep their registration order.
      var groups = from IBalanceEntry e in _entries
                   group e by e.ModuleName into g
                   orderby g.Key
                   select g;

      foreach (var group in groups)
      {
        double balanceInitial = 0;
        double balanceIn = 0;
        double balanceOut = 0;
        double balanceStorage = 0;

        foreach (IBalanceEntry entry in group)
        {
          string name = entry.ModuleName; string comment = entry.Comment;
          EBalanceType type = entry.BalanceType; double value = entry.Value;
          sb.Append("<tr><td>" + name + "</td>");
          sb.Append("<td>" + comment + "</td><td>");
          sb.Append(TypeToString(type) + "</td><td align=\"right\">");
          sb.AppendLine(Format(value) + "</td></tr>");

          // Types outside the four known values are still listed, labelled UNKNOWN, but add to
          // none of the sums.
          switch (type)
          {
            case EBalanceType.RUSBAL_INITIAL:
              balanceInitial += value; balanceInitialTOT += value;
              break;

            case EBalanceType.RUSBAL_IN:
              balanceIn += value; balanceInTOT += value;
              break;

            case EBalanceType.RUSBAL_OUT:
              balanceOut += value; balanceOutTOT += value;
              break;

            case EBalanceType.RUSBAL_STORE:
              balanceStorage += value; balanceStorageTOT += value;
              break;
          }
        }
        // Each module's summary block follows its own detail rows, before the next module's rows
        // start.
        WriteHTMLModBalance(sb, group.Key, balanceInitial, balanceIn,
          balanceOut, balanceStorage, "#00FFFF");
      }
      WriteHTMLModBalance(sb, " of all modules", balanceInitialTOT, balanceInTOT,
        balanceOutTOT, balanceStorageTOT, "#00CCFF");
      sb.AppendLine("</table></body></html>");
      File.WriteAllText(totalFileName, sb.ToString());
    }

    /// <summary>
    /// Maps the four known balance types to the labels used in the Type column and in the summary
    /// rows. Any other value gives UNKNOWN.
    /// </summary>
    public static string TypeToString(EBalanceType type)
    {
      switch (type)
      {
        case EBalanceType.RUSBAL_INITIAL: return "INITIAL";
        case EBalanceType.RUSBAL_IN: return "INPUT";
        case EBalanceType.RUSBAL_OUT: return "OUTPUT";
        case EBalanceType.RUSBAL_STORE: return "STORAGE";
        default:
          return "UNKNOWN";
      }
    }

    private string Format(double d)
    {
      // Rounds to three decimals, then prints exactly three digits after a dot whatever the
      // current culture. For example, 1234.5678 becomes 1234.568 and 2 becomes 2.000, with no
      // thousands separator.
      return Math.Round(d, 3).ToString("0.000", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Matches entries by exact module name and comment text, case included. Entries that match
    /// none of these texts are left out of the named figures but still count toward the volume
    /// error computed below.
    /// </summary>
    public List<ISimulationBalanceEntry> GetSimulationApdapterBalanceEntries()
    {
      double sewerInit = 0;
      double dryWeather = 0;
      double surfInflow = 0;
      double sewerInflow = 0;
      double twoDareaIn = 0;
      double sewerOutflow = 0;
      double twoDareaOut = 0;
      double sewerSys = 0;
      double surfSys = 0;

      foreach (IBalanceEntry entry in _entries)
      {
        if (entry.ModuleName == "Extran")
        {
          if (entry.Comment == "Initial volume in sewer system")
          {
            // Assigned rather than added, so if several entries carry this comment, the last one
            // registered wins. The same holds for the other assigned figures.
            sewerInit = entry.Value;
          }
          else if (entry.Comment == "Dry weather inflow")
          {
            dryWeather = entry.Value;
          }
          else if (entry.Comment == "Inflow from surfaces(hystem)")
          {
            // Surface inflow sums the Extran inflow from surfaces and the RisoSurf effective rain
            // into one figure.
            surfInflow += entry.Value;
          }
          else if (entry.Comment == "External inflow")
          {
            sewerInflow = entry.Value;
          }
          else if (entry.Comment == "Outflow via outlets" || entry.Comment == "Outflow via manholes without water return")
          {
            // Outflow via outlets and outflow via manholes are added into one sewer outflow.
            sewerOutflow += entry.Value;
          }
          else if (entry.Comment == "Kept in system")
          {
            sewerSys = entry.Value;
          }
        }
        else if (entry.ModuleName == "RisoSurf")
        {
          if (entry.Comment == "effective rain fallen")
          {
            surfInflow += entry.Value;
          }
          else if (entry.Comment == "has entered area from boundary")
          {
            twoDareaIn += entry.Value;
          }
          else if (entry.Comment == "has left area across boundary")
          {
            twoDareaOut = entry.Value;
          }
          else if (entry.Comment == "kept in System")
          {
            surfSys = entry.Value;
          }
        }
      }

      double in_ = 0;
      double init = 0;
      double out_ = 0;
      double stor = 0;

      // The volume error is taken over every registered entry of every module, not only the
      // matched ones above.
      foreach (IBalanceEntry entry in _entries)
      {
        switch (entry.BalanceType)
        {
          case EBalanceType.RUSBAL_INITIAL:
            init += entry.Value;
            break;
          case EBalanceType.RUSBAL_IN:
            in_ += entry.Value;
            break;
          case EBalanceType.RUSBAL_OUT:
            out_ += entry.Value;
            break;
          case EBalanceType.RUSBAL_STORE:
            stor += entry.Value;
            break;
        }
      }

      // Percentage of initial plus input volume that is not accounted for. Example: init 100, in
      // 50, out 120 and store 27 give diff 3 and error 100 * 3 / 150 = 2. With zero initial and
      // input volume, the error is 0 if diff is also 0 and 100 otherwise, whatever the sign of
      // diff.
      double diff = in_ + init - out_ - stor;
      double error = diff == 0 ? 0 : 100.0;
      if (in_ + init != 0)
      {
        error = 100 * (diff / (in_ + init));
      }

      // The list order is the order in which callers receive the figures. All volumes are labelled
      // cbm, and only the error is in percent.
      return new List<ISimulationBalanceEntry>
      {
        new SimulationBalanceEntry(Resources.SEWER_INITIAL_VOLUME, "cbm", sewerInit),
        new SimulationBalanceEntry(Resources.DRY_WEATHER_INFLOW, "cbm", dryWeather),
        new SimulationBalanceEntry(Resources.SEWER_EXTERNAL_INFLOW, "cbm", sewerInflow),
        new SimulationBalanceEntry(Resources.SURFACE_INFLOW, "cbm", surfInflow),
        new SimulationBalanceEntry(Resources.INFLOW_FROM_2D_BOUNDARY, "cbm", twoDareaIn),
        new SimulationBalanceEntry(Resources.SEWER_OUTFLOW, "cbm", sewerOutflow),
        new SimulationBalanceEntry(Resources.OUTFLOW_ACROSS_2D_BOUNDARY, "cbm", twoDareaOut),
        new SimulationBalanceEntry(Resources.FINAL_VOLUME_SEWER, "cbm", sewerSys),
        new SimulationBalanceEntry(Resources.FINAL_VOLUME_SURFACE, "cbm", surfSys),
        new SimulationBalanceEntry(Resources.VOLUME_ERROR, "%", error)
      };
    }

    /// <summary>
    /// Immutable holder for one named figure, handed out only through ISimulationBalanceEntry.
    /// </summary>
    private class SimulationBalanceEntry : ISimulationBalanceEntry
    {
      public SimulationBalanceEntry(string displayName, string unit, double value)
      {
        DisplayName = displayName;
        Unit = unit;
        Value = value;
      }

      public string DisplayName { get; }

      public string Unit { get; }

      public double Value { get; }
    }
  }
}
