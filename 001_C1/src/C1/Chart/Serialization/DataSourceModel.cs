/*
 * Turns a chart's bound data into a column-wise snapshot that XML can carry, and rebuilds rows
 * from that snapshot. The constructor reads each distinct binding into one DataPropertyModel, and
 * it recurses through a child-items path to build nested models for hierarchical data.
 * RestoreDataSource reverses this: row i becomes an ExpandoObject keyed by property name, with row
 * i's child snapshot restored under the child path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Runtime.Serialization;

namespace C1.Chart.Serialization
{
    [Serializable]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DataSourceModel
    {
        [DataMember]
        public List<DataPropertyModel> Properties { get; set; } = new List<DataPropertyModel>();

        public DataSourceModel() { }
        public DataSourceModel(object dataSource, List<string> bindings, string childItemsPath = null)
        {
            //Since binding could be "P1,P2,P1,P2", we do Distinct first
            foreach (var binding in bindings.Distinct())
            {
                // The value type decides the storage: string columns go into Strings, and number
                // or date columns go into Values as doubles with the type name recorded.
                var type = BindingUtils.GetDataValueType(dataSource, binding);
                if (type == DataValueType.String)
                {
                    Properties.Add(new DataPropertyModel
                    {
                        Name = binding,
                        Type = DataValueType.String.ToString(),
                        Strings = BindingUtils.GetNames(dataSource, binding)
                    });
                }
                else
                {
                    Properties.Add(new DataPropertyModel
                    {
                        Name = binding,
                        Type = type.ToString(),
                        Values = BindingUtils.GetValues(dataSource, binding)
                    });
                }
            }

            if (!string.IsNullOrEmpty(childItemsPath))
            {
                // There is one slot per parent row, so Childs[i] lines up with row i when
                // restoring.
                var childList = new List<DataSourceModel>();
                var hasChild = false;

                var objs = BindingUtils.GetObjects(dataSource, childItemsPath);
                foreach (var obj in objs)
                {
                    if (obj != null)
                    {
                        childList.Add(new DataSourceModel(obj, bindings, childItemsPath));
                        hasChild = true;
                    }
                    else
                    {
                        // A null placeholder keeps the later rows at their own index. For example,
                        // objects [A, null, B] give Childs [mA, null, mB].
                        childList.Add(null);
                    }
                }
                // If every row lacks children, Childs stays null instead of holding a list of
                // nulls.
                if (hasChild)
                {
                    Childs = childList;
                }
            }
        }

        [DataMember]
        public List<DataSourceModel> Childs { get; set; }

        public List<object> RestoreDataSource(string childItemsPath = null)
        {
            var dataSource = new List<object>();
            if (Properties != null && Properties.Count > 0)
            {
                // The row count is the first property's length. For example, a first property with
                // 3 values yields 3 objects.
                for (int i = 0; i < Properties[0].Length; i++)
                {
                    dynamic expObj = new ExpandoObject();
                    IDictionary<string, object> dict = expObj;
                    foreach (var property in Properties)
                    {
                        // If a name appears more than once, only the first property with that name
                        // fills the field.
                        if (!dict.ContainsKey(property.Name))
                        {
                            // Type is compared as the enum's name, which the constructor wrote
                            // with ToString. Any name other than Number or Date is read from
                            // Strings.
                            if (property.Type == DataValueType.Number.ToString())
                            {
                                dict.Add(property.Name, property.Values[i]);
                            }
                            else if (property.Type == DataValueType.Date.ToString())
                            {
                                // Dates travel as OLE Automation doubles and are converted back to
                                // DateTime here.
                                dict.Add(property.Name, DateTime.FromOADate(property.Values[i]));
                            }
                            else
                            {
                                dict.Add(property.Name, property.Strings[i]);
                            }
                        }
                    }
                    // A child list is attached only when the caller passes the path. Without it,
                    // the restored rows stay flat even if Childs was saved.
                    if (Childs != null && i < Childs.Count && Childs[i] != null && !string.IsNullOrEmpty(childItemsPath))
                    {
                        dict.Add(childItemsPath, Childs[i].RestoreDataSource(childItemsPath));
                    }
                    dataSource.Add(expObj);
                }
            }
            return dataSource;
        }
    }
}
