namespace C1.Chart
{
	using System.ComponentModel;
	using System.Collections.Generic;

	/// <summary>
	/// Represents the force options for animating a pie chart in <see cref="PieChart"/>.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PieForceOptions : INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance holds the force settings that every pie label layout reads when it
		/// builds its simulation, so a change here affects all pie charts.
		/// </summary>
		private static PieForceOptions _instance;

		/// <summary>
		/// Returns the singleton instance of PieForceOptions.
		/// </summary>
		public static PieForceOptions Instance
		{
			get
			{
				// The lazy creation takes no lock, so two threads reading this at the same moment
				// could each create an instance.
				if (_instance == null)
				{
					_instance = new PieForceOptions();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Occurs when some property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Sets the specified property and notify listeners.
		/// </summary>
		/// <typeparam name="T">The type of the field.</typeparam>
		/// <param name="field">The reference to the field.</param>
		/// <param name="value">The value to be assigned to the field.</param>
		/// <param name="propertyName">The name of the field.</param>
		/// <returns>Returns <b>true</b> if the property is set; otherwise <b>false</b>.</returns>
		protected bool SetField<T>(ref T field, T value, string propertyName)
		{
			// When the new value equals the current one, the field stays as it is and no
			// PropertyChanged event is raised.
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}

			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// These are the starting values: labels target the pie radius plus 5, and collisions are
		/// resolved in 2 passes per tick with a strength of 0.25.
		/// </summary>
		private double _radialDelta = 5;
		private double _radialStrength = 5;
		private double _collideStrength = 0.25;
		private int _iterations = 2;

		/// <summary>
		/// Gets or sets a value that determines a radial distance of a data label from the center of a pie chart.
		/// </summary>
		public double RadialDelta
		{
			get { return _radialDelta; }
			set { SetField(ref _radialDelta, value, "RadialDelta"); }
		}

		/// <summary>
		/// Gets or sets a value that determines the strength of force for the collision detection and avoidance rule.
		/// </summary>
		public double CollideStrength
		{
			get { return _collideStrength; }
			set { SetField(ref _collideStrength, value, "CollideStrength"); }
		}

		/// <summary>
		/// Gets or sets a value that determines the strength of force for "pulling" data labels along a radial axis.
		/// </summary>
		public double RadialStrength
		{
			get { return _radialStrength; }
			set { SetField(ref _radialStrength, value, "RadialStrength"); }
		}

		/// <summary>
		/// Gets or sets a value that determines the number of iterations to perform during the animation of the pie chart.
		/// </summary>
		public int Iterations
		{
			get { return _iterations; }
			set { SetField(ref _iterations, value, "Iterations"); }
		}
	}
}
