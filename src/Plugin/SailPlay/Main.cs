using System;
using System.Collections.Generic;
using Serilog;

namespace Plugin.SailPlay
{
    public static class Main
    {
        /// <summary>
        /// Subscriptions made with the host go onto <paramref name="subscriptions"/>, which
        /// EntryPoint.Dispose releases.
        /// </summary>
        public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType,
            string releaseVersion)
        {
            Log.Information("Run project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}",
                projectName, releaseVersion, releaseType);
        }

        public static void Stop()
        {
            Log.Information("Stop project");
        }
    }
}
