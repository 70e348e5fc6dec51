using System;

namespace System.Collections.Generic
{
	/// <summary>
	/// Represents a base static collection of names.
	/// </summary>
    /// <typeparam name="T">The class type name. Must be a class derived from <see cref="NameCollection&lt;T&gt;"/>.</typeparam>
    public abstract class NameCollection<T> : IComparable
        where T : NameCollection<T>, new()
	{
        /// <summary>
        /// One cache per closed type, so each derived class keeps its own item array.
        /// </summary>
        private static T[] _cache;

        /// <summary>
        /// Gets the available items. The order in which items are evaluated should be preserved.
        /// </summary>
        protected abstract T[] GetItems();

		/// <summary>
		/// Gets all available items.
		/// </summary>
		public static T[] Available
		{
			get
			{
                // Reading into a local keeps a concurrent RegenerateItems from making this return
                // null. Two threads may both build the array; the last write wins.
                T[] cache = _cache;
                if (cache == null)
                {
                    // This instance exists only to call GetItems and is not part of the result.
                    T instance = new T();
                    cache = instance.GetItems();
                    _cache = cache;
                }
                return cache;
			}
		}

		/// <summary>
		/// Gets or sets the unique name of the item.
		/// </summary>
		/// <value>The name of the item.</value>
		public string Name { get; set; }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Objects of another type sort after this one. Names compare case-insensitively in the
            // current culture.
            NameCollection<T> other = obj as NameCollection<T>;
            if (other == null)
                return 1;
            return string.Compare(Name, other.Name, true);
        }

        #endregion IComparable Members

        /// <summary>
        /// Forces an update of the item collection.
        /// </summary>
        public static void RegenerateItems()
        {
            // The next read of Available calls GetItems again; arrays already handed out keep the
            // old items.
            _cache = null;
        }

		/// <summary>
		/// Gets an item collection gived its name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The collection matching the name or null if such a collection cannot be found.</returns>
		public static T GetByName(string name)
		{
			foreach (T item in Available)
				if (string.Compare(name, item.Name, true) == 0)
					return item;
			// Null when no name matches, since T is a class.
			return default(T);
		}

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            // Equality is by name only, ignoring case, matching GetHashCode below.
            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            // Items equal by name, ignoring case, give the same hash.
            return Name == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(Name);
        }
    }
}
