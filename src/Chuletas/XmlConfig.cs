/*
 * Stores settings in an XmlDocument with a Config root and one Property element per Key attribute.
 * Typed SetProperty overloads turn values into culture-invariant text and pass it to the string
 * overload, which creates, updates or removes the element. Typed getters read that text through
 * GetString and return the given default on any failure. LoadXml replaces the whole document, and
 * Save writes it out as UTF-8 without a byte order mark. Every lookup goes through Find, a linear
 * scan of the Property elements.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;

namespace Chuletas
{
    /// <summary>
    /// Key/value store kept as plain XML: one Property element per key, with the value as its text
    /// and string lists as Item children. Values are written culture-invariant. A null value
    /// removes the key, so reading it back gives the default.
    /// </summary>
    internal class XmlConfig
    {
        /// <summary>
        /// These names are the file format: changing them makes existing files load as an empty
        /// store.
        /// </summary>
        private const string RootName = "Config";
        private const string PropertyName = "Property";
        private const string KeyName = "Key";
        private const string ItemName = "Item";

        private XmlDocument _doc;

        public XmlConfig()
        {
            Clear();
        }

        public int PropertyCount
        {
            get { return _doc.DocumentElement.SelectNodes(PropertyName).Count; }
        }

        /// <summary>
        /// Unreadable XML leaves the store without properties.
        /// </summary>
        public void LoadXml(string xml)
        {
            try
            {
                // XmlResolver is null so no external resource named by the document is fetched
                // while loading.
                _doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
                _doc.LoadXml(xml);
                // A well-formed document with another root, such as <Settings/>, also yields an
                // empty store.
                if (_doc.DocumentElement.Name != RootName)
                    Clear();
            }
            catch (XmlException)
            {
                Clear();
            }
        }

        public void Save(string path)
        {
            // Line breaks are written as entities so that section text keeps its \r\n.
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, NewLineHandling = NewLineHandling.Entitize };
            using (XmlWriter writer = XmlWriter.Create(path, settings))
                _doc.Save(writer);
        }

        public void SetProperty(string key, string value)
        {
            XmlElement element = Find(key);
            if (value == null)
            {
                if (element != null)
                    _doc.DocumentElement.RemoveChild(element);
                return;
            }

            if (element == null)
            {
                element = _doc.CreateElement(PropertyName);
                element.SetAttribute(KeyName, key);
                _doc.DocumentElement.AppendChild(element);
            }
            // InnerText replaces all children, so this also drops any Item elements left by an
            // earlier array value.
            element.InnerText = value;
        }

        public void SetProperty(string key, int value)
        {
            SetProperty(key, XmlConvert.ToString(value));
        }

        public void SetProperty(string key, float value)
        {
            // XmlConvert writes invariant text, so 1.5f is stored as 1.5 even where the culture
            // uses a decimal comma.
            SetProperty(key, XmlConvert.ToString(value));
        }

        public void SetProperty(string key, float? value)
        {
            SetProperty(key, value.HasValue ? XmlConvert.ToString(value.Value) : null);
        }

        public void SetProperty(string key, bool value)
        {
            SetProperty(key, XmlConvert.ToString(value));
        }

        public void SetProperty(string key, Color value)
        {
            SetProperty(key, TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(value));
        }

        public void SetProperty(string key, SizeF value)
        {
            SetProperty(key, TypeDescriptor.GetConverter(typeof(SizeF)).ConvertToInvariantString(value));
        }

        public void SetProperty(string key, string[] values)
        {
            // Setting empty text first creates the element or clears its old items; an empty array
            // then leaves no items, which reads back as an empty array, not null.
            SetProperty(key, values == null ? null : string.Empty);
            if (values != null)
                foreach (string value in values)
                    Find(key).AppendChild(_doc.CreateElement(ItemName)).InnerText = value;
        }

        public string GetString(string key, string defaultValue = null)
        {
            XmlElement element = Find(key);
            return element != null ? element.InnerText : defaultValue;
        }

        public int GetInt(string key, int defaultValue)
        {
            // A missing key gives null and XmlConvert throws, as it does for abc or 99999999999,
            // so each of these returns the default.
            try { return XmlConvert.ToInt32(GetString(key)); }
            catch { return defaultValue; }
        }

        public float GetFloat(string key, float defaultValue)
        {
            try { return XmlConvert.ToSingle(GetString(key)); }
            catch { return defaultValue; }
        }

        public bool GetBool(string key, bool defaultValue)
        {
            // XmlConvert accepts only true, false, 1 and 0, so True or yes returns the default.
            try { return XmlConvert.ToBoolean(GetString(key)); }
            catch { return defaultValue; }
        }

        public Color GetColor(string key, Color defaultValue)
        {
            try { return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(GetString(key)); }
            catch { return defaultValue; }
        }

        public SizeF GetSize(string key, SizeF defaultValue)
        {
            try { return (SizeF)TypeDescriptor.GetConverter(typeof(SizeF)).ConvertFromInvariantString(GetString(key)); }
            catch { return defaultValue; }
        }

        public string[] GetStringArray(string key)
        {
            XmlElement element = Find(key);
            // Null means the key is absent, unlike an empty array.
            if (element == null)
                return null;

            // Only Item children count, so a key set through the string overload reads back as an
            // empty array.
            XmlNodeList items = element.SelectNodes(ItemName);
            var values = new string[items.Count];
            for (int i = 0; i < values.Length; i++)
                values[i] = items[i].InnerText;
            return values;
        }

        private XmlElement Find(string key)
        {
            // The first match wins, so of duplicate keys in a loaded file only the first is read
            // or changed.
            foreach (XmlElement element in _doc.DocumentElement.SelectNodes(PropertyName))
                if (element.GetAttribute(KeyName) == key)
                    return element;
            return null;
        }

        private void Clear()
        {
            _doc = new XmlDocument { PreserveWhitespace = true };
            _doc.AppendChild(_doc.CreateXmlDeclaration("1.0", "utf-8", null));
            _doc.AppendChild(_doc.CreateElement(RootName));
        }
    }
}
