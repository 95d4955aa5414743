namespace PluginIronPython.Properties
{
    /// <summary>
    /// ランチャーボタンのラベル(Title)とスクリプトのパス(Script)を保存するユーザー設定
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection Title
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["Title"])); }
            set { this["Title"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection Script
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["Script"])); }
            set { this["Script"] = value; }
        }
    }
}
