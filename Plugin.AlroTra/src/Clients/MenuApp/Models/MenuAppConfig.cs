/*
 * Persisted menu app settings: server URL, client credentials and a diagnostics flag.
 */
namespace Clients.MenuApp.Models;

public sealed class MenuAppConfig
{
    public string Server { get; set; }
    public int ClientId { get; set; }
    public string ClientSecret { get; set; }
    public bool OpenDiagnostic { get; set; }
}
