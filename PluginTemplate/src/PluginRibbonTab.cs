/*
 * A WPF ribbon tab whose content comes from its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PluginTemplate {
    public partial class PluginRibbonTab : System.Windows.Controls.Ribbon.RibbonTab {
        public PluginRibbonTab() {
            // Builds the markup-defined content into this tab.
            InitializeComponent();
        }
    }
}
