using System.Windows;
using Resto.Front.Api.UI;

namespace Plugin.AlroTra.App.Extensions;

public static class ViewManagerExtensions
{
    /// <summary>
    /// Asks the host for a user with the system administration right, even when the current user
    /// has it; the window is hidden while the host's popup is up.
    /// </summary>
    public static bool ShowCheckPermissionPopup(this IViewManager viewManager, Window window)
    {
        window.Hide();

        try
        {
            return viewManager.ShowCheckPermissionPopup("B_ADM", true) != null;
        }
        finally
        {
            window.Show();
        }
    }
}
