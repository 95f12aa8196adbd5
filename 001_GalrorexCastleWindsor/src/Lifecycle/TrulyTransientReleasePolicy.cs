/*
 * Tracks released components as the base policy does, except those whose custom lifestyle is
 * TrulyTransientLifestyleManager.
 */
namespace Galrorex.Castle.Windsor.Lifecycle
{
	using System;
	using global::Castle.Core;
	using global::Castle.MicroKernel.Releasers;

	[Serializable]
	public class TrulyTransientReleasePolicy : LifecycledComponentsReleasePolicy
	{
		public TrulyTransientReleasePolicy(global::Castle.MicroKernel.IKernel kernel) : base(kernel)
		{
		}

		public override void Track(object instance, global::Castle.MicroKernel.Burden burden)
		{
			var model = burden.Model;

			// CustomLifestyle is compared only when the lifestyle type is Custom.
			if (model.LifestyleType == LifestyleType.Custom &&
				typeof(TrulyTransientLifestyleManager) == model.CustomLifestyle)
			{
				// Skipping base.Track leaves the instance untracked by this policy.
				return;
			}

			base.Track(instance, burden);
		}
	}
}
