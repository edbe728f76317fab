using Resto.Front.Api;
using Serilog.Core;
using Serilog.Events;
using System;

namespace Plugin.Extension.LogEventSinks
{
    /// <summary>
    /// Sends Serilog events to the host register's plugin log through the static PluginContext.Log.
    /// </summary>
    public class IikoSink : ILogEventSink
    {
        private readonly IFormatProvider _formatProvider;
        public IikoSink(IFormatProvider formatProvider)
        {
            _formatProvider = formatProvider;
        }
        public void Emit(LogEvent logEvent)
        {
            // Only the message template is rendered, so properties that the template does not name
            // are left out of the host log.
            var message = logEvent.RenderMessage(_formatProvider);

            // Error and Fatal pass their exception on. Warning, Debug and Verbose all go to Warn,
            // and an exception attached at those levels is not passed on.
            if (logEvent.Level >= LogEventLevel.Error && logEvent.Exception != null)
                PluginContext.Log.Error(message, logEvent.Exception);
            else if(logEvent.Level >= LogEventLevel.Error)
                PluginContext.Log.Error(message);
            else if (logEvent.Level == LogEventLevel.Information)
                PluginContext.Log.Info(message);
            else
                PluginContext.Log.Warn(message);
        }
    }
}
