using System.Net;
using System.Net.Sockets;
using Clients.MenuApp.Clients;
using Clients.MenuApp.Models;
using LazyCache;
using Serilog;
using Xunit;

namespace Plugin.Tests
{
    public sealed class AuthenticationClientTests
    {
        [Fact]
        public void GetsANewTokenForTheRightSecretAndAFailureForAWrongOne()
        {
            // Port 0 makes the OS pick a free port, which is read and then released so the
            // HttpListener can listen on it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
            listener.Stop();

            using var server = new MenuAppServer.MenuAppServer(url, 7, "secret");
            server.Start();
            var client = new AuthenticationClient(
                new CachingService(), Log.Logger, new MenuAppConfig { Server = url, ClientId = 7, ClientSecret = "secret" });

            var first = client.GetAuthToken(new AuthBody { ClientId = 7, ClientSecret = "secret" });
            var second = client.GetAuthToken(new AuthBody { ClientId = 7, ClientSecret = "secret" });
            var refused = client.GetAuthToken(new AuthBody { ClientId = 7, ClientSecret = "wrong" });

            Assert.True(first.IsSuccessful);
            Assert.Equal("OK", first.Data.Status);
            Assert.False(string.IsNullOrWhiteSpace(first.Data.Data.Token));
            // Different tokens show the client requests anew on each call instead of reusing an
            // earlier token.
            Assert.NotEqual(first.Data.Data.Token, second.Data.Data.Token);
            // The server answers 401, which RestSharp reports as not successful.
            Assert.False(refused.IsSuccessful);
        }
    }
}
