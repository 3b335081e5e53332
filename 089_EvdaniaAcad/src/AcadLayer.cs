/*
 * Holds the settings of one drawing layer as plain properties that implement IGipsLayer: name,
 * colour index, transparency, comment, line type, and the on/off, freeze, lock and
 * create-on-demand flags. It performs no drawing work itself.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Gips.Interface;
using System;

namespace Evdania.Acad
{
   public class AcadLayer : IGipsLayer 
  {
    public string Name { get; set; }
    public Int16 Transparency { get; set; }
    public Int16 ColorIndex { get; set; }
    public string Kommentar { get; set; }
    /// <summary>
    /// A new layer starts switched on, not frozen, not locked and not created on demand until a
    /// caller changes these flags.
    /// </summary>
    private bool onOff = true;
    private bool freeze = false;
    private bool locked = false;
    private bool createOnDemand = false;

    public string DisplayText { get; set; }
    public Gips7Classes Objekttyp { get; set; }
    public bool OnOff
    {
      get { return onOff; }
      set { onOff = value; }
    }
    public bool Freeze
    {
      get { return freeze; }
      set { freeze = value; }
    }
    public bool Locked
    {
      get { return locked; }
      set { locked = value; }
    }
    public bool CreateOnDemand
    {
      get { return createOnDemand; }
      set { createOnDemand = value; }
    }
    public string LineType { get; set; }

    public AcadLayer(string name)
    {
      this.Name = name;
      this.Transparency = 0;
      this.ColorIndex = (byte)0;

    }
    public AcadLayer(string name, Int16 colorindex)
    {
      this.Name = name;
      this.Transparency = 0;
      this.ColorIndex = colorindex;
    }
    public AcadLayer(string name, Int16 colorindex, Int16 transparency)
    {
      this.Name = name;
      this.Transparency = transparency;
      this.ColorIndex = colorindex;
    }
    /// <summary>
    /// Without a name, Name stays null; every constructor sets Transparency and ColorIndex to 0
    /// unless values are passed.
    /// </summary>
    public AcadLayer()
    {
      this.Transparency = 0;
      this.ColorIndex = (byte)0;
    }
  }

}
