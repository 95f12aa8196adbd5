/*
 * Registers one component for each "wcfservice" child of the facility configuration, each created
 * as a WCF channel proxy by WcfProxyActivator. Attributes give the id, service type name, optional
 * lifestyle, endpoint name and optional custom lifestyle type. The endpoint goes into the model's
 * extended properties, where the activator reads it.
 */
namespace Galrorex.Castle.Windsor
{
	using System;
	using global::Castle.Core;
	using global::Castle.MicroKernel;
	using global::Castle.MicroKernel.Facilities;

	public class WcfProxyCreationFacility : AbstractFacility
	{
		protected override void Init()
		{
			string id;
			string service;
			string lifestyle;
			string endPoint;
			string customLifestyleType;

			foreach (global::Castle.Core.Configuration.IConfiguration child in FacilityConfig.Children)
			{
				if (child.Name == "wcfservice")
				{
					id = child.Attributes["id"];
					service = child.Attributes["service"];
					lifestyle = child.Attributes["lifestyle"];
					endPoint = child.Attributes["endpoint"];
					customLifestyleType = child.Attributes["customLifestyleType"];

					// An unresolved name gives null, so an unqualified name from another assembly
					// fails here.
					Type serviceType = Type.GetType(service);

					if (serviceType == null)
						throw new ArgumentException(string.Format("service argument: {0} cannot be succesfully converted to a Type", service));
					
					var channelModel = new ComponentModel(new ComponentName(id, true), new[] { serviceType }, typeof(object), new Arguments());

					channelModel.ExtendedProperties["EndPointConfig"] = endPoint;
					channelModel.CustomComponentActivator = typeof(WcfProxyActivator);

					if (!String.IsNullOrEmpty(lifestyle))
					{
						// Enum.Parse throws on a name not in LifestyleType.
						channelModel.LifestyleType =
							(LifestyleType)Enum.Parse(typeof(LifestyleType), lifestyle);
					}

					if (!String.IsNullOrEmpty(customLifestyleType))
					{
						channelModel.CustomLifestyle = Type.GetType(customLifestyleType);
					}

					((IKernelInternal)Kernel).AddCustomComponent(channelModel);
				}
			}
		}
	}
}
