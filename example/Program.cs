/*
 * Parses two integers from the command line and opens a WCF host for the calculator service in
 * this process. It then resolves an ICalculator from a Windsor container, prints the sum, and
 * prints that sum serialized to XML and read back; the host is closed whatever happens.
 */
namespace Galrorex.Example
{
	using System;
	using System.ServiceModel;
	using global::Castle.Windsor;
	using global::Castle.Windsor.Configuration.Interpreters;
	using Galrorex.Castle.Windsor.Lifecycle;
	using Galrorex.Stubs.Calculator;
	using Galrorex.Utils.Serializers;

	/// <summary>
	/// Hosts the stand-in calculator service, resolves its proxy from windsor.xml and calls it.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int a, b;
			// Exits with code 1 when there aren't exactly two arguments or either fails to parse,
			// e.g. "3 x", before any host is opened.
			if (args.Length != 2 || !int.TryParse(args[0], out a) || !int.TryParse(args[1], out b))
			{
				Console.Error.WriteLine("usage: Galrorex.Example.exe NUMBER NUMBER");
				return 1;
			}

			var host = new ServiceHost(typeof(CalculatorService));
			// Opened before the container resolves the proxy, so the Add call has a listener; the
			// finally closes it even if resolving or calling throws.
			host.Open();
			try
			{
				var container = new WindsorContainer(new XmlInterpreter("windsor.xml"));
				container.Kernel.ReleasePolicy = new TrulyTransientReleasePolicy(container.Kernel);

				int sum = container.Resolve<ICalculator>().Add(a, b);
				Console.WriteLine("{0} + {1} = {2}", a, b, sum);

				string xml = DataContractSerializerHelpers.ToXml(sum);
				Console.WriteLine(xml);
				Console.WriteLine("read back: {0}", DataContractSerializerHelpers.FromXml(xml));
			}
			finally
			{
				host.Close();
			}
			return 0;
		}
	}
}
