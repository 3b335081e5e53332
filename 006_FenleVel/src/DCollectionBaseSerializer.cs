/*
 * Writes and reads list-like collections and a print document's fragments for the native stream.
 * CollectionSerializer sets the layout: a header for the collection object, an item count, then
 * each item either as a nested value or as a serialized object, chosen by overridable flags that
 * subclasses change. On read, the collection is allocated or reused through the context, cleared,
 * registered under its id, filled, and popped from the processed list when newly allocated.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using C1.FenleVel;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Util;
using C1.Util;

	#region class CollectionSerializer
	internal class CollectionSerializer : CustomSerializer
	{
		/// <summary>
		/// These three flags drive Serialize and Deserialize: ItemsAreValues picks the nested-value
		/// path, while IncludeItemType and TrackReferences are passed per item only on the object
		/// path.
		/// </summary>
		protected virtual bool IncludeItemType
		{
			get { return true; }
		}

		protected virtual bool ItemsAreValues
		{
			get { return false;}
		}
		protected virtual bool TrackReferences
		{
			get { return true; }
		}

		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			IList il = (IList)obj;
			// This header is read back in Deserialize by ReadStringAndInt as a type name and an
			// id.
			ser.WriteObject(obj, exceptionOnError);
			ser.WriteInt(il.Count);
			if (ItemsAreValues)
			{
				for (int i = 0; i < il.Count; i++)
				{
					ser.WriteNestedObject(il[i]);
				}
			}
			else
			{
				for (int i = 0; i < il.Count; i++)
				{
					ser.WriteSerializedObject(il[i], IncludeItemType, TrackReferences);
				}
			}
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			string type_name;
			int id1;

			deser.ReadStringAndInt(out type_name, out id1);

			bool existing;
			// Only when existing is false are the properties populated and, at the end, the
			// processed list popped, so those two steps stay paired.
			deser.Context.m_AllocateObject(type_name, id1, type, ref tmp, out existing);

			if (!existing)
				deser.Context.m_PopulateObjectProperties(tmp);

			IList coll = (IList)tmp;
			coll.Clear();

			// The collection is registered under id before its items are read, so the id is
			// already in place while nested items are being deserialized.
			deser.Context.m_RegisterObject(id, tmp);

			int count = deser.ReadInt();
			if (ItemsAreValues)
			{
				for (int i = 0; i < count; i++)
				{
					deser.ReadList(coll);
				}
			}
			else
			{
				for (int i = 0; i < count; i++)
					coll.Add(deser.ReadObject(null, null, null));
			}

			if (!existing)
				deser.Context.m_PopFromProcessedList();

		}

		public static readonly CollectionSerializer Instance = new CollectionSerializer();
	}
	#endregion

	#region class ValueCollectionSerializer
	/// <summary>
	/// Items take the nested-value path, where the IncludeItemType override has no effect because
	/// Serialize passes it only on the object path.
	/// </summary>
	internal class ValueCollectionSerializer : CollectionSerializer
	{
		protected override bool IncludeItemType
		{
			get { return false; }
		}

		protected override bool ItemsAreValues
		{
			get { return true; }
		}

		public static readonly new ValueCollectionSerializer Instance = new ValueCollectionSerializer();
	}
	#endregion

	#region class ObjectCollectionSerializer
	internal class ObjectCollectionSerializer : CollectionSerializer
	{
		protected override bool IncludeItemType
		{
			get { return false; }
		}

		protected override bool ItemsAreValues
		{
			get { return false; }
		}

		public static readonly new ObjectCollectionSerializer Instance = new ObjectCollectionSerializer();
	}
	#endregion

	#region class FastListSerializer
	internal class FastListSerializer : CollectionSerializer
	{
		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			string type_name;
			int id1;

			deser.ReadStringAndInt(out type_name, out id1);

			bool existing;
			deser.Context.m_AllocateObject(type_name, id1, type, ref tmp, out existing);

			if (!existing)
				deser.Context.m_PopulateObjectProperties(tmp);

			FastList coll = (FastList)tmp;
			coll.Clear();

			deser.Context.m_RegisterObject(id, tmp);

			int count = deser.ReadInt();
			if (ItemsAreValues)
			{
				for (int i = 0; i < count; i++)
				{
					deser.ReadList((IList)coll);
				}
			}
			else
			{
				// AddUnsorted appends in stream order without the binary search or the duplicate
				// check of FastList.Add, so the list comes back sorted only if it was sorted when
				// written.
				for (int i = 0; i < count; i++)
					coll.AddUnsorted(deser.ReadObject(null, null, null));
			}

			if (!existing)
				deser.Context.m_PopFromProcessedList();
		}

		public static readonly new FastListSerializer Instance = new FastListSerializer();
	}
	#endregion

	#region class OwnedCollectionSerializer
	internal class OwnedCollectionSerializer : CollectionSerializer
	{
		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			string type_name;
			int id1;

			deser.ReadStringAndInt(out type_name, out id1);

			bool existing;
			deser.Context.m_AllocateObject(type_name, id1, type, ref tmp, out existing);

			if (!existing)
				deser.Context.m_PopulateObjectProperties(tmp);

			OwnedCollectionBase coll = (OwnedCollectionBase)tmp;
			// The owner is taken from the context and set before Clear and AddItem run on the
			// collection.
			coll.Owner = deser.Context.m_Owner;
			coll.Clear();

			deser.Context.m_RegisterObject(id, tmp);

			int count = deser.ReadInt();
			if (ItemsAreValues)
			{
				for (int i = 0; i < count; i++)
					deser.ReadList((IList)coll);
			}
			else
			{
				for (int i = 0; i < count; i++)
					coll.AddItem(deser.ReadObject(null, null, null));
			}

			if (!existing)
				deser.Context.m_PopFromProcessedList();
		}

		public static readonly new OwnedCollectionSerializer Instance = new OwnedCollectionSerializer();
	}
	#endregion

	#region class OwnedValueCollectionSerializer
	internal class OwnedValueCollectionSerializer : OwnedCollectionSerializer
	{
		protected override bool IncludeItemType
		{
			get { return false; }
		}

		protected override bool ItemsAreValues
		{
			get { return true; }
		}

		public static readonly new OwnedValueCollectionSerializer Instance = new OwnedValueCollectionSerializer();
	}
	#endregion

	#region class OwnedObjectCollectionSerializer
	internal class OwnedObjectCollectionSerializer : OwnedCollectionSerializer
	{
		protected override bool IncludeItemType
		{
			get { return false; }
		}

		protected override bool ItemsAreValues
		{
			get { return false; }
		}

		public static readonly new OwnedObjectCollectionSerializer Instance = new OwnedObjectCollectionSerializer();
	}
	#endregion

	#region class CodeRangeSerializer
	internal class CodeRangeSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			CodeRange cr = (CodeRange)obj;

			// Each bound is cast to ushort, so only its low 16 bits survive: a bound of 65537
			// reads back as 1.
			ser.WriteUInt16((ushort)cr.First);
			ser.WriteUInt16((ushort)cr.Last);
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			// C# evaluates arguments left to right, so the first UInt16 read becomes First and the
			// second becomes Last, mirroring the write order.
			tmp = new CodeRange(deser.ReadUInt16(), deser.ReadUInt16());
		}

		public static readonly CodeRangeSerializer Instance = new CodeRangeSerializer();
	}
	#endregion

	#region class PrintDocumentSerializer
	internal class PrintDocumentSerializer : CustomSerializer
	{
		#region Inner code

		/// <summary>
		/// Adds a fragment to its render object's Fragments and recurses through its children, so a
		/// whole fragment tree is attached depth-first.
		/// </summary>
		void m_SetFragmentCollection(RenderFragment rf)
		{
			((OwnedCollectionBase)rf.RenderObject.Fragments).AddItem(rf);
			if (rf.HasChildren)
			{
				foreach (RenderFragment tmp in rf.Children)
				{
					m_SetFragmentCollection(tmp);
				}
			}
		}

		#endregion Inner code

		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			C1PrintDocument prn = (C1PrintDocument)obj;

			ser.WriteInt(prn.Pages.Count);
			foreach (C1Page p in prn.Pages)
			{
				ser.WriteInt(p.Fragments.Count);
				foreach (RenderFragment rf in p.Fragments)
				{
					ser.WriteSerializedObject((IC1NativeSerializable)rf, true, true);
				}
			}
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			// tmp is expected to already hold the document; pages are not created here, and
			// fragments are attached through their own Page and RenderObject references.
			C1PrintDocument prn = (C1PrintDocument)tmp;

			int pcnt = deser.ReadInt();
			for (int i = 0; i < pcnt; i++)
			{
				int fcnt = deser.ReadInt();
				for (int j = 0; j < fcnt; j++)
				{
					RenderFragment rf = (RenderFragment)deser.ReadObject(null, null, null);
					// A fragment whose Page is null is read but attached nowhere, neither to a
					// page nor to its render object.
					if (rf.Page != null)
					{
						((OwnedCollectionBase)rf.Page.Fragments).AddItem(rf);
						m_SetFragmentCollection(rf);
					}
				}
			}
		}

    public static readonly PrintDocumentSerializer Instance = new PrintDocumentSerializer();
	}
	#endregion
