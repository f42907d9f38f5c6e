/*
 * A Serilog sink that renders each event with the stored format provider and forwards the text to
 * the host plugin log, choosing the host method by level.
 */
using System;
using Resto.Front.Api;

namespace Plugin.LogEventSinks
{
    using Serilog.Core;
    using Serilog.Events;

    public class IikoSink : ILogEventSink
    {
        private readonly IFormatProvider _formatProvider;

        public IikoSink(IFormatProvider formatProvider)
        {
            _formatProvider = formatProvider;
        }

        public void Emit(LogEvent logEvent)
        {
            var renderMessage = logEvent.RenderMessage(_formatProvider);

            // Only Error keeps the exception and Information maps to Info; Verbose, Debug, Warning
            // and Fatal all go to Warn, with any exception dropped.
            if (logEvent.Level == LogEventLevel.Error && logEvent.Exception != null)
                PluginContext.Log.Error(renderMessage, logEvent.Exception);
            else if (logEvent.Level == LogEventLevel.Error)
                PluginContext.Log.Error(renderMessage);
            else if (logEvent.Level == LogEventLevel.Information)
                PluginContext.Log.Info(renderMessage);
            else
                PluginContext.Log.Warn(renderMessage);
        }
    }
}
