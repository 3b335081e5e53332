/*
 * Pushes apart nodes whose padded boxes would overlap at their next positions, by changing both
 * nodes' velocities by equal and opposite amounts along the axis on which their centres are
 * farther apart. It runs two passes at strength 0.5 by default and ignores alpha.
 */
using System;

class CollideForce : ForceBase, IItemsUpdater
{
	public CollideForce()
	{
		this.iterations = 2;
		this.strength = 0.5;
	}

	public override void SetTolerance(double alpha = 0)
	{
		int n = this.nodes.Count;
		int padding = 4;
		for (int k = 0; k < this.Iterations; ++k)
		{
			for (int i = 0; i < n; ++i)
			{
				int j = i + 1;
				SimNode node = this.nodes[i];
				for (; j < n; ++j)
				{
					SimNode other = this.nodes[j];
					// Positions include the current velocity, so each check uses predicted
					// positions and sees corrections already made to earlier pairs in the same
					// pass.
					double x = node.OffsetX + node.Vx - other.OffsetX - other.Vx;
					double y = node.OffsetY + node.Vy - other.OffsetY - other.Vy;
					double lx = Math.Abs(x);
					double ly = Math.Abs(y);
					double rx = node.HalfWidth + other.HalfWidth + padding;
					double ry = node.HalfHeight + other.HalfHeight + padding;
					if (lx < rx && ly < ry)
					{
						if (lx > ly)
						{
							// Inside an overlap lx - rx is negative and the sign of x picks the
							// direction. Example: x = -10, rx = 14, strength 0.5 gives (10 - 14) *
							// -0.5 = 2, so node.Vx drops by 2 and other.Vx rises by 2, moving them
							// apart.
							lx = (lx - rx) * (x < 0 ? -this.strength : this.strength);
							node.Vx -= lx;
							other.Vx += lx;
						}
						else
						{
							ly = (ly - ry) * (y < 0 ? -this.strength : this.strength);
							node.Vy -= ly;
							other.Vy += ly;
						}
					}
				}
			}
		}
	}
}
