using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Common
{
	/// <summary>
	/// The device's coredll.dll functions that the program calls.
	/// </summary>
	public class win32API
	{
		public const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;
		public const uint FILE_ATTRIBUTE_TEMPORARY = 0x100;
		public const uint INVALID_FILE_ATTRIBUTES = 0xFFFFFFFF;

		[DllImport("coredll.dll")]
		public static extern IntPtr GetActiveWindow();

		[DllImport("coredll.dll")]
		public static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, StringBuilder lpszPath, int nFolder, bool fCreate);

		[DllImport("coredll.dll")]
		public static extern bool KernelIoControl(uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize,
			IntPtr lpOutBuf, uint nOutBufSize, IntPtr lpBytesReturned);

		[DllImport("coredll.dll")]
		public static extern IntPtr FindWindowW(string lpClassName, string lpWindowName);

		[DllImport("coredll.dll")]
		public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable,
			out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

		[DllImport("coredll.dll")]
		public static extern uint GetFileAttributes(string lpFileName);

		/// <summary>
		/// The device's folder for p_nFolder (a CSIDL value), or null when the device has none.
		/// </summary>
		public static string GetSpecialFolder(int p_nFolder, bool p_bCreate)
		{
			StringBuilder sb = new StringBuilder(260);
			if (!SHGetSpecialFolderPath(GetActiveWindow(), sb, p_nFolder, p_bCreate))
				return null;
			return sb.ToString();
		}
	}

	/// <summary>
	/// The shell's special folders, as SHGetSpecialFolderPath takes them.
	/// </summary>
	public class CSIDL
	{
		public const int CSIDL_STARTMENU = 0x000b;
		public const int CSIDL_INTERNET_CACHE = 0x0020;
		public const int CSIDL_COOKIES = 0x0021;
		public const int CSIDL_HISTORY = 0x0022;
		public const int CSIDL_WINDOWS = 0x0024;
		public const int CSIDL_PROGRAM_FILES = 0x0026;
	}
}
