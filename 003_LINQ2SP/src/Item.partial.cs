/*
 * Supplies the change hooks that Item property setters call, saving each property's pre-change
 * value into the original-values dictionary before raising PropertyChanging.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace LINQ2SP
{
	public partial class Item
	{
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanging(string propertyName, object value)
		{
			if (_originalValues == null)
				_originalValues = new Dictionary<string, object>();

			// Only the first value is kept, so later edits still compare against the value held
			// before any change.
			if (!_originalValues.ContainsKey(propertyName))
				_originalValues.Add(propertyName, value);

			if (PropertyChanging != null)
				PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
