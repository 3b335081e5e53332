/*
 * Turns a list of label contents into the values shown for one data object. GetObjects calls the
 * subclass's GetObject once per content string, keeps list order, and returns an array that is
 * empty when the list is null.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

using ic = ISYBase.IsyCalc;
using sc = ISYBase.SpecialCalc;
using iqs = ISYKernel.Queries;
using qs = ISYKernel.Queries;
using System.Xml.Serialization;
using Evdania.Gips.Core.Interface;
using Gips.Interface;

namespace Evdania.Gips
{
    public abstract class MapObjectConfig_GetObjects
    {
        public virtual object[] GetObjects(List<LabelContent> listLabelContent, object objekt)
        {
            List<object> ret = new List<object>();
            if (listLabelContent != null)
            {
                foreach (LabelContent content in listLabelContent)
                {
                    ret.Add(GetObject(content.Content, objekt));
                }
            }
            return (object[])ret.ToArray();
        }

        /// <summary>
        /// Whatever a subclass returns, null included, is placed in the array at that content's
        /// position.
        /// </summary>
        protected abstract object GetObject(string content, object dataObjekt);
    }
}
