// Stand-in for WPF's icon decoder (PresentationCore, System.Windows.Media.Imaging) under Mono: it reads an .ico file's
// directory and gives one frame per image with its width and height (the pixels are not decoded: nothing draws here).
// Only what 102's GuiIntegration.GetIcon calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace System.Windows.Media.Imaging
{
    [Flags]
    public enum BitmapCreateOptions { None = 0, PreservePixelFormat = 1, DelayCreation = 2, IgnoreColorProfile = 4, IgnoreImageCache = 8 }

    public enum BitmapCacheOption { Default = 0, OnDemand = 0, OnLoad = 1, None = 2 }

    public abstract class BitmapDecoder
    {
        public virtual ReadOnlyCollection<BitmapFrame> Frames { get; protected set; }
    }

    /// <summary>The images of an icon file, as listed in its directory (width and height, 0 meaning 256).</summary>
    public sealed class IconBitmapDecoder : BitmapDecoder
    {
        public IconBitmapDecoder(Stream bitmapStream, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption)
        {
            var reader = new BinaryReader(bitmapStream);
            if (reader.ReadUInt16() != 0 || reader.ReadUInt16() != 1)
                throw new NotSupportedException("Keine Icon-Datei.");
            int count = reader.ReadUInt16();
            var frames = new List<BitmapFrame>();
            for (int i = 0; i < count; i++)
            {
                byte[] entry = reader.ReadBytes(16);
                frames.Add(new IconFrame(entry[0] == 0 ? 256 : entry[0], entry[1] == 0 ? 256 : entry[1]));
            }
            Frames = frames.AsReadOnly();
        }

        private sealed class IconFrame : BitmapFrame
        {
            private readonly int width, height;
            public IconFrame(int width, int height) { this.width = width; this.height = height; }
            public override int PixelWidth => width;
            public override int PixelHeight => height;
            protected override Freezable CreateInstanceCore() => new IconFrame(width, height);
        }
    }
}
