/*
 * Two click handlers each create and show a fresh modeless window, so repeated clicks open extra
 * instances.
 */
using System.Windows;
using System.Windows.Controls;

namespace Panels_WPF
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void u_Click(object sender, RoutedEventArgs e)
        {
            Wrapapnel wrapapnel = new Wrapapnel();
            wrapapnel.Show();
        }

        private void Hi_Click(object sender, RoutedEventArgs e)
        {
            // This resolves to this namespace's own window class, not the WPF layout panel.
            DockPanel dockPanel = new DockPanel();
            dockPanel.Show();
        }
    }
}
