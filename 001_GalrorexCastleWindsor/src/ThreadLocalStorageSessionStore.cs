namespace Galrorex.Castle.Windsor
{
	using System;
	using System.Collections;
	using global::Castle.Facilities.NHibernateIntegration.SessionStores;

	/// <summary>
	/// Stores the internal session state in the thread-static <see cref="ThreadDictionary"/>.
	/// </summary>
	public class ThreadLocalStorageSessionStore : AbstractDictStackSessionStore
	{
		/// <summary>
		/// Each thread gets its own dictionary, starting as null on every new thread.
		/// </summary>
		[ThreadStatic]
		public static IDictionary ThreadDictionary;

		protected override IDictionary GetDictionary()
		{
			return ThreadDictionary;
		}

		protected override void StoreDictionary(IDictionary dictionary)
		{
			ThreadDictionary = dictionary;
		}
	}
}
