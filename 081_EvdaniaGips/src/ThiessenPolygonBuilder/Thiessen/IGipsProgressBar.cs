namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
    /// <summary>
    /// The gips progress bar interface.
    /// </summary>
    public interface IGipsProgressBar
    {
        /// <summary>
        /// Initializes this object.
        /// </summary>
        /// <param name="message">The message to process.</param>
        /// <param name="max">A double to process.</param>
        void Initialize(string message, double max);

        /// <summary>
        /// Updates the given message.
        /// </summary>
        /// <param name="message">The message to process.</param>
        /// <param name="max">A double to process.</param>
        void Update(string message, double max);

        /// <summary>
        /// Gets or sets a message describing the message.
        /// </summary>
        /// <value>
        /// A message describing the message.
        /// </value>
        string Message { get; set; }

        /// <summary>
        /// Gets the maximum.
        /// </summary>
        /// <value>
        /// The maximum.
        /// </value>
        double Maximum { get; }

        /// <summary>
        /// Cover rests this object.
        /// </summary>
        void CoverRest();

        /// <summary>
        /// Hides this object.
        /// </summary>
        void Hide();

        /// <summary>
        /// Sets a position.
        /// </summary>
        /// <param name="position">The position.</param>
        void SetPosition(double position);

        /// <summary>
        /// A step.
        /// </summary>
        /// <param name="delta">The delta.</param>
        void Step(double delta);

        /// <summary>
        /// Steps this object.
        /// </summary>
        void Step();

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        double Position { get; }

        /// <summary>
        /// Prepare simple task sharing.
        /// </summary>
        /// <param name="tasksCount">Number of taskss.</param>
        void PrepareSimpleTaskSharing(int tasksCount);

        /// <summary>
        /// Prepare weighted task sharing.
        /// </summary>
        /// <param name="weights">The weights.</param>
        void PrepareWeightedTaskSharing(params int[] weights);
    }
}
