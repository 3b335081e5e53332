/*
 * A list used as a stack of KeyMap objects, where the last item added is the top. Push appends,
 * Pop drops the last item, and Top returns it or null when the stack is empty. CanHandle and
 * HandleKey walk from the top down, so a map pushed later takes precedence over the maps beneath
 * it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.FenleVel
{
	/// <summary>
	/// Implements a specialized storage to hold key maps on it, so we'll be
	/// able to process key input on several levels.
	/// </summary>
	public class KeyMapStack : List<KeyMap>
	{
		public KeyMapStack()
		{
		}

		public void Push(KeyMap keyMap)
		{
			this.Add(keyMap);
		}

		public void Pop()
		{
			// Check IsEmpty before calling Pop: on an empty stack Count - 1 is -1, and
			// List.RemoveAt throws.
			this.RemoveAt(this.Count - 1);
		}

		public KeyMap Top()
		{
			if (this.Count > 0)
				return (KeyMap)this[this.Count - 1];
			else
				return null;
		}
		public bool IsEmpty
		{
			get { return this.Count == 0; }
		}
		public bool CanHandle(Keys keyData)
		{
			KeyMap keyMap;

			return CanHandle(keyData, out keyMap);
		}
		public bool CanHandle(Keys keyData, out KeyMap keyMap)
		{
			// The search runs top to bottom, so the most recently pushed map that accepts the key
			// is returned; keyMap is null when none accepts it.
			for (int i = this.Count - 1; i >= 0; i--)
			{
				KeyMap keymap = (KeyMap)this[i];
				if (keymap.CanHandle(keyData))
				{
					keyMap = keymap;
					return true;
				}
			}
			keyMap = null;
			return false;
		}
		public bool HandleKey(Keys keyData)
		{
			for (int i = this.Count - 1; i >= 0; i--)
			{
				KeyMap keymap = (KeyMap)this[i];
				// The search stops at the first map that reports the key handled, so maps lower in
				// the stack never see that key.
				if (keymap.HandleKey(keyData))
					return true;
			}
			return false;
		}

		public KeyMap FindByTag(object tag)
		{
			for (int i = this.Count - 1; i >= 0; i--)
			{
				KeyMap keymap = (KeyMap)this[i];
				if (keymap.Tag == tag)
					return keymap;
			}
			return null;
		}
	}
}
