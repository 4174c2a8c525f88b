using System.Windows;
using System.Windows.Controls;

namespace WeldaVia
{
    /// <summary>
    /// Interakční logika pro ProgressbarWindow.xaml
    /// </summary>
    public partial class ProgressbarWindow : Window
    {
        /// <summary>
        /// The bar starts indeterminate from the XAML until the first counter step.
        /// </summary>
        public ProgressbarWindow()
        {
            InitializeComponent();
        }
    }
}
