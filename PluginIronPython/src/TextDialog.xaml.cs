/*
 * Prompts for a button label in a modal window: the button or Return sets DialogResult to true,
 * which closes it, while Escape closes it without a result so ShowDialog returns false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PluginIronPython
{
    /// <summary>
    /// TextDialog.xaml の相互作用ロジック
    /// </summary>
    public partial class TextDialog : Window
    {
        public TextDialog()
        {
            InitializeComponent();
            // Focus starts in the text box so typing and Return work without a click.
            labelText.Focus();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

        }

        private void labelText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.DialogResult = true;
            }
            else if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
