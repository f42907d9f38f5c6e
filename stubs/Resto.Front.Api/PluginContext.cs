// Stand-in for the host program's plugin API (Resto.Front.Api), which is on no registry. It holds
// only what the plugin calls; the host (here example/ or a test) fills PluginContext before it
// creates the plugin.
using System;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Error(string message, Exception exception);
    }

    public interface IOperationService
    {
        Terminal GetHostTerminal();
        TerminalsGroup GetHostTerminalsGroup();
        Restaurant GetHostRestaurant();
    }

    public class Terminal
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class TerminalsGroup
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class Restaurant
    {
        public string Name { get; set; }
        public string DepartmentCode { get; set; }
        public string CompanyName { get; set; }
        public Guid DepartmentId { get; set; }
    }

    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
    }
}

namespace Resto.Front.Api.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
            ModuleId = moduleId;
        }

        public int ModuleId { get; }
    }
}
