namespace Galrorex.Castle.Windsor
{
	using System.Collections;
	using global::Castle.Facilities.NHibernateIntegration.SessionStores;

	/// <summary>
	/// Stores the internal session state in the application-wide <see cref="ThreadDictionary"/>.
	/// </summary>
	public class ApplicationLocalStorageSessionStore : AbstractDictStackSessionStore
	{
		/// <summary>
		/// Not thread-static, so all threads read and write the same dictionary.
		/// Made up front and synchronized, so threads storing sessions at once lose none.
		/// </summary>
		public static IDictionary ThreadDictionary = Hashtable.Synchronized(new Hashtable());

		protected override IDictionary GetDictionary()
		{
			return ThreadDictionary;
		}

		protected override void StoreDictionary(IDictionary dictionary)
		{
			// Reached only after ThreadDictionary was set to null; the first dictionary stored
			// then is kept, so every thread shares one application-wide session state.
			if (ThreadDictionary == null)
			{
				ThreadDictionary = dictionary;
			}
		}
	}
}
