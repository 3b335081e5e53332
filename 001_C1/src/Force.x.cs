/*
 * Pulls each node's X position toward a per-node target with a per-node strength, both computed
 * once in ApplyItems from replaceable functions and cached by node position. A constructor
 * argument, if given, becomes the target function; otherwise targets are 0, and strength defaults
 * to 0.1. SetTolerance adds (target - x) * strength * alpha to each node's X velocity, so
 * ApplyItems must be called first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

class PositionXForce : IItemsUpdater
{
	private IList<SimNode> _nodes;
	private double[] _strengths;
	private double[] _values;

	private Func<SimNode, int, IList<SimNode>, double> _strengthFunc= null;
	private Func<SimNode, int, IList<SimNode>, double> _valueFunc = null;

	public PositionXForce(Func<SimNode, int, IList<SimNode>, double> strengthFunc = null)
	{
		_valueFunc = strengthFunc != null ? strengthFunc : new Func<SimNode, int, IList<SimNode>, double>((node, i, nodes) =>
		{
				return 0d;
		});

		_strengthFunc = new Func<SimNode, int, IList<SimNode>, double>((node, i, nodes) =>
		{
				return 0.1;
		});
	}
	public void SetTolerance(double alpha = 0)
	{
		var length = this._nodes.Count;

		for (int c = 0; c < length; c++)
		{
			// IsFiniteMath returns true only for NaN, so nodes with a NaN target are left
			// untouched.
			if (this.IsFiniteMath(this._values[c])) continue;
			var node = this._nodes[c];
			// Example: target 100, x 60, strength 0.1, alpha 0.5 adds 2 to Vx.
			node.Vx += (this._values[c] - node.OffsetX) * this._strengths[c] * alpha;
		}
	}

	public void ApplyItems(IList<SimNode> nodes)
	{
		this._nodes = nodes;
		if (nodes == null) return;
		
		var length = nodes.Count;

		this._strengths = new double[length];
		this._values = new double[length];

		for (int c = 0; c < length; ++c)
		{
			this._values[c] = _valueFunc(nodes[c], c, nodes);
			// A NaN target gets strength 0 without calling the strength function.
			this._strengths[c] = this.IsFiniteMath(this._values[c]) ? 0.0 : _strengthFunc(nodes[c], c, nodes);
		}
	}

	public PositionXForce SetStrength(Func<SimNode, int, IList<SimNode>, double> strengthFunc)
	{
		this._strengthFunc = strengthFunc;
		return this;
	}

	/// <summary>
	/// Only the function is replaced; cached targets change at the next ApplyItems.
	/// </summary>
	public PositionXForce SetTargetX(Func<SimNode, int, IList<SimNode>, double> valueFunc)
	{
		this._valueFunc = valueFunc;
		return this;
	}

	private bool IsFiniteMath(double value)
	{
		return double.IsNaN(value);
	}
}
