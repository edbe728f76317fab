/*
 * Hosts the WPF window for the menu-app settings and wires it to its view model. The constructor
 * creates the view model, handing it the view manager and this window. It then registers bindings
 * that exist only while the window is active and are disposed when it deactivates. The wait
 * overlay and the access status text and colour are one-way bindings from view model properties,
 * relying on the binding converters registered in Main.Run. The clear, verification, apply and
 * close buttons are bound to the view model's commands.
 */
using System.Windows;
using Plugin.AlroTra.App.Wpf.Enums;
using Plugin.AlroTra.App.Wpf.ViewModels.Configs;
using ReactiveUI;
using Resto.Front.Api.UI;
using System.Reactive.Disposables;

namespace Plugin.AlroTra.App.Wpf.Views.Configs;

public partial class MenuAppConfiguratorView : Window, IViewFor<MenuAppConfiguratorViewModel>
{
    /// <summary>
    /// Stores the view model in WPF's property system; both ViewModel accessors below read and
    /// write through it.
    /// </summary>
    public static readonly DependencyProperty ViewModelProperty =
        DependencyProperty.Register(
            nameof(ViewModel),
            typeof(MenuAppConfiguratorViewModel),
            typeof(MenuAppConfiguratorView));

    public MenuAppConfiguratorView(IViewManager viewManager)
    {
        InitializeComponent();

        ViewModel = new MenuAppConfiguratorViewModel(viewManager, this);

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, x => x.IsWait, x => x.WaitBorder.Visibility).DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.ClientIdClearCommand, view => view.ClientIdClear)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.ClientSecretClearCommand, view => view.ClientSecretClear)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.ServerClearCommand, view => view.ServerClear)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, x => x.Access, x => x.AccessStatusTextBlock.Text).DisposeWith(disposable);
            this.OneWayBind(ViewModel, x => x.Access, x => x.AccessStatusTextBlock.Foreground).DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.VerificationCommand, view => view.VerificationButton)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.ApplyCommand, view => view.ApplyButton)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CloseCommand, view => view.CloseButton)
                .DisposeWith(disposable);
        });
    }

    public MenuAppConfiguratorViewModel ViewModel
    {
        get => (MenuAppConfiguratorViewModel)GetValue(ViewModelProperty);
        set => SetValue(ViewModelProperty, value);
    }

    object IViewFor.ViewModel
    {
        get => ViewModel;
        // Assigning an object of any other type throws InvalidCastException.
        set => ViewModel = (MenuAppConfiguratorViewModel)value;
    }
}
