/*
 * Inherits the transient lifestyle unchanged; its type marks components the release policy leaves
 * untracked.
 */
namespace Galrorex.Castle.Windsor.Lifecycle
{
	using global::Castle.MicroKernel.Lifestyle;

	public class TrulyTransientLifestyleManager : TransientLifestyleManager
	{
	}
}
