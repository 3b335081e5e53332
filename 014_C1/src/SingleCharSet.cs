/*
 * Wraps one character. Its enumerator yields exactly one candidate, the same character at the
 * other width, and then ends. ConvertedChar gives the full-width form.
 */
using System;
using C1.Win.Input;

internal class SingleCharSet : CharSetBase
{
	private Char ch;

	public SingleCharSet(char c)
		: base()
	{
		ch = c;
	}

	public override char[] Chars
	{
		get { return new Char[] { ch }; }
	}

	public override char ConvertedChar
	{
		get
		{
			if (!CharHelper.IsFullWidth(ch))
				return CharHelper.ToFullWidth(ch);
			return ch;
		}
	}

	public override CharSetEnumerator GetEnumerator()
	{
		return new WidthToggleEnumerator(this);
	}

	private class WidthToggleEnumerator : CharSetEnumerator
	{
		private SingleCharSet owner;
		private WidthState state;

		private enum WidthState
		{
			Initial = 0,
			Toggled = 1,
			Finished = 2
		}

		public WidthToggleEnumerator(SingleCharSet owner)
		{
			if (owner == null)
				throw new ArgumentNullException("owner");
			this.owner = owner;
		}

		public char[] CurrentChars
		{
			get
			{
				switch (state)
				{
					case WidthState.Initial:
					case WidthState.Finished:
						return null;
					case WidthState.Toggled:
						// Recomputed on each read from the owner's character.
						return new Char[] { (CharHelper.IsFullWidth(owner.ch)) ? CharHelper.ToHalfWidth(owner.ch) : CharHelper.ToFullWidth(owner.ch) };
					default:
						return null;

				}
			}
		}

		public void ResetCursor()
		{
			state = WidthState.Initial;
		}

		public Boolean MoveNextChars()
		{
			// The state moves from Initial to Toggled, which returns true, then to Finished, which
			// returns false. It is clamped there, so later calls keep returning false.
			state++;
			if (state >= WidthState.Finished)
			{
				state = WidthState.Finished;
				return false;
			}
			else
				return true;
		}
	}
}
