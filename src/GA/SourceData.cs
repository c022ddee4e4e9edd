/*
 * Holds named values passed to chromosome generation; a missing key reads as null, and setting an
 * existing key replaces its value.
 */
using System.Collections.Generic;
using System.Linq;

namespace SupernovaPlanGenerator.GA
{
	public class SourceData
	{
		private readonly Dictionary<string, object> _SourceData = new Dictionary<string, object>();

		public object GetData(string key)
		{
			object result = null;
			if (_SourceData.Keys.Contains(key))
			{
				result = _SourceData[key];
			}
			return result;
		}
		public void SetData(string key, object value)
		{
			_SourceData.Remove(key);
			_SourceData.Add(key, value);
		}

	}
}
