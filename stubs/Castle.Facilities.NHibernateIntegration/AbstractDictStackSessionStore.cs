// Stand-in for the NHibernate facility's session store base class, whose package no registry
// serves. Written from the callers in Galrorex.Castle.Windsor; sessions are plain objects here.
namespace Castle.Facilities.NHibernateIntegration.SessionStores
{
	using System.Collections;

	/// <summary>
	/// Keeps a stack of sessions per alias in the dictionary that the derived store holds.
	/// </summary>
	public abstract class AbstractDictStackSessionStore
	{
		protected abstract IDictionary GetDictionary();

		protected abstract void StoreDictionary(IDictionary dictionary);

		public void Store(string alias, object session)
		{
			GetStackFor(alias).Add(session);
		}

		/// <summary>
		/// The newest session stored under the alias, or null when there is none.
		/// </summary>
		public object FindCompatibleSession(string alias)
		{
			IList stack = GetStackFor(alias);
			return stack.Count == 0 ? null : stack[stack.Count - 1];
		}

		public void Remove(string alias, object session)
		{
			GetStackFor(alias).Remove(session);
		}

		public bool IsCurrentActivityEmptyFor(string alias)
		{
			return GetStackFor(alias).Count == 0;
		}

		private IList GetStackFor(string alias)
		{
			IDictionary dictionary = GetDictionary();
			if (dictionary == null)
			{
				dictionary = new Hashtable();
				StoreDictionary(dictionary);
			}
			if (!dictionary.Contains(alias))
			{
				dictionary[alias] = new ArrayList();
			}
			return (IList)dictionary[alias];
		}
	}
}
