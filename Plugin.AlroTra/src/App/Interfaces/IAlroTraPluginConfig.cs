/*
 * Exposes the menu app settings that the plug-in's code reads.
 */
using Clients.MenuApp.Models;

namespace Plugin.AlroTra.App.Interfaces;

public interface IAlroTraPluginConfig
{
    MenuAppConfig MenuAppConfig { get; }
}
