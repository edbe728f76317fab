/*
 * Saves and loads the menu app config as JSON in the host's configs directory, asking the host for
 * that directory on each access.
 */
using System.IO;
using System.Text.Json;
using Clients.MenuApp.Models;

namespace Plugin.AlroTra.App.Helpers.Config;

public sealed class MenuAppConfigLoader
{
    private static string FilePath =>
        Path.Combine(PluginContext.Integration.GetConfigsDirectoryPath(), "MenuAppConfig.json");

    public void Save(MenuAppConfig config)
    {
        File.WriteAllText(FilePath, JsonSerializer.Serialize(config));
    }

    /// <summary>
    /// A missing file loads as an empty config.
    /// </summary>
    public MenuAppConfig Load()
    {
        var path = FilePath;

        // A file holding the JSON literal null deserializes to null, not to an empty config.
        return File.Exists(path)
            ? JsonSerializer.Deserialize<MenuAppConfig>(File.ReadAllText(path))
            : new MenuAppConfig();
    }
}
