// Stand-in for the point-of-sale host's services, kept in memory. It makes no licence key and checks
// no licence: a run starts where the host's licence check would already have passed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Resto.Front.Api;
using Resto.Front.Api.Data;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.UI;

namespace FrontHost
{
    public sealed class HostStandIn : ILog, IOperationService, INotificationService, IPluginIntegrationService,
        ILicensingService, IViewManager, IReceiptPrinter
    {
        private readonly Subject<EntityChangedEventArgs<DeliveryOrder>> _deliveryOrders = new();
        private readonly TextReader _answers;
        private readonly string _configsDirectory;

        public HostStandIn(TextReader answers, string configsDirectory)
        {
            _answers = answers;
            _configsDirectory = configsDirectory;
        }

        public List<string> LogLines { get; } = new();
        public Dictionary<string, Action<(IViewManager vm, IReceiptPrinter printer)>> Buttons { get; } = new();
        public Dictionary<string, User> UsersByPin { get; } = new();
        public Terminal Terminal { get; set; }
        public TerminalsGroup TerminalsGroup { get; set; }
        public Restaurant Restaurant { get; set; }

        public IObservable<EntityChangedEventArgs<DeliveryOrder>> DeliveryOrderChanged => _deliveryOrders;

        public void Install()
        {
            PluginContext.Log = this;
            PluginContext.Operations = this;
            PluginContext.Notifications = this;
            PluginContext.Integration = this;
            PluginContext.Licensing = this;
        }

        public void Press(string caption) => Buttons[caption]((this, this));

        public void RaiseDeliveryOrder(int number, EntityEventType eventType) =>
            _deliveryOrders.OnNext(new EntityChangedEventArgs<DeliveryOrder>
            {
                EventType = eventType,
                Entity = new DeliveryOrder { Number = number }
            });

        public void Info(string message) => Write("INFO " + message);
        public void Warn(string message) => Write("WARN " + message);
        public void Error(string message) => Write("ERROR " + message);
        public void Error(string message, Exception exception) => Write("ERROR " + message + Environment.NewLine + exception);

        public Terminal GetHostTerminal() => Terminal;
        public TerminalsGroup GetHostTerminalsGroup() => TerminalsGroup;
        public Restaurant GetHostRestaurant() => Restaurant;
        public string GetConfigsDirectoryPath() => _configsDirectory;

        public IDisposable AddButtonToPluginsMenu(string caption, Action<(IViewManager vm, IReceiptPrinter printer)> callback)
        {
            Buttons.Add(caption, callback);
            return Disposable.Create(() => Buttons.Remove(caption));
        }

        public ICredentials AuthenticateByPin(string pin) =>
            UsersByPin.TryGetValue(pin, out var user) ? user : throw new UnauthorizedAccessException("Unknown PIN");

        /// <summary>
        /// Only title and initialText are used here; the length limit, multiline, capitalisation
        /// and password arguments that the host's keyboard applies are ignored, and the answer is
        /// read from the text reader.
        /// </summary>
        public string ShowKeyboard(string title, string initialText, bool isMultiline, int maxTextLength, bool capitalize, bool isPassword)
        {
            Console.WriteLine($"{title} [{initialText}]:");
            return _answers.ReadLine();
        }

        /// <summary>
        /// Any known PIN passes whatever permissionCode names, and showConfirmPopupAnyway is
        /// ignored; the host admits only a user holding that right.
        /// </summary>
        public IUser ShowCheckPermissionPopup(string permissionCode, bool showConfirmPopupAnyway)
        {
            Console.WriteLine($"PIN of a user with {permissionCode}:");
            var pin = _answers.ReadLine();
            return pin != null && UsersByPin.TryGetValue(pin, out var user) ? user : null;
        }

        private void Write(string line)
        {
            LogLines.Add(line);
            Console.WriteLine(line);
        }
    }

    public sealed class User : IUser, ICredentials
    {
        public string Name { get; set; }
    }
}
