/*
 * Wraps parallel lists of snow fractions in row objects whose properties read and write straight
 * through to those lists at a fixed slot, so a change made through a row changes the list it was
 * built over. SnowAreaTable builds ten rows with depth ratios 0 to 0.9, either over the caller's
 * two lists or over fresh copies of a built-in curve, and offers bulk setters over those rows.
 * AbflussSnowRow does the same over a runoff parameter set's lists.
 */
using System.Collections.Generic;

namespace Evdania.Extran.Data.DataObjects;

public class SnowAreaRow
{
    #region Public Constructors

    public SnowAreaRow() { }

    /// <summary>
    /// The lists are stored as given, not copied, so the ten rows of a table share them and each
    /// row touches only its own slot.
    /// </summary>
    public SnowAreaRow(double depthRatio, int index, List<double> imperviousList, List<double> perviousList)
    {
        DepthRatio = depthRatio;
        ImperviousList = imperviousList;
        PerviousList = perviousList;
        this.index = index;
    }

    #endregion Public Constructors

    #region Public Properties

    public double DepthRatio { get; }
    private int index { get; }
    public List<double> PerviousList { get; }
    public List<double> ImperviousList { get; }

    public double Impervious
    {
        get => ImperviousList[index];
        set => ImperviousList[index] = value;
    }

    public double Pervious
    {
        get => PerviousList[index];
        set => PerviousList[index] = value;
    }

    #endregion Public Properties
}

/// <summary>
/// One row of a runoff parameter set's snow table: slot index of the set's info, plowable, impervious and
/// pervious lists, which must hold more than index entries.
/// </summary>
public class AbflussSnowRow
{
    private readonly int index;
    private readonly AbflussParameterDO parameter;

    public AbflussSnowRow(AbflussParameterDO parameter, int index)
    {
        this.parameter = parameter;
        this.index = index;
    }

    public string Info => parameter.InfoList[index];

    public double Plowable
    {
        get => parameter.PlowableList[index];
        set => parameter.PlowableList[index] = value;
    }

    public double Impervious_abfluss
    {
        get => parameter.ImperviousList[index];
        set => parameter.ImperviousList[index] = value;
    }

    public double Pervious_abfluss
    {
        get => parameter.PerviousList[index];
        set => parameter.PerviousList[index] = value;
    }
}

/// <summary>
/// Rows are kept in the Table property, not in the inherited list, which the constructor leaves
/// empty.
/// </summary>
public class SnowAreaTable : List<SnowAreaRow>
{
    #region Public Constructors

    public SnowAreaTable(List<double> imperviousFractions, List<double> perviousFractions)
    {
        Table = new List<SnowAreaRow>();
        // Only two non-null lists of exactly ten entries are wrapped; for example, row 3 gets
        // ratio 0.3 and edits slot 3 of the caller's lists. Null or other counts fall back to the
        // defaults.
        if (imperviousFractions != null && perviousFractions != null && imperviousFractions.Count == 10 && perviousFractions.Count == 10)
        {
            for (int i = 0; i < 10; i++)
            {
                Table.Add(new SnowAreaRow(i / 10d, i, imperviousFractions, perviousFractions));
            }
            return;
        }
        for (int i = 0; i < 10; i++)
        {
            // Each row receives new copies, so writes never alter the defaults field.
            Table.Add(new SnowAreaRow(i / 10d, i, new List<double>(defaults), new List<double>(defaults)));
        }
    }

    #endregion Public Constructors

    #region Private Fields

    /// <summary>
    /// Ten values, one per row, rising from 0.1 to 0.98.
    /// </summary>
    private List<double> defaults = new () { 0.1, 0.35, 0.53, 0.66, 0.75, 0.82, 0.87, 0.92, 0.95, 0.98, };

    #endregion Private Fields

    #region Public Properties

    public List<SnowAreaRow> Table { get; set; }

    /// <summary>
    /// The rows of a runoff parameter set's snow table (AbflussParameterDO.InitSnwoLists); empty for other tables.
    /// </summary>
    public List<AbflussSnowRow> Table_ab { get; set; } = new List<AbflussSnowRow>();

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Writes into whatever lists the rows wrap, including the caller's, and expects Table to hold
    /// at least ten rows.
    /// </summary>
    public void SetDefaultImp()
    {
        for (int i = 0; i < 10; i++)
        {
            Table[i].Impervious = defaults[i];
        }
    }

    public void SetDefaultP()
    {
        for (int i = 0; i < 10; i++)
        {
            Table[i].Pervious = defaults[i];
        }
    }

    /// <summary>
    /// Gives every slot the same value v, replacing the curve.
    /// </summary>
    public void SetImp(double v)
    {
        for (int i = 0; i < 10; i++)
        {
            Table[i].Impervious = v;
        }
    }

    public void SetP(double v)
    {
        for (int i = 0; i < 10; i++)
        {
            Table[i].Pervious = v;
        }
    }

    #endregion Public Methods
}
