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
			// When host is no address literal, the first InterNetwork address of its host entry is
			// returned; if there is none, address is returned as it stands.
			if (!IPAddress.TryParse(host, out address))
			{
				IPAddress[] candidates = Dns.GetHostEntry(host).AddressList;
				foreach (IPAddress candidate in candidates)
				{
					if (candidate.AddressFamily == AddressFamily.InterNetwork)
					{
						return candidate;
					}
				}
			}

			return address;
		}

		public static IPEndPoint ResolveEndPoint(string host, int port)
		{
			return new IPEndPoint(ResolveIPv4Address(host), port);
		}

		public AddressResolver()
		{
		}
	}
}
