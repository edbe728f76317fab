using System.IO;
using System.Linq;
using FrontHost;
using Resto.Front.Api.Data;
using Xunit;

// The host's context and Serilog's logger are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Tests
{
    public sealed class EntryPointTests
    {
        [Fact]
        public void StartsAddsTheButtonLogsCreatedDeliveryOrdersAndStops()
        {
            var host = new HostStandIn(TextReader.Null, Path.GetTempPath());
            host.Install();

            // Construction alone is expected to start the plugin: the first log line must be the
            // start warning, and exactly one button must be registered.
            var plugin = new EntryPoint();
            host.RaiseDeliveryOrder(42, EntityEventType.Created);
            // An Updated event must leave no line mentioning 43 and no error line, so only created
            // orders get logged.
            host.RaiseDeliveryOrder(43, EntityEventType.Updated);

            Assert.StartsWith("WARN Start project:", host.LogLines[0]);
            Assert.Contains("INFO Delivery order 42 created", host.LogLines);
            Assert.DoesNotContain(host.LogLines, line => line.Contains("43") || line.StartsWith("ERROR"));
            Assert.Equal(new[] { "Menu app settings" }, host.Buttons.Keys);

            // Disposing is expected to remove the added button and to write the stop message as
            // the last line.
            plugin.Dispose();

            Assert.Empty(host.Buttons);
            Assert.Equal("INFO Plugin stopped.", host.LogLines.Last());
        }
    }
}
