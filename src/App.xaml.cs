using System.Windows;

namespace Panels_WPF
{
    public partial class App : Application
    {
    }
}
