using Clients.MenuApp.Models;
using LazyCache;
using RestSharp;
using Serilog;

namespace Clients.MenuApp.Clients;

public sealed class AuthenticationClient
{
    private readonly MenuAppConfig _config;

    public AuthenticationClient(IAppCache appCache, ILogger logger, MenuAppConfig config)
    {
        _config = config;
    }

    /// <summary>
    /// Posts the client's credentials to the configured server; the answer carries the token.
    /// </summary>
    public RestResponse<AuthTokenResponse> GetAuthToken(AuthBody body)
    {
        using var client = new RestClient(_config.Server);

        return client.ExecutePost<AuthTokenResponse>(new RestRequest().AddJsonBody(body));
    }
}
