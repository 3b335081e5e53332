/*
 * Maps integer levels to path segments and converts them to and from a backslash-separated string.
 * SetPath clears the dictionary and refills it from the split string while notifications are
 * suppressed, then raises a single Reset if any change was counted. GetPathString caches the
 * joined string in _path, and both change overrides null that cache on every change so the next
 * call rebuilds it. GetValue falls back to the nearest lower non-negative level when the requested
 * level has no entry.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using C1.Win.Collections.ObjectModel;

namespace C1.Win.TreeView
{
    /// <summary>
    /// Represents a path to an item's property.
    /// </summary>
    public class PropertyPath : ObservableDictionary<int, string>
    {
        /// <summary>
        /// Counts changes swallowed while _suppressChanges is true; SetPath reads it to decide
        /// whether one Reset is raised.
        /// </summary>
        private int _suppressCount;
        private bool _suppressChanges;
        private string _path;

        /// <summary>
        /// Gets the true string path.
        /// </summary>
        public string GetPathString()
        {
            if (_path != null)
                return _path;

            var keys = Keys.Where(x => x >= 0);
            if (keys.Count() == 0)
            {
                _path = string.Empty;
                return _path;
            }
            // The array is sized to the highest key, so missing levels stay null and join as empty
            // segments; keys 0 and 2 holding a and c give a, an empty segment and c.
            var outArr = new string[keys.Max() + 1];
            foreach (var i in keys)
            {
                outArr[i] = this[i];
                if (outArr[i] == null)
                    outArr[i] = string.Empty;
            }
            _path = string.Join("\\", outArr);

            return _path;
        }

        /// <summary>
        /// Splits path to the collection of <see cref="PropertyPath"/>.
        /// </summary>
        public void SetPath(string path)
        {
            _suppressCount = 0;
            _suppressChanges = true;
            Clear();
            if (!String.IsNullOrEmpty(path))
            {
                var chunks = path.Split('\\');
                for (var i = 0; i < chunks.Length; i++)
                    Add(i, chunks[i]);
                var last = chunks.Last();
                // A last segment wrapped in brackets with at least one inner character, such as
                // [Name], is stored as Name; [] is kept as it is.
                if (last.Length > 2 && last[0] == '[' && last[last.Length - 1] == ']')
                    this[chunks.Length - 1] = last.Substring(1, last.Length - 2);
            }
            _suppressChanges = false;
            if (_suppressCount > 0)
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Gets the value for the specific level.
        /// </summary>
        /// <param name="level">The level.</param>
        public string GetValue(int level)
        {
            if (this.ContainsKey(level))
                return this[level] != null ? this[level] : string.Empty;
            // With keys 0 and 2 and level 3, the lower keys are 0 and 2, so the value at 2 is
            // returned; an empty dictionary yields only 0, which is then not found, giving an
            // empty string.
            var levels = Keys.DefaultIfEmpty(0).Where(x => x >= 0).OrderBy(key => key).Where(key => key < level);
            if (levels.Count() == 0)
                return string.Empty;
            var maxLevel = levels.Last();
            if (this.ContainsKey(maxLevel))
                return this[maxLevel] != null ? this[maxLevel] : string.Empty;
            return string.Empty;
        }

        /// <summary>
        /// Gets the string representation of value.
        /// </summary>
        public override string ToString()
        {
            return this.GetPathString();
        }

        #region NotifyCollectionChanged

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            _path = null;
            if (_suppressChanges)
                _suppressCount++;
            else
                base.OnCollectionChanged(e);
        }

        protected override void OnItemChanged(ItemChangedEventArgs<ObservableKeyValuePair<int, string>> e)
        {
            _path = null;
            if (_suppressChanges)
                _suppressCount++;
            else
                base.OnItemChanged(e);
        }

        #endregion
    }
}
