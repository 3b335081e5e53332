using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Viewer;
using System;
using System.Linq;
using System.Reflection;

namespace Evdania.Extran.Gui
{
    public class ModellvergleichPropertyCheck : IModellvergleichPropertyCheck
    {
        /// <summary>
        /// ermittelt, ob ein Attribut "multipleAssign" auf false gesetzt ist. In diesem Fall wird die entsprechende Property im Modellvergleich nicht behandelt.
        /// </summary>
        public bool IsDependantProperty(string tableName, string propertyName)
        {
            // Der Name wird immer verarbeitet und kann nicht aus der Verarbeitung ausgenommen werden
            if (propertyName.ToLower() == "name")
            {
                return false;
            }
            var typeName = (tableName + "DO").ToLower();

            foreach (var type in System.Reflection.Assembly.GetAssembly(typeof(ExtranSystem)).ExportedTypes)
            {
                if ((type.Name.ToLower() != typeName))
                {
                    continue;
                }
                foreach (PropertyInfo prop in type.GetProperties())
                {
                    // value is Setter/Getter name (e.g. InnereVerlustzahlNegativ)
                    if (prop.Name.ToLower() != propertyName.ToLower())
                    {
                        continue;
                    }
                    var cad = prop.CustomAttributes.FirstOrDefault(cad => cad.AttributeType == typeof(EvdaniaMetaDataAttribute));
                    if (cad == null)
                    {
                        // für Properties ohne EvdaniaMetaDataAttribute kann nicht ermittelt werden, ob eine Property abhängig ist.
                        return false;
                    }
                    // Properties, die zwar im EvdaniaMetaDataAttribute enthalten sind, bei denen aber die nachfolgenden Werte einen true-Wert haben, werden nicht behandelt

                    var ix = GetMultipleAssignParamIdx(cad, "readOnlyEditor");
                    if ((bool)cad.ConstructorArguments[ix].Value)
                    {
                        return true;
                    }
                    ix = GetMultipleAssignParamIdx(cad, "calculated");
                    if ((bool)cad.ConstructorArguments[ix].Value)
                    {
                        return true;
                    }
                    ix = GetMultipleAssignParamIdx(cad, "multipleAssign");
                    return !(bool)cad.ConstructorArguments[ix].Value;
                }
            }

            return false;
        }

        private int GetMultipleAssignParamIdx(CustomAttributeData cad, string paramName)
        {
            ParameterInfo[] pi = cad.Constructor.GetParameters();
            int i = 0;
            foreach (ParameterInfo parameterInfo in pi)
            {
                if (parameterInfo.Name == paramName)
                {
                    return i;
                }

                i += 1;
            }

            throw new Exception();
        }
    }
}
