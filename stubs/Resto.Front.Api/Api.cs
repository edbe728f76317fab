// Stand-in for the host's plug-in API (Resto.Front.Api), which no registry serves: only the
// members the plug-in calls. The host (here stubs/FrontHost) sets PluginContext before it loads
// the plug-in.
using System;
using Resto.Front.Api.Data;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
        public static INotificationService Notifications { get; set; }
        public static IPluginIntegrationService Integration { get; set; }
        public static ILicensingService Licensing { get; set; }
    }

    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Error(string message, Exception exception);
    }

    public interface IOperationService
    {
        Terminal GetHostTerminal();
        TerminalsGroup GetHostTerminalsGroup();
        Restaurant GetHostRestaurant();
        IDisposable AddButtonToPluginsMenu(string caption, Action<(IViewManager vm, IReceiptPrinter printer)> callback);
        ICredentials AuthenticateByPin(string pin);
    }

    public interface INotificationService
    {
        IObservable<EntityChangedEventArgs<DeliveryOrder>> DeliveryOrderChanged { get; }
    }

    public interface IPluginIntegrationService
    {
        string GetConfigsDirectoryPath();
    }

    public interface ILicensingService
    {
    }

    public interface IReceiptPrinter
    {
    }
}

namespace Resto.Front.Api.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        /// <summary>
        /// The module id is discarded here; in the host's API the attribute carries it so that the
        /// host can check the plug-in's licence module.
        /// </summary>
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
        }
    }
}

namespace Resto.Front.Api.Data
{
    public sealed class Terminal
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public sealed class TerminalsGroup
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public sealed class Restaurant
    {
        public string Name { get; set; }
        public string DepartmentCode { get; set; }
        public string CompanyName { get; set; }
        public Guid DepartmentId { get; set; }
    }

    public sealed class DeliveryOrder
    {
        public int Number { get; set; }
    }

    public enum EntityEventType
    {
        Created,
        Updated,
        Removed
    }

    public sealed class EntityChangedEventArgs<T>
    {
        public EntityEventType EventType { get; set; }
        public T Entity { get; set; }
    }
}

namespace Resto.Front.Api.Data.Security
{
    public interface ICredentials
    {
    }

    public interface IUser
    {
    }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        string ShowKeyboard(string title, string initialText, bool isMultiline, int maxTextLength, bool capitalize, bool isPassword);

        IUser ShowCheckPermissionPopup(string permissionCode, bool showConfirmPopupAnyway);
    }
}
