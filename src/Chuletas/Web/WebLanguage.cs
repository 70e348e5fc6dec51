/*
 * Supplies the fixed list of document languages for the shared name/value lookup, pairing each
 * localized name with a two-letter lowercase code as its value.
 */
namespace Chuletas.Web
{
	/// <summary>
	/// Idioma web
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class WebLanguage : System.Collections.Generic.NameValueCollection<string, WebLanguage>
	{
		public WebLanguage(string name, string id) : base(name, id)
		{
		}
		public WebLanguage() {}

		/// <summary>
		/// The base class caches this array on first use of Available. GetByValue then finds a
		/// language by its code, and GetByName finds it by its translated name, ignoring case.
		/// </summary>
		protected override WebLanguage[] GetItems()
		{
			return new[]
			       {
			       	new WebLanguage(global::MultiLang.ml.ml_string(776, "Español"), "es"),
			       	new WebLanguage(global::MultiLang.ml.ml_string(800, "Inglés"), "en"),
			       	new WebLanguage(global::MultiLang.ml.ml_string(814, "Catalán"), "ca"),
			       	new WebLanguage(global::MultiLang.ml.ml_string(813, "Euskera"), "eu"),
			       	new WebLanguage(global::MultiLang.ml.ml_string(812, "Gallego"), "gl"),
			       	new WebLanguage(global::MultiLang.ml.ml_string(811, "Alemán"), "de"),
			       	new WebLanguage(global::MultiLang.ml.ml_string(810, "Portugués"), "pt"),
			       	new WebLanguage(global::MultiLang.ml.ml_string(789, "Francés"), "fr"),
			       	new WebLanguage(global::MultiLang.ml.ml_string(809, "Italiano"), "it")
			       };
		}
	}
}
