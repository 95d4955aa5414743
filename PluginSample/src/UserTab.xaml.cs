/*
 * A user control hosted in a plugin tab that reacts to the host's tab events. Its constructor
 * registers a close callback as soon as an instance exists. Radio buttons whose Tag is on or off
 * register or remove callbacks for tab changes. A check box swaps the tab's label and description
 * between two fixed pairs.
 */
using System.Windows;
using System.Windows.Controls;

namespace PluginSample
{
    /// <summary>
    /// UserTab.xamlの相互作用ロジック
    /// </summary>
    public partial class UserTab : UserControl
    {
        public UserTab() {
            InitializeComponent();
            // 削除メソッドを登録
            PluginInterface.SetDelegate.ClosePluginTabItem = ClosePluginTabItem;

        }
        // ClosePluginTabItemのデリゲートとして動作
        private void ClosePluginTabItem(object plugin) {
            // The comparison is by reference with this instance, so a close reported for any other
            // tab shows nothing.
            if (plugin as UserControl == this) {
                MessageBox.Show("プラグインサンプルのタブがクローズされました。", "タブのクローズ");
            }
        }

        // タブのラベルを変更
        private void SetTabLabel_Click(object sender, RoutedEventArgs e)
        {
            // Checked sets the alternate pair; unchecked or null restores the pair that
            // AddTabItem_Click first used.
            if (check.IsChecked == true)
            {
                PluginInterface.CustomTab.SetTabLabel("らべる", "せつめい");
            }
            else
            {
                PluginInterface.CustomTab.SetTabLabel("ラベル", "説明");
            }
        }

        // ChangeTabItemのデリゲートを登録
        private void ChangeTabItem_Click(object sender, RoutedEventArgs e) {
            // Only a Tag equal to "on" registers; any other Tag removes the method.
            if ((sender as RadioButton).Tag.ToString() == "on") {
                PluginInterface.SetDelegate.ChangeTabItem = ChangeTabItem;
            }
            else {
                PluginInterface.RemoveDelegate.ChangeTabItem = ChangeTabItem;
            }
        }

        // ChangeTabItemのデリゲートとして動作
        private void ChangeTabItem(object tabItem) {
            // The passed tab content is compared by reference with this control, so exactly one of
            // the two messages appears per call.
            if (tabItem as UserControl == this) {
                MessageBox.Show("プラグインのタブが選択されました。");
            }
            else {
                MessageBox.Show("プラグインのタブは選択されませんでした。");
            }
        }

        // CompleteChangeTabItemのデリゲートを登録
        private void CompleteChangeTabItem_Click(object sender, RoutedEventArgs e) {
            // Uses the same on/off Tag rule as ChangeTabItem_Click.
            if ((sender as RadioButton).Tag.ToString() == "on") {
                PluginInterface.SetDelegate.CompleteChangeTabItem = CompleteChangeTabItem;
            }
            else {
                PluginInterface.RemoveDelegate.CompleteChangeTabItem = CompleteChangeTabItem;
            }
        }

        // CompleteChangeTabItemのデリゲートとして動作
        private void CompleteChangeTabItem() {
            MessageBox.Show("すべてのタブのChangeTabItem登録メソッドが呼び出されました。");
        }
    }
}
