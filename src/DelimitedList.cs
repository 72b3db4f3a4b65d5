using System;
using System.Collections;
using System.Text;

namespace App
{
	public sealed class DelimitedList
	{
		private ArrayList items;
		private string name;
		public DelimitedList(string name)
		{
			this.name = name;
		}
		internal void Add(object b)
		{
			if (items == null)
				items = new ArrayList();
			items.Add(b);
		}
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("Name = ").Append(name).Append("; ");
			if (items != null && items.Count > 0)
			{
				stringBuilder.Append("Versions = ").Append("; ");
				IEnumerator enumerator = items.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						object item = enumerator.Current;
						stringBuilder.Append("Version = ").Append(item).Append("; ");
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
						disposable.Dispose();
				}
			}
			return stringBuilder.ToString();
		}
		public object[] GetItems()
		{
			if (items == null)
				return new object[0];
			return (object[])items.ToArray(typeof(object));
		}
		public string Name()
		{
			return name;
		}
	}
}
