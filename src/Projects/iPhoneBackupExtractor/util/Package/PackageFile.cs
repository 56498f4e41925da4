using System;
using System.Collections.Generic;

/// <summary>
/// One file of an iTunes backup: a '.mdbackup' package (iPhone OS 2) holds the file's device path and its
/// contents in one binary plist; a '.mddata' file (iPhone OS 3) holds the contents as they are, and the
/// '.mdinfo' of the same name beside it holds the device path inside its 'Metadata' plist.
/// </summary>
public struct PackageFile
{
	public string FilePath;
	public byte[] Data;
	private string PackagePath;

	public static PackageFile Open(string path)
	{
		PackageFile package = new PackageFile();
		package.PackagePath = path;
		Dictionary<string,TaggedValue> info;
		if (package.IsEncrypted()) {
			info = TaggedValue.Read(path).RetrieveData();
			if (info.ContainsKey("Data")) {
				package.Data = (byte[])info["Data"].Value;
			}
		} else {
			info = TaggedValue.Read(System.IO.Path.ChangeExtension(path, ".mdinfo")).RetrieveData();
			if (!info.ContainsKey("Metadata")) {
				throw new DataFormatException("No Metadata in " + path);
			}
			info = BinaryCodec.ReadBinary((byte[])info["Metadata"].Value).RetrieveData();
		}
		if (!info.ContainsKey("Path")) {
			throw new DataFormatException("No Path in " + path);
		}
		package.FilePath = (string)info["Path"].Value;
		return package;
	}

	/// <summary>The file's contents: decoded from the package, or read from the '.mddata' file.</summary>
	public byte[] GetContents()
	{
		if (!IsEncrypted()) {
			return System.IO.File.ReadAllBytes(PackagePath);
		}
		if (Data == null) {
			throw new ParseException("The package " + PackagePath + " holds no file contents");
		}
		return Data;
	}

	/// <summary>Whether the contents are encoded inside the package (a '.mdbackup').</summary>
	public bool IsEncrypted()
	{
		return !PackagePath.EndsWith(".mddata", StringComparison.OrdinalIgnoreCase);
	}

	public string GetSourcePath()
	{
		return PackagePath;
	}
}
