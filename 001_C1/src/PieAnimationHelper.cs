/*
 * Lays out pie chart data labels by force simulation: PieForceLayout builds a simulation whose
 * node velocities are nudged by two forces configured from the shared PieForceOptions singleton.
 * RadialForce pulls each free label toward a ring at the pie radius plus RadialDelta and drags it
 * toward its slice's mid angle, while CollideForce2 pushes overlapping labels apart. ApplyItems
 * must run before RadialForce.SetTolerance, because it fills the per-node arrays that step
 * indexes.
 */
using System;
using System.Collections.Generic;
using C1.Chart;

internal class PieForceLayout : LabelLayout
{
	private double _radius;

	public PieForceLayout(double radius)
	{
		_radius = radius;
	}

	protected override ForceSimulation CreateSimulation(List<SimNode> labelsNodes, List<ISegment> links, _Rect bounds)
	{
		var options = PieForceOptions.Instance;
		ForceSimulation layout = new ForceSimulation(labelsNodes);
		layout.SetVelocityDecay(0.2);
		// Both forces take the origin as the pie center. The options override the constructor's
		// default strength of 0.5 and 2 iterations.
		layout.SetForce("collide", new CollideForce2(new _Point(default, default)).SetStrength(options.CollideStrength).SetIterations(options.Iterations));
		layout.SetForce("radial", new RadialForce(0, 0, options.RadialStrength, (n, i, ns) =>
		{
			// Every label gets the same target radius, so no radius is NaN and no label loses its
			// radial strength.
			return _radius + options.RadialDelta;
		}));

		return layout;
	}
}

/// <summary>
/// Represents a custom force for pie chart data labels that creates "pull" effect along a radial axis.
/// </summary>
internal class RadialForce : ForceBase
{
	double _x;
	double _y;
	double[] _radiuses;
	double[] _strengths;
	private Func<SimNode, int, IList<SimNode>, double> _radius;

	public RadialForce(double x, double y, double radialStrength, Func<SimNode, int, IList<SimNode>, double> radius = null)
	{
		_x = x;
		_y = y;
		_radius = radius;
		strength = radialStrength;
	}

	public override void SetTolerance(double k = default)
	{
		for (int idx = 0, cnt = nodes.Count; idx < cnt; idx++)
		{
			var label = nodes[idx];
			if (double.IsNaN(label.FixedX) && double.IsNaN(label.FixedY))
			{
				var center = GetNodeCenter(label);

				// A zero component becomes 1e-6, so r below is never zero when it is used as a
				// divisor.
				double xDistance = center.X - _x == 0 ? 0.000001 : center.X - _x;
				double yDistance = center.Y - _y == 0 ? 0.000001 : center.Y - _y;
				double r = Math.Sqrt(xDistance * xDistance + yDistance * yDistance);
				// Example: target 105, r 100, strength 5, k 1 gives a force of 0.25, which the
				// next step damps to 0.025. A pull back inward from r 110 (about -0.23) is not
				// damped.
				double force = (_radiuses[idx] - r) * _strengths[idx] * k / r;

				if (force > 0)
				{
					force *= 0.1;
				}

				label.Vx += xDistance * force;
				label.Vy += yDistance * force;

				//apply a drag along the radial axis
				double angle = ((ArcHitArea)label.Payload).MidAngle * (Math.PI / 180);
				double angleCenter = Math.Atan2(center.Y, center.X);
				double dragForce = -(angleCenter - angle) * r * 0.9;
				label.Vx += -dragForce * Math.Cos(Math.PI / 2 - angleCenter);
				label.Vy += dragForce * Math.Sin(Math.PI / 2 - angleCenter);
			}
		}
	}

	/// <summary>
	/// Returns coordinates of the node's center.
	/// </summary>
	/// <param name="n">Node to get center for.</param>
	private _Point GetNodeCenter(SimNode n)
	{
		double w = n.HalfWidth;
		double h = n.HalfHeight;
		// Example: offset (10, 0) gives angle 0 and center (10 - √2·HalfWidth, 0).
		double angle = -Math.Atan2(n.OffsetY, n.OffsetX);
		double del = Math.Sqrt(2);
		return new _Point(n.OffsetX - del * w * Math.Cos(angle), n.OffsetY + del * h * Math.Sin(angle));
	}

	public override void ApplyItems(IList<SimNode> labels)
	{
		base.ApplyItems(labels);
		// On null or empty input, the arrays keep their previous contents.
		if (labels == null || labels.Count == 0) return;

		int i, len = labels.Count;
		_strengths = new double[len];
		_radiuses = new double[len];

		for (i = 0; i < len; ++i)
		{
			_radiuses[i] = _radius != null ? _radius(labels[i], i, labels) : 0;
			// A NaN radius zeroes that label's strength, which leaves it out of the radial pull.
			_strengths[i] = double.IsNaN(_radiuses[i]) ? 0 : strength;
		}
	}
}

#region CollideForce

/// <summary>
/// Force that performs collision detection and avoidance of data label items of a <see cref="PieChart"/>.
/// </summary>
internal class CollideForce2 : ForceBase, IItemsUpdater
{
	private _Point _center;

	/// <summary>
	/// Creates new instance of the CollideForce2 helper class.
	/// </summary>
	/// <param name="center">Pie chart center.</param>
	public CollideForce2(_Point center)
	{
		iterations = 2;
		strength = 0.5;
		_center = center;
	}

	public override void SetTolerance(double k = default)
	{
		int n = nodes.Count;
		int del = 4;

		for (int pass = 0; pass < Iterations; pass++)
		{
			for (int i = 0; i < n; i++)
			{
				int j = i + 1;
				var node = nodes[i];

				for (; j < n; j++)
				{
					var node1 = nodes[j];
					if (!node.IsFixed && !node1.IsFixed)
					{
						// Positions are predicted one step ahead from the current velocity. Boxes
						// are widened by del so that labels keep a gap of 4.
						double xd = node.OffsetX + node.Vx - node1.OffsetX - node1.Vx;
						double yd = node.OffsetY + node.Vy - node1.OffsetY - node1.Vy;
						double xdabs = Math.Abs(xd);
						double ydabs = Math.Abs(yd);
						double xcollide = node.HalfWidth + node1.HalfWidth + del;
						double ycollide = node.HalfHeight + node1.HalfHeight + del;
						if (xdabs < xcollide && ydabs < ycollide)
						{
							if (xdabs > ydabs)
							{
								// Example: half widths 10 and 10 give an xcollide of 24. With xd
								// 20 and strength 0.5 the result is -2, so node gets +2 and node1
								// gets -2, which pushes them apart. A negative xd flips both
								// signs.
								xdabs = (xdabs - xcollide) * (xd < 0 ? -strength : strength);
								TryDrag(node, -xdabs, true);
								TryDrag(node1, xdabs, true);
							}
							else
							{
								ydabs = (ydabs - ycollide) * (yd < 0 ? -strength : strength);
								TryDrag(node, -ydabs, false);
								TryDrag(node1, ydabs, false);
							}
						}
					}
				}
			}
		}
	}

	private void TryDrag(SimNode node, double drag, bool isXAxis)
	{
		double angleNode = Math.Atan2(node.OffsetY - _center.Y, node.OffsetX - _center.X);
		// A push is applied only when it points away from the center along that axis, so
		// collisions never move a label inward.
		if (isXAxis && drag * Math.Cos(angleNode) > 0)
		{
			node.Vx += drag;
		}

		if (!isXAxis && drag * Math.Sin(angleNode) > 0)
		{
			node.Vy += drag;
		}
	}
}
#endregion
