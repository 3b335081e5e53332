using C1.Util;
using GrapeCity.Documents.Drawing;
using System.Drawing;

/// <summary>
/// PDF特定の XLPath 描画クラス
/// </summary>
internal class PathRenderer : C1.Util.XLPath
{
	/// <summary>
	/// XLPath の枠線を描画する
	/// </summary>
	/// <param name="g">描画先のオブジェクト</param>
	/// <param name="pen">描画に使用する <see cref="Pen"/> クラスのオブジェクト</param>
	public void DrawStroke(IFlowRendering g, Pen pen)
	{
		// Drawing only the outline: the fill is set to transparent so no earlier fill colour shows
		// through.
		IRendering ig = g;
		ig.SetStroke(pen);
		ig.SetFill(Color.Transparent);
		Draw(ig);
	}

	/// <summary>
	/// XLPath を塗りつぶす
	/// </summary>
	/// <param name="g">描画先のオブジェクト</param>
	/// <param name="fillColor">塗りつぶしに使用する 色</param>
	public void DrawFill(IFlowRendering g, Color fillColor)
	{
		IRendering ig = g;
		// Drawing only the fill: the stroke is set to transparent so no outline is drawn.
		ig.SetStroke(Color.Transparent);
		ig.SetFill(fillColor);
		Draw(ig);
	}
}
