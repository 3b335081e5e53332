/*
 * Holds one simulation node's position, velocity, box half-sizes, index and optional fixed
 * coordinates; NaN in FixedX or FixedY means that axis moves freely.
 */
using System;

class SimNode : IOffsetProvider
{
	public object Payload { get; set; } = null;
	public virtual double FixedX { get; set; } = double.NaN;
	public virtual double FixedY { get; set; } = double.NaN;
	public double Vx { get; set; } = 0;
	public double Vy { get; set; } = 0;
	public double OffsetX { get; set; }
	public double OffsetY { get; set; }
	public double Weight { get; set; }
	public int Index { get; set; }
	public double HalfWidth { get; set; }
	public double HalfHeight { get; set; }

	public bool IsFixed
	{
		get
		{
			// True only when both axes are pinned; a node pinned on one axis reports false.
			return !double.IsNaN(this.FixedX) && !double.IsNaN(this.FixedY);
		}
	}
}
