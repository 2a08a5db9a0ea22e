// Stand-in for the maker's library alleNor.Common: only what Bildfpl calls.
using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace alleNor.Common.UserControls
{
	/// <summary>
	/// A combo box of an enum's values, shown by their texts from a resource manager.
	/// Bind with DisplayMember "DisplayValue" and ValueMember "Value".
	/// </summary>
	public class EnumComboBox : ComboBox
	{
		public Type EnumType { get; set; }
		public ResourceManager ResourceManager { get; set; }
		public string ResourceKeyPrefix { get; set; }

		public void SetDataSource(Type enumType, ResourceManager resourceManager, string resourceKeyPrefix, params object[] excludedValues)
		{
			EnumType = enumType;
			ResourceManager = resourceManager;
			ResourceKeyPrefix = resourceKeyPrefix;
			DataSource = (from object value in Enum.GetValues(enumType)
						  where !excludedValues.Contains(value)
						  select new Item { Value = value, DisplayValue = ResourceManager.GetString(ResourceKeyPrefix + value) ?? value.ToString() }).ToList();
		}

		public class Item
		{
			public object Value { get; set; }
			public string DisplayValue { get; set; }
		}
	}
}
