// ホストプログラムの代用品(スタンドイン): プラグインインターフェースが呼び出す comApi を持つ
using System.Windows;

namespace MultiPurposeFrame
{
    public partial class App : Application
    {
        /// <summary>プラグインインターフェースから呼び出されるホストの機能(メインウィンドウ)</summary>
        public static MainWindow comApi;
    }
}
