// Stand-in for the outside library that hosts the plugin's WPF views. It is on no registry, and
// WPF does not run under Mono, so it shows no view: it only lets the plugin start and stop.
namespace Awesome.Iiko.ViewSession
{
    public static class ViewSession
    {
        public static void Initialize()
        {
        }

        public static void Shutdown()
        {
        }
    }
}
