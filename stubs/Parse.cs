// Stand-in for the Parse SDK (the game's backend; its server can't be had here). Objects are saved
// to and queried from a table in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseException : Exception
	{
		public ParseException(string message) : base(message) { }
	}

	public class ParseObject
	{
		static readonly List<ParseObject> s_Table = new List<ParseObject>();
		internal readonly Dictionary<string, object> m_Fields = new Dictionary<string, object>();

		public ParseObject(string className) { ClassName = className; }

		public string ClassName { get; private set; }
		public object this[string key] { get { return m_Fields[key]; } set { m_Fields[key] = value; } }
		public T Get<T>(string key) { return (T)m_Fields[key]; }

		public Task SaveAsync()
		{
			lock (s_Table) if (!s_Table.Contains(this)) s_Table.Add(this);
			return Task.CompletedTask;
		}

		/// <summary>
		/// Gives back this same object with its fields untouched, whereas the Parse SDK reloads
		/// them from the server.
		/// </summary>
		public Task<ParseObject> FetchAsync() { return Task.FromResult(this); }

		public static ParseQuery<ParseObject> GetQuery(string className)
		{
			return new ParseQuery<ParseObject>(className, new List<KeyValuePair<string, object>>());
		}

		internal static List<ParseObject> Rows(string className)
		{
			lock (s_Table) return s_Table.Where(o => o.ClassName == className).ToList();
		}
	}

	public class ParseQuery<T> where T : ParseObject
	{
		readonly string m_ClassName;
		readonly List<KeyValuePair<string, object>> m_Where;

		internal ParseQuery(string className, List<KeyValuePair<string, object>> where) { m_ClassName = className; m_Where = where; }

		public ParseQuery<T> WhereEqualTo(string key, object value)
		{
			return new ParseQuery<T>(m_ClassName, m_Where.Append(new KeyValuePair<string, object>(key, value)).ToList());
		}

		/// <summary>The first matching row, or a faulted task when none matches.</summary>
		public Task<T> FirstAsync()
		{
			return Task.Run(() => {
				ParseObject row = ParseObject.Rows(m_ClassName).FirstOrDefault(o => m_Where.All(w => o.m_Fields.ContainsKey(w.Key) && Equals(o.m_Fields[w.Key], w.Value)));
				if (row == null) throw new ParseException("No results found for the query on " + m_ClassName);
				return (T)row;
			});
		}
	}
}
