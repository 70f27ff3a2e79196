/*
 * Code-behind for a window whose constructor just loads its XAML layout.
 */
using System.Windows;

namespace Panels_WPF
{
    public partial class DockPanel : Window
    {
        public DockPanel()
        {
            InitializeComponent();
        }
    }
}
