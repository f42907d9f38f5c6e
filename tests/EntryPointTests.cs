/*
 * These tests run the plugin's EntryPoint against a recording host log and a fake operation
 * service. They check four things: the start message goes out as a Warn, a failed start is logged
 * instead of thrown, stopping ends with a fixed Info line, and IikoSink maps each Serilog level
 * onto the host log. A last test reads SentrySdk.LastEventId to see which levels reach Sentry as
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin;
using Plugin.Extensions;
using Resto.Front.Api;
using Sentry;
using Serilog;
using Xunit;

// The host's PluginContext and Serilog's Log are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class EntryPointTests
    {
        private readonly RecordingLog _log = new RecordingLog();

        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts with an empty
        /// RecordingLog and resets the static PluginContext that EntryPoint reads.
        /// </summary>
        public EntryPointTests()
        {
            PluginContext.Log = _log;
            PluginContext.Operations = new Operations();
        }

        [Fact]
        public void StartLogsStartMessageAsWarn()
        {
            using (new EntryPoint())
            {
                var expected = $"Start project:\"{Consts.ProjectName}\", version:\"{Consts.ReleaseVersion}\", env:\"{Consts.ReleaseType}\"";
                Assert.Contains(("Warn", expected, null), _log.Lines);
                Assert.DoesNotContain(_log.Lines, line => line.Level == "Error");
            }
        }

        [Fact]
        public void StartFailureGoesToHostLogAndDoesNotThrow()
        {
            // With Operations null, the plugin cannot read the host terminal, so start fails. The
            // test passes only if the constructor returns and an Error carrying an exception
            // reached the host log.
            PluginContext.Operations = null;

            new EntryPoint();

            Assert.Contains(_log.Lines, line => line.Level == "Error" && line.Exception != null);
        }

        [Fact]
        public void StopEndsWithPluginStopped()
        {
            new EntryPoint().Dispose();

            // Last() requires "Plugin stopped." to be the final line, after everything logged
            // during start and stop.
            Assert.Equal(("Info", "Plugin stopped.", null), _log.Lines.Last());
        }

        [Fact]
        public void IikoSinkMapsEachLevelOntoHostLog()
        {
            // Serilog's default minimum is Information, so Verbose is needed for the Debug call to
            // reach the sink. The expected list follows the call order: Fatal and Debug both
            // arrive as Warn, and only the first Error uses the two-argument overload.
            var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger();
            var exception = new InvalidOperationException();

            logger.Error(exception, "error with exception");
            logger.Error("error");
            logger.Information("information");
            logger.Warning("warning");
            logger.Fatal("fatal");
            logger.Debug("debug");

            Assert.Equal(new (string, string, Exception)[]
            {
                ("Error", "error with exception", exception),
                ("Error", "error", null),
                ("Info", "information", null),
                ("Warn", "warning", null),
                ("Warn", "fatal", null),
                ("Warn", "debug", null)
            }, _log.Lines);
        }

        [Fact]
        public void SentryCapturesWarningAsEventButNotInformation()
        {
            using (new EntryPoint())
            {
                // The start Warn must already have produced a Sentry event, so LastEventId differs
                // from SentryId.Empty. An unchanged id after Log.Information shows that
                // Information did not become an event.
                var startEventId = SentrySdk.LastEventId;
                Assert.NotEqual(SentryId.Empty, startEventId);

                Log.Information("information");

                Assert.Equal(startEventId, SentrySdk.LastEventId);
            }
        }

        private sealed class RecordingLog : ILog
        {
            /// <summary>
            /// Tuples compare by value, so tests can assert whole lines. A null Exception marks a
            /// line written by one of the one-argument methods.
            /// </summary>
            public readonly List<(string Level, string Message, Exception Exception)> Lines =
                new List<(string Level, string Message, Exception Exception)>();

            public void Info(string message) => Lines.Add(("Info", message, null));
            public void Warn(string message) => Lines.Add(("Warn", message, null));
            public void Error(string message) => Lines.Add(("Error", message, null));
            public void Error(string message, Exception exception) => Lines.Add(("Error", message, exception));
        }

        private sealed class Operations : IOperationService
        {
            /// <summary>
            /// Each call returns fresh Guids, so no test can rely on a stable terminal, group or
            /// department id.
            /// </summary>
            public Terminal GetHostTerminal() => new Terminal { Id = Guid.NewGuid(), Name = "Till" };
            public TerminalsGroup GetHostTerminalsGroup() => new TerminalsGroup { Id = Guid.NewGuid(), Name = "Hall" };
            public Restaurant GetHostRestaurant() => new Restaurant { Name = "Cafe", DepartmentId = Guid.NewGuid() };
        }
    }
}
