/*
 * Token answer: a status string and a data object holding the token.
 */
namespace Clients.MenuApp.Models;

public sealed class AuthTokenResponse
{
    public string Status { get; set; }
    public AuthTokenData Data { get; set; }
}

public sealed class AuthTokenData
{
    public string Token { get; set; }
}
