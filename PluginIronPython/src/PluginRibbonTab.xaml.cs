/*
 * Provides a ribbon tab that runs IronPython scripts, either picked once through a file dialog or
 * registered as launcher buttons. Registered scripts live in pyDic, keyed by button label and
 * mapped to a full path. pyDic is loaded from two parallel settings collections at construction,
 * turned into buttons when the tab loads, and written back when the dispatcher shuts down. Adding
 * a script needs exactly one selected item, which the command's CanExecute handler caches for the
 * Executed handler. Each run gets a new engine and scope seeded with the current folder and the
 * selected names.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Collections.Specialized;
using System.Data;
using Microsoft.Win32;

using System.IO;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using IronPython.Hosting;
using IronPython.Runtime;
using IronPython.Runtime.Exceptions;

using PluginInterface;

namespace PluginIronPython
{
    /// <summary>
    /// PluginRibbonTab.xaml の相互作用ロジック
    /// </summary>
    public partial class PluginRibbonTab : RibbonTab
    {
        public static readonly RoutedCommand AddScript = new RoutedCommand("AddScriptCommand", typeof(PluginRibbonTab));

        /// <summary>
        /// Reassigned by every ExecPythonScript call, so these only ever hold the most recent run.
        /// </summary>
        private ScriptEngine engine;
        private ScriptSource source;
        private ScriptScope scope;

        private StringCollection title;
        private StringCollection script;

        /// <summary>
        /// Label to full script path; dictionary keys keep labels unique, and the label doubles as
        /// the lookup key when a button is clicked.
        /// </summary>
        private Dictionary<string, string> pyDic;

        /// <summary>
        /// Filled by SelectOneFile_CanExecute and read by AddScript_Executed, so the executed
        /// handler sees the selection that enabled the command.
        /// </summary>
        private DataTable selectFiles;

        public PluginRibbonTab()
        {
            InitializeComponent();

            pyDic = new Dictionary<string, string>();
            title = PluginIronPython.Properties.Settings.Default.Title;
            script = PluginIronPython.Properties.Settings.Default.Script;

            // With nothing saved yet, both collections are created here so SaveSettings has
            // somewhere to add entries.
            if (title == null)
            {
                title = new StringCollection();
                script = new StringCollection();
            }
            else
            {
                // The two lists are parallel: title[i] is the label for the path in script[i].
                int i = 0;
                foreach (string tt in title)
                {
                    pyDic.Add(tt, script[i++]);
                }
                // Emptied after copying so the same collection objects serve as output at
                // shutdown; without this, every saved entry would be written twice.
                title.Clear();
                script.Clear();
            } 
            Dispatcher.ShutdownStarted += SaveSettings;
        }

        /// <summary>
        /// Settings are written back when the application shuts down.
        /// </summary>
        private void SaveSettings(object sender, EventArgs e)
        {
            // Rebuilt from pyDic alone, so buttons removed with Ctrl-click are not saved again.
            foreach (var item in pyDic)
            {
                title.Add(item.Key);
                script.Add(item.Value);
            }
            PluginIronPython.Properties.Settings.Default.Title = title;
            PluginIronPython.Properties.Settings.Default.Script = script;

            PluginIronPython.Properties.Settings.Default.Save();
        }

        // 保存されているボタンを作成する
        private void RibbonTab_Loaded(object sender, RoutedEventArgs e)
        {
            RibbonButton ribbonButton;
            foreach (var item in pyDic)
            {
                ribbonButton = new RibbonButton();
                ribbonButton.Label = item.Key;
                // Every button shares one handler, which finds its script through the button's
                // label.
                ribbonButton.Click += new RoutedEventHandler(scriptButton_Click);
                pyLauncher.Items.Add(ribbonButton);
            }

        }

        // ファイルダイアログで選択したスクリプトを実行
        private void pyExecButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Pythonスクリプト (.py)|*.py|すべてのファイル|*.*";
            if (dlg.ShowDialog() == true)
            {
                ExecPythonScript(dlg.FileName);
            }
        }

        // 1ファイルだけ選択状態かの判定  
        private void SelectOneFile_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            selectFiles = PluginInterface.SelectedFiles.GetFileInfo();

            // A null table, no selection, or two or more rows all disable the command.
            if (selectFiles == null || selectFiles.Rows.Count != 1)
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = true;
            }
        }

        private void AddScript_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Reads the cached selection rather than querying again; a folder is silently ignored.
            if (selectFiles.Rows[0].Field<bool>("IsFolder")) return; // フォルダを選択している場合は抜ける
            string sFile = selectFiles.Rows[0].Field<string>("Name");

            string setLabel;
            TextDialog tt = new TextDialog();
            if (tt.ShowDialog() == true)
            {
                // A blank label falls back to the file name, so selecting "a.py" and leaving the
                // box empty gives the label "a.py".
                if (tt.labelText.Text == "")
                {
                    setLabel = sFile;
                }
                else
                {
                    setLabel = tt.labelText.Text;
                }

            }
            else
            {
                return;
            }
      
            try
            {
                // The path is the address bar text joined with the file name; a label already in
                // use makes Add throw, so an error box appears and no button is added.
                pyDic.Add(setLabel, Path.Combine(PluginInterface.AddressBar.GetAddressText(), sFile));
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            

            RibbonButton ribbonButton = new RibbonButton();
            ribbonButton.Label = setLabel;
            ribbonButton.Click += new RoutedEventHandler(scriptButton_Click);
            pyLauncher.Items.Add(ribbonButton);
        }

        // スクリプトボタンが押されたときのイベント
        // 押されたボタンに該当するスクリプトを実行
        private void scriptButton_Click(object sender, RoutedEventArgs e)
        {
            string setLabel;

            // An exact match on Control removes the script instead of running it; Ctrl+Shift+click
            // does not match and runs it.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                setLabel = ((RibbonButton)sender).Label;
                pyDic.Remove(setLabel);
                this.pyLauncher.Items.Remove(sender);

            }
            else
            {
                setLabel = ((RibbonButton)sender).Label;
                ExecPythonScript(pyDic[setLabel]);
            }
        }

        // 指定したスクリプトを実行するメソッド
        private void ExecPythonScript(string pyFile)
        {
            // A new engine and scope on every run keep globals from earlier scripts out of this
            // one.
            engine = Python.CreateEngine();
            scope = engine.CreateScope();

            source = engine.CreateScriptSourceFromFile(pyFile);

            // カレントフォルダ
            scope.SetVariable("mpf_current_folder", PluginInterface.AddressBar.GetAddressText());

            // Only names go to Python, not full paths; the IsFolder column decides which list each
            // one joins.
            PythonList folderList = new PythonList();
            PythonList fileList = new PythonList();

            // 選択されているファイルを抽出
            DataTable selectFiles = PluginInterface.SelectedFiles.GetFileInfo();

            // With no selection table, both lists reach the script empty.
            if (selectFiles != null)
            {
                foreach (DataRow file in selectFiles.Rows)
                {
                    if (file.Field<bool>("IsFolder"))
                    {
                        folderList.Add(file.Field<string>("Name"));
                    }
                    else fileList.Add(file.Field<string>("Name"));

                }
            }

            scope.SetVariable("mpf_folder_list", folderList);
            scope.SetVariable("mpf_file_list", fileList);


            try
            {
                source.Execute(scope);
            }
            catch (SystemExitException e)
            {
                // An exit code of 0 passes silently; any other code is reported in an information
                // box.
                if (e.Message == "SystemExit")
                {
                    int exitCode;
                    object e_o;
                    exitCode = e.GetExitCode(out e_o);
                    if (exitCode != 0)
                    {
                        MessageBox.Show("リターンコード " + exitCode + " で終了しました。", "リターンコード", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    MessageBox.Show(e.Message);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "エラー", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

    }
}
