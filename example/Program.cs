// Plays the host's part: fills PluginContext, creates the plugin, waits for a line on standard
// input, then disposes the plugin as the host does on unload.
// Arguments: terminal, terminals group and restaurant names.
using System;
using Resto.Front.Api;

internal static class Program
{
    private static int Main(string[] args)
    {
        PluginContext.Log = new ConsoleLog();
        PluginContext.Operations = new Operations(args[0], args[1], args[2]);
        var plugin = new Plugin.EntryPoint();
        Console.ReadLine();
        plugin.Dispose();
        return 0;
    }

    private sealed class ConsoleLog : ILog
    {
        public void Info(string message) => Console.WriteLine("Info: " + message);
        public void Warn(string message) => Console.WriteLine("Warn: " + message);
        public void Error(string message) => Console.WriteLine("Error: " + message);
        public void Error(string message, Exception exception) => Console.WriteLine("Error: " + message + Environment.NewLine + exception);
    }

    private sealed class Operations : IOperationService
    {
        private readonly Terminal _terminal;
        private readonly TerminalsGroup _group;
        private readonly Restaurant _restaurant;

        public Operations(string terminal, string group, string restaurant)
        {
            _terminal = new Terminal { Id = Guid.NewGuid(), Name = terminal };
            _group = new TerminalsGroup { Id = Guid.NewGuid(), Name = group };
            _restaurant = new Restaurant { Name = restaurant, DepartmentId = Guid.NewGuid() };
        }

        public Terminal GetHostTerminal() => _terminal;
        public TerminalsGroup GetHostTerminalsGroup() => _group;
        public Restaurant GetHostRestaurant() => _restaurant;
    }
}
