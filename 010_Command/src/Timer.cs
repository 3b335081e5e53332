using System;
using System.Windows.Forms;

/// <summary>
/// Windows.Forms.Timer.
/// </summary>
class GuardedTimer : Timer
{
	private bool changing;

	public override bool Enabled
	{
		get
		{
			return base.Enabled;
		}
		set
		{
			// The flag ignores a nested change made while base.Enabled is still being set, such as
			// from an event it raises.
			if (value != base.Enabled)
			{
				if (!changing)
				{
					changing = true;
					base.Enabled = value;
					changing = false;
				}
			}
		}
	}
}

/// <summary>
/// Windows.Forms.Timer.
/// </summary>
class AdaptiveTimer : Timer
{
	public bool TickOnStart
	{
		get { return autoFire; }
		set { autoFire = value; }
	}

	public int StartInterval
	{
		get { return initialInterval; }
		set { initialInterval = value; }
	}

	public int MinInterval
	{
		get { return minInterval; }
		set { minInterval = value; }
	}

	public int IntervalStep
	{
		get { return rampStep; }
		set { rampStep = value; }
	}

	private bool autoFire = true;
	private int initialInterval = 500;
	private int minInterval = 100;
	private int rampStep = 50;
	
	public override bool Enabled
	{
		get
		{
			return base.Enabled;
		}
		set
		{
			if (base.Enabled != value)
			{
				base.Enabled = value;
				if (value)
				{
					// Each start resets the interval to StartInterval, so the rate speeds up again
					// from the slow end; zero or less keeps the current interval.
					if (initialInterval > 0)
						this.Interval = initialInterval;
					// The first tick fires at once, once the timer is started, so a handler can
					// stop it; it also shortens the interval by one step.
					if (autoFire)
						OnTick(EventArgs.Empty);
				}
			}
		}
	}

	protected override void OnTick(EventArgs e)
	{
		base.OnTick(e);
		// Each tick shortens the interval by IntervalStep down to MinInterval; with the defaults
		// 500, 450, 400 ... 100, then it stays at 100.
		int iv = this.Interval - rampStep;
		this.Interval = (iv > minInterval) ? iv : minInterval;
	}
}
