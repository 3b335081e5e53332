using System.Drawing;
using System.Windows.Forms;
using System;
using C1.Win.TreeView;

	// Keeps the state of a node drag operation.
	internal class NodeDragState
	{
		//==================================================================
		//							Static data -- may tune this value or adjust when needed
		//==================================================================
		internal const int EdgeThreshold = 3; // pixels to decide if the dropping position is near the edge of a node
		/// <summary>
		/// Minimum pointer travel in pixels, measured as straight-line distance, before a drag
		/// begins.
		/// </summary>
		private const int _MIN_DRAG_DISTANCE = 5;

		//==================================================================
		//							Instance data
		//==================================================================
		private Point _start;
		private bool _draged;
		private C1TreeNode[] _nodes;
		public C1TreeNode[] DraggedNodes { get { return _nodes; } }

		// Associates dragged nodes and tree and records where the drag began.
		public void StartDrag(Point start, C1TreeNode[] nodes)
		{
			this._start = start;
			this._draged = true;
			this._nodes = nodes;
		}

		// End of drag--reset everything to starting state.
		public void ClearDrag()
		{
			this._draged = false;
			this._start = Point.Empty;
			this._nodes= null;
		}

		// Collect the information from the treeview, encode it in an IDataObject, and
		// return it to be used to perform a drag/drop or copy/paste operation.
		public IDataObject CreateDataObject()
		{
			// The nodes are stored both under their own type and as Serializable; the text format
			// carries only the first node's value, so nodes must be non-empty.
			DataObject dataObject = new DataObject(_nodes);
			dataObject.SetData(DataFormats.Serializable, _nodes);
			dataObject.SetData(DataFormats.Text,_nodes[0].GetValue());
			return dataObject;
		}

		// Determine if enough of a move has gone on to start a drag operation.
		public bool HasMovedEnough(Point end)
		{
			// A start at (0,0) counts as no drag, so a press exactly at the origin never starts
			// one.
			if (_start == Point.Empty || !_draged || _nodes== null) 
				return false;

			// A move of 3 and 4 pixels gives a distance of 5, which reaches the threshold.
			double dist = Math.Sqrt(Math.Pow(Math.Abs(_start.X-end.X),2) + Math.Pow(Math.Abs(_start.Y-end.Y),2));
			if (dist >= _MIN_DRAG_DISTANCE)
				return true;

			return false;
		}

		// Returns supported drag effects. 
		public DragDropEffects GetDragEffect()
		{
			return DragDropEffects.Move;
		}

		// Determines whether the point lies in the top edge area of the bounds.
		internal static bool IsAtTopEdge(Rectangle bounds, Point pt)
		{
			// Top band includes the top row: offsets 0 to 3 count.
			return pt.Y - bounds.Y <= EdgeThreshold && pt.Y - bounds.Y >= 0;
		}

		// Determines whether the point lies in the bottom edge area of the bounds.
		internal static bool IsAtBottomEdge(Rectangle bounds, Point pt)
		{
			// Bottom is exclusive, so rows Bottom-3 to Bottom-1 count.
			return bounds.Bottom - pt.Y <= EdgeThreshold && bounds.Bottom - pt.Y > 0;
		}
	}
