/*
 * Runs a cooling force-directed layout over a list of nodes. Each tick moves alpha toward its
 * target, lets every registered force adjust velocities with that alpha, then damps velocities and
 * moves nodes, pinning axes with fixed coordinates. Run repeats ticks, firing the tick handler
 * each time, until alpha drops below the minimum and the end handler fires. Nodes are numbered and
 * given missing positions when assigned; forces receive the node list when added and again
 * whenever SetNodes replaces it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

class ForceSimulation
{
	IList<SimNode> _nodes;

	double _alphaTarget = 0;
	Action _onTick;
	Action _onEnd;

	double _alpha = 1;
	double _alphaMin = 0.001;
	/// <summary>
	/// Each tick multiplies alpha by 1 - decay when the target is 0, and (1 - decay)^300 = 0.001,
	/// so alpha falls from 1 to the default minimum in about 300 ticks.
	/// </summary>
	double _alphaDecay = 1 - Math.Pow(0.001, 1.0 / 300);
	double _velocityDecay = .6;

	Dictionary<string, IItemsUpdater> _forceMap = new Dictionary<string, IItemsUpdater>();
	double initialRadius = 10;
	/// <summary>
	/// The golden angle, about 2.4 radians, which spreads spiral start positions evenly.
	/// </summary>
	double initialAngle = Math.PI * (3 - Math.Sqrt(5));

	public ForceSimulation(List<SimNode> nodes = null)
	{
		this._nodes = nodes;
		this.InitializeNodes();
	}

	bool Step()
	{
		Tick();
		if (this._onTick != null)
			this._onTick();
		// The tick handler has already fired for the last tick before the end handler runs.
		if (this._alpha < this._alphaMin)
		{
			if (this._onEnd != null) this._onEnd();
			return false;
		}

		return true;
	}

	void Tick()
	{
		if (this.Nodes == null) return;

		var nodesLength = this.Nodes.Count;
		// Alpha moves the fraction alphaDecay of the way toward alphaTarget; from 1 toward 0 with
		// the default decay it becomes about 0.977.
		var aplpha = this._alpha += (_alphaTarget - _alpha) * this._alphaDecay;

		// Forces run in dictionary order, and each sees the velocity changes made by the ones
		// before it.
		this._forceMap.Values.ToList().ForEach((force) =>
		{
			force.SetTolerance(aplpha);
		});

		for (int c = 0; c < nodesLength; c++)
		{
			var node = this.Nodes[c];
			if (double.IsNaN(node.FixedX))
			{
				// Velocity is decayed first and the decayed value is added to the position; Vx 10
				// with decay 0.6 becomes 6 and x grows by 6.
				node.OffsetX += node.Vx = node.Vx * this._velocityDecay;
			}
			else
			{
				// A fixed coordinate overrides the position and zeroes velocity on that axis only.
				node.OffsetX = node.FixedX;
				node.Vx = 0;
			}

			if (double.IsNaN(node.FixedY))
			{
				node.OffsetY += node.Vy = node.Vy * this._velocityDecay;
			}
			else
			{
				node.OffsetY = node.FixedY;
				node.Vy = 0;
			}
		}
	}

	void InitializeNodes()
	{
		if (this.Nodes == null) return;

		int c;
		var nodesLength = this.Nodes.Count;
		for (c = 0; c < nodesLength; c++)
		{
			var node = this.Nodes[c];
			node.Index = c;

			if (IsMissing(node.OffsetX) || IsMissing(node.OffsetY))
			{
				// Missing positions go on a spiral with radius 10 * sqrt(index) and angle index *
				// golden angle; node 0 sits at the origin and node 4 at radius 20.
				var radius = this.initialRadius * Math.Sqrt(c);
				var angle = c * initialAngle;
				node.OffsetX = radius * Math.Cos(angle);
				node.OffsetY = radius * Math.Sin(angle);
			}

			if (IsMissing(node.Vx) || IsMissing(node.Vy))
			{
				node.Vx = node.Vy = 0;
			}
		}
	}

	IItemsUpdater InitializeForce(IItemsUpdater force)
	{
		if (force != null)
		{
			force.ApplyItems(this.Nodes);
		}
		return force;
	}

	void InitializeForces()
	{
		this._forceMap.Values.ToList().ForEach((force) =>
		{
			InitializeForce(force);
		});
	}

	bool IsMissing(double value)
	{
		return double.IsNaN(value);
	}

	public IList<SimNode> Nodes
	{
		get { return this._nodes; }
	}

	public ForceSimulation SetNodes(IList<SimNode> nodes)
	{
		this._nodes = nodes;
		InitializeNodes();
		InitializeForces();
		return this;
	}

	public ForceSimulation SetAlpha(double alpha)
	{
		this._alpha = alpha;
		return this;
	}

	public ForceSimulation SetAlphaMin(double alphaMin)
	{
		this._alphaMin = alphaMin;
		return this;
	}

	public ForceSimulation SetAlphaDecay(double alphaDecay)
	{
		this._alphaDecay = alphaDecay;
		return this;
	}

	public ForceSimulation SetAlphaTarget(double alphaTarget)
	{
		this._alphaTarget = alphaTarget;
		return this;
	}

	public ForceSimulation SetVelocityDecay(double velocityDecay)
	{
		this._velocityDecay = velocityDecay;
		return this;
	}

	public ForceSimulation SetForce(string name, IItemsUpdater force)
	{
		// A null force removes the named entry; a name that is not present is ignored.
		if (force == null)
		{
			if (this._forceMap.ContainsKey(name))
			{
				this._forceMap.Remove(name);
			}
		}
		else
		{
			this._forceMap[name] = force;
			InitializeForce(force);
		}

		return this;
	}

	public SimNode Find(double x, double y, double radius)
	{
		var count = this.Nodes.Count;
		var index = 0;
		double diffX;
		double diffY;
		SimNode nodeInstance;
		SimNode closeNode = null;

		// Distances are compared squared, and radius shrinks to the best match so far, so the
		// nearest node strictly inside the radius wins; an infinite radius means no limit.
		if (!double.IsInfinity(radius)) radius = radius * radius;
		for (index = 0; index < count; index++)
		{
			nodeInstance = this.Nodes[index];
			diffX = x - nodeInstance.OffsetX;
			diffY = y - nodeInstance.OffsetY;
			var hypotenuseAll = diffX * diffX + diffY * diffY;
			if (hypotenuseAll < radius)
			{
				closeNode = nodeInstance;
				radius = hypotenuseAll;
			}
		}

		return closeNode;
	}


	/// <summary>
	/// Blocks until alpha falls below the minimum, ticking synchronously.
	/// </summary>
	public ForceSimulation Run()
	{
		do
		{
		} while (Step());

		return this;
	}

	public ForceSimulation Restart()
	{
		return this;
	}

	/// <summary>
	/// Only "tick" and "end" are recognised; a new handler replaces the previous one and other
	/// types are ignored.
	/// </summary>
	public ForceSimulation On(string type, Action fn)
	{
		if (type == "tick")
		{
			this._onTick = fn;
		}
		else if (type == "end")
		{
			this._onEnd = fn;
		}

		return this;
	}
}
