/*
 * Finds images and raw streams among an assembly's manifest resources. GetImages scans an assembly
 * once, taking Image values out of .resources containers and decoding standalone files that have
 * image extensions, then caches the table by assembly full name. GetImage looks names up in that
 * cached table, while GetStream searches the manifest names directly each time. The overloads that
 * take only a name try the entry assembly first and fall back to the calling assembly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using GrapeCity.Documents.Drawing;

namespace C1.Util
{
    // 资源加载器。
    public class ResourceLoader
    {
        public static IDictionary GetImages()
        {
            return GetImages(Assembly.GetEntryAssembly());
        }
        public static IDictionary GetImages(Assembly assembly)
        {
            // A null assembly, which GetEntryAssembly can return, gives null, so the name-only
            // overloads go on to the calling assembly.
            if (assembly == null) return null;
            IDictionary images = (IDictionary)_cache[assembly.FullName];
            if (images == null)
            {
                // Keys compare without regard to case, so "Logo.PNG" and "logo.png" address the
                // same entry.
                images = new Dictionary<string, Image>((IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase);
                foreach (string name in assembly.GetManifestResourceNames())
                {
                    if (name.EndsWith("resources"))
                    {
                        // A failure while reading one container is swallowed; the images already
                        // collected are kept and the scan goes on with the next resource name.
                        try
                        {
                            ResourceReader re = new ResourceReader(assembly.GetManifestResourceStream(name));
                            foreach (DictionaryEntry de in re)
                            {
                                if (de.Value is Image)
                                {
                                    images[de.Key] = de.Value;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        string lower = name.ToLower();
                        if (lower.EndsWith(".bmp") ||
                            lower.EndsWith(".png") ||
                            lower.EndsWith(".gif") ||
                            lower.EndsWith(".jpg") ||
                            lower.EndsWith(".jpeg") ||
                            lower.EndsWith(".emf") ||
                            lower.EndsWith(".wmf"))
                        {
                            images[name] = Image.FromStream(assembly.GetManifestResourceStream(name), false, 0);
                        }
                    }
                }
                // The table is cached even when it is empty, so later calls for the same assembly
                // skip the scan.
                _cache[assembly.FullName] = images;
            }
            return images;
        }

        /// <summary>
        /// 根据指定的资源名称获取图像对象。
        /// </summary>
        /// <param name="name">资源名称。</param>
        /// <returns>资源对象。</returns>
        public static Image GetImage(string name)
        {
            Image img = GetImage(Assembly.GetEntryAssembly(), name);
            // GetCallingAssembly here is the assembly that called this GetImage overload.
            if (img == null) img = GetImage(Assembly.GetCallingAssembly(), name);
            return img;
        }
        public static Image GetImage(Assembly assembly, string name)
        {
            IDictionary images = GetImages(assembly);
            if (images == null) return null;
            Image img = images[name] as Image;
            // Without an exact key, the first key that ends with the requested name in any case is
            // taken, so "logo.png" can find "App.Images.logo.png"; among several suffix matches,
            // dictionary enumeration order decides.
            if (img == null)
            {
                name = name.ToLower();
                foreach (string s in images.Keys)
                {
                    if (s.ToLower().EndsWith(name))
                    {
                        img = images[s] as Image;
                        break;
                    }
                }
            }
            return img;
        }
        public static Stream GetStream(string name)
        {
            return GetStream(Assembly.GetEntryAssembly(), name) ?? GetStream(Assembly.GetCallingAssembly(), name) ;
        }

        public static Stream GetStream(Assembly assembly, string name)
        {
            if (assembly != null)
            {
                // Matching is by case-insensitive suffix against every manifest name, and the
                // first match wins.
                name = name.ToLower();
                foreach (string s in assembly.GetManifestResourceNames())
                {
                    if (s.ToLower().EndsWith(name)) return assembly.GetManifestResourceStream(s);
                }
            }
            return null;
        }

        public static Image DecodeImage(string data)
        {
            // The argument is Base64 text; the memory stream is disposed when the method returns.
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(data)))
            {
                return Image.FromStream(ms, false, 0);
            }
        }

        /// <summary>
        /// Shared by every call and keyed by assembly full name without regard to case.
        /// </summary>
        static IDictionary _cache = new Dictionary<string, IDictionary>((IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase);
    }
}
