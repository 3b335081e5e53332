/*
 * Holds a set of numeric and boolean settings that other code can watch through
 * INotifyPropertyChanged. Each notifying setter stores the new value and calls
 * RaisePropertyChanged with its own property name, but only when the value differs, so assigning
 * an equal value raises nothing. Scale is the exception: it is an auto-property that never
 * notifies.
 */
using System.ComponentModel;

#region ** ProcessParameters
internal class ProcessParameters : INotifyPropertyChanged
{
    #region ** fields
    private double _alpha;
    private bool _enabled;
    private double _margin;
    private double _tolerance;
    /// <summary>
    /// These defaults apply until a setter changes them; alpha, margin and tolerance start at 0 and
    /// enabled starts at false.
    /// </summary>
    private double _ratio = 0.5;
    private double _capacity = 8.0;
    private double _spacing = 2.0;
    private int _iterations = 2;
    private int _maxCount = 100;
    #endregion
    public ProcessParameters()
    {
        // Scale starts at 5, and as an auto-property it raises no PropertyChanged, neither here
        // nor on later sets.
        Scale = 5;
    }

    public double Alpha
    {
        get
        {
            return _alpha;
        }
        set
        {
            // For doubles, != is true whenever either side is NaN, so assigning NaN over a stored
            // NaN raises the event again on every assignment.
            if (value != _alpha)
            {
                _alpha = value;
                RaisePropertyChanged("Alpha");
            }
        }
    }

    public double Ratio
    {
        get
        {
            return _ratio;
        }
        set
        {
            if (value != _ratio)
            {
                _ratio = value;
                RaisePropertyChanged("Ratio");
            }
        }
    }

    public int Iterations
    {
        get
        {
            return _iterations;
        }
        set
        {
            if (value != _iterations)
            {
                _iterations = value;
                RaisePropertyChanged("Iterations");
            }
        }
    }

    public double Scale { get; set; }

    public double Capacity
    {
        get
        {
            return _capacity;
        }
        set
        {
            if (value != _capacity)
            {
                _capacity = value;
                RaisePropertyChanged("Capacity");
            }
        }
    }

    public double Spacing
    {
        get
        {
            return _spacing;
        }
        set
        {
            if (value != _spacing)
            {
                _spacing = value;
                RaisePropertyChanged("Spacing");
            }
        }
    }

    public bool Enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            if (value != _enabled)
            {
                _enabled = value;
                RaisePropertyChanged("Enabled");
            }
        }
    }

    public double Margin
    {
        get
        {
            return _margin;
        }
        set
        {
            if (value != _margin)
            {
                _margin = value;
                RaisePropertyChanged("Margin");
            }
        }
    }

    public double Tolerance
    {
        get
        {
            return _tolerance;
        }
        set
        {
            if (value != _tolerance)
            {
                _tolerance = value;
                RaisePropertyChanged("Tolerance");
            }
        }
    }
    public int MaxCount
    {
        get
        {
            return _maxCount;
        }
        set
        {
            if (value != _maxCount)
            {
                _maxCount = value;
                RaisePropertyChanged("MaxCount");
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The string passed must match the property name exactly, because listeners use it to tell
    /// which property changed; with no subscribers the null check makes the call do nothing.
    /// </summary>
    private void RaisePropertyChanged(string info)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
#endregion
