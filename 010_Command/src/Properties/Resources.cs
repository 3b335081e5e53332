// The strongly typed resources of C1.Win.Command that DockGuideForm reads (the dock guide images),
// which the tree has no Resources.Designer.cs for. The images in Resources.resx are blank placeholders.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace C1.Win.Command.Properties
{
    internal static class Resources
    {
        private static ResourceManager s_resourceManager;

        internal static ResourceManager ResourceManager =>
            s_resourceManager ?? (s_resourceManager = new ResourceManager("C1.Win.Command.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap vs2005docking_center => (Bitmap)ResourceManager.GetObject("vs2005docking_center", Culture);
        internal static Bitmap vs2005docking_center_horz => (Bitmap)ResourceManager.GetObject("vs2005docking_center_horz", Culture);
        internal static Bitmap vs2005docking_center_vert => (Bitmap)ResourceManager.GetObject("vs2005docking_center_vert", Culture);
        internal static Bitmap vs2005docking_down => (Bitmap)ResourceManager.GetObject("vs2005docking_down", Culture);
        internal static Bitmap vs2005docking_left => (Bitmap)ResourceManager.GetObject("vs2005docking_left", Culture);
        internal static Bitmap vs2005docking_onlycenter => (Bitmap)ResourceManager.GetObject("vs2005docking_onlycenter", Culture);
        internal static Bitmap vs2005docking_right => (Bitmap)ResourceManager.GetObject("vs2005docking_right", Culture);
        internal static Bitmap vs2005docking_up => (Bitmap)ResourceManager.GetObject("vs2005docking_up", Culture);
        internal static Bitmap vs2008docking_center => (Bitmap)ResourceManager.GetObject("vs2008docking_center", Culture);
        internal static Bitmap vs2008docking_center_hot => (Bitmap)ResourceManager.GetObject("vs2008docking_center_hot", Culture);
        internal static Bitmap vs2008docking_down => (Bitmap)ResourceManager.GetObject("vs2008docking_down", Culture);
        internal static Bitmap vs2008docking_down_hot => (Bitmap)ResourceManager.GetObject("vs2008docking_down_hot", Culture);
        internal static Bitmap vs2008docking_left => (Bitmap)ResourceManager.GetObject("vs2008docking_left", Culture);
        internal static Bitmap vs2008docking_left_hot => (Bitmap)ResourceManager.GetObject("vs2008docking_left_hot", Culture);
        internal static Bitmap vs2008docking_onlycenter => (Bitmap)ResourceManager.GetObject("vs2008docking_onlycenter", Culture);
        internal static Bitmap vs2008docking_right => (Bitmap)ResourceManager.GetObject("vs2008docking_right", Culture);
        internal static Bitmap vs2008docking_right_hot => (Bitmap)ResourceManager.GetObject("vs2008docking_right_hot", Culture);
        internal static Bitmap vs2008docking_up => (Bitmap)ResourceManager.GetObject("vs2008docking_up", Culture);
        internal static Bitmap vs2008docking_up_hot => (Bitmap)ResourceManager.GetObject("vs2008docking_up_hot", Culture);
        internal static Bitmap vs2010docking_center => (Bitmap)ResourceManager.GetObject("vs2010docking_center", Culture);
        internal static Bitmap vs2010docking_center_horz => (Bitmap)ResourceManager.GetObject("vs2010docking_center_horz", Culture);
        internal static Bitmap vs2010docking_center_vert => (Bitmap)ResourceManager.GetObject("vs2010docking_center_vert", Culture);
        internal static Bitmap vs2010docking_down => (Bitmap)ResourceManager.GetObject("vs2010docking_down", Culture);
        internal static Bitmap vs2010docking_left => (Bitmap)ResourceManager.GetObject("vs2010docking_left", Culture);
        internal static Bitmap vs2010docking_onlycenter => (Bitmap)ResourceManager.GetObject("vs2010docking_onlycenter", Culture);
        internal static Bitmap vs2010docking_right => (Bitmap)ResourceManager.GetObject("vs2010docking_right", Culture);
        internal static Bitmap vs2010docking_up => (Bitmap)ResourceManager.GetObject("vs2010docking_up", Culture);
    }
}
