/*
 * Implements the progress bar interface with empty members, so work can run without showing
 * progress, and ValidateCanceled always returns normally; Message is the only member that keeps a
 * value.
 */
namespace Thiessen.Utilities {

    public class DummyThiessenProgressBar : IThiessenProgressBar {
        public void Dispose() {
        }

        public void ValidateCanceled() {
        }

        public void Initialize(string message, double max) {
        }

        public void Update(string message, double max) {
        }

        public string Message { get; set; }
        /// <summary>
        /// Maximum and Position always read zero, whatever Initialize, Update, SetPosition or Step
        /// were given.
        /// </summary>
        public double Maximum {
            get { return 0; }
        }

        public void CoverRest() {
        }

        public void Hide() {
        }

        public void SetPosition(double position) {
        }

        public void Step(double delta) {
        }

        public void Step() {
        }

        public double Position {
            get { return 0; }
        }
    }
}
