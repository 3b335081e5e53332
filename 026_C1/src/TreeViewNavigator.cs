/*
 * Turns keyboard, mouse and drag-and-drop input from the host view into tree actions. These
 * actions are moving the active cell between rows and columns, toggle and range selection,
 * resizing a column by dragging its header divider, and moving nodes by drag and drop. The host
 * calls the public On* methods, and this class reads focus and hit tests through the view returned
 * by _Controller. Nodes and selection change through the adapter and the root element. State
 * carries across calls: _lastExpadedNode anchors Shift range selection, isSizing and sizingColumn
 * span a resize from mouse down to mouse up, and m_dragger holds a pending drag until movement
 * passes its threshold or the button is released; Dispose detaches the two adapter handlers the
 * constructor attaches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.TreeView;

#pragma warning disable 1591

internal class TreeViewNavigator : IDisposable
{
	/// <summary>
	/// Set on mouse down over a row that is already selected, so selection is decided on mouse up
	/// instead; this keeps the current selection intact for a drag started from that press.
	/// </summary>
	private bool allowClick;
	private TreeViewAdapter _handler;
	private TreeRootElement _element;
	private NodeDragState m_dragger;
	/// <summary>
	/// Anchor row for Shift range selection; null means no anchor, and the next Shift action
	/// anchors on the current row.
	/// </summary>
	private NodeRow _lastExpadedNode;
	private bool isSizing;
	/// <summary>
	/// Cursor restored when the pointer leaves a column divider; the resize cursor itself is never
	/// stored here.
	/// </summary>
	private Cursor savedFormCur = Cursors.Arrow;
	/// <summary>
	/// Column whose right divider (left in right-to-left) is being dragged, or -1 when the pointer
	/// is not over a divider.
	/// </summary>
	private int sizingColumn = -1;

	/// <summary>
	/// Subscribes to the adapter's change and selection events so the anchor row stays valid;
	/// Dispose must remove them.
	/// </summary>
	public TreeViewNavigator(TreeViewAdapter handler, TreeRootElement element)
	{
		_handler = handler;
		this._handler.TreeContentChanged += new NodeEventHandler(this.OnTreeContentChanged);
		this._handler.NodeSelectionChanged += new C1TreeViewEventHandler(this.OnNodeSelectionChanged);
		this._element = element;
		this.m_dragger = new NodeDragState();
	}

	#region Dispose
	public void Dispose()
	{
		// A new delegate with the same target and method compares equal to the one added, so these
		// lines do detach the handlers.
		this._handler.TreeContentChanged -= new NodeEventHandler(this.OnTreeContentChanged);
		this._handler.NodeSelectionChanged -= new C1TreeViewEventHandler(this.OnNodeSelectionChanged);
	}

	#endregion

	#region Event Handlers
	/// <summary>
	/// Keeps the anchor consistent with the tree: a reset or clear drops it, removing the anchor's
	/// node drops it, and a node that becomes selected becomes the new anchor.
	/// </summary>
	private void OnTreeContentChanged(object sender, NodeOperationEventArgs e)
	{
		switch (e.State)
		{
			case NodeEventKind.Reset:
			case NodeEventKind.Cleared:
				this._lastExpadedNode = null;
				break;
			case NodeEventKind.Removed:
				{
					if (this._lastExpadedNode != null && e.SourceNode == this._lastExpadedNode.ExpandButton)
					{
						this._lastExpadedNode = null;
					}
					break;
				}
			case NodeEventKind.SelectionChanged:
				if (e.SourceNode.Selected)
				{
					// GetFieldForNode maps the node to the row element that displays it.
					this._lastExpadedNode = this._element.GetFieldForNode(e.SourceNode);
				}
				break;
		}
	}

	/// <summary>
	/// The anchor is dropped once its node is deselected or disabled, so a range never starts from
	/// such a row.
	/// </summary>
	private void OnNodeSelectionChanged(object sender, C1TreeViewEventArgs e)
	{
		if (this._lastExpadedNode != null && this._lastExpadedNode.ExpandButton == e.Node)
		{
			if (!e.Node.Selected || !e.Node.Enabled)
			{
				this._lastExpadedNode = null;
			}
		}
	}

	#endregion

	#region Properties
	private XView _Controller
	{
		get
		{
			return (XView)_element.HostControl;
		}
	}

	private bool _Controller_ShiftDown
	{
		get
		{
			// ModifierKeys is compared as a whole, so Ctrl+Shift yields false; true only for Shift
			// alone with multi-selection enabled.
			return (Control.ModifierKeys == Keys.Shift && this._handler.SelectionMode != TreeViewMultiSelect.None);
		}
	}

	#endregion

	#region Handle

	/// <summary>
	/// Reports whether Tab should be kept for moving inside the tree. Example: with 3 columns and
	/// focus on cell 2 of a leaf row, 2 + 1 &gt;= 3 gives false, while the same cell on a row with
	/// children gives true because Tab then moves into the first child row.
	/// </summary>
	public bool CanTabForward(Keys key)
	{
		if (key == Keys.Tab)
		{
			RestoreFocus();
			Element element = _Controller.FocusedElement;
			if (element == null)
				return false;

			NodeRow rowElement = (NodeRow)element.GetParentOfType(typeof(NodeRow));

			if (rowElement == null)
				return false;

			if (rowElement.IndexOfCell(element) + 1 >= _element.Columns.Count && !rowElement.ExpandButton.HasChildren)
			{
				return false;
			}

			return true;
		}
		return false;
	}

	/// <summary>
	/// Header focus takes priority, then the start of a cell edit, then navigation. The key checks
	/// below are separate ifs, so Tab and Right share one branch.
	/// </summary>
	public void OnKeyDown(KeyEventArgs e)
	{
		if (e.Handled)
			return;

		if (IsSortTreeEdit(_Controller.FocusedElement) && this._handler.CanSelectHeader)
		{
			HandleSortTreeKeyDown(e.KeyCode);
			return;
		}

		if (HandleCellEditStart(e))
			return;
		// Clears focus from a disabled row and, if nothing is focused, activates the first
		// selectable row before the focused cell is read.
		RestoreFocus();
		Element element = _Controller.FocusedElement;
		if (element == null || element?.HostControl == null)
			return;

		NodeRow rowElement = (NodeRow)element.GetParentOfType(typeof(NodeRow));
		int cellIndex = rowElement.IndexOfCell(element);

		// Enter on a leaf with editing allowed moves down like Down, and passes itemSpecific so
		// the new row is always selected alone.
		bool enterPressed = e.KeyCode == Keys.Enter && !rowElement.ExpandButton.HasChildren && this._handler.AllowNodeEditing;

		if (e.KeyCode == Keys.Down || enterPressed) {
			NodeRow row = this._element.GetNextRow(rowElement);

			ProcessNavigationKey(row, rowElement, cellIndex, false, enterPressed);
			e.Handled = true;
		}

		if (e.KeyCode == Keys.Up)
		{
			NodeRow row = this._element.GetPreviousRow(rowElement);

			ProcessNavigationKey(row, rowElement, cellIndex, true);
			e.Handled = true;
		}

		if (e.KeyCode == Keys.Next)
		{
			// Keys.Next is Page Down; with Shift and no anchor, the current row becomes the anchor
			// so the range grows from it.
			if (this._lastExpadedNode == null && _Controller_ShiftDown)
			{
				this._lastExpadedNode = rowElement;
			}
			NodeRow row = this._element.GetNextPageRow(rowElement);

			ProcessNavigationKey(row, rowElement, cellIndex);
			e.Handled = true;
		}

		if (e.KeyCode == Keys.Prior)
		{
			if (this._lastExpadedNode == null && _Controller_ShiftDown)
			{
				this._lastExpadedNode = rowElement;
			}
			NodeRow row = this._element.GetPreviousPageRow(rowElement);

			ProcessNavigationKey(row, rowElement, cellIndex, true);
			e.Handled = true;
		}

		//keyLeft
		if ((e.KeyCode == Keys.Left && !this._element.RightToLeft) || (e.KeyCode == Keys.Right && this._element.RightToLeft))
		{
			// The index may drop below the first cell, in which case MoveToPreviousCell collapses
			// the row or moves to its parent.
			cellIndex--;
			MoveToPreviousCell(rowElement, cellIndex);
			e.Handled = true;
		}

		if (e.KeyCode == Keys.Home)
		{
			// First Home press goes to the row's first cell; a second press, already there, jumps
			// to the first row in the same column.
			int firstCell = this._element.GetFirstCellIndex();
			if (cellIndex == firstCell)
			{
				if (this._lastExpadedNode == null && _Controller_ShiftDown)
				{
					this._lastExpadedNode = rowElement;
				}
				NodeRow row = this._element.GetFirstRow();

				ProcessNavigationKey(row, rowElement, cellIndex, true);
			}
			else
				MoveToPreviousCell(rowElement, firstCell);
			e.Handled = true;
		}

		//keyRight
		if (
			(e.KeyCode == Keys.Right && !this._element.RightToLeft) || e.KeyCode == Keys.Tab ||
		(e.KeyCode == Keys.Left && this._element.RightToLeft))
		{
			// Tab advances like Right; past the last column MoveToNextCell expands the node or
			// enters its first child.
			cellIndex++;
			MoveToNextCell(rowElement, cellIndex);
			e.Handled = true;
		}

		if (e.KeyCode == Keys.End)
		{
			// Mirror of Home: first press goes to the last cell, a second press jumps to the last
			// row.
			int lastCell = this._element.GetLastCellIndex();
			if (cellIndex == lastCell)
			{
				if (this._lastExpadedNode == null && _Controller_ShiftDown)
				{
					this._lastExpadedNode = rowElement;
				}
				NodeRow row = this._element.GetLastRow();

				ProcessNavigationKey(row, rowElement, cellIndex);
			}
			else
				MoveToNextCell(rowElement, lastCell);
			e.Handled = true;
		}

		// Space toggles the row's check state only when ThemesEnabled is set.
		if (e.KeyCode == Keys.Space && this._handler.ThemesEnabled)
		{
			rowElement.ExpandButton.Checked = !rowElement.ExpandButton.Checked;
			e.Handled = true;
		}

		if (e.KeyCode == Keys.Enter)
		{
			// Enter on a node with children toggles expansion; on a leaf the Down branch above has
			// already handled it.
			if (rowElement.ExpandButton != null && rowElement.ExpandButton.HasChildren)
			{
				rowElement.ExpandButton.Expanded = !rowElement.ExpandButton.Expanded;
				e.Handled = true;
			}
		}
		// Runs again so that a move onto a disabled row or out of the rows does not leave focus
		// there.
		RestoreFocus();
	}

	/// <summary>
	/// With sorting on and editing not programmatic, a left click on an edit cell starts editing
	/// and stops there. Otherwise a left click on an edit cell toggles expansion of its row's node
	/// when it has children.
	/// </summary>
	public void OnMouseClick(MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left && this._handler.IsSorted && this._handler.EditMode != C1TreeViewEditMode.EditProgrammatically)
		{
			Element element = _Controller.HitTest(e.Location);
			if (element is EditCellRow)
			{
				((EditCellRow)element).HandleClick();
				return;
			}
		}

		if (e.Button == MouseButtons.Left)
		{
			Element element = _Controller.HitTest(e.Location);
			if (element is EditCellRow)
			{
				NodeRow row = (NodeRow)element.GetParentOfType(typeof(NodeRow));
				if (row.ExpandButton.HasChildren)
					row.ExpandButton.Expanded = !row.ExpandButton.Expanded;
				return;
			}
		}
	}

	/// <summary>
	/// A press on a resizable divider starts a resize and skips everything else. Otherwise the
	/// press goes to the hit element and the root element, then activates, selects, prepares a
	/// drag, presses a header or toggles a header check box depending on what was hit.
	/// </summary>
	public void OnMouseDown2(MouseEventArgs e)
	{
		this.sizingColumn = findColDevider(e.Location);

		if (allowResize(this.sizingColumn))
		{
			this._element.SetSizingPosition(e.Location.X);
			this.isSizing = true;
			return;
		}

		Element element = _Controller.HitTest(e.Location);
		if (element != null && !(element is DropTargetElement))
		{
			// Drop target elements do not receive the press.
			element.OnMouseDown(e);
		}

		_element.OnMouseDown(e);

		if (element is EditCellRow || element is SortButtonElement)
		{
			if (!(element is DropTargetElement))
			{
				NodeRow row = (NodeRow)element.GetParentOfType(typeof(NodeRow));
				// A disabled row ignores the press: no activation, selection or drag.
				if (!row.ExpandButton.Enabled)
				{
					return;
				}
				if (element is EditCellRow)
				{
					((EditCellRow)element).Activate(this._element.ActivateOnClick);
				}
				if (element is SortButtonElement)
				{
					row.Grid.Activate(this._element.ActivateOnClick);
					row.Grid.UpdateState();
				}
				// The right button selects only when check boxes are enabled; Clicks == 1 keeps a
				// double click from selecting again.
				bool allowCheckSelect = this._handler.CheckBoxesEnabled && e.Button == MouseButtons.Right;
				if ((e.Button == MouseButtons.Left || allowCheckSelect) && e.Clicks == 1)
				{
					if (!row.ExpandButton.Selected)
					{
						SelectNode(row);
					}
					else
					{
						// control
						this.allowClick = true;
					}
				}

				if ((_Controller.AllowDrop || this._handler.IsLoadingData))
				{
					// Records the selection as it stands after SelectNode above; the drag only
					// begins in OnMouseMove once the pointer has moved far enough.
					if (this._handler.SelectedNodes.Length != 0)
					{
						this.m_dragger.StartDrag(e.Location, this._handler.SelectedNodes);
					}
				}
			}
		}

		if (element is ColumnDividerElement && this._handler.CanSelectHeader)
		{
			ColumnHeaderElement columnHeaderElement = (ColumnHeaderElement)element.GetParentOfType(typeof(ColumnHeaderElement));
			columnHeaderElement?.Press(this._element.ActivateOnClick);
		}

		if (element is CheckBoxElement)
		{
			CheckBoxElement checkBox = (CheckBoxElement)element;
			if (checkBox.Placement == CheckBoxPlacement.Header)
			{
				// A header check box toggles the check state of its owner through the
				// synchronizer.
				this._handler.Synchronizer.ToggleCheckState(checkBox.Owner);
			}
		}
	}

	public void OnMouseUp2(MouseEventArgs e)
	{
		// Clearing first means a press released without enough movement never turns into a drag.
		m_dragger.ClearDrag();
		Element element = _Controller.HitTest(e.Location);

		if (element != null)
		{
			ColumnHeaderElement headerElement = element.GetParentOfType(typeof(ColumnHeaderElement)) as ColumnHeaderElement;

			// A header click is raised only when the element under the release point is in pressed
			// state.
			if (headerElement != null && element.IsPressed)
			{
				this._handler.RaiseColumnHeaderClick(
					new C1TreeViewColumnMouseEventArgs(
						e.Button, e.Clicks, e.X, e.Y, e.Delta,
						headerElement.ColumnIndex
						)
					);
			}
		}
		if (this.isSizing)
		{
			// The new width runs from the column's left edge to the release X. Left to right:
			// column at X = 100 released at 180 gives change 80 and width 80, released at 90 gives
			// width 5. Right to left the divider is the left edge: width 120 released at 130 gives
			// 90, at 80 gives 140, and a negative result gives 5.
			Rectangle bounds = _Controller.GetBounds((Element)_element.Columns[this.sizingColumn]);
			int change = e.X - bounds.X;
			if (_element.RightToLeft)
			{
				if (this._handler.Columns[this.sizingColumn].Width - change < 0)
				{
					this._handler.Columns[this.sizingColumn].Width = 5;
				}
				else
				{
					this._handler.Columns[this.sizingColumn].Width -= change;
				}
			}
			else
			{
				if (change < 0)
				{
					this._handler.Columns[this.sizingColumn].Width = 5;
				}
				else
				{
					this._handler.Columns[this.sizingColumn].Width = change;
				}
			}
			this.isSizing = false;
			// Passing -1 clears the sizing position set during the drag.
			_element.SetSizingPosition(-1);
			return;
		}
		else if ((this.allowClick))
		{
			// Deferred selection from a press on an already selected row: if no drag took over,
			// the row under the release point is selected now.
			element = _Controller.HitTest(e.Location);
			if (element is EditCellRow || element is SortButtonElement)
			{
				if (!(element is DropTargetElement))
				{
					NodeRow row = (NodeRow)element.GetParentOfType(typeof(NodeRow));
					if (element is SortButtonElement)
						row.Grid.UpdateState();
					if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
					{
						if (e.Clicks == 1)
						{
							SelectNode(row);
						}
					}
				}
			}
			// Cleared wherever the button is released, so the deferral lasts one click.
			this.allowClick = false;
		}
		_element.OnMouseUp(e);
	}

	public void OnHostCursorChanged(EventArgs e)
	{
		// Remembers any cursor set by others so it can be restored after the pointer leaves a
		// divider.
		if (_Controller.Cursor != Cursors.SizeWE)
			this.savedFormCur = _Controller.Cursor;
	}

	public void OnMouseMove(MouseEventArgs e)
	{
		// Once a pending drag has moved far enough, the adapter's drag event is raised when
		// dropping is allowed. DoDragDrop runs when IsLoadingData is set, and the pending drag is
		// cleared either way.
		if (this.m_dragger.HasMovedEnough(e.Location))
		{
			if (_Controller.AllowDrop)
			{
				this._handler.OnItemDragging(new C1TreeViewItemDragEventArgs
					{
						DraggedData = this.m_dragger.CreateDataObject(),
						Node = this.m_dragger.DraggedNodes[0],
						Nodes = this.m_dragger.DraggedNodes
					});
			}
			if (this._handler.IsLoadingData)
			{
				DragDropEffects dropeffect = this.m_dragger.GetDragEffect();
				_Controller.DoDragDrop(this.m_dragger.CreateDataObject(), dropeffect);
			}
			this.m_dragger.ClearDrag();
			return;
		}

		int colDivider = findColDevider(e.Location);
		// Shows the resize cursor over a divider that can be resized, and restores the saved
		// cursor elsewhere unless a resize is running.
		if (allowResize(colDivider))
		{
			if (_Controller.Cursor != Cursors.SizeWE)
			{
				this.savedFormCur = _Controller.Cursor;
				_Controller.Cursor = Cursors.SizeWE;
			}
		}
		else if (_Controller.Cursor != this.savedFormCur && !this.isSizing)
		{
			_Controller.Cursor = this.savedFormCur;
		}
		if (this.isSizing)
		{
			_element.SetSizingPosition(e.Location.X);
		}
	}

	public void OnDragEnter(DragEventArgs e)
	{
		// DragFlag stays true from drag enter until leave or drop.
		_element.DragFlag = true;

		if (this._handler.IsLoadingData)
		{
			e.Effect = this.m_dragger.GetDragEffect();
		}
	}

	public void OnDragLeave(EventArgs e)
	{
		_element.DragFlag = false;
		_element.ResetDragVars();
	}

	/// <summary>
	/// Drop position is Inner by default, After near the bottom edge and Before near the top edge.
	/// The top check runs last, so it wins when a short row satisfies both. The position is stored
	/// in the data object under its own type.
	/// </summary>
	public void OnDragDrop(DragEventArgs e)
	{
		_element.DragFlag = false;
		_element.ResetDragVars();
		DragDropPosition position = DragDropPosition.None;

		Point clientPoint = _Controller.PointToClient(new Point(e.X, e.Y));

		C1TreeNode targetNode = this._element.GetNodeAt(clientPoint);
		NodeRow field = null;
		if (targetNode != null)
		{
			field = this._element.GetFieldForNode(targetNode);

			Rectangle hitRectangle = _Controller.GetBounds(field);

			position = DragDropPosition.Inner;
			if (NodeDragState.IsAtBottomEdge(hitRectangle, clientPoint))
			{
				position = DragDropPosition.After;
			}
			if (NodeDragState.IsAtTopEdge(hitRectangle, clientPoint))
			{
				position = DragDropPosition.Before;
			}
		}
		e.Data.SetData(typeof(DragDropPosition), position);

		// With no last node the bound is int.MaxValue, so the below-the-last-node test never
		// passes; a move needs a target node, a point below the last node, or an empty tree.
		int num = _element.GetLastNode() == null ? int.MaxValue : _element.GetLastNode().Bounds.Bottom;
		//if something allows the drag, do it
		if (this._handler.IsLoadingData
			&& (targetNode != null || num < clientPoint.Y || this._handler.Nodes.Count == 0)
			)
		{
			// Only an array of tree nodes is accepted; any other payload leaves the tree
			// untouched.
			C1TreeNode[] dragNodes = (C1TreeNode[])e.Data.GetData(typeof(C1TreeNode[]));
			if (dragNodes == null)
			{
				return;
			}
			this._handler.SuspendUpdates();
			if ((dragNodes.Length != 0) && (targetNode != null))
			{
				field.ActivateCell(0);
			}
			//for all drag items (multiple selection)
			foreach (C1TreeNode draggedNode in dragNodes)
			{
				//no matter if target node is null
				if ((object)targetNode != (object)draggedNode)
				{
					// A node dropped on itself is skipped by the reference test above. Each other
					// node is removed before targetIndex is read. Example: [A, B, C], A dropped
					// After C, removal leaves [B, C], targetIndex is 1, and A is inserted at 2.
					draggedNode.ParentCollection.Remove(draggedNode);

					if (targetNode != null)
					{
						int targetIndex = targetNode.ParentCollection.IndexOf(targetNode);
						switch(position)
						{
							case DragDropPosition.After:
								{
									int count = targetNode.ParentCollection.Count;
									// Caps the insertion index at the collection's count.
									if (count < (targetIndex + 1))
									{
										targetNode.ParentCollection.Insert(count, draggedNode);
									}
									else
									{
										targetNode.ParentCollection.Insert(targetIndex + 1, draggedNode);
									}
									break;
								}
							case DragDropPosition.Before:
								{
									targetNode.ParentCollection.Insert(targetIndex, draggedNode);
									break;
								}
							case DragDropPosition.Inner:
								{
									targetNode.Nodes.Add(draggedNode);
									break;
								}
						}
					}
					else
					{
						// Without a target node the dragged node is appended at the root.
						this._handler.Nodes.Add(draggedNode);
					}
					// A moved node ends up selected only where the adapter allows it.
					if (!this._handler.CanSelectNode(draggedNode))
					{
						draggedNode.Selected = false;
					}
					else
					{
						draggedNode.Selected = true;
					}
				}
			}
			this._handler.ResumeUpdates();
			// After updates resume, the row of the last dragged node gets its first cell
			// activated.
			if (dragNodes.Length != 0)
			{
				NodeRow element = this._element.GetFieldForNode(dragNodes.Last());
				if (element != null)
				{
					element.ActivateCell(0);
				}
			}

		}
	}

	/// <summary>
	/// Sets the drag effect and a drop marker for the point under the pointer, and refuses drops
	/// onto a dragged node, its ancestors or its descendants.
	/// </summary>
	public void OnDragOver(DragEventArgs e)
	{
		e.Effect = this.m_dragger.GetDragEffect();

		Point location = new Point(e.X, e.Y);
		Point clientPoint = _Controller.PointToClient(location);
		// The scroll offset is taken off so the point matches the coordinates of row bounds.
		clientPoint = new Point(clientPoint.X - _Controller.ScrollPosition.X, clientPoint.Y - _Controller.ScrollPosition.Y);

		Element element = _Controller.HitTest(clientPoint);

		C1TreeNode rowHit = null;
		Rectangle last = Rectangle.Empty;

		NodeRow field = null;
		foreach (TreeRow row in this._element.Rows)
		{
			Rectangle r1 = row.Bounds;
			// X is forced to 0 so only vertical position decides the hit row; if rows overlap, the
			// last match wins.
			r1 = new Rectangle(0, r1.Y, r1.Width, r1.Height);

			if (r1.Contains(clientPoint))
			{
				last = r1;
				rowHit = row.ExpandButton?.Node;
				if (rowHit != null)
				{
					field = (NodeRow)row;
				}
			}
		}
		C1TreeNode[] dragSource = (C1TreeNode[])e.Data.GetData(typeof(C1TreeNode[]));
		if (element is DropTargetElement insertElement)
		{
			if (dragSource != null)
			{
				foreach (C1TreeNode obj in dragSource) //if target node is in the group of drag nodes
				{
					// Dropping on a drop target inside or above the dragged nodes is refused
					// before the target is highlighted.
					if (obj.IsNodeLineAncestor(insertElement.Node) ||
						obj == insertElement.Node ||
						insertElement.Node.IsNodeLineAncestor(obj))
					{
						e.Effect = DragDropEffects.None;
						return;
					}
				}
			}
			insertElement.MakeHot();
		}
		if (last != Rectangle.Empty && rowHit != null)
		{
			Rectangle controlArea = this._Controller.ClientRectangle;
			Point clpt = this._Controller.ScrollPosition;
			controlArea.Offset(-clpt.X,  -clpt.Y);

			// Within 3 px of the bottom the view shifts by 3, and within 2 px by 9.
			if(clientPoint.Y >= controlArea.Bottom - 3)
			{
				Point p1 = _Controller.ScrollPosition;
				int moveV = 3;
				if(controlArea.Bottom - clientPoint.Y <= 2)
					moveV *= 3;
				p1.Offset(0, -moveV);
				this._Controller.ScrollPosition = p1;
			}

			int y1 = controlArea.Top + this._element.GetScrollOrigin().Y;

			// Same near the top, measured from the scroll origin: within 3 px it shifts by 3, and
			// within 1 px by 9, in the opposite direction.
			if(clientPoint.Y <= y1 + 3)
			{
				int moveV = 3;

				if (clientPoint.Y - y1 <= 1)
					moveV *= 3;

				Point p2 = this._Controller.ScrollPosition;

				p2.Offset(0, moveV);

				this._Controller.ScrollPosition = p2;
			}

			// Clears the previous markers before one new marker is set below.
			this._element.ResetDragVars();

			if (dragSource != null)
			{
				foreach (C1TreeNode source in dragSource) //if target node is in the group of drag nodes
				{
					if (source == rowHit ||
						rowHit.IsNodeLineAncestor(source) ||
						dragSource.Contains(rowHit))
					{
						e.Effect = DragDropEffects.None;
						return;
					}
				}
			}

			// The markers match OnDragDrop's positions: top edge means Before, bottom edge After,
			// otherwise Inner shown as a hot row.
			if (NodeDragState.IsAtTopEdge(last, clientPoint))
			{
				field.DropLineBefore = true;
				field.Invalidate();
			}
			else if (NodeDragState.IsAtBottomEdge(last, clientPoint))
			{
				field.DropLineAfter = true;
				field.Invalidate();
			}
			else
			{
				field.IsHot = true;
				field.Invalidate();
			}
		}
		else if (this._handler.Nodes.Count == 0)
		{
			// An empty tree accepts a drop, which OnDragDrop adds at the root.
			e.Effect = this.m_dragger.GetDragEffect();
		}
		else if (this._element.GetLastNode().Bounds.Bottom < clientPoint.Y)
		{
			// A point below the last node accepts a drop that appends at the root.
			e.Effect = this.m_dragger.GetDragEffect();
		}
		else
		{
			e.Effect = DragDropEffects.None;
		}
	}

	/// <summary>
	/// Within the columns it only activates the cell. Past the last column, a collapsed node with
	/// children is expanded first. A later press moves to the first child's first cell, and that
	/// child is selected alone unless Ctrl is held or AutoExpandNodes is off. A leaf does nothing.
	/// </summary>
	private void MoveToNextCell(NodeRow rowElement, int cellIndex)
	{
		C1TreeNode node = rowElement.ExpandButton;
		if (cellIndex >= this._element.Columns.Count)
		{
			if (!rowElement.IsExpanded && node.HasChildren)
			{
				node.Expand(false);
				return;
			}
			C1TreeNode child = node.Nodes.FirstOrDefault();
			if (child != null)
			{
				NodeRow childRow = this._element.GetFieldForNode(child);
				childRow.ActivateCell(0);
				if (Control.ModifierKeys != Keys.Control && this._handler.AutoExpandNodes)
				{
					this._handler.BeginUpdate();
					SelectOnly(childRow);
					this._handler.EndUpdate();
					return;
				}
			}
		}
		else
		{
			rowElement.ActivateCell(cellIndex);
		}
	}

	/// <summary>
	/// Mirror of MoveToNextCell: before the first cell an expanded node collapses; otherwise focus
	/// moves to the parent's last column, selecting the parent alone under the same conditions.
	/// </summary>
	private void MoveToPreviousCell(NodeRow rowElement, int cellIndex)
	{
		C1TreeNode node = rowElement.ExpandButton;
		int firstCell = this._element.GetFirstCellIndex();
		if (cellIndex < firstCell)
		{
			if (rowElement.IsExpanded && node.HasChildren)
			{
				node.Collapse(false);
				return;
			}
			if (node.Info.Parent != null)
			{
				NodeRow parentRow = this._element.GetFieldForNode(node.Info.Parent);
				parentRow.ActivateCell(this._element.Columns.Count - 1);
				if (Control.ModifierKeys != Keys.Control && this._handler.AutoExpandNodes)
				{
					this._handler.BeginUpdate();
					SelectOnly(parentRow);
					this._handler.EndUpdate();
					return;
				}
			}
		}
		else
		{
			rowElement.ActivateCell(cellIndex);
		}
	}

	/// <summary>
	/// Focus on a disabled row is cleared. If the control holds focus but no element, the first
	/// selectable row from index 1 gets cell 0. Row 0 is the header band, as findColDevider uses
	/// its height. A GetNextRow result equal to its input means nothing selectable.
	/// </summary>
	public void RestoreFocus()
	{
		var element = _Controller.FocusedElement;
		if (element != null)
		{
			Element parent = element.GetParentOfType(typeof(NodeRow));
			if (parent != null && parent.HostControl != null)
			{
				if (!((NodeRow)parent).ExpandButton.Enabled)
				{
					_Controller.Focus(null);
				}
			}
		}
		element = _Controller.FocusedElement;
		if (element == null && this._element.Rows.Count > 1 && _handler.Columns
			.Count > 0 && _Controller.ContainsFocus)
		{
			NodeRow row = (NodeRow)this._element.Rows[1];
			if (this._element.IsRowSelectable(row))
			{
				row.ActivateCell(0);
				return;
			}

			var rowSelectable = this._element.GetNextRow(row);
			if (row != rowSelectable)
			{
				rowSelectable.ActivateCell(0);
			}
		}
	}

	/// <summary>
	/// Moving up with no row above, where row equals currentRow, focuses the header of the same
	/// column. Otherwise the target cell is activated and selection follows the modifiers. Shift
	/// with no anchor selects just the two rows. Shift onto an already selected row deselects the
	/// current row, shrinking the range. Otherwise Shift selects from the anchor to the target.
	/// Without Shift the target is selected alone, or Ctrl only repaints.
	/// </summary>
	private void ProcessNavigationKey(NodeRow row, NodeRow currentRow, int cellIndex, bool up = false, bool itemSpecific = false)
	{
		this._handler.BeginUpdate();
		if (up && currentRow == row)
		{
			this._element.FocusColumnHeader(cellIndex);
		}
		else
		{
			row.ActivateCell(cellIndex);
			if (_Controller_ShiftDown)
			{
				if (this._lastExpadedNode == null) {
					simpleSelect(currentRow, row);
				}
				else if (row.ExpandButton.Selected && row != currentRow) {
					currentRow.SetSelected(false);
				}
				else {
					int rowIdx = this._element.Rows.IndexOf(this._lastExpadedNode);
					int idx = this._element.Rows.IndexOf(row);
					// Picks the query by comparing the row indexes of the anchor and the target.
					bool recSelect = (rowIdx > idx);
					if (recSelect) {
						List<NodeRow> select1 = this._element.GetRecordsBetween(this._lastExpadedNode, row);
						selectMultiple(select1);
					}
					else {
						List<NodeRow> select2 = this._element.GetRecordsToEnd(this._lastExpadedNode, row);
						selectMultiple(select2);
					}
				}
			}
			else if ((Control.ModifierKeys != Keys.Control && this._handler.AutoExpandNodes) || itemSpecific)
			{
				SelectOnly(row);
			}
			else
			{
				this._element.Invalidate();
			}
		}
		this._handler.EndUpdate();
	}

	/// <summary>
	/// Shift alone selects the range from the anchor, chosen by comparing the vertical positions of
	/// the two rows; Shift without multi-selection does nothing. Ctrl in Ctrl mode, or modifier
	/// mode None, toggles the row. Otherwise the row is selected alone. The last two cases make the
	/// row the new anchor.
	/// </summary>
	public void SelectNode(NodeRow node)
	{
		if (Control.ModifierKeys == Keys.Shift)
		{
			if (_Controller_ShiftDown)
			{
				this._handler.BeginUpdate();
				if (this._lastExpadedNode == null)
				{
					this._lastExpadedNode = node;
				}

				List<NodeRow> nodeList = null;
				int nodePosY = node.GetBounds(this._element).Y;
				if (this._lastExpadedNode.GetBounds(this._element).Y > nodePosY)
				{
					nodeList = this._element.GetRecordsBetween(this._lastExpadedNode, node);
				}
				else
				{
					nodeList = this._element.GetRecordsToEnd(this._lastExpadedNode, node);
				}
				selectMultiple(nodeList);
				this._handler.EndUpdate();
			}
			return;
		}
		if ((Control.ModifierKeys == Keys.Control && this._handler.SelectionModifierKey == SelectionModifier.Ctrl) || this._handler.SelectionModifierKey == SelectionModifier.None)
		{
			this._handler.BeginUpdate();
			node.ToggleSelected();
			this._handler.EndUpdate();
			this._lastExpadedNode = node;
			return;
		}
		this._handler.SelectOnlyNode(node.ExpandButton);
		this._lastExpadedNode = node;
	}

	/// <summary>
	/// Deselects every selected node outside the list, selects every row in it, then anchors on the
	/// first selected row of the list; an empty list leaves the anchor as it was.
	/// </summary>
	private void selectMultiple(List<NodeRow> a)
	{
		this._handler.BeginUpdate();
		foreach (C1TreeNode ndSelected in this._handler.SelectedNodes)
		{
			if (!a.Any(x => ndSelected.Equals(x.ExpandButton)))
			{
				ndSelected.Selected = false;
			}
		}
		foreach (NodeRow element in a)
		{
			element.SetSelected(true);
		}
		this._handler.EndUpdate();
		if (a.Any(x => x.ExpandButton.Selected))
		{
			this._lastExpadedNode = a.First(x => x.ExpandButton.Selected);
		}
	}

	/// <summary>
	/// Clearing the anchor makes the next Shift action start from the row it is on.
	/// </summary>
	private void SelectOnly(NodeRow row)
	{
		this._handler.SelectOnlyNode(row.ExpandButton);
		this._lastExpadedNode = null;
	}

	/// <summary>
	/// Only with sorting on: starts editing the focused cell when the key matches the edit mode,
	/// and returns true so OnKeyDown stops.
	/// </summary>
	private bool HandleCellEditStart(KeyEventArgs e)
	{
		if (!this._handler.IsSorted)
			return false;
		if (_Controller.FocusedElement == null)
			return false;

		EditCellRow cell = (EditCellRow)_Controller.FocusedElement.GetParentOfType(typeof(EditCellRow));
		switch (this._handler.EditMode)
		{
			case C1TreeViewEditMode.EditOnEnter:
				if (e.KeyCode == Keys.Enter)
				{
					cell.HandleClick();
					return true;
				}
				break;
			case C1TreeViewEditMode.EditOnF2:
				if (e.KeyCode == Keys.F2)
				{
					cell.HandleClick();
					return true;
				}
				break;
			case C1TreeViewEditMode.EditOnKeystroke:
				if (cell.IsInputKey(e.KeyCode))
				{
					cell.HandleClick();
					return true;
				}
				break;
			case C1TreeViewEditMode.EditOnKeystrokeOrF2:
				if (cell.IsInputKey(e.KeyCode) || e.KeyCode == Keys.F2)
				{
					cell.HandleClick();
					return true;
				}
				break;
		}
		return false;
	}

	/// <summary>
	/// The last column's divider is never resizable; a divider also needs AllowItemDrag set and a
	/// column without AutoWidth.
	/// </summary>
	private bool allowResize(int columnIndex)
	{
		if (columnIndex != -1 && this._handler.Columns.Count - 1 != columnIndex && this._handler.AllowItemDrag)
		{
			if (this._handler.Columns[columnIndex].AutoWidth)
			{
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Hit band is 2 px each side of the right edge, or the left edge in right-to-left, strictly,
	/// and only above the first row's height. Example: X = 100 and width 80 put the divider at 180,
	/// so X = 179 to 181 match. The first visible column that matches wins.
	/// </summary>
	private int findColDevider(Point pt)
	{
		int k = 2;

		for (int i = 0; i < this._element.Columns.Count; i++)
		{
			if (((Element)this._element.Columns[i]).Visible)
			{
				Rectangle rect = _Controller.GetBounds((Element)this._element.Columns[i]);
				int index = this._element.RightToLeft ? 0 : rect.Width;
				if (rect.X + index - k < pt.X && pt.X < rect.X + index + k)
					if (((Element)this._element.Rows[0]).Height > pt.Y)
						return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Selects only the two given rows, anchors on element1, and deselects every other selected
	/// node.
	/// </summary>
	private void simpleSelect(NodeRow element1, NodeRow element2)
	{
		this._handler.BeginUpdate();
		this._lastExpadedNode = element1;
		foreach (C1TreeNode ndSelected in this._handler.SelectedNodes)
		{
			if (!ndSelected.Equals(element2.ExpandButton) && !ndSelected.Equals(element1.ExpandButton))
			{
				ndSelected.Selected = false;
			}
		}
		if (!element1.ExpandButton.Selected)
		{
			element1.SetSelected(true);
		}
		if (!element2.ExpandButton.Selected)
		{
			element2.SetSelected(true);
		}
		this._handler.EndUpdate();
	}


	#region IsSortTreeEdit

	/// <summary>
	/// True when the focused element sits inside a column header.
	/// </summary>
	private bool IsSortTreeEdit(Element focusedElement)
	{
		if (focusedElement == null)
			return false;

		ColumnHeaderElement headerField = (ColumnHeaderElement)focusedElement.GetParentOfType(typeof(ColumnHeaderElement));

		return headerField != null;
	}

	#endregion

	/// <summary>
	/// Handles the key down event on a focused column header
	/// </summary>
	private void HandleSortTreeKeyDown(Keys key)
	{
		// Down moves from the header into the first selectable data row at the same column, Left
		// and Right step across headers within range, and Space toggles the header check box when
		// it is visible.
		int columnIndex = GetFocusedColumnHeader(_Controller.FocusedElement);

		if (key == Keys.Down && this._element.Rows.Count > 1)
		{
			NodeRow field = (NodeRow)this._element.Rows[1];

			if (this._element.IsRowSelectable(field))
			{
				field.ActivateCell(columnIndex);
			}
			else
			{
				var nodeSelectable = this._element.GetNextRow(field);
				if (field != nodeSelectable)
				{
					nodeSelectable.ActivateCell(columnIndex);
				}
			}
		}

		if (key == Keys.Left)
		{
			columnIndex--;
			if (columnIndex >= 0)
				this._element.FocusColumnHeader(columnIndex);
		}

		if (key == Keys.Right)
		{
			columnIndex++;
			if (columnIndex < this._element.Columns.Count)
				this._element.FocusColumnHeader(columnIndex);
		}

		if (key == Keys.Space && this._handler.HeaderCheckBoxInfo.Visible)
		{
			this._handler.HeaderCheckBoxInfo.Checked = !this._handler.HeaderCheckBoxInfo.Checked;
		}
	}

	private int GetFocusedColumnHeader(Element focusedElement)
	{
		// Assumes focus is inside a header, which OnKeyDown has already checked through
		// IsSortTreeEdit.
		ColumnHeaderElement headerElement = (ColumnHeaderElement)focusedElement.GetParentOfType(typeof(ColumnHeaderElement));

		return headerElement.ColumnIndex;
	}

	#endregion
}
