/*
 * Carries a grid frame's layout between the frame and an XML string. When built with an owner,
 * each getter reads live state from that owner, so the Props getter serializes the current grid,
 * including non-public members. Load goes the other way. It deserializes the text into a second,
 * ownerless Blob whose setters fill the backing fields. It then copies those fields onto the owner
 * and adds any missing named styles.
 */
using System;
using C1.Win.TrueDBGrid;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using C1.Win.TrueDBGrid.Util.Xml.Serialization;
using System.ComponentModel;
using C1.Win.TrueDBGrid.BaseGrid;

namespace C1.Win.TrueDBGrid.Design
{
  [Browsable(false)]
	internal class Blob
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public Blob()
		{
		}

		internal Blob(Frame owner)
		{
			m_owner = owner;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[CollectionElementType(typeof(C1DataColumn))]
		public C1DataColumnCollection DataCols
		{
			get
			{
				if (m_owner != null)
					return m_owner.da;			// editing colletion directly no need to copy result
				else
					return m_dataCol;
			}
			set { m_dataCol = value; }
		}

		[TypeSerialization(TypeSerialization.FullName)]
		public ContextWrapper Styles
		{
			// With an owner, each read wraps the owner's bw in a new ContextWrapper; only the
			// ownerless path returns the stored m_context.
			get
			{
				if (m_owner != null)
					return new ContextWrapper(m_owner.bw);
				else
					return m_context;
			}
			set { m_context = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[CollectionElementType(typeof(Split))]
		[TypeSerialization(TypeSerialization.Custom)]
		public SplitCollection Splits
		{
			get
			{
				if (m_owner != null)
					return m_owner.cs;
				else
					return m_splits;
			}
			set { m_splits = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[CollectionElementType(typeof(Style))]
		public GridStyleCollection NamedStyles
		{
			get
			{
				if (m_owner != null)
					return m_owner.cl;
				else
					return m_namedStyles;
			}
			set { m_namedStyles = value; }
		}

		public int vertSplits
		{
			get
			{
				if (m_owner != null)
				{
					return m_owner.cs.b;
				}
				else
					return m_splitRowCount;
			}
			set { m_splitRowCount = value; }
		}

		public int horzSplits
		{
			get
			{
				if (m_owner != null)
				{
					return m_owner.cs.c;
				}
				else
					return m_splitColCount;
			}
			set { m_splitColCount = value; }
		}

		public LayoutEnum Layout
		{
			// Without an owner this returns None rather than m_layout, so Load reads the field
			// directly.
			get
			{
				if (m_owner != null)
					return m_owner.du;
				else
					return LayoutEnum.None;
			}
			set { m_layout = value; }
		}

		public int DefaultRecSelWidth
		{
			// The getter always reports the current scroll bar width, so serialized text records
			// this machine's width; the setter keeps the saved value for Load to compare.
			get
			{
				return SystemInformation.VerticalScrollBarWidth;
			}
			set { m_defRecSelWidth = value; }
		}

		public Rectangle ClientArea
		{
			get
			{
				if (m_owner != null)
					return m_owner.ClientRectangle;
				else
					return Rectangle.Empty;
			}
			set { m_clientRect = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[CollectionElementType(typeof(int))]
		public int[] Grouping
		{
			get
			{
				// Only a C1TrueDBGrid owner supplies live grouping; any other Frame falls through
				// to the stored indexes.
				if (m_owner != null)
				{
					C1TrueDBGrid grid = m_owner as C1TrueDBGrid;
					if (grid != null)
						return grid.p_b;
				}

				return _groupIndexes;
			}
			set { _groupIndexes = value; }
		}

		public Style PrintPageHeaderStyle
		{
			get
			{
				if (m_owner != null)
				{
					C1TrueDBGrid grid = m_owner as C1TrueDBGrid;
					if (grid != null)
						return grid.PrintInfo.mn;
				}

				return _pageHeaderStyle;
			}
			set { _pageHeaderStyle = value; }
		}

		public Style PrintPageFooterStyle
		{
			get
			{
				if (m_owner != null)
				{
					C1TrueDBGrid grid = m_owner as C1TrueDBGrid;
					if (grid != null)
						return grid.PrintInfo.e;
				}

				return _pageFooterStyle;
			}
			set { _pageFooterStyle = value; }
		}

		internal void Load(string s)
		{
			// Null or empty text leaves the owner untouched.
			if (s == null || s.Length == 0)
				return;

			MemoryStream memStream = new MemoryStream();
			StreamWriter sw = new StreamWriter(memStream);

			sw.Write(s);
			sw.Flush();

			memStream.Seek(0, SeekOrigin.Begin);

			// we break our own rule here
			// we want to deserialize to non-public members -- 8.0 internals
			Serializer propSer = new Serializer();
			propSer.NonPublic = true;
			string props = "";

			using (StreamReader sr = new StreamReader(memStream))
			{
				string oldC1NS = "C1.Win.C1TrueDBGrid";
				string newC1NS = typeof(C1TrueDBGrid).Namespace;

				// Rewrites every occurrence of C1.Win.C1TrueDBGrid to the namespace C1TrueDBGrid
				// has here, so type names in the text resolve against this assembly.
				props = sr.ReadToEnd().Replace(oldC1NS, newC1NS);
			}
			
			// The new Blob has no owner, so deserialization lands in its backing fields, which the
			// steps below read.
			Blob blob = (Blob)propSer.Deserialize(props, typeof(Blob));

			sw.Close();
			memStream.Close();

			// Existing views are disposed and controls cleared before the deserialized splits
			// replace cs. Views whose ba is null are first given the owner.
			foreach (View view in m_owner.cs)
			{
				if (view.ba == null)
					view.ba = m_owner;

				view.Dispose();
			}

			m_owner.Controls.Clear();

			m_owner.be = blob.m_clientRect;
			m_owner.bw = blob.m_context.m_ctx;
			m_owner.cs = blob.m_splits;
			m_owner.cs.c = blob.m_splitColCount;
			m_owner.cs.b = blob.m_splitRowCount;
			m_owner.cl = blob.m_namedStyles;
			m_owner.cp.a = m_owner;
			m_owner.du = blob.m_layout;
			// Each of these three blocks runs only when m_o reports false for its name. It builds
			// a binding from that name and the parent name passed to m_n, wraps it in a Style
			// named the same, and adds it to cl.
			if (!m_owner.bw.m_o("RowSelector"))
			{
				StyleBinding gstl = m_owner.bw.m_c("RowSelector", m_owner.bw.m_n("RecordSelector"));
				Style stl = new Style(gstl, m_owner);
				stl.g = "RowSelector";
				stl.m_a("RecordSelector");
				m_owner.cl.Add(stl);
				m_owner.bw.m_c(null, gstl);
			}

			if (!m_owner.bw.m_o("ColumnSelector"))
			{
				StyleBinding gstl = m_owner.bw.m_c("ColumnSelector", m_owner.bw.m_n("Heading"));
				Style stl = new Style(gstl, m_owner);
				stl.g = "ColumnSelector";
				stl.m_a("Heading");
				m_owner.cl.Add(stl);
				m_owner.bw.m_c(null, gstl);
			}

			if (!m_owner.bw.m_o("HeadingHot"))
			{
				StyleBinding gstl = m_owner.bw.m_c("HeadingHot", m_owner.bw.m_n("Heading"));
				Style stl = new Style(gstl, m_owner);
				stl.g = "HeadingHot";
				stl.m_a("Heading");
				m_owner.cl.Add(stl);
				m_owner.bw.m_c(null, gstl);
			}

			C1TrueDBGrid tdbg = m_owner as C1TrueDBGrid;

			if (tdbg != null)
			{
				tdbg.v = blob._groupIndexes;
				// A missing footer style calls e.m_a(), while a missing header style leaves mn as
				// it was.
				if (blob.PrintPageFooterStyle == null)
					tdbg.e.m_a();
				else
					tdbg.e.e = blob.PrintPageFooterStyle;
				if (blob.PrintPageHeaderStyle != null)
					tdbg.e.mn = blob.PrintPageHeaderStyle;
			}

			// An owner width equal to the saved default follows the system. For example, saved 17
			// with a current scroll bar width of 20 sets fy to 20; any other value is kept.
			if (m_owner.fy == blob.m_defRecSelWidth)
				m_owner.fy = SystemInformation.VerticalScrollBarWidth;

			// Data columns are replaced only when the text supplied them.
			if (blob.m_dataCol != null)
				m_owner.da = blob.m_dataCol;

			if (m_owner.bo)
				m_owner.m_im();
		}

		internal string Props
		{
			get
			{

				// Needs an owner. m_serializing is set only for the Serialize call, while the
				// getters read the live owner.
				MemoryStream memStream = new MemoryStream();
				Serializer propSer = new Serializer();

				m_owner.m_serializing = true;
				// we break our own rule here
				// we need to serialize unpublished properties -- 8.0 naming awareness
				propSer.NonPublic = true;
				
				propSer.Serialize(memStream, this, null, out XmlTextWriter xtw);
				m_owner.m_serializing = false;
				memStream.Seek(0, SeekOrigin.Begin);
				StreamReader sr = new StreamReader(memStream);
				string props = sr.ReadToEnd();

				sr.Close();
				xtw.Close();

				return props;
			}
		}



		Frame m_owner = null;
		/// <summary>
		/// Backing fields hold values set by deserialization when there is no owner; with an owner
		/// most getters ignore them.
		/// </summary>
		SplitCollection m_splits = new SplitCollection();
		int m_splitRowCount;
		int m_splitColCount;
		LayoutEnum m_layout;
		C1DataColumnCollection m_dataCol = new C1DataColumnCollection();
		int[] _groupIndexes = new int[0];
		Rectangle m_clientRect = Rectangle.Empty;
		ContextWrapper m_context = new ContextWrapper();
		int m_defRecSelWidth;
		GridStyleCollection m_namedStyles = new GridStyleCollection();
		Style _pageFooterStyle, _pageHeaderStyle;
	}
}
