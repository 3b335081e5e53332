using C1.Chart.Standard;
using C1.Util;

namespace C1.Chart
{
	/// <summary>
	/// Defines extensions for chart components.
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Renders the contents of a chart to a render engine.
		/// </summary>
		/// <param name="chart">Chart containing the contents to render.</param>
		/// <param name="engine">Render engine to render the contents.</param>
		/// <param name="x">Starting x coordinate.</param>
		/// <param name="y">Starting y coordinate.</param>
		/// <param name="w">Width of the rendering area.</param>
		/// <param name="h">Height of the rendering area.</param>
		public static void Render(this IChartBase chart, IRenderEngine engine, double x, double y, double w, double h)
		{
			// The background is filled before the renderer runs, so chart content is drawn over
			// it.
			chart.FillBackground(engine, x, y, w, h);
			var renderer = chart.GetRenderer();
			if (renderer != null)
			{
				renderer.RenderChart(chart, engine, x, y, w, h);
			}
		}
		
		static void FillBackground(this IChartBase chart, IRenderEngine engine, double x, double y, double w, double h)
		{
			var style = ((IStyleProvider)chart).GetStyle(null);
			if (style.Fill != null)
			{
				// Stroke is cleared so the background rectangle gets no outline. Fill is reset
				// afterwards so later drawing does not inherit the background brush.
				engine.SetStroke(null);
				engine.SetFill(style.Fill);
				engine.DrawRect(x, y, w, h);
				engine.SetFill(null);
			}
		}

		static ChartRendererBase GetRenderer(this IChartBase chart)
		{
			// Order matters: FlexRadar and Sunburst are checked before the IChart and IPieChart
			// branches, so their own Renderer wins over a newly created one.
			if (chart is FlexRadar) return ((FlexRadar)chart).Renderer;
			if (chart is Sunburst) return ((Sunburst)chart).Renderer;
			if (chart is IChart) return new ChartRenderer((IChart)chart);
			if (chart is IPieChart) return new PieRenderer((IPieChart)chart);
			if (chart is TreeMap) return ((TreeMap)chart).Renderer;
			if (chart is IRendererProvider) return ((IRendererProvider)chart).CreateRenderer();
			// With no renderer, Render draws only the background.
			return null;
		}
	}
}
