/*
 * Disposable progress bar that also serves as a cancel check. Initialize and Update take a message
 * and a maximum. The position moves through SetPosition or Step, and CoverRest and Hide are also
 * provided.
 */
using System;
using Thiessen.Topology;

namespace Thiessen
{
	public interface IThiessenProgressBar: IDisposable, IUserCancelValidator
	{
		void Initialize(string message, double max);
		void Update(string message, double max);

		#region IThiessenProgressBar implementation

		String Message { get; set; }

		double Maximum { get; }

		void CoverRest();

		void Hide();

		void SetPosition(double position);
		void Step(double delta);
		void Step();

		#endregion
		
		double Position { get; }
	}
}
