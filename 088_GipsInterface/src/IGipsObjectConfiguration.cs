/*
 * Common settings of an object configuration that point and line configurations extend: name,
 * comment, object class, layer, color index and label list.
 */
using System;
using System.Collections.Generic;

namespace Gips.Interface
{
    public interface IGipsObjectConfiguration
    {
        string Name { get; set; }
        string Kommentar { get; set; }
        Gips7Classes Objekttyp { get; set; }
        string Layer { get; set; }
        Int16 ColorIndex { get; set; }

      /// <summary>
      /// Get-only, so callers can add or remove labels on the returned list but cannot replace the
      /// list itself.
      /// </summary>
      List<IGipsLabelConfiguration> ListLabelConfiguration { get;  }
    }
}
