/*
 * Adds a plugins-menu button that opens the menu app settings window through the view session;
 * disposing the handler removes the button.
 */
using System;
using Plugin.AlroTra.App.Wpf.Views.Configs;
using Resto.Front.Api.UI;
using Serilog;

namespace Plugin.AlroTra.App.Handlers;

public sealed class PluginButtonsHandler : IDisposable
{
    private readonly IDisposable _button;

    public PluginButtonsHandler()
    {
        _button = PluginContext.Operations.AddButtonToPluginsMenu("Menu app settings", x => ShowMenuAppSettings(x.vm));
    }

    public void Dispose()
    {
        _button.Dispose();
    }

    private static void ShowMenuAppSettings(IViewManager viewManager)
    {
        try
        {
            PluginContext.ViewSession.ShowWindow(() => new MenuAppConfiguratorView(viewManager));
        }
        catch (Exception ex)
        {
            // Any exception from opening the window is logged here rather than passed back to the
            // host's button callback.
            Log.Error(ex, ex.Message);
        }
    }
}
