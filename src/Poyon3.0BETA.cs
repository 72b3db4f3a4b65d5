/*
 * Declares a storage contract and a store-state enum; no behavior is implemented here.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Media;

namespace App
{
	public interface IStorageService
	{
		void Reset();
		/// <summary>
		/// The buffer parameter defaults to null, so callers may pass only the name.
		/// </summary>
		void Connect(string name, AmfBuffer buffer = null);
		void Flush();
		void Commit();
		void Resize(int size);
		void Clear();
		void Refresh();
		void Remove(string name);
		string ReadText();
		/// <summary>
		/// The length is unsigned, so a negative value cannot be passed.
		/// </summary>
		void Write(string text, uint length);
		void Close();
		void Register(string name);
		void Start();
	}

	/// <summary>
	/// The explicit values keep each state's integer stable when it is cast or stored.
	/// </summary>
	public enum StoreState : int
	{
		Empty = 0,
		Pending = 1,
		Active = 2,
		Closed = 3,
	}
}
