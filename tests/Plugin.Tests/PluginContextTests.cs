/*
 * Verifies that SetModule replaces the context's dependency bindings with those of a given Ninject
 * module, and that ResetModule brings back the bindings of the installed host.
 */
using System.IO;
using FrontHost;
using Ninject;
using Ninject.Modules;
using Plugin.AlroTra;
using Xunit;

namespace Plugin.Tests
{
    public sealed class PluginContextTests
    {
        [Fact]
        public void SetModuleReplacesTheBindingsAndResetModuleRestoresThem()
        {
            var host = new HostStandIn(TextReader.Null, Path.GetTempPath());
            host.Install();
            var otherLog = new HostStandIn(TextReader.Null, Path.GetTempPath());

            PluginContext.SetModule(new LogModule(otherLog));
            try
            {
                Assert.Same(otherLog, PluginContext.IikoLogger);
                // The replacement module binds only ILog, so resolving Operations must fail with
                // an activation error.
                Assert.Throws<ActivationException>(() => PluginContext.Operations);
            }
            finally
            {
                // Resetting inside finally restores the static context even when an assertion
                // fails, so later tests still see the installed host.
                PluginContext.ResetModule();
            }

            Assert.Same(host, PluginContext.IikoLogger);
            Assert.Same(host, PluginContext.Operations);
        }

        private sealed class LogModule : NinjectModule
        {
            private readonly Resto.Front.Api.ILog _log;

            public LogModule(Resto.Front.Api.ILog log) => _log = log;

            /// <summary>
            /// A constant binding hands back the same instance on every resolve, which the
            /// Assert.Same check needs.
            /// </summary>
            public override void Load() => Bind<Resto.Front.Api.ILog>().ToConstant(_log);
        }
    }
}
