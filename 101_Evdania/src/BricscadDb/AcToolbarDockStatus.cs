/*
 * Lists where a toolbar sits: docked to one edge of the host window, or floating.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace BricscadDb
{
  [Serializable, CompilerGenerated, TypeIdentifier("16050280-80CC-4C5A-85FB-A2DD098CD6FA", "BricscadDb.AcToolbarDockStatus"), Guid("ED15FA04-EB9A-4E5E-9F54-E6B0D3C27952")]
  public enum AcToolbarDockStatus
  {
    /// <summary>
    /// Members take implicit values counting up from zero, so top is 0 and floating is 4.
    /// </summary>
    acToolbarDockTop,
    acToolbarDockBottom,
    acToolbarDockLeft,
    acToolbarDockRight,
    acToolbarFloating
  }
}
