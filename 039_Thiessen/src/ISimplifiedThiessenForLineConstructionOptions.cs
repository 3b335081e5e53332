/*
 * Basic construction options, a tolerance and a progress message template. They can be copied from
 * another options object or filled with defaults where missing.
 */
using System;
namespace Thiessen
{
	public interface ISimplifiedThiessenForLineConstructionOptions
	{
		double Tolerance { get; set; }
		String ProgressTemplateMessage { get; set; }

		void AssignFrom( ISimplifiedThiessenForLineConstructionOptions otherOptions );

		void InitializeMissingItemsWithDefaults();
	}
}
