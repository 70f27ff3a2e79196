/*
 * Code-behind for a window whose constructor only builds its content from XAML.
 */
using System.Windows;

namespace Panels_WPF
{
    public partial class Wrapapnel : Window
    {
        public Wrapapnel()
        {
            InitializeComponent();
        }
    }
}
