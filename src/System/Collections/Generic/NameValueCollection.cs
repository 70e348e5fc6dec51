using System.ComponentModel;
using System.Governor.Conditions;

namespace System.Collections.Generic
{
	/// <summary>
	/// Colección de nombres con valores asociados.
	/// </summary>
	/// <remarks>
	/// Estructura recomendable para asociar datos a una interfaz de programa.
	/// </remarks>
	/// <typeparam name="TValue">El tipo para el valor</typeparam>
	/// <typeparam name="TClass">La clase que hereda de esta</typeparam>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal abstract class NameValueCollection<TValue, TClass> : IComparable
		where TValue : IComparable
		where TClass : NameValueCollection<TValue, TClass>, new()
	{
		private static TClass[] _cache;

		protected NameValueCollection()
		{
			
		}
		protected NameValueCollection(string name, TValue value)
		{
			this.Name = name;
			this.Value = value;
		}
		/// <summary>
		/// Lista de valores
		/// </summary>
		public static TClass[] Available
		{
			get
			{
				// Lazy and unsynchronised: concurrent first calls may each build an array, and
				// each call returns a complete one. Names are translated once, on first access,
				// and kept for the process lifetime.
				var cache = _cache;
				if (cache == null)
				{
					// A throwaway instance is used only to reach GetItems, which is why subclasses
					// need a parameterless constructor.
					var inst = new TClass();
					cache = inst.GetItems();
					_cache = cache;
				}
				return cache;
			}
		}

		/// <summary>
		/// Retorna un conjunto de valores.
		/// </summary>
		protected abstract TClass[] GetItems();
		/// <summary>
		/// El nombre de esta colección
		/// </summary>
		public string Name {
			get; protected set;
		}
		/// <summary>
		/// El valor de esta colección
		/// </summary>
		public TValue Value {get; protected set;}

		public int CompareTo(object obj)
		{
			var other = obj as NameValueCollection<TValue, TClass>;
			if (other == null)
			{
				// This item sorts after null or an object of another type, and Equals is false for
				// them.
				return 1;
			}
			// Ordering and equality use only the name, case-insensitive in the current culture, so
			// two items with equal names but different values count as equal.
			return string.Compare(Name, other.Name, true);
		}
		
		[Pure()]
		public static TClass GetByName(string name)
		{
			foreach (var item in Available)
			{
				// Case-insensitive; returns null when no name matches.
				if (string.Compare(name, item.Name, true) == 0)
				{
					return item;
				}
			}
			return default(TClass);
		}
		
		[Pure()]
		public static TClass GetByValue(TValue value)
		{
			foreach (var item in Available)
			{
				// The first match wins; returns null when no value matches.
				if (item.Value.CompareTo(value) == 0)
				{
					return item;
				}
			}
			return default(TClass);
		}

		public override string ToString()
		{
			return Name;
		}

		public override bool Equals(object obj)
		{
			// Consistent with GetHashCode, which hashes the name ignoring case.
			return CompareTo(obj) == 0;
		}
		public override int GetHashCode()
		{
			// Los elementos con el mismo nombre, sin distinguir mayúsculas, dan el mismo hash.
			return Name == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(Name);
		}
	}
}
