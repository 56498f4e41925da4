using System;
using System.Collections.Generic;

public struct FolderMetadata
{
	public DateTime LastBackupDate;
	public string ProductType;
	public string SerialNumber;
	public string DeviceName;
	public string ProductVersion;
	public string UniqueIdentifier;
	public string FolderPath;
	public bool IsEncrypted;
	public bool WasPasscodeSet;
	public List<string> PackagePaths;
	public byte[] ManifestKey;
	public byte[] BackupKeyBag;
	
	public FolderMetadata(string path)
	{
		string[] oldFormatFileNames = System.IO.Directory.GetFiles(path,"*.mdbackup");
		string[] newFormatFileNames = System.IO.Directory.GetFiles(path,"*.mddata");
		
		// first get the Manifest.plist 
		TaggedValue bpManifest;
		BackupKeyBag = new byte[0];
		ManifestKey = new byte[0];
		WasPasscodeSet = false;
		
		if(System.IO.File.Exists(path + System.IO.Path.DirectorySeparatorChar + @"Manifest.plist"))
		{
			try {
				bpManifest = TaggedValue.Read(path + System.IO.Path.DirectorySeparatorChar + @"Manifest.plist");
				// .. get from the dictionary the key we're interested in.. the BackupKeyBag.
				if (bpManifest.RetrieveData().ContainsKey("BackupKeyBag")) {
					BackupKeyBag = (byte[])bpManifest.RetrieveData()["BackupKeyBag"].Value;
				}
				if (bpManifest.RetrieveData().ContainsKey("ManifestKey")) {
					ManifestKey = (byte[])bpManifest.RetrieveData()["ManifestKey"].Value;
				}
				if (bpManifest.RetrieveData().ContainsKey("WasPasscodeSet")) {
					WasPasscodeSet = ((int)bpManifest.RetrieveData()["WasPasscodeSet"].Value == 1);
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
		PackagePaths = new List<string>(oldFormatFileNames.Length+newFormatFileNames.Length);
		PackagePaths.AddRange(oldFormatFileNames);
		PackagePaths.AddRange(newFormatFileNames);
		
		// Second get the Info.plist
		LastBackupDate = DateTime.MinValue;
		ProductType = "No Product Name";
		SerialNumber = String.Empty;
		DeviceName = "No Name";
		ProductVersion = String.Empty;
		UniqueIdentifier = String.Empty;
		FolderPath = path;
		
		if(System.IO.File.Exists(path + System.IO.Path.DirectorySeparatorChar + "Info.plist"))
		{
			TaggedValue bpInfo;
			try {
				bpInfo = TaggedValue.Read(path + System.IO.Path.DirectorySeparatorChar + "Info.plist");
				if (bpInfo.RetrieveData().ContainsKey("Last Backup Date")) {
					LastBackupDate = (DateTime)bpInfo.RetrieveData()["Last Backup Date"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Serial Number")) {
					SerialNumber = (string)bpInfo.RetrieveData()["Serial Number"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Device Name")) {
					DeviceName = (string)bpInfo.RetrieveData()["Device Name"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Product Version")) {
					ProductVersion = (string)bpInfo.RetrieveData()["Product Version"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Unique Identifier")) {
					UniqueIdentifier=(string)bpInfo.RetrieveData()["Unique Identifier"].Value;
				}
				if (bpInfo.RetrieveData().ContainsKey("Product Type")) {
					ProductType = (string)bpInfo.RetrieveData()["Product Type"].Value;
				}
				// fix some strings for iPhone inconsistencies
				if (ProductType == "ihais")
					ProductType = "iPad";
				if (ProductType == "ijacc")
					ProductType = "iPhone";
				
			} catch (DataFormatException) 
			{
				Console.WriteLine(path + System.IO.Path.DirectorySeparatorChar + "Info.plist NOT FOUND" );
			}
		} else {
			Console.WriteLine(path + System.IO.Path.DirectorySeparatorChar + "Info.plist NOT FOUND" );
		}
		
		IsEncrypted = false;
		// Last, try to see if 'IsEncrypted' flag.
		if(System.IO.File.Exists(path + System.IO.Path.DirectorySeparatorChar + "Manifest.plist"))
		{
			TaggedValue bpIsEncrypted;
			try {
				bpIsEncrypted = TaggedValue.Read(path + System.IO.Path.DirectorySeparatorChar + "Manifest.plist");
				if (bpIsEncrypted.RetrieveData().ContainsKey("IsEncrypted")) {
					if((bool)bpIsEncrypted.RetrieveData()["IsEncrypted"].Value==true){
						IsEncrypted=true;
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
		return LastBackupDate + " " + DeviceName + " " + ProductType + "  ";
	}
}
