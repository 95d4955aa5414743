/*
 * A ribbon tab that exercises the host through PluginInterface. Its toggle buttons register or
 * remove callbacks for folder changes, selection changes, view-mode changes, refreshes and two
 * file extensions, and each callback only shows the values it receives in a message box. Its plain
 * buttons push content into the host: new tabs built from UserTab, SelectFileView or ViewButton, a
 * numbered CustomPanel in the folder view, a preview, status text, an address-bar jump, and a new
 * window title, icon and version display. The only state kept in this class is the panel counter.
 */
using PluginInterface;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace PluginSample
{
    /// <summary>
    /// PluginRibbonTab.xamlの相互作用ロジック
    /// </summary>
    public partial class PluginRibbonTab
    {

        public PluginRibbonTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Numbers the panels made by SetCustomPanel_Click. It starts at 1 and rises by one per
        /// click, so the third click labels its panel 3.
        /// </summary>
        int no = 1;



        #region 各種デリゲートに関連する登録メソッド

        // フォルダー移動時のデリゲートを登録
        private void FolderChange_Click(object sender, RoutedEventArgs e) {

            // Each toggle handler in this region uses the state after the click: true registers
            // the method, while false or null hands the same method to RemoveDelegate.
            if ((sender as RibbonToggleButton).IsChecked == true) {

                // フォルダ移動時のデリゲートに 変更先のフォルダを取得するメソッドを登録
                PluginInterface.SetDelegate.FolderChange = FolderChange;
            }
            else {
                // フォルダ移動のデリゲートから 変更先のフォルダを取得するメソッドを削除
                PluginInterface.RemoveDelegate.FolderChange = FolderChange;
            }
        }

        // 選択変更時のデリゲートを登録
        private void SelectionChange_Click(object sender, RoutedEventArgs e) {

            if ((sender as RibbonToggleButton).IsChecked == true) {

                // 選択変更時のデリゲートに 選択されたファイルを取得するメソッドを登録
                PluginInterface.SetDelegate.SelectionChange = SelectionChange;
            }
            else {
                // 選択変更デリゲートから指定したメソッドを削除
                PluginInterface.RemoveDelegate.SelectionChange = SelectionChange;
            }
        }

        // 表示先の切り替え時のデリゲートを登録
        private void ChangeViewMode_Click(object sender, RoutedEventArgs e) {

            if ((sender as RibbonToggleButton).IsChecked == true) {

                // 表示先の切り替え時のデリゲートに 変更後の表示形式を取得するメソッドを登録
                PluginInterface.SetDelegate.ChangeViewMode = ChangeViewMode;
            }
            else {
                // 表示先の切り替え時のデリゲートから 変更後の表示形式を取得するメソッドを削除
                PluginInterface.RemoveDelegate.ChangeViewMode = ChangeViewMode;
            }
        }

        // 表示先のリフレッシュ時のデリゲートを登録
        private void RefreshView_Click(object sender, RoutedEventArgs e) {

            if ((sender as RibbonToggleButton).IsChecked == true) {

                // 表示先のリフレッシュ時のデリゲートに 表示先のリフレッシュを行うメソッドを登録
                PluginInterface.SetDelegate.RefreshView = RefreshView;
            }
            else {
                // 表示先のリフレッシュ時のデリゲートから 表示先のリフレッシュを行うメソッドを削除
                PluginInterface.RemoveDelegate.RefreshView = RefreshView;
            }
        }

        #endregion


        #region  各種デリゲートに登録するメソッド

        // フォルダが変更されたとき、呼ばれるメソッド
        private void FolderChange(string newFolder) {

            MessageBox.Show("フォルダー\"" + newFolder + "\"に移りました。");
        }

        // 選択が変更されたとき、呼ばれるメソッド
        private void SelectionChange(string selFile, bool isFolder) {

            if (isFolder)
                MessageBox.Show("フォルダー\"" + selFile + "\"が選択されました。");
            else
                MessageBox.Show("ファイル\"" + selFile + "\"が選択されました。");
        }

        // 表示先が変更されたとき、呼ばれるメソッド
        private void ChangeViewMode(int mode) {
            // mode indexes this array, so 0 picks the first label and 4 the last. Any other value
            // throws IndexOutOfRangeException before a message appears.
            string[] viewData = { "詳細", "特大アイコン", "大アイコン", "中アイコン", "小アイコン" };
            MessageBox.Show("\"" + viewData[mode] + "\"に変更します。");
        }

        // 表示先がリフレッシュされたとき、呼ばれるメソッド
        private void RefreshView() {
            MessageBox.Show("最新の情報に更新されました。");
        }

        #endregion



        #region 登録メソッド

        // ユーザータブを追加
        private void AddTabItem_Click(object sender, RoutedEventArgs e) {
            // Every click builds a fresh UserTab, whose constructor registers its own close
            // callback, and hands it to the host.
            UserTab userTab = new UserTab();
            PluginInterface.CustomTab.AddTabItem("ラベル", "説明", userTab);
        }

        // フォルダービューを変更
        private void SetCustomPanel_Click(object sender, RoutedEventArgs e) {
            CustomPanel cPanel = new CustomPanel();
            PluginInterface.FolderPanel.SetCustomPanel(cPanel);
            // The text is set after the panel is handed over. no is read before the increment
            // below, so the first panel shows 1.
            cPanel.textBox.Text = "パネルNo." + no.ToString();
            no++;
        }

        // プレビューを表示
        private void ShowPreviewFile_Click(object sender, RoutedEventArgs e) {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            // ShowDialog returns a nullable bool; only true, meaning a file was chosen, leads to a
            // preview, and cancelling does nothing.
            if (ofd.ShowDialog() == true) {
                PluginInterface.PreviewPanel.ShowPreviewFile(ofd.FileName);
            }
        }

        // プレビューをクリア
        private void CleatPreview_Click(object sender, RoutedEventArgs e) {
            PluginInterface.PreviewPanel.ClearPreview();
        }

        // ステータス表示を変更
        private void SetStatus_Click(object sender, RoutedEventArgs e) {
            PluginInterface.StatusPanle.SetStatus("ステータスに任意の文字を表示できます。");
        }

        // ステータスをクリア
        private void ClearStatus_Click(object sender, RoutedEventArgs e) {
            // Passing an empty string is how this sample blanks the status text.
            PluginInterface.StatusPanle.SetStatus("");
        }

        // アドレスバーの文字列を取得
        private void GetAddress_Click(object sender, RoutedEventArgs e) {
            MessageBox.Show(PluginInterface.AddressBar.GetAddressText());
        }

        // アドレスバーの文字列を変更し、フォルダーを開く
        private void GoFolder_Selected(object sender, RoutedEventArgs e) {
            // The selected gallery item's Content, converted with ToString, is passed as the
            // folder text to open.
            PluginInterface.AddressBar.GoFolder((sender as RibbonGalleryItem).Content.ToString());
        }

        // 選択しているファイルの情報を取得
        private void GetFileInfo_Click(object sender, RoutedEventArgs e) {
            SelectFileView sv = new SelectFileView();
            var dataTable = PluginInterface.SelectedFiles.GetFileInfo();
            // When GetFileInfo returns null, the view built above is dropped and no tab is added.
            // Otherwise the table becomes the grid's DataContext so its bindings can show it.
            if (dataTable == null) {
                return;
            }
            sv.dataGrid.DataContext = dataTable;
            // Each successful click adds another tab with a new view.
            PluginInterface.CustomTab.AddTabItem("選択データ", "リストビューで選択したファイルの情報", sv);
        }

        // 独自の拡張子による動作を設定
        private void SetExtension_Click(object sender, RoutedEventArgs e) {
            // Checking maps .txt to TextExec and .bmp to BmpExec. Unchecking removes both by
            // extension alone, since RemoveExtension takes no method.
            if ((sender as RibbonToggleButton).IsChecked == true) {
                PluginInterface.Extension.SetExtension(".txt", TextExec);
                PluginInterface.Extension.SetExtension(".bmp", BmpExec);
            }
            else {
                PluginInterface.Extension.RemoveExtension(".txt");
                PluginInterface.Extension.RemoveExtension(".bmp");
            }
        }

        // テキストファイルを開く時のメソッド 拡張子".txt"に登録
        private void TextExec(string file) {
            MessageBox.Show("これはテキストファイル\"" + file + "\"です。");
        }

        // ビットマップファイルを開く時のメソッド 拡張子".bmp"に登録
        private void BmpExec(string file) {
            MessageBox.Show("これはビットマップファイル\"" + file + "\"です。");
        }

        // レイアウトボタン切替用のタブを追加
        private void SetViewModeBotton_Click(object sender, RoutedEventArgs e) {
            ViewButton vb = new ViewButton();
            PluginInterface.CustomTab.AddTabItem("ボタン切替", "レイアウトボタンの切り替え", vb);
        }
        /// <summary>
        /// ウィンドウのタイトルを変更
        /// </summary>
        private void ChangeTitleButton_Click(object sender, RoutedEventArgs e) {
            PluginInterface.ApplicationName.ChangeWindowTitle("新タイトル");
        }

        /// <summary>
        /// アイコンを差し替える。
        /// </summary>
        private void ChangeIconButton_Click(object sender, RoutedEventArgs e) {
            // アイコンファイルはXAMLファイルと同じフォルダーに置く。
            // "ビルドアクション"・・・"リソース"に設定
            // pack://application:,,,/プロジェクト名;component/ファイル名
            PluginInterface.ApplicationName.ChangeWindowIcon("pack://application:,,,/PluginSample;component/PoserFM.png");
        }

        /// <summary>
        ///  Versionに描画するメソッドを登録
        /// </summary>
        private void ShowVersionChangeButton_Click(object sender, RoutedEventArgs e) {
            // This class never clears ShowVersion after this assignment.
            PluginInterface.ApplicationName.ShowVersion = ShowVersion;
        }

        // Versionの表示メソッド
        private void ShowVersion() {
            // Builds a small, fixed-size tool window whose only content is a label, and shows it
            // modally.
            var win = new Window();
            win.Width = 88;
            win.Height = 68;
            win.ResizeMode = ResizeMode.NoResize;
            win.WindowStyle = WindowStyle.ToolWindow;
            // CenterOwner positions relative to Owner, which is assigned below, before ShowDialog.
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Label label = new Label();
            label.Content = "新バージョン";
            win.Content = label;
            // Walks up the logical parents and expects this tab inside a Ribbon, inside a Grid,
            // inside the Window. If any level is another type, the as cast yields null and the
            // next Parent access throws NullReferenceException.
            win.Owner = ( (this.Parent as Ribbon).Parent as Grid).Parent as Window;     // Windowをセット
            // ShowDialog blocks until the version window is closed.
            win.ShowDialog();
        }
        #endregion

    }
}
