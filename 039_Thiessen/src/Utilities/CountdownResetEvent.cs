namespace Thiessen.Utilities {
    using System.Threading;

    /// <summary>
    /// Provides a synchronization primitive that enables us to wait for the counter to reach zero.
    /// </summary>
    public class CountdownResetEvent {
        /// <summary>
        /// Indicates the number of signals to block.
        /// </summary>
        private int m_count;

        /// <summary>
        /// Initializes a new instance of the <see cref="CountdownResetEvent"/> class.
        /// </summary>
        /// <param name="count">The initial number of signals we wait to be triggered.</param>
        public CountdownResetEvent(int count) {
            this.m_count = count;
            this.ResetEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// Gets <see cref="ManualResetEvent"/> object for this coundown object.
        /// </summary>
        public ManualResetEvent ResetEvent { get; private set; }

        /// <summary>
        /// Decrement the current signal.
        /// </summary>
        public void Decrement() {
            // The count may go below zero when Decrement is called more often than the initial
            // count. The event is then set again, which has no further effect.
            Interlocked.Decrement(ref this.m_count);
            int signal = 0;
            Thread.MemoryBarrier();

            // The count is read after the decrement, so each call that leaves it at or below zero
            // sets the event. The event is manual-reset, so it stays signalled once set.
            Interlocked.Exchange(ref signal, this.m_count);
            if (signal <= 0) {
                this.ResetEvent.Set();
            }

            Thread.MemoryBarrier();
        }
    }
}
