/*
 * A user control whose grid shows file information; its constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace PluginSample
{
    /// <summary>
    /// SelectFileView.xamlの相互作用ロジック
    /// </summary>
    public partial class SelectFileView : UserControl
    {
        public SelectFileView()
        {
            InitializeComponent();
        }
    }
}
