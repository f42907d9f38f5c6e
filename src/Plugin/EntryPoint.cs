/*
 * Host plugin entry point that builds logging and plugin state when constructed and tears it down
 * in Dispose. Construction configures a Serilog logger writing to Sentry and to the host log,
 * initializes the SailPlay context and view sessions, then passes the _subscriptions stack to
 * Main.Run. Dispose runs the reverse: it stops Main, disposes the collected subscriptions, shuts
 * down view sessions and flushes the logger. Most failures in either phase go to the host log
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Plugin.Extensions;
using Plugin.SailPlay;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Serilog;
using PluginContext = Resto.Front.Api.PluginContext;

namespace Plugin
{
    [PluginLicenseModuleId(Consts.PluginLicenseModuleId)]
    public sealed class EntryPoint : IFrontPlugin
    {
        /// <summary>
        /// Being a stack, it is emptied by Dispose in reverse order of pushing, so later
        /// registrations are released first.
        /// </summary>
        private readonly Stack<IDisposable> _subscriptions = new Stack<IDisposable>();

        public EntryPoint()
        {
            try
            {
                // The logger must be set up before the calls below, so that the Log.Warning
                // further down is routed to Sentry and the host log.
                InitializeComponents();
                Awesome.Iiko.ViewSession.ViewSession.Initialize();
                Main.Run(_subscriptions, Consts.ProjectName, Consts.ReleaseType, Consts.ReleaseVersion);
                // This is logged at Warning rather than Information so it passes the Sentry
                // MinimumEventLevel and becomes an event, not just a breadcrumb.
                Log.Warning(
                    "Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}", 
                    Consts.ProjectName, Consts.ReleaseVersion, Consts.ReleaseType);
            }
            catch (Exception exception)
            {
                // The host log is used directly because the failure may have happened before
                // Log.Logger was configured.
                PluginContext.Log.Error(exception.Message, exception);
            }
        }

        private void InitializeComponents()
        {
            InitializeLogger();
            SailPlay.PluginContext.Initialize(Consts.ReleaseType);
        }

        private static void InitializeLogger()
        {
            Log.Logger = new LoggerConfiguration()
                .Enrich.WithProperty("ProjectName", Consts.ProjectName)
                .Enrich.WithProperty("SourceName",  Consts.SourceName)
                .Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
                .Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
                .WriteTo.Sentry(options =>
                {
                    options.Dsn = Consts.SentryDsn;
                    options.SendDefaultPii = true;
                    options.StackTraceMode = Sentry.StackTraceMode.Enhanced;
                    options.MaxBreadcrumbs = 200;
                    options.Environment = Consts.ReleaseType;
                    options.Release = Consts.ReleaseVersion;
                    options.MinimumBreadcrumbLevel = Serilog.Events.LogEventLevel.Information;
                    // Warning and above become Sentry events, while Information and above are kept
                    // only as breadcrumbs, up to 200 of them.
                    options.MinimumEventLevel = Serilog.Events.LogEventLevel.Warning;
                    AddIikoTags(options);
                })
                .WriteTo.IikoSink()
                .CreateLogger();
        }

        /// <summary>
        /// Adds host terminal, terminal group and restaurant identity as default Sentry tags; when
        /// a getter returns null, its tags get null values.
        /// </summary>
        private static void AddIikoTags(Sentry.Serilog.SentrySerilogOptions options)
        {
            var terminal = PluginContext.Operations.GetHostTerminal();
            options.DefaultTags.Add("TerminalId", terminal?.Id.ToString());
            options.DefaultTags.Add("TerminalName", terminal?.Name);
            var terminalGroup = PluginContext.Operations.GetHostTerminalsGroup();
            options.DefaultTags.Add("TerminalsGroupId", terminalGroup?.Id.ToString());
            options.DefaultTags.Add("TerminalsGroupName", terminalGroup?.Name);
            var restaurant = PluginContext.Operations.GetHostRestaurant();
            options.DefaultTags.Add("RestaurantName", restaurant?.Name);
            options.DefaultTags.Add("DepartmentCode", restaurant?.DepartmentCode);
            options.DefaultTags.Add("CompanyName", restaurant?.CompanyName);
            options.DefaultTags.Add("DepartmentId", restaurant?.DepartmentId.ToString());
        }

        public void Dispose()
        {
            try
            {
                // Main is stopped before its subscriptions are disposed; an
                // InvalidComObjectException here is swallowed without logging.
                Main.Stop();
            }
            catch (InvalidComObjectException)
            { }
            catch (Exception exception)
            {
                PluginContext.Log.Error(exception.Message, exception);
            }

            // Each disposal has its own try, so one failing subscription does not keep the rest
            // from being released.
            while (_subscriptions.Any())
            {
                try
                {
                    _subscriptions.Pop().Dispose();
                }
                catch (InvalidComObjectException)
                {}
                catch (Exception exception)
                {
                    PluginContext.Log.Error(exception.Message, exception);
                }
            }
            
            try
            {
                Awesome.Iiko.ViewSession.ViewSession.Shutdown();
            }
            catch (Exception exception)
            {
                PluginContext.Log.Error(exception.Message, exception);
            }

            // This is closed only after all teardown, so any Serilog events written during it are
            // still flushed; the last message goes straight to the host log.
            Log.CloseAndFlush();
            PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
