/*
 * Gives plugins a set of static entry points into the host application, and most members simply
 * forward to the single shared object MultiPurposeFrame.App.comApi. SetDelegate and RemoveDelegate
 * add or remove callbacks on that object's delegates, so a plugin unsubscribes by passing
 * RemoveDelegate the same delegate it gave SetDelegate. FolderPanel keeps its own stack of panels
 * so that only the newest one is visible and removing it brings back the one before. Extension
 * turns extensions into one form before registering or removing them, so both methods reach the
 * same key. The remaining classes pass their arguments and results straight through to the host.
 */
using System;
using System.Windows;
using System.Data;
using System.Windows.Media.Imaging;

namespace PluginInterface
{
	/// <summary>デリゲートをセットするクラス</summary>
	public static class SetDelegate {
		/// <summary>フォルダー移動時に呼び出されるデリゲート</summary>
		public static Action<string> FolderChange {
			// The property has only a setter, and each assignment adds another subscription with
			// +=, so assigning the same handler twice means it is called twice.
			set { MultiPurposeFrame.App.comApi.FolderChange += value; }
		}

		/// <summary>選択変更時に呼び出されるデリゲート</summary>
		public static Action<string,bool> SelectionChange {
			set { MultiPurposeFrame.App.comApi.SelectionChange += value; }
		}

		/// <summary>タブ変更時に呼び出されるデリゲート</summary>
		/// <remarks>開始はFolderChangeと同時で、完了はCompleteChangeTabItemで通知されます</remarks>
		public static Action<object> ChangeTabItem {
			set { MultiPurposeFrame.App.comApi.ChangeTabItem += value; }
		}

		/// <summary>タブ変更完了時に呼び出されるデリゲート</summary>
		public static Action CompleteChangeTabItem {
			set { MultiPurposeFrame.App.comApi.CompleteChangeTabItem += value; }
		}

		/// <summary>ビューモード変更時に呼び出されるデリゲート</summary>
		public static Action<int> ChangeViewMode {
			set { MultiPurposeFrame.App.comApi.ChangeViewMode += value; }
		}

		/// <summary>ファイルビューの表示内容を更新する際に呼び出されるデリゲート</summary>
		public static Action RefreshView {
			set { MultiPurposeFrame.App.comApi.RefreshView += value; }
		}

		/// <summary>プラグインのタブアイテムが閉じられた時に呼び出されるデリゲート</summary>
		public static Action<object> ClosePluginTabItem {
			set { MultiPurposeFrame.App.comApi.ClosePluginTabItem += value; }
		}

	}

	/// <summary>デリゲートを解除するクラス</summary>
	public static class RemoveDelegate {
		/// <summary>フォルダー移動時に呼び出されるデリゲート</summary>
		public static Action<string> FolderChange {
			// Removal goes through -=, so it only takes effect for the same delegate instance that
			// was added, and a newly created lambda will not match the earlier one.
			set { MultiPurposeFrame.App.comApi.FolderChange -= value; }
		}

		/// <summary>選択変更時に呼び出されるデリゲート</summary>
		public static Action<string,bool> SelectionChange {
			set { MultiPurposeFrame.App.comApi.SelectionChange -= value; }
		}

		/// <summary>タブ変更時に呼び出されるデリゲート</summary>
		public static Action<object> ChangeTabItem {
			set { MultiPurposeFrame.App.comApi.ChangeTabItem -= value; }
		}

		/// <summary>タブ変更完了時に呼び出されるデリゲート</summary>
		public static Action CompleteChangeTabItem {
			set { MultiPurposeFrame.App.comApi.CompleteChangeTabItem -= value; }
		}

		/// <summary>ビューモード変更時に呼び出されるデリゲート</summary>
		public static Action<int> ChangeViewMode {
			set { MultiPurposeFrame.App.comApi.ChangeViewMode -= value; }
		}

		/// <summary>ファイルビューの表示内容を更新する際に呼び出すデリゲート</summary>
		public static Action RefreshView {
			set { MultiPurposeFrame.App.comApi.RefreshView -= value; }
		}

		/// <summary>プラグインのタブアイテムが閉じられた時に呼び出されるデリゲート</summary>
		public static Action<object> ClosePluginTabItem {
			set { MultiPurposeFrame.App.comApi.ClosePluginTabItem -= value; }
		}

	}


	/// <summary>タブを操作するクラス</summary>
	public static class CustomTab {
		/// <summary>新規タブを作成する</summary>
		/// <param name="label">プラグインのタブに表示される名前</param>
		/// <param name="tooltip">プラグインのタブにカーソルを合わせた時に表示される説明</param>
		/// <param name="tabitem">表示プラグインを実装したオブジェクト</param>
		public static void AddTabItem(string label,string tooltip,object tabitem) {
			// The fixed true is passed on unchanged, so callers of this wrapper cannot choose a
			// different value.
			MultiPurposeFrame.App.comApi.AddCustomTabItem(label, tooltip, tabitem, true);
		}

