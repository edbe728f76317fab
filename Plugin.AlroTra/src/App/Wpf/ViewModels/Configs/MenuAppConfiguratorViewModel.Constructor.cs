/*
 * Builds the menu app settings view model. It takes the current config and ties Apply and Verify
 * to the validation of Server and ClientSecret. It resets the access status whenever a connection
 * field changes. Subscriptions it owns are collected in _disposables.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Plugin.AlroTra.App.Wpf.ValidationRules;
using Plugin.AlroTra.App.Wpf.Views.Configs;
using ReactiveUI;
using ReactiveUI.Validation.Contexts;
using ReactiveUI.Validation.Extensions;
using Resto.Front.Api.UI;

namespace Plugin.AlroTra.App.Wpf.ViewModels.Configs;

public sealed partial class MenuAppConfiguratorViewModel
{
    public MenuAppConfiguratorViewModel(IViewManager viewManager, MenuAppConfiguratorView view)
    {
        _disposables = new CompositeDisposable();
        _viewManager = viewManager;
        _view = view;
        ValidationContext = new ValidationContext();

        // Read once here; the view model does not pick up a config changed after construction.
        Config = PluginContext.AlroTraPluginConfig.MenuAppConfig;

        // Server and ClientSecret each get the same string rule; ClientId has none.
        var rule = new NotNullStringValidationRule();
        this.ValidationRule(this.WhenAnyValue(x => x.Server).Select(rule.Validate));
        this.ValidationRule(this.WhenAnyValue(x => x.ClientSecret).Select(rule.Validate));

        // Apply and Verify share this one validity stream and are enabled only while it reports
        // true.
        var isValid = this.IsValid();
        ApplyCommand = ReactiveCommand.Create(ConfigSave, isValid);
        VerificationCommand = ReactiveCommand.Create(CheckAccess, isValid);
        CloseCommand = ReactiveCommand.Create(() => PluginContext.ViewSession.Close());
        ClientIdClearCommand = ReactiveCommand.Create(DoClientIdClear);
        ClientSecretClearCommand = ReactiveCommand.Create(DoClientSecretClear);
        ServerClearCommand = ReactiveCommand.Create(DoServerClear);
        OpenEditServerCommand = ReactiveCommand.Create(OpenEditServer);
        OpenEditClientIdCommand = ReactiveCommand.Create(OpenEditClientId);
        OpenEditClientSecretCommand = ReactiveCommand.Create(OpenEditClientSecret);

        // WhenAnyValue also fires once with the initial values, so the reset runs at construction
        // as well as on each later edit. The subscription lasts until _disposables is disposed.
        this.WhenAnyValue(x => x.Server, x => x.ClientId, x => x.ClientSecret)
            .Subscribe(ResetAccessStatus)
            .DisposeWith(_disposables);
    }

    /// <summary>
    /// PropertyChanged.Fody weaves a call to this into the setter of every [Reactive] property.
    /// </summary>
    private void OnPropertyChanged(string propertyName)
    {
        this.RaisePropertyChanged(propertyName);
    }
}
