/*
 * An unchanging pair of a row or column index and a dock style, with a test for the Top, Bottom
 * and Fill styles.
 */
#pragma warning disable 1591
namespace C1.Win.Command
{
	using System;
	using System.Windows.Forms;

	internal class DockSlot
	{
		private int m_rowcol;
		private DockStyle m_dockstyle;

		public DockSlot(int rowcol, DockStyle dockstyle)
		{
			m_rowcol = rowcol;
			m_dockstyle = dockstyle;
		}

		public int Index
		{
			get
			{
				return m_rowcol;
			}
		}

		public DockStyle DockStyle
		{
			get
			{
				return m_dockstyle;
			}
		}

		/// <summary>
		/// False for Left, Right and None.
		/// </summary>
		public bool IsTopBottomOrFill
		{
			get
			{
				return m_dockstyle == DockStyle.Top || m_dockstyle == DockStyle.Bottom || m_dockstyle == DockStyle.Fill;
			}
		}
	}
}
#pragma warning restore 1591