		/// <summary>指定したプラグインタブのラベルを変更する</summary>
		/// <param name="label">新しいラベル</param>
		/// <param name="tooltip">新しいツールチップ</param>
		public static void SetTabLabel(string label, string tooltip) {
			MultiPurposeFrame.App.comApi.ChangePluginTabLabel(label, tooltip);
		}
	}

	/// <summary>
	/// Keeps added panels in a last-in, first-out order, so only the panel pushed most recently is
	/// visible.
	/// </summary>
	public static class FolderPanel {
		/// <summary>フォルダーパネルに表示するパネルを指定する</summary>
		/// <param name="panel">表示するパネルのコントロール用クラス</param>
		public static void SetCustomPanel(UIElement panel) {
			// 直前のパネルを可視状態のまま残しておくと新しいパネルを追加した際に
			// 少し表示された状態が残ってしまうので非表示にしておく
			if (panels.Count != 0) {
				// Only the current top is hidden, because every panel below it was already hidden
				// when the panel above it was pushed.
				panels.Peek().Visibility = Visibility.Hidden;
			}
			MultiPurposeFrame.App.comApi.SetFolderViewPanel(panel);
			// The panel is pushed after it is handed to the host, so the next Peek or Pop returns
			// it.
			panels.Push(panel);
		}
		/// <summary>追加したパネルを削除する</summary>
		public static void RemovetCustomPanel() {
			// Calling this with nothing pushed does nothing.
			if (panels.Count != 0) {
				UIElement panel = panels.Pop();
				MultiPurposeFrame.App.comApi.RemoveFolderViewPanel(panel);

				// ひとつ前のパネルがあるなら表示状態に戻しておく
				if (panels.Count != 0) {
					// Example: set A, then set B, which hides A. Calling this removes B and shows
					// A again.
					panels.Peek().Visibility = Visibility.Visible;
				}
			}
		}
		/// <summary>
		/// This is one static stack shared by every caller, so a removal always takes the newest
		/// panel, whichever plugin added it.
		/// </summary>
		private static System.Collections.Generic.Stack<UIElement> panels = new System.Collections.Generic.Stack<UIElement>();
	}

	public static class PreviewPanel {
		/// <summary>指定したファイルをプレビューする</summary>
		public static void ShowPreviewFile(string filename) {
			MultiPurposeFrame.App.comApi.ShowPreview(filename);
		}
		/// <summary>プレビューをクリアする</summary>
		public static void ClearPreview() {
			MultiPurposeFrame.App.comApi.ClearPreview();
		}

	}

	/// <summary>ステータスパネルを操作するクラス</summary>
	public static class StatusPanle {
		/// <summary>ステータスパネルに指定文字列を表示する</summary>
		/// <param name="status">ステータスパネルに表示する文字列</param>
		public static void SetStatus(string status) {
			MultiPurposeFrame.App.comApi.SetStatus(status);
		}
	}

