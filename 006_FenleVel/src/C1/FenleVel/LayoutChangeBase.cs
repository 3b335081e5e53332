using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using C1.FenleVel.Serialization;
using C1.FenleVel.NativeSerialization;

namespace C1.FenleVel
{
	/// <summary>
	/// The base class for all change commands that can be issued when rendering the document.
	/// The following classes are currently defined: LayoutChangeNewPage, LayoutChangeNewColumn and LayoutChangeNewLine.
	/// </summary>
	[C1ClassSerialization(true)]
	public abstract class LayoutChangeBase : ICloneable, IC1NativeSerializable
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int SerializationVersion = 1;

		/// <summary>
		/// Initializes a new instance of the LayoutChangeBase class.
		/// </summary>
		protected LayoutChangeBase()
		{
		}

		internal virtual void NS_Serialize(NativeWriter writer)
		{
		}
		internal virtual void NS_Deserialize(NativeReader reader)
		{
			// Each property is preceded by a true flag and the list ends with false; the reader is
			// expected to be positioned on the property tag when NS_DeserializeProp runs.
			while (reader.ReadBool())
			{
				NS_DeserializeProp(reader);
			}
		}
		/// <summary>
		/// Called for tags no subclass recognizes; doing nothing leaves the value unread.
		/// </summary>
		internal virtual void NS_DeserializeProp(NativeReader reader)
		{
		}

		internal virtual void SetDocument(C1PrintDocument document)
		{ }

		internal virtual void CollectPageLayouts(C1PrintDocument.FontCache collector)
		{ }

		/// <summary>
		/// Assign other <see cref="LayoutChangeBase"/> to this one.
		/// </summary>
		/// <param name="source">Source object for assigning.</param>
		public virtual void AssignFrom(LayoutChangeBase source)
		{ }

		/// <summary>
		/// Clone this object.
		/// </summary>
		/// <returns>Clone copy.</returns>
		public LayoutChangeBase Clone()
		{
			// Every subclass needs a parameterless constructor, public or not, or GetConstructor
			// returns null and Clone throws.
			LayoutChangeBase result = (LayoutChangeBase)GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Utils.EmptyTypes, null).Invoke(null);
			// Copying is left to AssignFrom, so a subclass field not copied there is lost in the
			// clone.
			result.AssignFrom(this);
			return result;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		#region IC1NativeSerializable

		void IC1NativeSerializable.Serialize(NativeWriter writer)
		{
			NS_Serialize(writer);
		}

		void IC1NativeSerializable.Deserialize(NativeReader reader)
		{
			NS_Deserialize(reader);
		}

		#endregion

		internal virtual void RefreshHeaderFooter()
		{ }
	}
}
