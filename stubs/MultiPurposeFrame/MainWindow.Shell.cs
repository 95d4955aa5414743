// ホストプログラムの代用品(スタンドイン): シェル(SHGetFileInfo, SHFileOperation, ShellExecuteEx)を使う機能
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace MultiPurposeFrame
{
    public partial class MainWindow
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public uint wFunc;
            public string pFrom;
            public string pTo;
            public ushort fFlags;
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHELLEXECUTEINFO
        {
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            public string lpVerb;
            public string lpFile;
            public string lpParameters;
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        private const uint SHGFI_ICON = 0x100, SHGFI_TYPENAME = 0x400;
        private const uint FO_MOVE = 1, FO_COPY = 2, FO_DELETE = 3, FO_RENAME = 4;
        private const ushort FOF_ALLOWUNDO = 0x40;
        private const uint SEE_MASK_INVOKEIDLIST = 0xC;

        public BitmapSource GetIconBitmap(string path)
        {
            var info = new SHFILEINFO();
            SHGetFileInfo(path, 0, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON);
            if (info.hIcon == IntPtr.Zero) return null;
            BitmapSource icon = Imaging.CreateBitmapSourceFromHIcon(info.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            DestroyIcon(info.hIcon);
            return icon;
        }

        public string GetFileType(string path)
        {
            var info = new SHFILEINFO();
            SHGetFileInfo(path, 0, ref info, (uint)Marshal.SizeOf(info), SHGFI_TYPENAME);
            return info.szTypeName;
        }

        public int Copy(string from, string to)
        {
            return FileOperation(FO_COPY, from, to);
        }

        public int Move(string from, string to)
        {
            return FileOperation(FO_MOVE, from, to);
        }

        public int Delete(string files)
        {
            return FileOperation(FO_DELETE, files, null);
        }

        public int Rename(string from, string to)
        {
            return FileOperation(FO_RENAME, from, to);
        }

        // パスはヌル文字を2つ続けた終端でSHFileOperationに渡し、その結果コードを返す
        private int FileOperation(uint func, string from, string to)
        {
            var op = new SHFILEOPSTRUCT();
            op.hwnd = new WindowInteropHelper(this).Handle;
            op.wFunc = func;
            op.pFrom = from + "\0";
            op.pTo = to == null ? null : to + "\0";
            op.fFlags = FOF_ALLOWUNDO;
            return SHFileOperation(ref op);
        }

        public void ShowProperties(string file)
        {
            var info = new SHELLEXECUTEINFO();
            info.cbSize = Marshal.SizeOf(info);
            info.fMask = SEE_MASK_INVOKEIDLIST;
            info.hwnd = new WindowInteropHelper(this).Handle;
            info.lpVerb = "properties";
            info.lpFile = file;
            info.nShow = 1;
            ShellExecuteEx(ref info);
        }
    }
}
