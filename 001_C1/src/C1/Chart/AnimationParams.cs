using System;
using System.ComponentModel;

namespace C1.Chart
{
	/// <summary>
	/// Represents an event that raises when a single point position changed.
	/// </summary>
	public class AnimationTransformEventArgs : EventArgs
	{
		internal AnimationTransformEventArgs(AnimationState state, AxisType axisType, ISeries series, int pointIndex, double start, double end, double pos)
		{
			State = state;
			AxisType = axisType;
			Series = series;
			PointIndex = pointIndex;
			Start = start;
			End = end;
			Position = pos;
		}

		/// <summary>
		/// Gets an animation state.
		/// </summary>
		public AnimationState State
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the axis type.
		/// </summary>
		public AxisType AxisType
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the end value of chart element.
		/// </summary>
		public double End
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the position a given point in animation.
		/// </summary>
		public double Position
		{
			get;
			// This runs from 0 to 1, and a handler can read it to compute its own Value.
			private set;
		}

		/// <summary>
		/// Gets the series the point is a member of.
		/// </summary>
		public ISeries Series
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the index of the point.
		/// </summary>
		public int PointIndex
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the start value of chart element.
		/// </summary>
		public double Start
		{
			// This can be set so that a handler changes the start value of the point.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value that determines whether default calculations on the animation for the given point should be canceled.
		/// </summary>
		public bool Cancel
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the point value which will be used instead default calculations when the <see cref="P:Cancel"/> property set to true.
		/// </summary>
		public double Value
		{
			get;
			set;
		}
	}


	/// <summary>
	/// Provides options to animate charts when data is updated or chart is loading.
	/// </summary>
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class AnimationOptions : INotifyPropertyChanged
	{
		/// <summary>
		/// Occurs when some property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets or sets the number of frames to show per second.
		/// </summary>
		public static int FPS
		{
			get { return _FPS; }
			set { _FPS = value; }
		}

		/// <summary>
		/// Gets the duration in milliseconds, in which the animation is calculated.
		/// </summary>
		public int Duration
		{
			get { return _duration; }
			set
			{
				if (_duration != value)
				{
					_duration = value;
					OnPropertyChanged("Duration");
				}
			}
		}

		/// <summary>
		/// Gets the type of easing to animate the chart.
		/// </summary>
		public Easing Easing
		{
			get { return _easing; }
			set
			{
				if (_easing != value)
				{
					_easing = value;
					OnPropertyChanged("Easing");
				}
			}
		}

		/// <summary>
		/// Gets a value that indicates whether values should be (and how are grouped for) animated.
		/// </summary>
		public AnimationType Type
		{
			get { return _animType; }
			set
			{
				if (_animType != value)
				{
					_animType = value;
					OnPropertyChanged("Type");
				}
			}
		}

		Easing _easing;
		int _duration = 400;
		AnimationType _animType;

		internal double Progress
		{
			get
			{
				// Progress is the fraction of the duration covered in one frame. For example, at
				// 60 FPS the interval is 16 ms, so with a duration of 400 the progress is 0.04,
				// which takes 25 ticks.
				double p = (double)Interval / (double)Duration;
				// It is capped at 1, so a duration shorter than one frame finishes in a single
				// tick. A Duration of 0 would divide by zero.
				return p > 1 ? 1 : p;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static int Interval
		{
			get
			{
				// This uses integer division, so 60 FPS gives 16 ms rather than 16.67. An FPS of 0
				// throws.
				return 1000 / FPS;
			}
		}

		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static int _FPS = 60;

	}

	/// <summary>
	/// Provides options to animate charts when the chart is loading.
	/// </summary>
	public class AnimationLoadOptions : AnimationOptions
	{
		/// <summary>
		/// Gets a value that indicates which axis should be animated in first place during chart load.
		/// </summary>
		public AnimationDirection Direction
		{
			get { return _direction; }
			set
			{
				if (_direction != value)
				{
					_direction = value;
					OnPropertyChanged("Direction");
				}
			}
		}

		AnimationDirection _direction = AnimationDirection.Y;
	}

	/// <summary>
	/// Provides options to animate pie charts.
	/// </summary>
	public class PieAnimationOptions : AnimationOptions
	{
		/// <summary>
		/// Gets or sets a value that determines attributes of a <see cref="PieChart"/> chart that are animated when setting values to chart.
		/// </summary>
		public SliceAttribute Attributes
		{
			get { return _sliceAttr; }
			set
			{
				if (_sliceAttr != value)
				{
					_sliceAttr = value;
					OnPropertyChanged("Attributes");
				}
			}
		}

		private SliceAttribute _sliceAttr = SliceAttribute.Radius;
	}
}
