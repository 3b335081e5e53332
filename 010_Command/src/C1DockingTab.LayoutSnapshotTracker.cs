/*
 * Keeps snapshots of where the host's visible controls were placed, one per distinct set of
 * controls, and uses them to put a control that appears again back in place. RecordSnapshot
 * captures the current bounds and display bounds and replaces any older snapshot of the same
 * control set. FindControlToRelocate picks a visible control that is missing from the latest
 * snapshot. If a snapshot matches the present visible set and exactly tiles its host area, the
 * control is moved to the stored location, and every control's stored bounds are also restored
 * when the host was sized by the user.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Command;

internal class LayoutSnapshotTracker
{
	#region Fields

	private readonly DockingHost	_host;
	private LayoutSnapshot			_current = new LayoutSnapshot();
	private LayoutSnapshotList		_snapshots = new LayoutSnapshotList();

	#endregion Fields

	#region Ctor

	internal LayoutSnapshotTracker(DockingHost host)
	{
		_host = host;
	}

	#endregion Ctor

	#region Public Methods

	public void ClearAll()
	{
		_snapshots.Clear();
		_current.Clear();
	}

	/// <summary>
	/// When several visible controls are missing, the last one in the collection is chosen.
	/// </summary>
	public Control FindControlToRelocate()
	{
		Control candidate = null;
		foreach (Control control in _host.LayoutControls)
		{
			if (control.Visible && !_current.ContainsControl(control))
				candidate = control;
		}

		if (candidate != null)
		{
			Point location;
			bool restoreBounds = _host.IsUserSized;
			if (_snapshots.TryGetSnapshotLocation(candidate, _host.LayoutControls, restoreBounds, out location))
				candidate.Location = location;
		}

		return candidate;
	}

	public void RecordSnapshot()
	{
		_current = new LayoutSnapshot();
		_current.HostBounds = _host.DisplayBounds;

		foreach (Control control in _host.LayoutControls)
		{
			if (control.Visible)
				_current.Add(new DockItem(control, control.Bounds, false));
		}

		int index = 0;
		while (index < _snapshots.Count)
		{
			bool sameControls = false;
			// A snapshot with the same count that holds every current control counts as the same
			// set and is replaced.
			if (_snapshots[index].Count == _current.Count)
			{
				sameControls = true;
				foreach (DockItem item in _current)
				{
					if (!_snapshots[index].ContainsControl(item.Control))
						sameControls = false;
				}
			}

			if (sameControls)
				_snapshots.RemoveAt(index);
			else
				index++;
		}

		_snapshots.Add(_current);
	}

	#endregion Public Methods

	#region LayoutSnapshot

	private class LayoutSnapshot : List<DockItem>
	{
		public Rectangle HostBounds;

		/// <summary>
		/// True when all items lie inside HostBounds, none of them overlap, and their areas add up
		/// to the non-zero host area.
		/// </summary>
		public bool IsCompact
		{
			get
			{
				int area = HostBounds.Height * HostBounds.Width;
				bool invalid = false;
				int covered = 0;

				for (int first = 0; first < Count; first++)
				{
					Rectangle bounds = this[first].Bounds;
					invalid = invalid || !HostBounds.Contains(bounds);
					covered += bounds.Width * bounds.Height;

					for (int second = first + 1; second < Count; second++)
						invalid = invalid || bounds.IntersectsWith(this[second].Bounds);

					if (invalid)
						break;
				}

				return !invalid && covered == area && area != 0;
			}
		}

		public bool ContainsControl(Control control)
		{
			foreach (DockItem item in this)
			{
				if (item.Control == control)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Visible controls are counted so that a snapshot holding extra controls does not match.
		/// </summary>
		public bool MatchesControls(Control.ControlCollection controls)
		{
			int visibleCount = 0;
			foreach (Control control in controls)
			{
				if (control.Visible)
				{
					visibleCount++;
					if (!ContainsControl(control))
						return false;
				}
			}
			return visibleCount == Count;
		}

		public Point GetStoredLocation(Control control)
		{
			foreach (DockItem item in this)
			{
				if (item.Control == control)
					return item.Bounds.Location;
			}
			return control.Location;
		}

		public void RestoreBounds()
		{
			foreach (DockItem item in this)
				item.Control.Bounds = item.Bounds;
		}
	}

	#endregion LayoutSnapshot

	#region LayoutSnapshotList

	private class LayoutSnapshotList : List<LayoutSnapshot>
	{
		public bool TryGetSnapshotLocation(Control control, Control.ControlCollection controls, bool restoreBounds, out Point location)
		{
			location = control.Location;
			foreach (LayoutSnapshot snapshot in this)
			{
				if (snapshot.MatchesControls(controls) && snapshot.IsCompact)
				{
					if (restoreBounds)
						snapshot.RestoreBounds();

					location = snapshot.GetStoredLocation(control);
					return true;
				}
			}
			return false;
		}
	}

	#endregion LayoutSnapshotList
}
