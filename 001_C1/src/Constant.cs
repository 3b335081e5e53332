/*
 * Spring force between linked node pairs that moves each link's end nodes toward a target
 * distance. ApplyItems must run before SetTolerance: it numbers the links, counts links per node,
 * and from those counts precomputes per-link bias, strength and distance through replaceable
 * functions. SetTolerance then, for each iteration and link, changes both end velocities in
 * proportion to the stretch, scaled by alpha. SimLink is a plain segment holding its two end nodes
 * and its position in the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

class SimLink : ISegment
{
	public int Index { get; set; }
	public SimNode Start { get; set; }
	public SimNode End { get; set; }
}

class LinkForce : ForceBase
{
	private IList<ISegment> _targetDatas;

	/// <summary>
	/// Number of links touching each node, indexed by SimNode.Index, so node indexes must already
	/// be set and below the node count.
	/// </summary>
	private int[] Count;

	private double[] _distances;
	private double[] _strengths;
	private double[] _biases;

	private Func<ISegment, int, IList<ISegment>, double
	> _strength;
	private Func<ISegment, int, IList<ISegment>, double
> _distance;

	public LinkForce(IList<ISegment> targetDatas = null)
	{
		this._strength = new Func<ISegment, int, IList<ISegment>, double>(Strength);
		this._distance = new Func<ISegment, int, IList<ISegment>, double>(Distance);

		this._targetDatas = targetDatas;
	}

	public override void SetTolerance(double alpha = 0)
	{
		int k = 0;
		int linksLength = this._targetDatas.Count;
		for (; k < base.Iterations; k++)
		{
			for (int c = 0; c < linksLength; c++)
			{
				ISegment item = this._targetDatas[c];
				SimNode source = item.Start;
				SimNode target = item.End;

				double diffNodeX = target.OffsetX + target.Vx - source.OffsetX - source.Vx;
				// A zero gap on an axis is replaced by a tiny random value so the length below is
				// never zero and the division cannot produce NaN.
				if (diffNodeX == 0) { diffNodeX = Jitter.NextJitter(); }

				double diffNodeY = target.OffsetY + target.Vy - source.OffsetY - source.Vy;
				if (diffNodeY == 0) { diffNodeY = Jitter.NextJitter(); }

				double distanceAll = Math.Sqrt(diffNodeX * diffNodeX + diffNodeY * diffNodeY);
				double bias = this._biases[c];

				// Turns the length into a scale factor for the gap. Example: length 40, target 30,
				// alpha 1, strength 0.5 gives (40 - 30) / 40 * 0.5 = 0.125.
				distanceAll = (distanceAll - this._distances[c]) / distanceAll * alpha * this._strengths[c];
				diffNodeX *= distanceAll;
				diffNodeY *= distanceAll;

				// The target takes the bias share of the correction and the source the rest; the
				// assignment in the next statement turns bias into 1 - bias for both source lines.
				target.Vx -= diffNodeX * bias;
				target.Vy -= diffNodeY * bias;
				source.Vx += diffNodeX * (bias = 1 - bias);
				source.Vy += diffNodeY * bias;
			}
		}
	}

	public override void ApplyItems(IList<SimNode> nodes)
	{
		this.nodes = nodes;
		if (nodes == null) return;

		int index;
		var count = nodes.Count;
		var targetLength = this._targetDatas.Count;
		index = 0;
		this.Count = new int[count];
		ISegment aLink;
		for (; index < targetLength; index++)
		{
			aLink = this._targetDatas[index];
			aLink.Index = index;
			this.Count[aLink.Start.Index]++;
			this.Count[aLink.End.Index]++;
		}

		index = 0;
		this._biases = new double[targetLength];
		for (; index < targetLength; index++)
		{
			aLink = this._targetDatas[index];
			// Source link count over the sum of both ends' counts; a source in 3 links and a
			// target in 1 give 0.75, so the less-linked target takes three quarters of each
			// correction.
			this._biases[index] = (double)this.Count[aLink.Start.Index] / (double)(this.Count[aLink.Start.Index] + this.Count[aLink.End.Index]);
		}

		this._strengths = new double[targetLength];
		// Strengths and distances are computed after the counts exist, because the default
		// strength reads Count.
		this.InitializeStrength();

		this._distances = new double[targetLength];
		this.InitializeDistance();
	}

	/// <summary>
	/// Hides the base Iterations and returns the strength function; SetTolerance still reads
	/// base.Iterations for its pass count.
	/// </summary>
	public new Func<ISegment, int, IList<ISegment>, double> Iterations
	{
		get { return this._strength; }
	}

	public Func<ISegment, int, IList<ISegment>, double> DistanceFunc
	{
		get { return this._distance; }
	}

	double Strength(ISegment link, int index, IList<ISegment> links)
	{
		// One over the smaller endpoint link count; counts 3 and 1 give 1.0.
		return 1.0 / Math.Min(this.Count[link.Start.Index], this.Count[link.End.Index]);
	}

	double Distance(ISegment link, int index, IList<ISegment> links)
	{
		return 30;
	}

	void InitializeStrength()
	{
		if (this.nodes == null) return;

		var targetsLength = this._targetDatas.Count;
		for (int c = 0; c < targetsLength; ++c)
		{
			this._strengths[c] = this._strength(this._targetDatas[c], c, this._targetDatas);
		}
	}

	void InitializeDistance()
	{
		if (this.nodes == null) return;

		var targetsLength = this._targetDatas.Count;
		for (int c = 0; c < targetsLength; ++c)
		{
			this._distances[c] = this._distance(this._targetDatas[c], c, this._targetDatas);
		}
	}

	/// <summary>
	/// Values are cached in ApplyItems, so a new function takes effect only at the next ApplyItems.
	/// </summary>
	public LinkForce SetDistanceFunc(Func<ISegment, int, IList<ISegment>, double> distance)
	{
		this._distance = distance;
		return this;
	}

	public LinkForce SetStrengthFunc(Func<ISegment, int, IList<ISegment>, double> strength)
	{
		this._strength = strength;
		return this;
	}
}
