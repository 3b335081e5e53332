using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace C1.Win.Chart.Palettes
{
	/// <summary>
	/// Represents the base class for Colorbrewer palettes.
	/// </summary>
	public class ExtendedPalette
	{
		/// <summary>
		/// Creates the brushes.
		/// </summary>
		/// <param name="clrs">The colors.</param>
		protected static List<Brush> CreateBrushes(IList<int> clrs)
		{
			int n = clrs.Count;
			var brushes = new List<Brush>(n);
			for (int i = 0; i < n; i++)
			{
				// Alpha is forced to 255 because the table stores 0xRRGGBB values whose top byte
				// is zero, which would otherwise give fully transparent colours.
				Color clr = Color.FromArgb(255, Color.FromArgb(clrs[i]));
				brushes.Add(new SolidBrush(clr));
			}
			return brushes;
		}

		/// <summary>
		/// Gets the brushes.
		/// </summary>
		/// <param name="clrs">The colors.</param>
		/// <param name="brushes">The brushes.</param>
		/// <param name="key">The key.</param>
		protected static IList<Brush> GetBrushes(Dictionary<string, IList<int>> clrs, Dictionary<string, IList<Brush>> brushes, string key)
		{
			// The cache keeps one brush list per key, so every caller of the same palette gets the
			// same list instance.
			IList<Brush> result;
			brushes.TryGetValue(key, out result);
			if (result == null)
			{
				// An unknown key throws KeyNotFoundException from the colour table.
				brushes[key] = result = CreateBrushes(clrs[key]);
			}
			return result;
		}
	}

	/// <summary>
	/// Represents the Qualitative palettes.
	/// </summary>
	public class Qualitative : ExtendedPalette
	{
		private static Dictionary<string, IList<int>> Clrs = new Dictionary<string, IList<int>>
		{
			{
				"Accent", new List<int>
				{
					0x7fc97f, 0xbeaed4, 0xfdc086, 0xffff99, 0x386cb0, 0xf0027f, 0xbf5b17, 0x666666
				}
			},
			{
				"Dark2", new List<int>
				{
					0x1b9e77, 0xd95f02, 0x7570b3, 0xe7298a, 0x66a61e, 0xe6ab02, 0xa6761d, 0x666666
				}
			},
			{
				"Paired", new List<int>
				{
					0xa6cee3, 0x1f78b4, 0xb2df8a, 0x33a02c, 0xfb9a99, 0xe31a1c, 0xfdbf6f, 0xff7f00
				}
			},
			{
				"Pastel1", new List<int>
				{
					0xfbb4ae, 0xb3cde3, 0xccebc5, 0xdecbe4, 0xfed9a6, 0xffffcc, 0xe5d8bd, 0xfddaec
				}
			},
			{
				"Pastel2", new List<int>
				{
					0xb3e2cd, 0xfdcdac, 0xcbd5e8, 0xf4cae4, 0xe6f5c9, 0xfff2ae, 0xf1e2cc, 0xcccccc
				}
			},
			{
				"Set1", new List<int>
				{
					0xe41a1c, 0x377eb8, 0x4daf4a, 0x984ea3, 0xff7f00, 0xffff33, 0xa65628, 0xf781bf
				}
			},
			{
				"Set2", new List<int>
				{
					0x66c2a5, 0xfc8d62, 0x8da0cb, 0xe78ac3, 0xa6d854, 0xffd92f, 0xe5c494, 0xb3b3b3
				}
			},
			{
				"Set3", new List<int>
				{
					0x8dd3c7, 0xffffb3, 0xbebada, 0xfb8072, 0x80b1d3, 0xfdb462, 0xb3de69, 0xfccde5
				}
			}
		};

		private static Dictionary<string, IList<Brush>> Br = new Dictionary<string, IList<Brush>>();

		/// <summary>
		/// An explicit static constructor stops the static fields from being initialised before the
		/// type's first use.
		/// </summary>
		static Qualitative()
		{
		} // just for lazy-init

		/// <summary>
		/// The key defaults to the calling member's name, so each palette property must be named
		/// exactly like its entry in Clrs.
		/// </summary>
		private static IList<Brush> Get([CallerMemberName] string key = "")
		{
			return GetBrushes(Clrs, Br, key);
		}

		/// <summary>
		/// Gets the brushes.
		/// </summary>
		public static IDictionary<string, IList<Brush>> Brushes
		{
			get
			{
				// Every palette is created first, so the returned dictionary is complete. The live
				// cache is returned, not a copy.
				foreach (string s in Clrs.Keys)
				{
					GetBrushes(Clrs, Br, s);
				}
				return Br;
			}
		}

		#region Palettes
		/// <summary>
		/// Gets the Accent palette brushes.
		/// </summary>
		public static IList<Brush> Accent
		{
			get
			{
				return Get();
			}
		}
		/// <summary>
		/// Gets the Dark2 palette brushes.
		/// </summary>
		public static IList<Brush> Dark2
		{
			get
			{
				return Get();
			}
		}
		/// <summary>
		/// Gets the Paired palette brushes.
		/// </summary>
		public static IList<Brush> Paired
		{
			get
			{
				return Get();
			}
		}
		/// <summary>
		/// Gets the Pastel1 palette brushes.
		/// </summary>
		public static IList<Brush> Pastel1
		{
			get
			{
				return Get();
			}
		}
		/// <summary>
		/// Gets the Pastel2 palette brushes.
		/// </summary>
		public static IList<Brush> Pastel2
		{
			get
			{
				return Get();
			}
		}

		/// <summary>
		/// Gets the Set1 palette brushes.
		/// </summary>
		public static IList<Brush> Set1
		{
			get
			{
				return Get();
			}
		}

		/// <summary>
		/// Gets the Set2 palette brushes.
		/// </summary>
		public static IList<Brush> Set2
		{
			get
			{
				return Get();
			}
		}

		/// <summary>
		/// Gets the Set3 palette brushes.
		/// </summary>
		public static IList<Brush> Set3
		{
			get
			{
				return Get();
			}
		} 
		#endregion
	}
}
