namespace Evdania.Gips.HydrZustandsklassifizierung
{
    class HydrZustandsKlassifizierungProperties
    {
        /// <summary>
        /// the layers, where the color is determined by
        /// </summary>
        /// <remarks>
        /// The colors are part of the GIPSLayerTemplate
        /// </remarks>
        public static readonly short[] FarbeZustandsklasse = 
            new short[] { 154, 95, 128, 40, 30, 1, 7 };
        
        ///<summary> size of the annotation in drawing-units </summary> 
        public static readonly int AnnotationSizeDrawingUnits = 3;
        
        ///<summary> size multiplicator for the size of the annotation</summary> 
        public static readonly double AnnotationResizeFactor = 1.22;

        ///<summary>Name of the layer </summary>
        public static string LayerName = "GIPS_HYDRAULZUSTANDKL";

        ///<summary>Name of the text style chosen in the dialog; null keeps the label configuration's</summary>
        public static string TextStyleName;
    }
}
