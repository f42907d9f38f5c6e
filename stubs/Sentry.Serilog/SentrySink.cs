// Replaces the package Sentry.Serilog, which NuGet does not serve here: a Serilog sink that hands
// log events on to the Sentry SDK, with only the members the plugin calls.
using System;
using Sentry;
using Sentry.Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
    /// <summary>
    /// Both levels default to Verbose in this stub, so options left unset send every log event to
    /// Sentry as an event; Sentry.Serilog defaults them to Information for breadcrumbs and Error
    /// for events.
    /// </summary>
    public class SentrySerilogOptions : SentryOptions
    {
        public LogEventLevel MinimumBreadcrumbLevel { get; set; }
        public LogEventLevel MinimumEventLevel { get; set; }
    }

    /// <summary>
    /// Starts the Sentry SDK; events at or above MinimumEventLevel are captured, those below it and
    /// at or above MinimumBreadcrumbLevel become breadcrumbs. Disposing flushes and closes the SDK.
    /// </summary>
    public sealed class SentrySink : ILogEventSink, IDisposable
    {
        private readonly SentrySerilogOptions _options;
        private readonly IDisposable _sdk;

        public SentrySink(SentrySerilogOptions options)
        {
            _options = options;
            _sdk = SentrySdk.Init(options);
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage();
            if (logEvent.Level >= _options.MinimumEventLevel)
            {
                SentrySdk.CaptureEvent(new SentryEvent(logEvent.Exception)
                {
                    Message = new SentryMessage { Message = logEvent.MessageTemplate.Text, Formatted = message },
                    Level = ToSentryLevel(logEvent.Level)
                });
            }
            else if (logEvent.Level >= _options.MinimumBreadcrumbLevel)
            {
                SentrySdk.AddBreadcrumb(message, level: ToBreadcrumbLevel(logEvent.Level));
            }
        }

        private static SentryLevel ToSentryLevel(LogEventLevel level)
        {
            switch (level)
            {
                case LogEventLevel.Fatal: return SentryLevel.Fatal;
                case LogEventLevel.Error: return SentryLevel.Error;
                case LogEventLevel.Warning: return SentryLevel.Warning;
                case LogEventLevel.Information: return SentryLevel.Info;
                default: return SentryLevel.Debug;
            }
        }

        private static BreadcrumbLevel ToBreadcrumbLevel(LogEventLevel level)
        {
            switch (level)
            {
                case LogEventLevel.Fatal: return BreadcrumbLevel.Fatal;
                case LogEventLevel.Error: return BreadcrumbLevel.Error;
                case LogEventLevel.Warning: return BreadcrumbLevel.Warning;
                case LogEventLevel.Information: return BreadcrumbLevel.Info;
                default: return BreadcrumbLevel.Debug;
            }
        }

        public void Dispose()
        {
            _sdk.Dispose();
        }
    }
}

namespace Serilog
{
    public static class SentrySinkExtensions
    {
        public static LoggerConfiguration Sentry(this LoggerSinkConfiguration loggerConfiguration,
            Action<SentrySerilogOptions> configureOptions)
        {
            var options = new SentrySerilogOptions();
            configureOptions(options);
            return loggerConfiguration.Sink(new SentrySink(options));
        }
    }
}
