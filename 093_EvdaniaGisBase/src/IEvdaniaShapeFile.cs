namespace Evdania.Gis.Base
{
  /// <summary>
  /// A shapefile shown on the map (the viewer's MapShapefile, the model's ShapeFileDO); the layer
  /// managers take it in AddElement and cast it to their own class.
  /// </summary>
  public interface IEvdaniaShapeFile
  {
    int Id { get; }
    string AbsPath { get; }
    bool Active { get; set; }
  }
}
