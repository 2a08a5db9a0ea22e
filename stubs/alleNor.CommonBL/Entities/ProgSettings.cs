// Stand-in for the maker's library alleNor.CommonBL: only what Bildfpl calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace alleNor.CommonBL.Entities
{
	/// <summary>
	/// Program settings as key/value pairs, stored as text in one XML file of the user
	/// (application-data folder, sub-folder named after the program).
	/// </summary>
	public class ProgSettings
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		private static string FilePath
		{
			get
			{
				Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), program.GetName().Name, "settings.xml");
			}
		}

		public T GetValueOrDefault<T>(string key)
		{
			object value;
			return _values.TryGetValue(key, out value) && value is T ? (T)value : default(T);
		}

		public void SetValue(string key, object value)
		{
			_values[key] = value;
		}

		public void SaveSettings()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			new XElement("settings", from x in _values
									 where x.Value != null
									 select new XElement("value", new XAttribute("key", x.Key),
										 new XAttribute("type", x.Value.GetType().AssemblyQualifiedName), ToText(x.Value))).Save(FilePath);
		}

		/// <summary>
		/// Puts the values of the settings file, if there is one, over the values held.
		/// </summary>
		public void LoadSettings()
		{
			if (!File.Exists(FilePath))
				return;
			foreach (XElement e in XElement.Load(FilePath).Elements("value"))
				_values[(string)e.Attribute("key")] = FromText(Type.GetType((string)e.Attribute("type"), true), e.Value);
		}

		private static string ToText(object value)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(value);
			return converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)) ? converter.ConvertToInvariantString(value) : value.ToString();
		}

		private static object FromText(Type type, string text)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(type);
			if (converter.CanConvertFrom(typeof(string)))
				return converter.ConvertFromInvariantString(text);
			// Types without a converter (PdfSharp's XUnit) convert from their ToString() text.
			MethodInfo conversion = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
				.First(m => (m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == type && m.GetParameters()[0].ParameterType == typeof(string));
			return conversion.Invoke(null, new object[] { text });
		}
	}
}
