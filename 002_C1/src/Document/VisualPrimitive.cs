using System;
using C1.Document.Serialization;
using System.ComponentModel;

//*****************************************************
namespace C1.Document
{
	/// <summary>
	/// Base class for all visual primitives.
	/// </summary>
	public abstract class VisualPrimitive : INotifyPropertyChanged, IC1Serializable, ICloneableObject, ICloneable
	{
		#region ** internal members
		/// <summary>
		/// Each subclass returns one static table shared by all its instances. Serialize and
		/// Deserialize delegate to it.
		/// </summary>
		internal abstract IC1PropsTable GetPropsTable();
		#endregion

		//----------------------------------
		#region ** public members

		//----------------------------------
		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// <b>GetHashCodeInt</b> is suitable for use in hashing algorithms and data structures
		/// like a hash table.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"></see>.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract int GetHashCodeInt();


		///<summary>Creates a new instance of the current <see cref="VisualPrimitive"/> object.</summary>
		///<returns>An instance of the <b>VisualPrimitive</b> class.</returns>
		public abstract VisualPrimitive CreateSame();

		/// <summary>
		/// Copies the properties of an existing <see cref="VisualPrimitive"/> object.
		/// </summary>
		/// <param name="source">An existing <see cref="VisualPrimitive"/> object.</param>
		public abstract void AssignFrom(VisualPrimitive source);

		/// <summary>
		/// After comparing current object properties with specified one
		/// returns logical value indicating whether specified object is equal to current one
		/// </summary>
		/// <param name="v">Specified object to compare</param>
		/// <returns>Logical value indicating whether specified object is equal to current one</returns>
		public abstract bool Compare(VisualPrimitive v);

		#endregion

		//----------------------------------
		#region ** serialization

		internal virtual void Serialize(C1WriterBase a) { GetPropsTable().Serialize(a, this); }
		internal virtual void Deserialize(C1ReaderBase a) { GetPropsTable().Deserialize(a, this); }
		///<summary>Notifies clients that the primitive's properties have changed.</summary>
		///<param name="propertyName">Specified property name.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Passes the name through unchanged, including null.
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}


		/// <summary>
		/// Represents the PropsTable of the <see cref="VisualPrimitive"/>.
		/// </summary>
		/// <typeparam name="T">Type deriving from <see cref="VisualPrimitive"/>.</typeparam>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class PropsTable<T> : C1PropsTable<T> where T : VisualPrimitive
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="VisualPrimitive.PropsTable{T}"/> class.
			/// </summary>
			public PropsTable()
			{
			}
		}
		#endregion

		#region ** ICloneable
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public VisualPrimitive Clone()
		{ var v = CreateSame(); v.AssignFrom(this); return v; }
		#endregion

		//----------------------------------
		#region ** public static methods and operators
		/// <summary>
		/// Static comparison of two <see cref="VisualPrimitive"/> objects.
		/// </summary>
		public static bool Compare(VisualPrimitive x, VisualPrimitive y)
		{
			// The same reference, or both null, counts as equal, and exactly one null does not.
			// Otherwise the Compare of x decides, and in the types shown it returns false for a
			// different subclass.
			if (x == y)
				return true;
			if (x == null || y == null)
				return false;
			return x.Compare(y);
		}
		#endregion

		#region ** events
		/// <summary>
		/// Occurs when the properties of any member of class changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region ** IC1Serializable Members
		void IC1Serializable.Serialize(C1WriterBase a) { Serialize(a); }
		void IC1Serializable.Deserialize(C1ReaderBase a) { Deserialize(a); }
		/// <summary>
		/// Does nothing. Properties are read through the props table in Deserialize.
		/// </summary>
		void IC1Serializable.ReadProp(C1ReaderBase a) { }
		#endregion

		#region ** ICloneableObject Members

		object ICloneableObject.CreateSame() { return CreateSame(); }
		/// <summary>
		/// A source that is not a VisualPrimitive throws InvalidCastException. Null passes through,
		/// and the AssignFrom overrides shown then return without change.
		/// </summary>
		void ICloneableObject.AssignFrom(object a) { AssignFrom((VisualPrimitive)a); }
		object ICloneable.Clone() { return Clone(); }

		#endregion
	}
}
