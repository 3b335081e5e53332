/*
 * Base for task definition builders. Subclasses set Options and CatchmentPolygon, then call
 * Construct. Construct throws unless both are set, then copies them into a new
 * ExternalThiessenTaskDefinition, with the catchment becoming CatchmentPolygonForCalculations.
 */
using System;
using Thiessen.CoreGeometry;

namespace Thiessen.Definition
{
	internal abstract class ThiessenTaskDefinitionConstructor
	{
		public ISimplifiedThiessenForLineConstructionOptions Options { get; set; }

		public IEnginePolygon CatchmentPolygon { get; set; }

		protected ExternalThiessenTaskDefinition Construct()
		{
			Validate();
			return new ExternalThiessenTaskDefinition
			{
				Options = Options,
				CatchmentPolygonForCalculations = CatchmentPolygon
			};
		}

		private void Validate()
		{
			if (CatchmentPolygon == null)
			{
				throw new Exception("Catchment polygon is not specified");
			}
			if (Options == null)
			{
				throw new Exception("Options are not specified");
			}
		}
	}
}
