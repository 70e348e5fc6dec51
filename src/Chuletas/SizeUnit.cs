/*
 * Lists the CSS length units by display name, each with its CSS suffix. It can find a unit by
 * suffix or leave out percent where absolute lengths are needed.
 */
using System.Collections.Generic;
using MultiLang;

namespace Chuletas
{
	class SizeUnit : NameCollection<SizeUnit>
	{
		public string CssName { get; private set; }

		protected override SizeUnit[] GetItems()
		{
			return new[] 
				{
					new SizeUnit() { Name = ml.ml_string(872, "Píxeles (px)"), CssName="px"},
					new SizeUnit() { Name = ml.ml_string(871, "Centímetros (cm)"), CssName="cm"},
					new SizeUnit() { Name = ml.ml_string(995, "Porcentaje (%)"), CssName="%"},
					new SizeUnit() { Name = ml.ml_string(870, "Pulgadas (in)"), CssName="in"},
					new SizeUnit() { Name = ml.ml_string(869, "Milímetros (mm)"), CssName="mm"},
					new SizeUnit() { Name = ml.ml_string(868, "Puntos (pt)"), CssName="pt"},
					new SizeUnit() { Name = ml.ml_string(867, "Picas (pc)"), CssName="pc"}
				};
		}

		public static SizeUnit[] AvailableAbsoluteUnits
		{
			get
			{
				var list = new List<SizeUnit>();
				// Of the seven units only "%" is skipped, so six are returned.
				foreach (SizeUnit u in Available)
					if (u.CssName != "%")
						list.Add(u);
				return list.ToArray();
			}
		}
		public static SizeUnit GetByCssName(string name)
		{
			// The name is lowercased first, so "PX" finds pixels; the comparison itself is
			// case-sensitive, and no match returns null.
			name = name.ToLower();
			foreach (SizeUnit unit in Available)
				if (string.Compare(name, unit.CssName) == 0)
					return unit;
			return null;
		}
	}
}
