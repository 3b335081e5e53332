using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using Evdania.Business.Framework;
using Evdania.Gis.Base;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Typed binding list of EVDANIA objects (<see cref="Evdania.Business.Framework.EvdaniaBindingList"/>)
    /// </summary>
    /// <typeparam name="T">Object typ</typeparam>
    public class EvdaniaTypedBindingList<T> : EvdaniaBindingList<T>, ITypedList 
        where T : EvdaniaObjektDO    {

        #region Private fields

        /// <summary>
        /// Names of columns to drop from the top-level column set; every name is expected to match
        /// an existing property.
        /// </summary>
        private string[] removeFields;
        #endregion
       
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the EvdaniaTypedBindingList class
        /// </summary>
        /// <param name="l">List of T objects</param>
        /// <param name="sys"> Evdania Extran 8.1 system</param>
        /// <param name="removeFields">Remove table fields</param>
        public EvdaniaTypedBindingList(IList<T> l, EvdaniaSystem sys, string[] removeFields)
            : base(l, sys)
        {
            this.removeFields = removeFields;
        }
        #endregion

        #region ITypedList Members

        /// <summary>
        /// Supplies the grid columns. With no accessors it returns one read-only column for each
        /// public, non-array property of T; with accessors it returns the item properties of the
        /// last accessor's type.
        /// </summary>
        PropertyDescriptorCollection
            ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            PropertyDescriptorCollection coll =
                new PropertyDescriptorCollection(null);
            // T must have a public parameterless constructor. The instance serves only to supply
            // display names and is never edited.
            T defaultEntity = (T)Activator.CreateInstance(typeof(T));
            if (listAccessors == null)
            {
                PropertyInfo[] props = typeof(T).GetProperties();
                foreach (PropertyInfo prop in props)
                {
                    if (prop.PropertyType.IsByRef == false && prop.PropertyType.IsArray == false)
                    {
                        coll.Add(new GenaralPropertyDescriptor<T>(defaultEntity, null, prop.Name));
                    }
                }
                // A name that matches no column makes coll[field] return null, which reaches
                // Remove. A null removeFields array throws here.
                foreach (string field in removeFields)
                {
                    coll.Remove(coll[field]);
                }
            }
            else
            {
                // For a non-hierarchical T with accessors, the returned collection stays empty, so
                // the grid shows no child columns.
                if (defaultEntity is IHierarchicalObject)
                {
                    // Gibt es ein Attribut mit dem Namen des nächsten HierarchicalObject (z.B. "EVDANIA_ID_HOLT_UEB_K")
                    // => wird in Hierarchy verwendet und muss eliminiert werden
                    var lastAccessor = listAccessors[listAccessors.Length - 1];
                    // The last accessor may name a property on T; if T has no property of that name,
                    // pi and relatedType are null.
                    string idNextObj = lastAccessor.Name;
                    var pi = typeof(T).GetProperty(idNextObj);
                    Type relatedType = pi?.PropertyType;
                    try
                    {
                        if (!string.IsNullOrEmpty(idNextObj))
                        {
                            // Child columns come from the last accessor's property type.
                            coll = ListBindingHelper.GetListItemProperties(lastAccessor.PropertyType);
                        }
                    }   
                    catch (Exception ex)
                    {
                        //  ex not used
                    }
                }
            }
            return coll;
        }

        /// <summary>
        /// Gets the name of the list.
        /// </summary>
        /// <param name="listAccessors">Defines a collection of <see>
        ///                                   <cref>
        ///                                     T:System.ComponentModel.PropertyDescriptor
        ///                                   </cref>
        ///                                 </see>
        ///                                 objects.</param>
        /// <returns>
        /// The name of the list.
        /// </returns>
        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            // An empty name is returned for every accessor path.
            return "";
        }

        #endregion
    }

    /// <summary>
    /// Evdania typed general property descriptor
    /// </summary>
    /// <typeparam name="T">OBject type</typeparam>
    internal class GenaralPropertyDescriptor<T> : PropertyDescriptor
        where T : EvdaniaObjektDO
    {

        #region Private fields

        private T entity;
        private object entity2;
        #endregion
       
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the GenaralPropertyDescriptor class
        /// </summary>
        /// <param name="defaultEntity">Evdania default entity</param>
        /// <param name="defaultEntity2">Evdania default entity </param>
        /// <param name="descriptorName">PropertyDescriptor name</param>
        public GenaralPropertyDescriptor(T defaultEntity,
            object defaultEntity2, string descriptorName)
            : base(descriptorName, new Attribute[0])
        {
            this.entity = defaultEntity;
            this.entity2 = defaultEntity2;
        }
        #endregion
       
        #region Overrides

        /// <summary>
        /// Gets the <see cref="T:System.Type" /> of the component this property is bound to.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="T:System.Type" /> that represents the type of component this property is bound to. 
        /// When the <see cref="M:System.ComponentModel.PropertyDescriptor.GetValue(System.Object)" /> or <see cref="M:System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object)" /> methods are invoked, 
        /// the object specified might be an instance of this type.
        /// </returns>
        public override Type ComponentType
        {
            // When entity2 is null, the descriptor is bound to T; otherwise it is bound to the
            // runtime type of entity2.
            get { return entity2 == null ? typeof(T) : entity2.GetType(); }
        }

        /// <summary>
        /// Gets the <see cref="T:System.Type" /> of the property.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="T:System.Type" /> that represents the type of the property.
        /// </returns>
        public override Type PropertyType
        {
            get
            {
                Type type = entity2 == null ? typeof(T) : entity2.GetType();
                // Throws a NullReferenceException when the bound type has no public property named
                // Name.
                PropertyInfo pi = type.GetProperty(this.Name);
                return pi.PropertyType;
            }
        }

        /// <summary>
        /// Gets the value of the property
        /// </summary>
        /// <param name="component">Component whose property is to be obtained</param>
        /// <returns>Value of the property</returns>
        public override Object GetValue(Object component)
        {
            try
            {
                // For T components the value is read through GetPropertyValue, and for anything
                // else by reflection. Any failure during the read yields null instead of an
                // exception.
                return entity2 == null ?
                    ((T)component).GetPropertyValue(this.Name) :
                    component.GetType()?.GetProperty(this.Name)?.GetValue(component);
            }
            catch (Exception ex)
            {
                //  ex not used
            }
            return null;
        }

        /// <summary>
        /// Gets the name to display for the member.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// A <see cref="string" /> that represents the name to display for the member.
        /// </returns>
        public override string DisplayName
        {
            get
            {
                // Returns null when entity2 is not a EvdaniaObjektDO.
                return entity2 == null ?
                    entity.GetDisplayName(this.Name) :
                    (entity2 as EvdaniaObjektDO)?.GetDisplayName(this.Name);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this property is read-only.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// true if the property is read-only; otherwise, false.
        /// </returns>
        public override bool IsReadOnly
        {
            // Every column is reported as read-only, although SetValue still writes to T
            // components.
            get { return true;}
        }

        /// <summary>
        /// Sets the value to be displayed in the editor of the property.
        /// </summary>
        /// <param name="component">Component whose property is to be set</param>
        /// <param name="value">New value of the property</param>
        public override void SetValue(Object component, Object value)
        {
            (component as T)?.SetPropertyValue(this.Name, value);
        }

        /// <summary>
        /// Resets the value of the property (not supported).
        /// </summary>
        /// <param name="component">Component whose property is to be set</param>
        public override void ResetValue(Object component)
        {
            // Grids that probe reset or serialization support through these members will get an
            // exception.
            throw new Exception("Not implemented.");
        }

        /// <summary>
        /// Determines whether resetting the value is possible (not supported).
        /// </summary>
        /// <param name="component">Component whose property is to be set</param>
        /// <returns>never returns; always throws</returns>
        public override bool CanResetValue(Object component)
        {
            throw new Exception("Not implemented.");
        }

        /// <summary>
        /// Determines whether the value of this property needs to be persisted (not supported).
        /// </summary>
        /// <param name="component">Component whose property is to be set</param>
        /// <returns>never returns; always throws</returns>
        public override bool ShouldSerializeValue(Object component)
        {
            throw new Exception("Not implemented.");
        }
        #endregion
    }
}
