/*
 * Keeps the client token table as a dictionary from a client IP to that address's list of tokens,
 * passing every dictionary and collection call straight through to an inner Dictionary. Service
 * seeds it with the configured addresses, adds and removes tokens in its lists, and serializes it
 * whole for the usage query.
 */
using System.Collections;

namespace ServerLogicCP
{
	/// <summary>
	/// Словарь клиентов по IP
	/// </summary>
	[Serializable]
	public class ClientsInfo : IDictionary<string, List<ClientToken>>, ICollection<KeyValuePair<string, List<ClientToken>>>, IEnumerable<KeyValuePair<string, List<ClientToken>>>
	{
		/// <summary>
		/// The indexer, Keys, Values and all mutators act on this dictionary directly, so a list
		/// returned by the indexer is the stored list and editing it changes the shared table.
		/// </summary>
		private Dictionary<string, List<ClientToken>> clients;

		public ClientsInfo()
		{
			clients = new Dictionary<string, List<ClientToken>>();
		}

		public List<ClientToken> this[string key] { get => clients[key]; set => clients[key] = value; }

		public ICollection<string> Keys => clients.Keys;

		public ICollection<List<ClientToken>> Values => clients.Values;

		public int Count => clients.Count;

		public bool IsReadOnly => false;

		public void Add(string key, List<ClientToken> value)
		{
			clients.Add(key, value);
		}

		public void Add(KeyValuePair<string, List<ClientToken>> item)
		{
			((ICollection<KeyValuePair<string, List<ClientToken>>>)clients).Add(item);
		}

		public void Clear()
		{
			clients.Clear();
		}

		public bool Contains(KeyValuePair<string, List<ClientToken>> item)
		{
			return ((ICollection<KeyValuePair<string, List<ClientToken>>>)clients).Contains(item);
		}

		public bool ContainsKey(string key)
		{
			return clients.ContainsKey(key);
		}

		public void CopyTo(KeyValuePair<string, List<ClientToken>>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<string, List<ClientToken>>>)clients).CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Yields pairs lazily from the inner dictionary, so adding or removing keys while
		/// enumerating makes the next step throw, as Dictionary does; changing the lists themselves
		/// does not.
		/// </summary>
		public IEnumerator<KeyValuePair<string, List<ClientToken>>> GetEnumerator()
		{
			foreach (KeyValuePair<string, List<ClientToken>> client in clients)
			{
				yield return client;
			}
		}

		public bool Remove(string key)
		{
			return clients.Remove(key);
		}

		public bool Remove(KeyValuePair<string, List<ClientToken>> item)
		{
			return ((ICollection<KeyValuePair<string, List<ClientToken>>>)clients).Remove(item);
		}

		public bool TryGetValue(string key, out List<ClientToken> value)
		{
			return clients.TryGetValue(key, out value);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return clients.GetEnumerator();
		}
	}
}
