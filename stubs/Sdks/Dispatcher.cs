// Stand-in for WPF's dispatcher timer (System.Windows.Threading): mixActivity only declares a field of it.
namespace System.Windows.Threading
{
    public class DispatcherTimer { }
}
