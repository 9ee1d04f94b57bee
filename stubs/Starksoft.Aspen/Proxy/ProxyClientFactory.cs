// Stand-in for Starksoft.Aspen.Proxy (Starksoft Aspen library): ProxyClientFactory, ProxyType and IProxyClient, as an HTTP proxy for FtpsClient.
using System.Net;

namespace Starksoft.Aspen.Proxy
{
    public enum ProxyType { Http, HttpConnect }

    public interface IProxyClient
    {
    }

    /// <summary>Both proxy types go through the framework's HTTP proxy support of FtpWebRequest.</summary>
    internal class HttpProxyClient : IProxyClient
    {
        internal WebProxy Proxy;
    }

    public class ProxyClientFactory
    {
        public IProxyClient CreateProxyClient(ProxyType type, string proxyHost, int proxyPort)
        {
            return new HttpProxyClient { Proxy = new WebProxy(proxyHost, proxyPort) };
        }

        public IProxyClient CreateProxyClient(ProxyType type, string proxyHost, int proxyPort, string proxyUserName, string proxyPassword)
        {
            return new HttpProxyClient { Proxy = new WebProxy(proxyHost, proxyPort) { Credentials = new NetworkCredential(proxyUserName, proxyPassword) } };
        }
    }
}
