/*
 * Holds two small helpers: AttachmentObject, which keeps ArrayLists of file names, mail objects
 * and email paths, and Win32, a shell32 SHGetFileInfo import with its icon flags.
 */
using System;
using System.Windows.Forms;
using Redemption;
using System.Runtime.InteropServices;
using PrinoVex.Gadgets;
using System.Security.Cryptography;
using System.Collections;
using log4net;

namespace PrinoVex.Migration.Mac
{
    internal class AttachmentObject
    {
        internal ArrayList FileNames;
        internal ArrayList MailObjects;
        internal ArrayList sEmailPaths;

        internal AttachmentObject()
        {
            MailObjects = new ArrayList();
            FileNames = new ArrayList();
            if (!MessageClass.bPSTForm)
            {
                // On the PST screen sEmailPaths stays null, so it must be checked before use.
                sEmailPaths = new ArrayList();
            }
        }
    }

	class Win32
	{
		[DllImport("shell32.dll")]
		public static extern IntPtr SHGetFileInfo(
			string pszPath,
			uint dwFileAttributes,
			ref SHFILEINFO psfi,
			uint cbSizeFileInfo,
			uint uFlags
			);

		/// <summary>
		/// Flags are ORed into uFlags; SHGFI_LARGEICON is zero, so SHGFI_ICON alone asks for the
		/// large icon.
		/// </summary>
		public const uint SHGFI_ICON = 0x000000100;     // get icon
		public const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
		public const uint SHGFI_SMALLICON = 0x000000001;     // get small icon
	}
}
