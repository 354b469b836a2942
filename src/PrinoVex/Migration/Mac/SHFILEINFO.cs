using System;
using System.Runtime.InteropServices;

namespace PrinoVex.Migration.Mac
{
    /// <summary>
    /// The Win32 structure that Win32.SHGetFileInfo fills with a file's icon and names.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
