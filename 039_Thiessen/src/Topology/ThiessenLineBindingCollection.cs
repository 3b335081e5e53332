/*
 * Stores line bindings by their id and enumerates the stored bindings.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Thiessen.Topology
{
    public class ThiessenLineBindingCollection : IThiessenLineBindingCollection
    {
        readonly IDictionary<int, IThiessenLineBinding> m_bindings = new Dictionary<int, IThiessenLineBinding>();

        public void Add(IThiessenLineBinding binding)
        {
            // Adding a second binding with the same id throws ArgumentException from
            // Dictionary.Add.
            m_bindings.Add(binding.Id, binding);
        }

        public IThiessenLineBinding this[int id]
        {
            get
            {
                try
                {
                    return m_bindings[id];
                }
                catch (Exception e)
                {
                    // A missing id is rethrown as a general Exception naming the id, with the
                    // original exception kept as the inner exception.
                    throw new Exception(string.Format("Cab't get Thiessen binding for id {0}", id), e);
                }
            }
        }

        public IEnumerator<IThiessenLineBinding> GetEnumerator()
        {
            return m_bindings.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
