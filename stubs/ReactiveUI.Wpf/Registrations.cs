// Stand-in for the ReactiveUI.WPF package, which no registry here serves. ReactiveUI loads this
// assembly by its name and runs Registrations; nothing in it touches a PresentationFramework type
// before a view is activated, so it loads under Mono too.
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Windows;

namespace ReactiveUI.Wpf
{
    internal sealed class Registrations : IWantsToRegisterStuff
    {
        public void Register(Action<Func<object>, Type> registerFunction)
        {
            registerFunction(() => new ActivationForViewFetcher(), typeof(IActivationForViewFetcher));
            RxApp.MainThreadScheduler = new WaitForDispatcherScheduler(() => DispatcherScheduler.Current);
        }
    }

    internal sealed class ActivationForViewFetcher : IActivationForViewFetcher
    {
        public int GetAffinityForView(Type view) => typeof(FrameworkElement).IsAssignableFrom(view) ? 10 : 0;

        public IObservable<bool> GetActivationForView(IActivatableView view)
        {
            var element = (FrameworkElement)view;
            var loaded = Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                handler => element.Loaded += handler, handler => element.Loaded -= handler);
            var unloaded = Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                handler => element.Unloaded += handler, handler => element.Unloaded -= handler);
            return loaded.Select(_ => true).Merge(unloaded.Select(_ => false));
        }
    }
}
