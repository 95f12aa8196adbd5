// Stand-in for the remote WCF service that the proxies of WcfProxyCreationFacility call: a host
// starts it with ServiceHost, at the address its configuration gives.
namespace Galrorex.Stubs.Calculator
{
	using System.ServiceModel;

	[ServiceContract]
	public interface ICalculator
	{
		[OperationContract]
		int Add(int a, int b);
	}

	public class CalculatorService : ICalculator
	{
		public int Add(int a, int b)
		{
			return a + b;
		}
	}
}
