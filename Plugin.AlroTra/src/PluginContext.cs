/*
 * Gives the rest of the plugin static access to services resolved from a Ninject kernel owned by a
 * single controller built with PluginContextModule. No property stores its result. Each read asks
 * Controller.Kernel again at call time, so calls such as AppCache in the settings view model go
 * through the kernel every time. SetModule and ResetModule pass straight through to the
 * controller.
 */
using Awesome.Iiko.ViewSession;
using LazyCache;
using Ninject;
using Ninject.Modules;
using Plugin.AlroTra.App.DependencyInjection.Modules;
using Plugin.AlroTra.App.Interfaces;
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;
using System;

namespace Plugin.AlroTra;

public static class PluginContext
{
    /// <summary>
    /// Created once with the class; its kernel serves every property below.
    /// </summary>
    private static readonly NinjectController Controller = new(
        new PluginContextModule());

    public static IKernel Kernel => Controller.Kernel;
    public static ILog IikoLogger => Kernel.Get<ILog>();
    public static IAppCache AppCache => Kernel.Get<IAppCache>();
    public static ICredentials Credentials => Kernel.Get<ICredentials>();
    public static IServiceProvider Services => Kernel.Get<IServiceProvider>();
    public static ILicensingService Licensing => Kernel.Get<ILicensingService>();
    public static IOperationService Operations => Kernel.Get<IOperationService>();
    public static INotificationService Notifications => Kernel.Get<INotificationService>();
    public static IPluginIntegrationService Integration => Kernel.Get<IPluginIntegrationService>();
    public static IViewSession ViewSession => Kernel.Get<IViewSession>();

    public static IAlroTraPluginConfig AlroTraPluginConfig =>
        Kernel.Get<IAlroTraPluginConfig>();

    public static void ResetModule()
    {
        Controller.ResetModule();
    }

    public static void SetModule(NinjectModule module)
    {
        Controller.SetModule(module);
    }

    public static void Initialize()
    {
    }
}
