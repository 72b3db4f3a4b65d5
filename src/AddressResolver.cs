/*
 * Resolves a host to an IPv4 address, and together with a port to an IPEndPoint.
 */
namespace App
{
	using System.Net.Sockets;
	using System.Net;

	internal sealed class AddressResolver
	{
		public static IPAddress ResolveIPv4Address(string host)
		{
			IPAddress address = null;
			// When Resolver fails, the first InterNetwork candidate is returned; if there is none,
			// address is returned as it stands.
			if (!Resolver.InvokeStatic(host, ref address))
			{
				IPAddress[] candidates = SingletonHolder0112.InvokeInstance(SingletonHolder066.InvokeStatic(host));
				foreach (IPAddress candidate in candidates)
				{
					if (AddressInspector.InvokeInstance(candidate) == AddressFamily.InterNetwork)
					{
						return candidate;
					}
				}
			}

			return address;
		}

		public static IPEndPoint ResolveEndPoint(string host, int port)
		{
			return SingletonHolder002.InvokeStatic(ResolveIPv4Address(host), port);
		}

		public AddressResolver()
		{
		}
	}
}
