using System.ComponentModel;

namespace C1.FenleVel
{
	/// <summary>
	/// Represents a collection of calculated values whose keys are unique property IDs and
	/// whose values are custom.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class CalculatedValuesHashtable : PropsHashtable<object>
	{
		private ValueDependencies m_calcProps;

		#region Infrastructure
		/// <summary>
		/// Shares the value 1001 with CalcPropsKey.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int DependencyPropertyKey = 1001;
		private const int CalcPropsKey = 1001;
		private const int HelpPropValuesKey = 1002;

		internal override bool HasSerializableState()
		{
			// State is saved if the base table or the dependency data has anything to write.
			return base.HasSerializableState() || m_calcProps.ShouldSerialize();
		}
		#endregion

		#region Serialization Code

		internal override void NS_Serialize(NativeWriter storage)
		{
			base.NS_Serialize(storage);
			// serialize help props
			storage.WriteObjectArrayProperty(HelpPropValuesKey, Values, false, true);

			if (m_calcProps.ShouldSerialize())
				storage.WriteSerializableProperty(CalcPropsKey, m_calcProps);
		}

		internal override void NS_DeserializeProp(NativeReader storage)
		{
			switch (storage.Position)
			{
				// Keys handled here are consumed; any other key is passed to the base reader.
				case CalcPropsKey:
					storage.ReadSerializable(ref m_calcProps);
					return;

				case HelpPropValuesKey:
					Values = storage.ReadObjectArray<object>();
					return;
			}
			base.NS_DeserializeProp(storage);
		}
		#endregion

		#region ** methods
			/// <summary>
			/// Deletes all values which are data independent
			/// </summary>
			public void ClearDataIndependentValues()
			{
				// Iterates backwards because deleting shrinks Count and shifts Keys.
				for (int i = Count-1; i >= 0; i--)
				{
					if (!IsDataDependent(Keys[i]))
						DeletePropValue(Keys[i]);
				}
			}

			/// <summary>
			/// Removes a value from <see cref="PropsHashtable{T}"/> and remove its data dependency flag.
			/// </summary>
			/// <param name="propKey">Unique id of the property</param>
			public override void DeletePropValue(int propKey)
			{
				// Removing the value also clears its dependency flag so a later reuse of the key
				// does not inherit it.
				base.DeletePropValue(propKey);
				m_calcProps.set_dataDependent(propKey, false);
			}

			/// <summary>
			/// Adds a new key-value pair to <see cref="PropsHashtable{T}"/>.
			/// </summary>
			/// <param name="propKey">Unique id of the property.</param>
			/// <param name="value">New value for <see cref="PropsHashtable{T}"/></param>
			/// <param name="dataDependent"><b>true</b> if the calculated value depends
			/// on the source or <b>false</b> if it doesn't.</param>
			public void SetPropValue(int propKey, object value, bool dataDependent)
			{
				// The flag is set before the value so both are recorded together for the key.
				m_calcProps.set_dataDependent(propKey, dataDependent);
				SetPropValue(propKey, value);
			}

			/// <summary>
			/// Specifies whether the value for the specified key is dependent on source or not.
			/// </summary>
			/// <param name="propKey">Unique id of the property.</param>
			/// <returns>True if there is a data dependency; otherwise false.</returns>
			public bool IsDataDependent(int propKey)
			{
				return m_calcProps.get_dataDependent(propKey);
			}

			/// <summary>
			/// Reads the stored last data change amount.
			/// </summary>
			internal decimal GetTolerance()
			{
				return m_calcProps.get_lastDataChange();
			}

			internal void SetTolerance(decimal changeSize)
			{
				m_calcProps.set_lastDataChange(changeSize);
			}
		#endregion
	}
}
