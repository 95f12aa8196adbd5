/*
 * xUnit tests for the Windsor extensions. A WcfProxyCreationFacility configured from XML yields a
 * proxy that reaches a locally hosted service and fails on an unknown service type. The
 * truly-transient release policy leaves its lifestyle's instances untracked. The two session
 * stores differ in whether a session is visible from other threads, and the application store
 * keeps every concurrent store.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Castle.Core.Resource;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;
using Galrorex.Castle.Windsor;
using Galrorex.Castle.Windsor.Lifecycle;
using Galrorex.Stubs.Calculator;
using Xunit;

namespace Galrorex.Tests
{
	public class Disposable : IDisposable
	{
		public void Dispose()
		{
		}
	}

	public class WindsorTests
	{
		/// <summary>
		/// The {0} slot receives the service type name, e.g. an assembly-qualified ICalculator.
		/// </summary>
		private const string FacilityXml = @"<configuration><facilities>
<facility type=""Galrorex.Castle.Windsor.WcfProxyCreationFacility, Galrorex.Castle.Windsor"">
<wcfservice id=""calculator"" service=""{0}"" endpoint=""calculator"" lifestyle=""Custom""
 customLifestyleType=""Galrorex.Castle.Windsor.Lifecycle.TrulyTransientLifestyleManager, Galrorex.Castle.Windsor"" />
</facility></facilities></configuration>";

		private static IWindsorContainer ContainerFor(string service)
		{
			// The configuration is read from memory, so an unknown service name already throws
			// while the container is built.
			return new WindsorContainer(new XmlInterpreter(new StaticContentResource(string.Format(FacilityXml, service))));
		}

		[Fact]
		public void ProxyFromConfigurationCallsTheService()
		{
			var host = new ServiceHost(typeof(CalculatorService));
			host.Open();
			try
			{
				var calculator = ContainerFor(typeof(ICalculator).AssemblyQualifiedName).Resolve<ICalculator>();
				Assert.Equal(5, calculator.Add(2, 3));
			}
			finally
			{
				host.Close();
			}
		}

		[Fact]
		public void UnknownServiceNameFails()
		{
			var error = Assert.Throws<ArgumentException>(() => ContainerFor("No.Such.Service, Nowhere"));
			Assert.Contains("No.Such.Service, Nowhere", error.Message);
		}

		[Fact]
		public void TrulyTransientComponentsAreNotTracked()
		{
			var container = new WindsorContainer();
			// The policy is set before resolving, and Disposable is used because Windsor tracks
			// disposable transients, which gives the "plain" check something to find.
			container.Kernel.ReleasePolicy = new TrulyTransientReleasePolicy(container.Kernel);
			container.Register(
				Component.For<Disposable>().Named("truly").LifestyleCustom<TrulyTransientLifestyleManager>(),
				Component.For<Disposable>().Named("plain").LifestyleTransient());

			Assert.False(container.Kernel.ReleasePolicy.HasTrack(container.Resolve<Disposable>("truly")));
			Assert.True(container.Kernel.ReleasePolicy.HasTrack(container.Resolve<Disposable>("plain")));
		}

		private static object FindOnAnotherThread(Func<object> find)
		{
			object found = null;
			// Join makes sure found has been written before it is returned.
			var thread = new Thread(() => found = find());
			thread.Start();
			thread.Join();
			return found;
		}

		[Fact]
		public void ThreadStoreKeepsSessionsToItsThread()
		{
			var store = new ThreadLocalStorageSessionStore();
			var session = new object();
			store.Store("per-thread", session);

			Assert.Same(session, store.FindCompatibleSession("per-thread"));
			// The new thread sees no session, so null comes back rather than the first thread's
			// object.
			Assert.Null(FindOnAnotherThread(() => store.FindCompatibleSession("per-thread")));
		}

		[Fact]
		public void ApplicationStoreSharesSessionsAcrossThreads()
		{
			var store = new ApplicationLocalStorageSessionStore();
			var session = new object();
			store.Store("application", session);

			Assert.Same(session, FindOnAnotherThread(() => store.FindCompatibleSession("application")));
		}

		[Fact]
		public void ApplicationStoreKeepsSessionsStoredAtOnce()
		{
			var store = new ApplicationLocalStorageSessionStore();
			var sessions = new object[20000];
			// 20000 stores run in parallel, each under its own alias; every one must be found
			// afterwards, so no concurrent write may be lost.
			Parallel.For(0, sessions.Length, i => store.Store("at-once-" + i, sessions[i] = new object()));

			for (int i = 0; i < sessions.Length; i++)
				Assert.Same(sessions[i], store.FindCompatibleSession("at-once-" + i));
		}
	}
}
