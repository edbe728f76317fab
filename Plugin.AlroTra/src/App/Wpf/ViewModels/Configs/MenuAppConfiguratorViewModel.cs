/*
 * Backs the menu-app connection settings window. It holds the server, client id, client secret and
 * diagnostic flag as reactive properties and lets the user edit them through the on-screen
 * keyboard. It checks the credentials by requesting an auth token, and it saves them. The Config
 * property converts between these fields and a MenuAppConfig in both directions, and CheckAccess
 * and ConfigSave each read it once as a snapshot. IsWait shows the wait overlay while either runs,
 * and Access carries the result of a check or a failed save back to the view.
 */
using Clients.MenuApp.Clients;
using Clients.MenuApp.Models;
using LazyCache;
using Plugin.AlroTra.App.Extensions;
using Plugin.AlroTra.App.Helpers.Config;
using Plugin.AlroTra.App.Wpf.Enums;
using RestSharp;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Abstractions;
using ReactiveUI.Validation.Contexts;
using ReactiveUI.Validation.Extensions;
using Resto.Front.Api.UI;
using Serilog;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Plugin.AlroTra.App.Wpf.Views.Configs;
using Plugin.AlroTra.App.Wpf.ValidationRules;
using System;

namespace Plugin.AlroTra.App.Wpf.ViewModels.Configs;

