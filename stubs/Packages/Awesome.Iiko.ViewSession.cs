// Stand-in for the Awesome.Iiko.ViewSession package, which no registry here serves: one STA thread
// runs a WPF dispatcher that shows the plug-in's windows. Initialize and Shutdown also run under
// Mono, which has no PresentationFramework, so no field or signature names a Window.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Awesome.Iiko.ViewSession
{
    public interface IViewSession
    {
        void ShowWindow(Func<object> createWindow);
        void Close();
    }

    public sealed class ViewSession : IViewSession
    {
        private static Dispatcher _dispatcher;
        private Action _close;

        public static void Initialize()
        {
            using var started = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                _dispatcher = Dispatcher.CurrentDispatcher;
                started.Set();
                Dispatcher.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            started.Wait();
        }

        public static void Shutdown() => _dispatcher?.InvokeShutdown();

        /// <summary>
        /// Creates and shows the window on the session's thread and waits until it is closed.
        /// </summary>
        public void ShowWindow(Func<object> createWindow)
        {
            using var closed = new ManualResetEventSlim();
            _dispatcher.Invoke(() =>
            {
                var window = (Window)createWindow();
                _close = window.Close;
                window.Closed += (_, _) => closed.Set();
                window.Show();
            });
            closed.Wait();
        }

        public void Close() => _dispatcher.Invoke(() => _close?.Invoke());
    }
}
