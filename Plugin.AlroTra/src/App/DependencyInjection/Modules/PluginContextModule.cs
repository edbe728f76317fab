/*
 * Registers the plug-in's services in Ninject. Host services are forwarded from the host's static
 * context. The app cache, the PIN user's credentials and the view session are each shared across
 * the kernel.
 */
using System;
using Awesome.Iiko.ViewSession;
using LazyCache;
using Ninject;
using Ninject.Modules;
using Plugin.AlroTra.App.Helpers.Config;
using Plugin.AlroTra.App.Interfaces;
using Plugin.Extension;
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;
using HostContext = Resto.Front.Api.PluginContext;

namespace Plugin.AlroTra.App.DependencyInjection.Modules;

public sealed class PluginContextModule : NinjectModule
{
    public override void Load()
    {
        // The host's services are read from its context on each resolve.
        Bind<ILog>().ToMethod(_ => HostContext.Log);
        Bind<IOperationService>().ToMethod(_ => HostContext.Operations);
        Bind<INotificationService>().ToMethod(_ => HostContext.Notifications);
        Bind<IPluginIntegrationService>().ToMethod(_ => HostContext.Integration);
        Bind<ILicensingService>().ToMethod(_ => HostContext.Licensing);

        Bind<IAppCache>().ToConstant(new CachingService());
        // The host authenticates the PIN on the first resolve only; later requests get the same
        // credentials.
        Bind<ICredentials>()
            .ToMethod(context => context.Kernel.Get<IOperationService>().AuthenticateByPin(Consts.IikoUserPin))
            .InSingletonScope();
        // Hands out the kernel itself, so IServiceProvider lookups resolve through these bindings.
        Bind<IServiceProvider>().ToMethod(context => context.Kernel);
        Bind<IViewSession>().To<ViewSession>().InSingletonScope();
        Bind<IAlroTraPluginConfig>().To<AlroTraPluginConfig>();
    }
}
