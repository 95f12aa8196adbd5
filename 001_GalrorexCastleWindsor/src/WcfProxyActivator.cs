/*
 * Builds each component as a WCF client channel proxy instead of constructing its implementation
 * type. InternalCreate reads the endpoint name that the facility stored in the model's extended
 * properties and creates a ChannelFactory for the model's service.
 */
namespace Galrorex.Castle.Windsor
{
	using System;
	using System.Linq;
	using global::Castle.Core;
	using global::Castle.MicroKernel;
	using global::Castle.MicroKernel.ComponentActivator;
	using global::Castle.MicroKernel.Context;
	using System.ServiceModel;

	public class WcfProxyActivator : DefaultComponentActivator
	{
		public WcfProxyActivator(ComponentModel model, IKernelInternal kernel,
			ComponentInstanceDelegate onCreation,
			ComponentInstanceDelegate onDestruction)
			: base(model, kernel, onCreation, onDestruction)
		{

		}

		public static object CreateWcfChannelProxy(Type service, string endpoint)
		{
			// Reflection is needed because the service type is known only at run time.
			Type factoryGeneratedOfT = typeof(ChannelFactory<>).MakeGenericType(service);
			// The string argument selects the ChannelFactory constructor taking an endpoint
			// configuration name.
			object factory = Activator.CreateInstance(factoryGeneratedOfT, endpoint);
			var createChannelMethod = factory.GetType().GetMethod("CreateChannel", Type.EmptyTypes);
			return createChannelMethod.Invoke(factory, null);
		}

		protected override object InternalCreate(CreationContext context)
		{
			string endpoint = (string)Model.ExtendedProperties["EndPointConfig"];

			// Single throws unless the model has exactly one service.
			return CreateWcfChannelProxy(Model.Services.Single(), endpoint);
		}
	}
}
