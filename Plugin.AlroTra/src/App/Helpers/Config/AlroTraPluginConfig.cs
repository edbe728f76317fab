using System;
using Clients.MenuApp.Models;
using LazyCache;
using Plugin.AlroTra.App.Interfaces;

namespace Plugin.AlroTra.App.Helpers.Config;

public sealed class AlroTraPluginConfig : IAlroTraPluginConfig
{
    /// <summary>
    /// Read through the app cache under the key that ConfigSave refreshes; loaded from the file
    /// when absent.
    /// </summary>
    public MenuAppConfig MenuAppConfig =>
        PluginContext.AppCache.GetOrAdd(
            "MenuAppConfig",
            () => new MenuAppConfigLoader().Load(),
            DateTimeOffset.Now.AddMinutes(1));
}
