/*
 * Starts the plugin: registers views and binding converters with the Splat locator, then creates
 * the handlers and workers, whose disposables go onto the caller's stack.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Plugin.AlroTra.App.Handlers;
using Plugin.AlroTra.App.Wpf.Converters;
using Plugin.AlroTra.App.Workers;
using ReactiveUI;
using Splat;

namespace Plugin.AlroTra;

public static class Main
{
    public static void Run(Stack<IDisposable> subscriptions)
    {
        // GetCallingAssembly is the assembly whose code called Run, so views are discovered in
        // that assembly.
        Locator.CurrentMutable.RegisterViewsForViewModels(Assembly.GetCallingAssembly());

        // These converters let bindings turn AccessStatus into a string or a brush and convert
        // between bool and Visibility.
        Locator.CurrentMutable.RegisterConstant(
            new AccessStatusToColorBrushConverter(),
            typeof(IBindingTypeConverter));
        Locator.CurrentMutable.RegisterConstant(
            new AccessStatusToStringConverter(),
            typeof(IBindingTypeConverter));
        Locator.CurrentMutable.RegisterConstant(
            new BoolToVisibilityConverter(),
            typeof(IBindingTypeConverter));
        Locator.CurrentMutable.RegisterConstant(
            new VisibilityToBoolConverter(),
            typeof(IBindingTypeConverter));

        subscriptions.Push(new PluginButtonsHandler());
        subscriptions.Push(new CreateDeliveryOrderHandler());

        Workers.Initialize(subscriptions);
    }

    public static void Stop()
    {
    }
}
