/*
 * Radio buttons carry view-mode numbers in their Tags and pass them to the host's layout-button
 * setting.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PluginSample
{
    /// <summary>
    /// ViewButton.xamlの相互作用ロジック
    /// </summary>
    public partial class ViewButton : UserControl
    {
        public ViewButton()
        {
            InitializeComponent();
        }

        // 表示形式ボタンのTagと表示するViewModeが対応
        private void RadioButton_Click(object sender, RoutedEventArgs e) {
            // The Tag must hold an integer within the Int16 range, or Parse throws.
            int viewMode = Int16.Parse((sender as RadioButton).Tag.ToString());
            PluginInterface.RibbonTool.SetViewModeBotton(viewMode);
        }
    }
}