public sealed partial class MenuAppConfiguratorViewModel : ReactiveObject,
    IValidatableViewModel
{
    private readonly CompositeDisposable _disposables;
    private readonly MenuAppConfiguratorView _view;
    private readonly IViewManager _viewManager;

    [Reactive] public bool IsWait { get; set; }
    [Reactive] public string Server { get; set; } = null!;
    [Reactive] public int ClientId { get; set; }
    [Reactive] public string ClientSecret { get; set; } = null!;
    [Reactive] public bool OpenDiagnostic { get; set; }
    /// <summary>
    /// Set to None, Success or Fail within this class; the view shows it as text and colour.
    /// </summary>
    [Reactive] public AccessStatus Access { get; set; }
    
    public ValidationContext ValidationContext { get; }

    /// <summary>
    /// Each get builds a fresh MenuAppConfig, so changing the returned object does not change the
    /// view model; set copies the four fields one by one, each raising its own change notification.
    /// </summary>
    public MenuAppConfig Config
    {
        get => new()
        {
            ClientId = ClientId,
            ClientSecret = ClientSecret,
            OpenDiagnostic = OpenDiagnostic,
            Server = Server
        };

        set
        {
            Server = value.Server;
            ClientSecret = value.ClientSecret;
            OpenDiagnostic = value.OpenDiagnostic;
            ClientId = value.ClientId;
        }
    }

    public ReactiveCommand<Unit, Unit> CloseCommand;
    public ReactiveCommand<Unit, Unit> ApplyCommand { get; }
    public ReactiveCommand<Unit, Unit> ClientIdClearCommand { get; }
    public ReactiveCommand<Unit, Unit> ClientSecretClearCommand { get; }
    public ReactiveCommand<Unit, Unit> ServerClearCommand { get; }
    public ReactiveCommand<Unit, Unit> VerificationCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenEditServerCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenEditClientIdCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenEditClientSecretCommand { get; }

    /// <summary>
    /// The check runs on the window's dispatcher thread, but the token request is awaited on the
    /// thread pool, so the UI stays responsive and shows the wait overlay meanwhile.
    /// </summary>
    public void CheckAccess()
    {
        Task.Run(() => _view.Dispatcher.Invoke(async () =>
        {
            try
            {
                IsWait = true;

                // Taken once so the token request and the client use the same values, even if the
                // user edits fields while the request is awaited.
                var config = Config;

                var authenticationClient = new AuthenticationClient(
                    PluginContext.AppCache,
                    Log.Logger,
                    config
                );

                // The request itself runs on the thread pool so the dispatcher stays free to draw
                // the wait overlay.
                var response = await Task.Run(() => authenticationClient.GetAuthToken(
                    new AuthBody
                    {
                        ClientId = config.ClientId,
                        ClientSecret = config.ClientSecret
                    }
                ));

                // Every check below must pass for Success: a failed response, a missing body, a
                // Status other than exactly "OK", missing data or a blank token each end with
                // Fail.
                if (!response.IsSuccessful)
                {
                    Access = AccessStatus.Fail;
                    return;
                }

                var responseData = response.Data;

                if (responseData is null)
                {
                    Access = AccessStatus.Fail;
                    return;
                }

                if (responseData.Status != "OK")
                {
                    Access = AccessStatus.Fail;
                    return;
                }

                var data = responseData.Data;

                if (data is null)
                {
                    Access = AccessStatus.Fail;
                    return;
                }

                if (string.IsNullOrWhiteSpace(data.Token))
                {
                    Access = AccessStatus.Fail;
                    return;
                }

                Access = AccessStatus.Success;
            }
            catch (Exception ex)
            {
                // An exception from building the client or from the request also counts as Fail,
                // after logging.
                Log.Error(ex, ex.Message);

                Access = AccessStatus.Fail;
            }
            finally
            {
                // Runs after every outcome, including the early returns above, so the overlay is
                // hidden again.
                IsWait = false;
            }
        }));
    }

    public void ConfigSave()
    {
        try
        {
            IsWait = true;

            // If the permission popup returns false, nothing is saved and the window stays open;
            // finally still clears IsWait.
            var result = _viewManager.ShowCheckPermissionPopup(_view);

            if (!result) return;

            var config = Config;

            var configLoader = new MenuAppConfigLoader();

            configLoader.Save(config);

            // The cached entry under "MenuAppConfig" is replaced with the saved values and expires
            // one minute from now.
            PluginContext.AppCache.Remove("MenuAppConfig");

            PluginContext.AppCache.Add("MenuAppConfig", config,
                new Microsoft.Extensions.Caching.Memory.MemoryCacheEntryOptions
                {
                    AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(1)
                });

            // Reached only after the save and cache update succeeded.
            PluginContext.ViewSession.Close();
        }
        catch (Exception ex)
        {
            Log.Error(ex, ex.Message);

            // A failed save is reported through Access, the same field the credential check uses.
            Access = AccessStatus.Fail;
        }
        finally
        {
            IsWait = false;
        }
    }

    public void OpenEditServer()
    {
        try
        {
            var result = _viewManager.ShowKeyboard("Edit server", Server, true, int.MaxValue, false, false);

            // A null result leaves Server unchanged.
            if (result is null) return;

            Server = result;
        }
        catch (Exception ex)
        {
            Log.Error(ex, ex.Message);
        }
    }

    public void OpenEditClientId()
    {
        try
        {
            var result = _viewManager.ShowKeyboard("Edit client id",
                ClientId.ToString(), true, int.MaxValue, false, false);

            if (result is null) return;

            // int.Parse throws on text such as "12a" or a number beyond the int range; the catch
            // below logs it, and ClientId keeps its previous value.
            ClientId = int.Parse(result);
        }
        catch (Exception ex)
        {
            Log.Error(ex, ex.Message);
        }
    }

    public void OpenEditClientSecret()
    {
        try
        {
            var result = _viewManager.ShowKeyboard("Edit client secret", ClientSecret, true, int.MaxValue, false, false);

            if (result is null) return;

            ClientSecret = result;
        }
        catch (Exception ex)
        {
            Log.Error(ex, ex.Message);
        }
    }

    private void DoClientIdClear()
    {
        ClientId = 0;
    }

    private void DoClientSecretClear()
    {
        ClientSecret = string.Empty;
    }

    private void DoServerClear()
    {
        Server = string.Empty;
    }

    /// <summary>
    /// The tuple argument is ignored; any change routed here only clears the last check result back
    /// to None.
    /// </summary>
    private void ResetAccessStatus((string, int, string) _)
    {
        Access = AccessStatus.None;
    }
}
