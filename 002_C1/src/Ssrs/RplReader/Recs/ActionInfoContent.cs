/*
 * Reads the actions inside an action block: an Int32 count, then for each entry a type byte that
 * must be 3 and an Action record.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace C1.Ssrs.RplReader.Recs
{
	public class ActionInfoContent : RplRec
	{
		public const byte c_Action = 3;
		public Action[] Items;

        protected override void Read(RplReader rr)
		{
			int cnt = rr.ReadInt32();
			if (cnt < 0)
				throw new RplParsingException(Strings.RplReaderInvalidRplRecord, this.GetType().Name);
			List<Action> items = new List<Action>();
			for (int i = 0; i < cnt; i++)
			{
				if (rr.ReadByte() != c_Action)
				{
					throw new RplParsingException(Strings.RplReaderInvalidRplRecord, this.GetType().Name);
				}
				// Action resolves to a record type from an enclosing namespace, which outranks the
				// System.Action delegate imported above.
				Action item = new Action();
				item.ReadRec(rr);
				items.Add(item);
			}
			Items = items.ToArray();
		}
	}
}
