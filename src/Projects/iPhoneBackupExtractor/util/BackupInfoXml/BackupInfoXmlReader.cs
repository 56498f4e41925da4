using System;
using System.Collections.Generic;

public struct FolderMetadata
{
	public DateTime ModifiedTime;
	public string IconFile;
	public string Comment;
	public string Title;
	public string InfoTip;
	public string Tags;
	public string FolderPath;
	public bool IsLocked;
	public bool IsPinned;
	public List<string> ChildPaths;
	public byte[] ThumbnailBytes;
	public byte[] PreviewBytes;
	
	public FolderMetadata(string path)
	{
		string[] oldFormatFileNames = System.IO.Directory.GetFiles(path,"*.mdbackup");
		string[] newFormatFileNames = System.IO.Directory.GetFiles(path,"*.mddata");
		
		// first get the Manifest.plist 
		TaggedValue bpData;
		PreviewBytes = new byte[0];
		ThumbnailBytes = new byte[0];
		IsPinned = false;
		
		if(System.IO.File.Exists(path + System.IO.Path.DirectorySeparatorChar + @"Manifest.plist"))
		{
			try {
				bpData = TaggedValue.Read(path + System.IO.Path.DirectorySeparatorChar + @"Manifest.plist");
				// .. get from the dictionary the key we're interested in.. the BackupKeyBag.
				if (bpData.RetrieveData().ContainsKey("BackupKeyBag")) {
					PreviewBytes = (byte[])bpData.RetrieveData()["BackupKeyBag"].Value;
				}
				if (bpData.RetrieveData().ContainsKey("ManifestKey")) {
					ThumbnailBytes = (byte[])bpData.RetrieveData()["ManifestKey"].Value;
				}
				if (bpData.RetrieveData().ContainsKey("WasPasscodeSet")) {
					IsPinned = ((int)bpData.RetrieveData()["WasPasscodeSet"].Value == 1);
				}

			} catch (DataFormatException) 
			{
				Console.WriteLine(path + System.IO.Path.DirectorySeparatorChar + "Manifest.plist NOT FOUND" );
			}	
		} else
		{
			Console.WriteLine(path + System.IO.Path.DirectorySeparatorChar + "Manifest.plist NOT FOUND" );
		}
		
		// Combine the old and new format arrays
		ChildPaths = new List<string>(oldFormatFileNames.Length+newFormatFileNames.Length);
		ChildPaths.AddRange(oldFormatFileNames);
		ChildPaths.AddRange(newFormatFileNames);
		
		// Second get the Info.plist
		ModifiedTime = DateTime.MinValue;
		IconFile = "No Product Name";
		Comment = String.Empty;
		Title = "No Name";
		InfoTip = String.Empty;
		Tags = String.Empty;
		FolderPath = path;
		
		if(System.IO.File.Exists(path + System.IO.Path.DirectorySeparatorChar + "Info.plist"))
		{
			TaggedValue bpInfo;
			try {
				bpInfo = TaggedValue.Read(path + System.IO.Path.DirectorySeparatorChar + "Info.plist");
				if (bpInfo.RetrieveData().ContainsKey("Last Backup Date")) {
					ModifiedTime = (DateTime)bpInfo.RetrieveData()["Last Backup Date"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Serial Number")) {
					Comment = (string)bpInfo.RetrieveData()["Serial Number"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Device Name")) {
					Title = (string)bpInfo.RetrieveData()["Device Name"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Product Version")) {
					InfoTip = (string)bpInfo.RetrieveData()["Product Version"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Unique Identifier")) {
					Tags=(string)bpInfo.RetrieveData()["Unique Identifier"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Product Type")) {
					IconFile = (string)bpInfo.RetrieveData()["Product Type"].Value;
				}
				// fix some strings for iPhone inconsistencies
				if (IconFile == "ihais")
					IconFile = "iPad";
				if (IconFile == "ijacc")
					IconFile = "iPhone";
				
			} catch (DataFormatException) 
			{
				Console.WriteLine(path + System.IO.Path.DirectorySeparatorChar + "Info.plist NOT FOUND" );
			}
		} else {
			Console.WriteLine(path + System.IO.Path.DirectorySeparatorChar + "Info.plist NOT FOUND" );
		}
		
		IsLocked = false;
		// Last, try to see if 'IsEncrypted' flag.
		if(System.IO.File.Exists(path + System.IO.Path.DirectorySeparatorChar + "Manifest.plist"))
		{
			TaggedValue bpIsEncrypted;
			try {
				bpIsEncrypted = TaggedValue.Read(path + System.IO.Path.DirectorySeparatorChar + "Manifest.plist");
				if (bpIsEncrypted.RetrieveData().ContainsKey("IsEncrypted")) {
					if((bool)bpIsEncrypted.RetrieveData()["IsEncrypted"].Value==true){
						IsLocked=true;
					}
				}
			} catch (DataFormatException) 
			{
				Console.WriteLine(path + System.IO.Path.DirectorySeparatorChar + "Manifest.plist NOT FOUND" );
			}	
		} else
		{
			Console.WriteLine(path + System.IO.Path.DirectorySeparatorChar + "Manifest.plist NOT FOUND" );
		}
	}
	
	public override string ToString ()
	{
		return ModifiedTime + " " + Title + " " + IconFile + "  ";
	}
}