	/// <summary>アドレスバーと連動できるクラス</summary>
	/// <remarks>アドレスバーはタブ単位の情報は持っていません。</remarks>
	public static class AddressBar {
		/// <summary>アドレスバーに現在表示されているアドレスを返す</summary>
		/// <returns>アドレスバーに表示されているアドレス</returns>
		public static string GetAddressText() {
			return MultiPurposeFrame.App.comApi.GetAddressText();
		}
		/// <summary>アドレスバーの指定フォルダに移動する</summary>
		/// <param name="folder">移動するフォルダー</param>
		public static void GoFolder(string folder) {
			// A folder that does not exist only shows an error box, so subscribers are not
			// notified and the tab label stays as it was.
			if (System.IO.Directory.Exists(folder)) {
				// Invoking the delegate runs every handler that was registered through
				// SetDelegate.FolderChange.
				MultiPurposeFrame.App.comApi.FolderChange(folder);
				string tabname = System.IO.Path.GetFileName(folder);
				// GetFileName returns "" for a root or a path that ends in a separator, so
				// "C:\Users\Docs" gives "Docs" while "C:\" falls back to "C:\" itself.
				if (tabname == "") tabname = folder;
				// The short name goes first and the full folder path second.
				MultiPurposeFrame.App.comApi.ChangeTabLabel(tabname, folder);
			} else {
				MessageBox.Show("フォルダー\"" + folder + "\"が見つかりません。", "エラー", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}
	}

	public static class SelectedFiles {
		/// <summary>リストビューで選択中のファイルのデータを返す</summary>
		/// <returns>選択中のファイルの情報を格納したデータテーブル</returns>
		public static DataTable GetFileInfo() {
			return MultiPurposeFrame.App.comApi.GetFileInfo();
		}
	}

	public static class Extension {
		/// <summary>指定された拡張子をプラグインで処理するよう設定する</summary>
		/// <param name="ext">拡張子</param>
		/// <param name="exec">処理内容の入った単引数のメソッド</param>
		public static void SetExtension(string ext,Action<string> exec) {
			// A null extension is ignored without any message.
			if (ext == null) return;
			// The dot is added when it is missing, so "jpg" and ".jpg" become the same key.
			if (!ext.StartsWith(".")) ext = "." + ext;
			try {
				// Lowercasing lets ".JPG" and ".jpg" share one entry. Any exception from Add is
				// shown in a message box and not rethrown, so the caller cannot tell that
				// registration failed.
				MultiPurposeFrame.App.comApi.ExtExecutor.Add(ext.ToLower(), exec);
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "エラー", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		/// <summary>指定された拡張子を解除する</summary>
		/// <param name="ext">拡張子</param>
		public static void RemoveExtension(string ext) {
			if (ext == null) return;
			// The same normalization as SetExtension is needed here, or the key would not match
			// the one that was registered.
			if (!ext.StartsWith(".")) ext = "." + ext;
			// This call has no try block, so an exception from Remove reaches the caller, unlike
			// in SetExtension.
			MultiPurposeFrame.App.comApi.ExtExecutor.Remove(ext.ToLower());
		}
	}

	/// <summary>リボンメニューを操作するクラス</summary>
	public static class RibbonTool {
		/// <summary>リボンメニューの表示方法のボタンの状態を変更するときはこっちを使ってください</summary>
		/// <param name="mode">0 大きいアイコン,1 小さいアイコン,2 マルチカラム,3 一覧,4 くわしく</param>
		public static void SetViewModeBotton(int mode) {
			// Only 0 to 4 are forwarded. Values outside that range, such as -1 or 5, are ignored
			// without any message.
			if (mode > -1 && mode < 5) {
				MultiPurposeFrame.App.comApi.ChangeRibbonViewModeBotton(mode);
			}
		}
	}

	/// <summary>ウィンドウタイトルに関する処理を行うクラス</summary>
	public static class ApplicationName {
		/// <summary>ウィンドウのタイトルを書き換える</summary>
		/// <param name="title">新しいタイトル</param>
		public static void ChangeWindowTitle(string title) {
			MultiPurposeFrame.App.comApi.ChangeWindowTitle(title);
		}

		/// <summary>バージョン情報を見せるメソッドを登録する</summary>
		public static Action ShowVersion {
			// The setter uses = rather than +=, so each assignment replaces the method registered
			// before it, and only one is kept.
			set { MultiPurposeFrame.App.comApi.ShowVersion = value; }
		}

		/// <summary>ウィンドウアイコンを書き換える</summary>
		/// <param name="uri">新しいアイコンのURI</param>
		public static void ChangeWindowIcon(string uri) {
			MultiPurposeFrame.App.comApi.ChangeWindowIcon(uri);
		}
	}

	/// <summary>シェルを利用した機能を提供するクラス</summary>
	public static class ShellTool {
		/// <summary>指定したファイルやフォルダのアイコンを返す</summary>
		/// <param name="fullpath"> 対象の絶対パス </param>
		public static BitmapSource GetIconBitmap(string fullpath) {
			return MultiPurposeFrame.App.comApi.GetIconBitmap(fullpath);
		}

		/// <summary>指定したファイルのファイルの説明を取得する</summary>
		/// <param name="fullpath"> 対象の絶対パス </param>
		/// <returns> 指定したファイルの説明 </returns>
		public static string GetFileType(string fullpath) {
			return MultiPurposeFrame.App.comApi.GetFileType(fullpath);
		}

		/// <summary>Shellを使った複数ファイルの安全なコピー</summary>
		/// <param name="from">SHFileOperationの仕様に従う</param>
		/// <param name="to">SHFileOperationの仕様に従う</param>
		/// <returns>エラーコード</returns>
		public static int Copy(string from, string to) {
			// The host's integer result is returned unchanged, and this wrapper does not check it.
			return MultiPurposeFrame.App.comApi.Copy(from,to);
		}

		/// <summary>Shellを使った複数ファイルの安全な移動</summary>
		/// <param name="from">SHFileOperationの仕様に従う</param>
		/// <param name="to">SHFileOperationの仕様に従う</param>
		/// <returns>エラーコード</returns>
		public static int Move(string from, string to) {
			return MultiPurposeFrame.App.comApi.Move(from, to);
		}

		/// <summary>Shellを使った複数ファイルの安全な削除</summary>
		/// <param name="files">SHFileOperationの仕様に従う</param>
		/// <returns>エラーコード</returns>
		public static int Delete(string files) {
			return MultiPurposeFrame.App.comApi.Delete(files);
		}

		/// <summary>Shellを使った複数ファイルの安全な名前変更</summary>
		/// <param name="from">SHFileOperationの仕様に従う</param>
		/// <param name="to">SHFileOperationの仕様に従う</param>
		/// <returns>エラーコード</returns>
		public static int Rename(string from, string to) {
			return MultiPurposeFrame.App.comApi.Rename(from, to);
		}

		/// <summary>ファイルのプロパティを表示する</summary>
		/// <param name="file">プロパティを表示したいファイルのパス</param>
		public static void ShowProperties(string file) {
			MultiPurposeFrame.App.comApi.ShowProperties(file);
		}
	}
}
