// ホストプログラムの代用品(スタンドイン): プラグインインターフェースが呼び出すホストの機能と、
// MEFによるプラグインのリボンタブの読み込み
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace MultiPurposeFrame
{
    public partial class MainWindow : Window
    {
        public Action<string> FolderChange;
        public Action<string, bool> SelectionChange;
        public Action<object> ChangeTabItem;
        public Action CompleteChangeTabItem;
        public Action<int> ChangeViewMode;
        public Action RefreshView;
        public Action<object> ClosePluginTabItem;
        public Action ShowVersion;

        /// <summary>小文字の拡張子(ドット付き)ごとのプラグインの処理</summary>
        public Dictionary<string, Action<string>> ExtExecutor = new Dictionary<string, Action<string>>();

        private static readonly string[] imageExts = { ".bmp", ".png", ".jpg", ".jpeg", ".gif", ".ico", ".tif", ".tiff" };

        private string currentFolder;

        public MainWindow()
        {
            InitializeComponent();
            App.comApi = this;
            FolderChange += ListFolder;
            ShowVersion = () => MessageBox.Show("MultiPurposeFrame " + Assembly.GetExecutingAssembly().GetName().Version, "バージョン");

            // 自分のフォルダーにあるプラグインのリボンタブを読み込む
            var container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory));
            foreach (RibbonTab tab in container.GetExportedValues<RibbonTab>())
            {
                ribbon.Items.Add(tab);
            }
            GoFolder(Environment.CurrentDirectory);
        }

        // アドレスバーやダブルクリックからのフォルダー移動
        private void GoFolder(string folder)
        {
            if (!Directory.Exists(folder))
            {
                MessageBox.Show("フォルダー\"" + folder + "\"が見つかりません。", "エラー", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            FolderChange(folder);
            string label = Path.GetFileName(folder);
            ChangeTabLabel(label == "" ? folder : label, folder);
        }

        // FolderChangeに登録されたホスト自身のフォルダー表示
        private void ListFolder(string folder)
        {
            currentFolder = folder;
            address.Text = folder;
            try
            {
                var dir = new DirectoryInfo(folder);
                listView.ItemsSource = dir.GetDirectories().Concat<FileSystemInfo>(dir.GetFiles()).ToList();
            }
            catch (Exception ex)
            {
                listView.ItemsSource = null;
                SetStatus(ex.Message);
            }
        }

        private void Address_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) GoFolder(address.Text);
        }

        private void List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var entry = listView.SelectedItem as FileSystemInfo;
            if (entry != null && SelectionChange != null) SelectionChange(entry.Name, entry is DirectoryInfo);
        }

        private void List_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var entry = listView.SelectedItem as FileSystemInfo;
            if (entry == null) return;
            Action<string> exec;
            if (entry is DirectoryInfo) GoFolder(entry.FullName);
            else if (ExtExecutor.TryGetValue(entry.Extension.ToLower(), out exec)) exec(entry.FullName);
            else Process.Start(entry.FullName);
        }

        private void Tabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // タブの中のリストなどから伝わってきた選択変更は無視する
            if (e.Source != tabs) return;
            var item = tabs.SelectedItem as TabItem;
            if (ChangeTabItem != null) ChangeTabItem(item == null ? null : item.Content);
            if (CompleteChangeTabItem != null) CompleteChangeTabItem();
        }

        private void ViewMode_Checked(object sender, RoutedEventArgs e)
        {
            if (ChangeViewMode != null) ChangeViewMode(viewGroup.Items.IndexOf(sender));
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            ListFolder(currentFolder);
            if (RefreshView != null) RefreshView();
        }

        // 選択中のタブがプラグインのタブならそれを返し、そうでなければnull
        private TabItem SelectedPluginTab()
        {
            var item = tabs.SelectedItem as TabItem;
            return item != null && Equals(item.Tag, true) ? item : null;
        }

        private void CloseTab_Click(object sender, RoutedEventArgs e)
        {
            var item = SelectedPluginTab();
            if (item == null) return;
            tabs.Items.Remove(item);
            if (ClosePluginTabItem != null) ClosePluginTabItem(item.Content);
        }

        private void Version_Click(object sender, RoutedEventArgs e)
        {
            if (ShowVersion != null) ShowVersion();
        }

        public string GetAddressText()
        {
            return address.Text;
        }

        public void ChangeTabLabel(string label, string folder)
        {
            folderTab.Header = label;
            folderTab.ToolTip = folder;
        }

        /// <summary>フォルダービューで選択中の項目(Name, IsFolder)。フォルダービュー以外のタブではnull</summary>
        public DataTable GetFileInfo()
        {
            if (tabs.SelectedItem != folderTab) return null;
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("IsFolder", typeof(bool));
            foreach (FileSystemInfo entry in listView.SelectedItems)
            {
                table.Rows.Add(entry.Name, entry is DirectoryInfo);
            }
            return table;
        }

        public void AddCustomTabItem(string label, string tooltip, object content, bool isPlugin)
        {
            var item = new TabItem { Header = label, ToolTip = tooltip, Content = content, Tag = isPlugin };
            tabs.Items.Add(item);
            tabs.SelectedItem = item;
        }

        public void ChangePluginTabLabel(string label, string tooltip)
        {
            var item = SelectedPluginTab();
            if (item == null) return;
            item.Header = label;
            item.ToolTip = tooltip;
        }

        public void SetFolderViewPanel(UIElement panel)
        {
            folderGrid.Children.Add(panel);
        }

        public void RemoveFolderViewPanel(UIElement panel)
        {
            folderGrid.Children.Remove(panel);
        }

        public void ShowPreview(string file)
        {
            if (imageExts.Contains(Path.GetExtension(file).ToLower()))
                preview.Content = new Image { Source = new BitmapImage(new Uri(file)) };
            else
                preview.Content = new TextBox { Text = File.ReadAllText(file), IsReadOnly = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        public void ClearPreview()
        {
            preview.Content = null;
        }

        public void SetStatus(string text)
        {
            status.Text = text;
        }

        /// <summary>表示形式のボタンをチェックし、ChangeViewModeを呼び出す</summary>
        public void ChangeRibbonViewModeBotton(int mode)
        {
            ((RibbonRadioButton)viewGroup.Items[mode]).IsChecked = true;
        }

        public void ChangeWindowTitle(string title)
        {
            Title = title;
        }

        public void ChangeWindowIcon(string uri)
        {
            Icon = BitmapFrame.Create(new Uri(uri));
        }
    }
}
