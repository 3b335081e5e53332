/*
 * Represents one RTF list definition: a collection of list levels plus its id, template id, level
 * count, index and override settings. ShapeKey backs Id and OwnerDocument holds the index, and
 * both use -1 to mean unassigned until RtfListTable.GetUniqueTemplates fills them. ReadRtf parses
 * a \list group and WriteRtf writes it back.
 */
using System;

using C1.Util;

namespace C1.Word.Objects
{
	public class RtfListTemplate : RtfCollection, IRtfList
	{
		/// <summary>
		/// Raw level and format-level counts, each clamped to 0–9 only when read through its
		/// property.
		/// </summary>
		private int _simple = 0, _override = 0;
		private int _order = 0, _templateId;
		private int _index, _id;
		private bool _startover;
		private RtfListType _listType;

		internal RtfListTemplate(RtfListTable list)
			: base(list)
		{
			Initial();
		}

		/// <summary>
		/// -1 marks the index and id as unassigned, which GetUniqueTemplates relies on when it
		/// hands out free values.
		/// </summary>
		private void Initial()
		{
			OwnerDocument = -1;
			ShapeKey = -1;
		}

		/// <summary>
		/// Read-only view of ShapeKey; the id is set through ShapeKey or by parsing \listid.
		/// </summary>
		public int Id
		{
			get
			{
				return ShapeKey;
			}
		}

		public int TemplateId
		{
			get
			{
				return _templateId;
			}
			internal set
			{
				_templateId = value;
			}
		}

		/// <summary>
		/// Clamps the stored value, so 12 reads as 9 and -3 reads as 0.
		/// </summary>
		public int LevelCount
		{
			get
			{
				int count = _simple;
				if (count < 0)
					count = 0;
				else if (count > 9)
					count = 9;
				return count;
			}
			set
			{
				_simple = value;
			}
		}

		internal int OwnerDocument
		{
			get
			{
				return _index;
			}
			set
			{
				_index = value;
			}
		}

		internal int ShapeKey
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		internal int FormatLevelCount
		{
			get
			{
				int format = _override;
				if (format < 0)
					format = 0;
				else if (format > 9)
					format = 9;
				return format;
			}
			set
			{
				_override = value;
			}
		}

		/// <summary>
		/// A positive explicit order wins; otherwise a non-negative id is used, else 0. With no
		/// order set, id 5 gives 5 and id -1 gives 0.
		/// </summary>
		public int ListOrder
		{
			get
			{
				if (_order <= 0)
				{
					if (_id >= 0)
						return _id;
					return 0;
				}
				return _order;
			}
			set
			{
				_order = value;
			}
		}

		internal bool OverrideStartAt
		{
			get
			{
				return _startover;
			}
			set
			{
				_startover = value;
			}
		}

		internal RtfListType ListType
		{
			get
			{
				return _listType;
			}
			set
			{
				_listType = value;
			}
		}

		/// <summary>
		/// Stops at the group end that takes the depth below its starting point. \listhybrid forces
		/// LevelCount to 0, and \listname groups are skipped.
		/// </summary>
		internal override void ReadRtf(RtfReader code)
		{
			int depth = code.Depth;
			while (code.ReadNextContent(false, false))
			{
				RtfTokenType ctype = code.Type;
				switch (ctype)
				{
					case RtfTokenType.Keyword:
						string reserved = code.Keyword;
						switch (reserved)
						{
							case "listlevel":
								RtfListLevel level = new RtfListLevel(this);
								level.ReadRtf(code);
								Add(level);
								break;
							case "listhybrid":
								LevelCount = 0;
								break;
							case "listname":
								RtfContent.SkipGroup(code);
								break;
							default:
								RtfDocumentSection.SkipToken(code);
								break;
						}
						break;
					case RtfTokenType.Value:
						RtfPropertyToken param = ((RtfPropertyToken)code.Param);
						reserved = code.Keyword;
						int val = param.Value;
						switch (reserved)
						{
							case "listid":
								ShapeKey = val;
								break;
							case "listtemplateid":
								TemplateId = val;
								break;
							case "listsimple":
								LevelCount = val;
								break;
							default:
								RtfDocumentSection.SkipToken(code);
								break;
						}
						break;
					case RtfTokenType.GroupStart:
					case RtfTokenType.GroupEnd:
						RtfGroupToken group = (RtfGroupToken)code.Param;
						if (depth > code.Depth && group.IsEnd)
							return;
						C1WordDocument.SizeLimit(depth <= code.Depth);
						break;
					case RtfTokenType.Text2:
						break;
					case RtfTokenType.Binary:
						break;
					default:
						RtfDocumentSection.SkipToken(code);
						break;
				}
			}
		}

		internal override void WriteRtf(RtfWriter exptr)
		{
			exptr.BeginGroup();
			exptr.WriteKeyword("list");

			exptr.WriteControlWord("listtemplateid", TemplateId);
			// Counts from 1 to 8 are written as \listsimple. A count of 0 or 9 writes \listhybrid
			// instead, so a stored 12, which clamps to 9, is written as hybrid.
			if (LevelCount > 0 && LevelCount < 9)
				exptr.WriteControlWord("listsimple", LevelCount);
			else
				exptr.WriteKeyword("listhybrid");

			foreach (object level in this)
				((RtfListLevel)level).WriteRtf(exptr);

			// \listid is written for every nonzero id, including the unassigned -1.
			if (Id != 0)
				exptr.WriteControlWord("listid", Id);

			exptr.EndGroup();
		}

		internal override void ReadXml(System.Xml.XmlReader xmlr)
		{
		}

		internal override void WriteXml(System.Xml.XmlWriter xmlw)
		{
		}

		internal override void ReadText(System.IO.TextReader reader)
		{
		}

		internal override void WriteText(System.IO.TextWriter writer)
		{
		}

		public RtfListLevel this[int index]
		{
			get
			{
				return (RtfListLevel)base[index];
			}
			set
			{
				base[index] = value;
			}
		}

		/// <summary>
		/// The owner must be an RtfListTable, or FormatException is thrown. Only cloned levels are
		/// copied, so the new template starts with its id and index at -1 and its other settings at
		/// defaults.
		/// </summary>
		public override RtfCollection Clone(RtfObject owner)
		{
			if (!(owner is RtfListTable))
				throw new FormatException("The owner is Word/RTF list table only.");
			RtfListTemplate list = new RtfListTemplate((RtfListTable)owner);
			for (int i = 0; i < Count; ++i)
			{
				RtfListLevel level = (RtfListLevel)this[i].Clone();
				list.Add(level);
			}
			return list;
		}

		/// <summary>
		/// Accepts only RtfListLevel items and throws ArgumentException for anything else.
		/// </summary>
		internal override bool ValidateItem(RtfObject obj)
		{
			if (!(obj is RtfListLevel))
				throw new ArgumentException("Collection for only RtfFont objects.");

			return base.ValidateItem(obj);
		}

		/// <summary>
		/// Restores the -1 markers after the base reset, so a reset template is renumbered on the
		/// next write.
		/// </summary>
		internal override void ResetState()
		{
			base.ResetState();
			Initial();
		}
	}
}
