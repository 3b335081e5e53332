/*
 * Keeps a registry that maps types to short aliases and integer ids in both directions: a type is
 * found by any of its comma-separated alias names or by its id, and the reverse lookup returns a
 * TypeAlias holding the first alias and the id. Every method takes a lock on the registry
 * instance, so the three maps are read and updated together, and lookups return null when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Document.Serialization
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class TypeAlias
	{
		private Type _type;
		private string _alias;
		private int _id;

		public TypeAlias(Type type, string alias, int id)
		{
			_type = type;
			_alias = alias;
			_id = id;
		}

		public Type Type
		{
			get { return _type; }
		}

		public string Alias
		{
			get { return _alias; }
		}

		public int Id
		{
			get { return _id; }
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class TypeAliases
	{
		private Dictionary<string, Type> _mapAliasToType = new Dictionary<string, Type>();
		private Dictionary<int, Type> _mapIdToType = new Dictionary<int, Type>();
		private Dictionary<Type, TypeAlias> _mapTypeToAlias = new Dictionary<Type, TypeAlias>();

		public void RegisterTypeAlias(Type type, string alias, int id)
		{
			if (type == null)
				return;
			lock (this)
			{
				// Each comma-separated piece maps to the type, but only the first becomes the
				// stored alias: "A,B" makes both "A" and "B" resolve to the type, while
				// GetAliasByType reports "A". Registering again overwrites earlier entries.
				string[] aliases = alias.Split(',');
				foreach (string aa in aliases)
				{
					_mapAliasToType[aa] = type;
				}
				_mapIdToType[id] = type;
				_mapTypeToAlias[type] = new TypeAlias(type, aliases[0], id);
			}
		}

		public bool IsTypeAliasValid(Type type, string alias, int id)
		{
			lock (this)
			{
				return (!_mapAliasToType.ContainsKey(alias)) && (!_mapIdToType.ContainsKey(id)) && (!_mapTypeToAlias.ContainsKey(type));
			}
		}

		public TypeAlias GetAliasByType(Type type)
		{
			lock (this)
			{
				TypeAlias ta;
				if (_mapTypeToAlias.TryGetValue(type, out ta))
					return ta;
				return null;
			}
		}

		public Type GetTypeByAlias(string alias)
		{
			lock (this)
			{
				Type t;
				if (_mapAliasToType.TryGetValue(alias, out t))
					return t;
				return null;
			}
		}

		public Type GetTypeById(int id)
		{
			lock (this)
			{
				Type t;
				if (_mapIdToType.TryGetValue(id, out t))
					return t;
				return null;
			}
		}
	}
}
