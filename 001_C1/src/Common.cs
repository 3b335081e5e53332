/*
 * Shared base for forces: holds the node list handed over by ApplyItems plus an iteration count
 * and strength, with setters that return the instance so calls can be chained. Jitter supplies
 * tiny random offsets used to break exact zero gaps.
 */
using System;
using System.Collections;
using System.Collections.Generic;

abstract class ForceBase : IItemsUpdater
{
	protected IList<SimNode> nodes;

	public abstract void SetTolerance(double alpha = 0);

	public int Iterations
	{
		get { return this.iterations; }
	}

	public ForceBase SetIterations(int iterations)
	{
		this.iterations = iterations;
		return this;
	}

	public ForceBase SetStrength(double strength)
	{
		this.strength = strength;
		return this;
	}

	public virtual void ApplyItems(IList<SimNode> nodes)
	{
		// Only stores the reference; forces that precompute per-node data override this.
		this.nodes = nodes;
	}

	protected int iterations = 1;
	protected double strength = 1;

	protected ForceBase()
	{
	}
}

class Jitter
{
	public static double NextJitter()
	{
		// NextDouble is in [0, 1), so the result lies in [-5e-7, 5e-7).
		return (rng.NextDouble() - 0.5) * 1e-6;
	}

	private static System.Random rng = new System.Random();
}
