/*
 * Lets a Serilog sink configuration send log events to PluginContext.Log by registering an
 * IikoSink with the given format provider.
 */
using Plugin.Extension.LogEventSinks;
using Serilog;
using Serilog.Configuration;
using Serilog.Events;
using System;

namespace Plugin.Extension
{
    public static class LoggerSinkConfigurationExtensions
    {
        public static LoggerConfiguration IikoSink(this LoggerSinkConfiguration loggerConfiguration, IFormatProvider formatProvider = null)
        {
            // Returns the parent LoggerConfiguration, so further configuration calls can be
            // chained.
            return loggerConfiguration.Sink(new IikoSink(formatProvider));
        }
    }
}
