/*
 * A user control whose button click asks the host's folder panel, via PluginInterface, to remove
 * the custom panel.
 */
using System.Windows;
using System.Windows.Controls;

namespace PluginSample
{
    /// <summary>
    /// CustomPanel.xamlの相互作用ロジック
    /// </summary>
    public partial class CustomPanel : UserControl
    {
        public CustomPanel()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            PluginInterface.FolderPanel.RemovetCustomPanel();
        }
    }
}
