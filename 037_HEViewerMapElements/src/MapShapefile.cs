/*
 * Plain holder for one shape file entry: display name, absolute path, active flag and id.
 */
using Evdania.Gis.Base;

namespace HE_Viewer.MapElements
{
    public class MapShapefile : IEvdaniaShapeFile, IEvdaniaAuxFile
    {
        public string Name { get; set; }
        public string AbsPath { get; set; }
        public bool Active { get; set; }
        public int Id { get; set; }
    }
}
