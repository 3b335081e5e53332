/*
 * Delays opening a DropDownEditor's drop-down. Schedule records a pending editor and starts a
 * WinForms timer, and TakePending stops the timer, clears the editor and returns it. When the
 * timer ticks, the pending editor is taken and its drop-down opens only if its content element and
 * host control pass the checks. Otherwise the items of its tgt are closed.
 */
using System;
using System.Windows.Forms;

internal class DropDownHost : IDisposable
{
	private DropDownEditor _pending;

	private bool _accepted;

	private readonly Timer delayedShowTimer = new Timer();

	public DropDownHost()
	{
		delayedShowTimer.Tick += OnDelayedShowTimerTick;
	}

	/// <summary>
	/// Null cancels any pending editor. Scheduling the editor that is already pending does not
	/// restart the timer, so its delay keeps running.
	/// </summary>
	public void Schedule(DropDownEditor owner)
	{
		if (owner == null)
		{
			TakePending();
		}
		else
		{
			if (_pending != owner)
			{
				StartTimer(owner);
			}

			_accepted = true;
		}
	}

	/// <summary>
	/// Stopping the timer here means a taken editor can no longer be opened by a later tick.
	/// </summary>
	public DropDownEditor TakePending()
	{
		var preferredDropDownOwner = _pending;
		DeactivateTimer();
		if (_accepted)
		{
			_accepted = false;
		}

		return preferredDropDownOwner;
	}

	private void StartTimer(DropDownEditor itemForDrop)
	{
		DeactivateTimer();
		if (itemForDrop != null)
		{
			_pending = itemForDrop;
			// Example: a MenuShowDelay of 400 gives 400 ms, and a delay of 0 gives 100 ms.
			delayedShowTimer.Interval = Math.Max(100, SystemInformation.MenuShowDelay);
			delayedShowTimer.Enabled = true;
		}
	}

	private void DeactivateTimer()
	{
		delayedShowTimer.Enabled = false;
		_pending = null;
	}

	private void OnDelayedShowTimerTick(object sender, EventArgs e)
	{
		// Taking the editor stops the timer, so each schedule fires at most once.
		var opWhichTookDrop = TakePending();
		if (opWhichTookDrop.tgt != null && !opWhichTookDrop.tgt.DroppedDown)
		{
			return;
		}

		var element = ((C1.Framework.IDropDownOwnerExtended)opWhichTookDrop).ContentElement;
		if (element == null || !element.IsVisible || !element.Enabled || opWhichTookDrop.jms)
		{
			return;
		}

		var control = ((C1.Framework.IDropDownOwner)opWhichTookDrop).HostControl;
		if (control != null && !control.IsDisposed && control.Visible && !opWhichTookDrop.wag && !opWhichTookDrop.DroppedDown)
		{
			opWhichTookDrop.DroppedDown = true;
		}
		else if (opWhichTookDrop.tgt != null)
		{
			foreach (C1.Win.Input.SplitButtonItem item in opWhichTookDrop.tgt.Items)
			{
				item.DroppedDown = false;
			}
		}
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The handler is detached before disposal, so no tick can reach this host afterwards.
			delayedShowTimer.Tick -= OnDelayedShowTimerTick;
			delayedShowTimer.Dispose();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
