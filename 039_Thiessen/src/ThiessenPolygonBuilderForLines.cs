using System.Collections.Generic;
using Thiessen.Construction;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using Thiessen.Topology;

namespace Thiessen
{
	/// <summary>
	/// Facade for Thiessen polygons around lines: builds the polygons of a task definition tile by
	/// tile with CoreThiessenPolygonBuilderForLines and keeps the joined result in
	/// PolygonCollection; the Generalize methods replace it with the generalized topology.
	/// </summary>
	public class ThiessenPolygonBuilderForLines
	{
		private CoreThiessenPolygonBuilderForLines m_coreBuilder;

		public ThiessenPolygonBuilderForLines()
		{
		}

		public ThiessenPolygonBuilderForLines(IEnginePolygon catchmentPolygon, IEnumerable<ExternalThiessenTaskDefinitionConstructor.InputLine> inputLines, ISimplifiedThiessenForLineConstructionOptions options)
		{
			TaskDefinition = new ExternalThiessenTaskDefinitionConstructor
			{
				CatchmentPolygon = catchmentPolygon,
				Options = options
			}.Construct(inputLines);
		}

		public ExternalThiessenTaskDefinition TaskDefinition { get; set; }

		public bool ForceSimplifiedGeneralization { get; set; }

		public HashSet<int> ExcludedOids
		{
			get
			{
				return TaskDefinition.ExcludedOids;
			}
		}

		public IThiessenResultPolygonsCollection PolygonCollection { get; private set; }

		public IThiessenResultPolygonsCollection BuildPolygons()
		{
			TaskDefinition.Validate();
			var aggregator = new ThiessenPolygonCollectionAggregator();
			m_coreBuilder = new CoreThiessenPolygonBuilderForLines
			{
				TaskDefinition = TaskDefinition.ToCoreDefinition(),
				RepresentingGeometries = TaskDefinition.ThiessenLineCollection.GetRepresentingGeometries(),
				PolygonSplitter = new SubBoundaryConstructor(),
				RawDataAggregator = new RawThiessenDataAggregator
				{
					PolygonCollectionAggregator = aggregator,
					PolygonCollectionConstructor = new PolygonCollectionConstructor()
				},
				TopologyFactory = new TopologyFactory(),
				ForceSimplifiedGeneralization = ForceSimplifiedGeneralization
			};
			m_coreBuilder.BuildPolygons();
			PolygonCollection = aggregator.PolygonCollection;
			return PolygonCollection;
		}

		public IThiessenResultPolygonsCollection GeneralizeRemovingOutsideGeometries()
		{
			PolygonCollection = m_coreBuilder.GeneralizeRemovingOutsideGeometries(PolygonCollection);
			return PolygonCollection;
		}

		public IThiessenResultPolygonsCollection GeneralizeWithRespliting()
		{
			PolygonCollection = m_coreBuilder.GeneralizeWithRespliting(PolygonCollection, TaskDefinition.Options);
			return PolygonCollection;
		}
	}
}
