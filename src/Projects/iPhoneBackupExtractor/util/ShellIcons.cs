using System;

public static class ShellIcons
{
	[System.Runtime.InteropServices.DllImport ( "shell32.dll", EntryPoint = "SHGetFileInfo" )]
	public static extern IntPtr SHGetFileInfo ( string pszPath, uint dwFileAttributes, ref ShellFileInfo psfi, uint cbFileInfo, uint uFlags );

	[System.Runtime.InteropServices.DllImport ( "User32.dll", EntryPoint = "DestroyIcon" )]
	public static extern int DestroyIcon ( IntPtr hIcon );
	
	public static System.Drawing.Icon GetFileIcon(string filename)
	{
	    ShellFileInfo shfi = new ShellFileInfo();

	    try {
	        SHGetFileInfo(filename, 
	                      0,
	                      ref shfi,
	                      (uint)System.Runtime.InteropServices.Marshal.SizeOf(shfi),
	                      0x000000100 // SHGFI_ICON
	                      | 0x000000010 // SHGFI_USEFILEATTRIBUTES
	                      | 0x000000001); // SHGFI_SMALLICON
	    } catch (DllNotFoundException) {
	        return null;
	    }

	    System.Drawing.Icon icon;
	    try {
	        icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.IconHandle).Clone();
	    } catch (ArgumentException) {
	        return null;
	    } finally {
	        DestroyIcon(shfi.IconHandle);
	    }
	    return icon;
	}
	
	public static System.Drawing.Icon GetFolderIcon()
	{
	    ShellFileInfo shfi = new ShellFileInfo();
	    IntPtr shilRet;
	    try {
	        shilRet = SHGetFileInfo("",
	                                0x000000010, // FILE_ATTRIBUTE_DIRECTORY
	                                ref shfi,
	                                (uint)System.Runtime.InteropServices.Marshal.SizeOf(shfi),
	                                0x000000100 // SHGFI_ICON
	                                | 0x000000010 // SHGFI_USEFILEATTRIBUTES
	                                | 0x000000001); // SHGFI_SMALLICON
	    } catch (DllNotFoundException) {
	        return null;
	    }

	    System.Drawing.Icon icon;
	    try {
	        icon = System.Drawing.Icon.FromHandle(shfi.IconHandle);
	    } finally {
	        DestroyIcon(shilRet);
	    }
	    return icon;
	}

	public struct ShellFileInfo
	{
	    public IntPtr IconHandle;
	    public IntPtr IconIndex;
	    public uint Attributes;
	    [System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260 )]
	    public string DisplayName;
	    [System.Runtime.InteropServices.MarshalAs ( System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 80 )]
	    public string TypeName;
	}
}
