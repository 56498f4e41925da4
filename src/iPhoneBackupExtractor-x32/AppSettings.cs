using System;
using System.IO;

/// <summary>
/// The program's settings and registration state.
/// </summary>
public static class AppSettings
{
    /// <summary>iTunes' backup folder.</summary>
    public static String BackupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                   Path.Combine("Apple Computer", Path.Combine("MobileSync", "Backup")));
    /// <summary>Characters dropped from a device path when a file is written.</summary>
    public static readonly Char[] InvalidPathChars = Array.FindAll(Path.GetInvalidFileNameChars(), c => c != '/' && c != '\\');
    /// <summary>The address asked for the latest version, from the appSettings key UpdateUri.</summary>
    public static String UpdateUri = System.Configuration.ConfigurationManager.AppSettings["UpdateUri"];
    /// <summary>Registration state: false in every copy; only a test's own call sets it.</summary>
    public static Boolean LowLevel = false;
    /// <summary>Who a registered copy is registered to.</summary>
    public static String ExtraFilesFound = String.Empty;
    /// <summary>A note to the registration.</summary>
    public static String ExtraFilesNote = String.Empty;

    /// <summary>Whether Apple's mobile device support is installed.</summary>
    public static Boolean HasRequiredUsbDrivers
    {
        get
        {
            return Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),
                                                 Path.Combine("Apple", "Mobile Device Support")));
        }
    }

    /// <summary>Writes an exception to the console.</summary>
    public static void LogError(Exception sEx)
    {
        Console.WriteLine(sEx);
    }
}
