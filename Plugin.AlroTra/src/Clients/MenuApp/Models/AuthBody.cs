/*
 * JSON body of the token request: the client's id and secret.
 */
namespace Clients.MenuApp.Models;

public sealed class AuthBody
{
    public int ClientId { get; set; }
    public string ClientSecret { get; set; }
}
