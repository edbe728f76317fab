using System;
using System.IO;
using FrontHost;
using Plugin.Extension;
using Serilog;
using Xunit;

namespace Plugin.Tests
{
    public sealed class IikoSinkTests
    {
        [Fact]
        public void ErrorAndFatalGoToErrorWithTheirExceptionInformationToInfoTheRestToWarn()
        {
            var host = new HostStandIn(TextReader.Null, Path.GetTempPath());
            host.Install();
            var error = new InvalidOperationException("boom");

            // The Verbose minimum lets every event reach the sink, and the using block disposes
            // the logger before the lines are compared.
            using (var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger())
            {
                logger.Fatal(error, "fatal");
                logger.Error(error, "error");
                logger.Error("plain");
                logger.Information("info");
                // This event carries an exception, yet the expected WARN line holds only the
                // message.
                logger.Warning(error, "warning");
                logger.Verbose("verbose");
            }

            Assert.Equal(
                new[]
                {
                    "ERROR fatal" + Environment.NewLine + error,
                    "ERROR error" + Environment.NewLine + error,
                    "ERROR plain",
                    "INFO info",
                    "WARN warning",
                    "WARN verbose"
                },
                host.LogLines);
        }
    }
}
