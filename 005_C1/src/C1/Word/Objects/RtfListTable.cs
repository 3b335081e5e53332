/*
 * Collects list templates from the RTF \listtable and merges \listoverridetable entries into them
 * by id. Before writing, GetUniqueTemplates drops empty and textually duplicate templates and
 * assigns free ranks, indices and ids. WriteRtf then emits the templates and an override table
 * numbered 1, 2, … in rank order.
 */
using System;
using System.Collections.Generic;

using C1.Util;

namespace C1.Word.Objects
{
	public class RtfListTable : RtfCollection
	{
		private bool _hybrid;

		/// <summary>
		/// New tables start in hybrid mode.
		/// </summary>
		internal RtfListTable(RtfDocumentSection root)
			: base(root)
		{
			IsHybrid = true;
		}

		public bool IsHybrid
		{
			get
			{
				return _hybrid;
			}
			set
			{
				_hybrid = value;
			}
		}

		/// <summary>
		/// Used for both \listtable and \listoverridetable, so one instance first gathers templates
		/// and then applies overrides to them. It stops at the group end that drops below the
		/// starting depth.
		/// </summary>
		internal override void ReadRtf(RtfReader code)
		{
			int depth = code.Depth;
			while (code.ReadNextContent(true, false))
			{
				RtfTokenType ctype = code.Type;
				switch (ctype)
				{
					case RtfTokenType.Keyword:
						string reserved = code.Keyword;
						switch (reserved)
						{
							case "list":
								RtfListTemplate templates = new RtfListTemplate(this);
								templates.ReadRtf(code);
								// A template still carrying the unassigned index of -1 takes its
								// level count as its index.
								if (templates.OwnerDocument < 0)
									templates.OwnerDocument = templates.Count;
								Add(templates);
								break;
							case "listoverride":
								RtfListOverride overrides = new RtfListOverride(this);
								overrides.ReadRtf(code);
								// The first template whose id matches receives the override
								// settings. An override that matches no template is dropped.
								foreach (RtfListTemplate templ in this)
								{
									if (templ.Id == overrides.Id)
									{
										templ.OverrideStartAt = overrides.IsOverrideStartAt;
										templ.FormatLevelCount = overrides.FormatLevelCount;
										templ.ShapeKey = overrides.ListOrder;
										break;
									}
								}
								break;
							case "ftnsep":
								RtfContent.SkipGroup(code);
								break;
							default:
								RtfDocumentSection.SkipToken(code);
								break;
						}
						break;
					case RtfTokenType.Value:
						RtfDocumentSection.SkipToken(code);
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

		/// <summary>
		/// Linear search that returns the first template with a matching id, or null.
		/// </summary>
		internal RtfListTemplate FindTemplateById(int id)
		{
			foreach (RtfListTemplate list in this)
				if (list.Id == id)
					return list;
			return null;
		}

		/// <summary>
		/// Mutates templates while ranking them. Empty ones are skipped, and any template whose
		/// ToString matches an earlier one keeps only the first. A rank starts at ListOrder and
		/// steps up until free, so two templates with order 3 get ranks 3 and 4. Set indices are
		/// bumped until unique, and positive ids are recorded once.
		/// </summary>
		internal ICollection<RtfListTemplate> GetUniqueTemplates(
			out SortedDictionary<int, RtfListTemplate> ordering)
		{
			var repeat = new Dictionary<string, int>();
			var simples = new List<RtfListTemplate>();
			var numIndex = new Dictionary<int, int>();
			var idIndex = new Dictionary<int, int>();
			ordering = new SortedDictionary<int, RtfListTemplate>();

			foreach (RtfListTemplate templ in this)
			{
				if (templ.Count == 0)
					continue;

				string text = templ.ToString();
				if (!repeat.ContainsKey(text))
				{
					repeat.Add(text, ordering.Count);
					int rank = templ.ListOrder;
					while (ordering.ContainsKey(rank))
						rank++;
					ordering.Add(rank, templ);

					if (templ.OwnerDocument >= 0)
					{
						while (numIndex.ContainsKey(templ.OwnerDocument))
							templ.OwnerDocument++;
						numIndex.Add(templ.OwnerDocument, rank);
					}

					if (templ.Id > 0 && !idIndex.ContainsKey(templ.Id))
						idIndex.Add(templ.Id, rank);

					simples.Add(templ);
				}
			}

			// Runs in rank order, giving a template with no index the smallest free index from 0
			// and one with no positive id the smallest free id from 1.
			foreach (var pair in ordering)
			{
				int index = pair.Value.OwnerDocument;
				if (index < 0)
				{
					index = 0;
					while (numIndex.ContainsKey(index))
						index++;
					numIndex.Add(index, pair.Key);
					pair.Value.OwnerDocument = index;
				}

				int id = pair.Value.Id;
				if (id <= 0)
				{
					id = 1;
					while (idIndex.ContainsKey(id))
						id++;
					idIndex.Add(id, pair.Key);
					pair.Value.ShapeKey = id;
				}
			}

			return simples;
		}

		/// <summary>
		/// Override entries are numbered by their position in rank order, so the third-ranked
		/// template gets \ls3 whatever its index is.
		/// </summary>
		internal override void WriteRtf(RtfWriter exptr)
		{
			int o = 0;
			SortedDictionary<int, RtfListTemplate> ordering;
			ICollection<RtfListTemplate> templates = GetUniqueTemplates(out ordering);

			exptr.BeginDestination();
			exptr.WriteKeyword("listtable");
			foreach (RtfListTemplate temp in templates)
				temp.WriteRtf(exptr);
			exptr.EndGroup();

			exptr.BeginDestination();
			exptr.WriteKeyword("listoverridetable");

			foreach (KeyValuePair<int, RtfListTemplate> pair in ordering)
			{
				RtfListTemplate orv = pair.Value;
				exptr.BeginGroup();
				exptr.WriteKeyword("listoverride");
				exptr.WriteControlWord("listid", orv.Id);
				exptr.WriteControlWord("listoverridecount", orv.LevelCount);
				if (orv.FormatLevelCount > 0)
					exptr.WriteControlWord("listoverrideformat", orv.FormatLevelCount);
				o++;
				exptr.WriteControlWord("ls", o);
				exptr.EndGroup();
			}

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

		/// <summary>
		/// Casts on both get and set, so an item that is not an IRtfList throws
		/// InvalidCastException.
		/// </summary>
		public IRtfList this[int index]
		{
			get
			{
				return (IRtfList)base[index];
			}
			set
			{
				base[index] = (RtfObject)value;
			}
		}

		public override RtfCollection Clone(RtfObject owner)
		{
			return null;
		}

		/// <summary>
		/// Only IRtfList items pass, and anything else throws ArgumentException before the base
		/// check runs.
		/// </summary>
		internal override bool ValidateItem(RtfObject obj)
		{
			if (!(obj is IRtfList))
				throw new ArgumentException("Collection for only RtfFont objects.");

			return base.ValidateItem(obj);
		}
	}
}
