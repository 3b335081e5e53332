/*
 * Holds one boolean per name of the EGipsColoringPart enum, all starting at the value passed to
 * the constructor; Parts is a public array and can be changed afterwards.
 */
using System;
using Evdania.Extran.Database;
using System.Data.Common;
using Evdania.Business.Framework;
using System.Linq;
namespace Evdania.Extran.Data.DataObjects
{
    public class ColoringPartsObjekt
    {
        public bool[] Parts;

        public ColoringPartsObjekt(bool standard)
        {
            var count = Enum.GetNames(typeof(Gips.Interface.EGipsColoringPart)).Count();
            Parts = new bool[count];
            for (int i = 0; i < count; i++)
            {
                Parts[i] = standard;
            }
        }


    }




}
