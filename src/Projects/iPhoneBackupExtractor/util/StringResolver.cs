using System;
using System.Collections.Generic;

/// <summary>The program's strings by number: words, device paths, queries and file names.</summary>
public static class StringResolver
{
	private static readonly Dictionary<Int32, String> Strings = new Dictionary<Int32, String>
	{
		// Intro screen of a registered copy
		{ 2063284876, "Registered to " },
		{ 2063285785, " (" },
		{ 2063285760, ")" },
		{ 2063284843, ". " },
		// Backup screen
		{ 2063283304, " found)" },
		{ 2063283673, "No" },
		// Device paths
		{ 2063285057, "Library/AddressBook/AddressBook.sqlitedb" },
		{ 2063285048, "Library/CallHistory/call_history.db" },
		{ 2063285010, "Library/Bookmarks/Bookmarks.sqlitedb" },
		{ 2063283415, "Library/Firefox/places.sqlite" },
		{ 2063283442, "Library/Safari/Bookmarks.db" },
		// Counts, progress, summary
		{ 2063283699, " of " },
		{ 2063283704, " files selected" },
		{ 2063283616, "Preparing to extract the selected files..." },
		{ 2063283464, "This unregistered copy extracts only " },
		{ 2063283498, " file at a time. Only the first " },
		{ 2063283855, " of the files you selected will be extracted." },
		{ 2063283778, "Extracting " },
		{ 2063283791, " files..." },
		{ 2063281499, " file" },
		{ 2063281479, "s" },
		{ 2063281487, " extracted." },
		{ 2063281429, "The " },
		{ 2063281457, "file was" },
		{ 2063281414, "files were" },
		{ 2063281470, " saved to " },
		{ 2063281873, "." },
		{ 2063281880, "The exported files were saved to " },
		// Messages
		{ 2063280486, "\r\n\r\nFurther files synced to more than one backup are handled the same way without this notice." },
		{ 2063280674, "'. The file could not be found. Continue with the remaining files?" },
		{ 2063280923, "'. The folder could not be created. Continue with the remaining files?" },
		{ 2063279514, ". Continue with the remaining files?" },
		{ 2063279465, "'. Access to the file was denied. Continue with the remaining files?" },
		{ 2063279834, "Are you sure you want to exit?" },
		{ 2063279747, "iPhoneBackupExtractor/" },
		// Address book export
		{ 2063285395, "AddressBook.sqlitedb" },
		{ 2063282794, "AddressBook.csv" },
		{ 2063284011, "SELECT ROWID, First, Last, Middle, Prefix, Suffix, Nickname, Organization, Department, JobTitle, Note, Birthday FROM ABPerson ORDER BY ROWID" },
		{ 2063283733, "First,Last,Middle,Prefix,Suffix,Nickname,Organization,Department,Job Title,Note,Birthday," },
		{ 2063284114, "Mobile,Home,iPhone,Work,Main,Pager,Other,Home Fax,Work Fax,Email,URL," },
		{ 2063284072, "Street,State,City,Country Code,ZIP,Country\n" },
		{ 2063282351, "SELECT v.value, CASE WHEN v.property = 3 THEN IFNULL(l.value, '') ELSE '' END, v.property FROM ABMultiValue v LEFT JOIN ABMultiValueLabel l ON l.ROWID = v.label WHERE v.record_id = " },
		{ 2063282673, "_$!<" },
		{ 2063282686, ">!$_" },
		{ 2063282667, "mobile" },
		{ 2063282576, "iphone" },
		{ 2063282563, "home" },
		{ 2063282573, "work" },
		{ 2063282618, "main" },
		{ 2063282598, "homefax" },
		{ 2063282514, "workfax" },
		{ 2063282499, "pager" },
		{ 2063282510, "other" },
		{ 2063282555, "4" },
		{ 2063282530, "22" },
		{ 2063282538, "SELECT e.value, IFNULL(k.value, '') FROM ABMultiValueEntry e LEFT JOIN ABMultiValueEntryKey k ON k.ROWID = e.key WHERE e.parent_id IN (SELECT UID FROM ABMultiValue WHERE property = 5 AND record_id = " },
		{ 2063282816, ")" },
		{ 2063282872, "street" },
		{ 2063282859, "city" },
		{ 2063282775, "state" },
		{ 2063282780, "zip" },
		{ 2063282766, "country" },
		{ 2063282812, "countrycode" },
		// Table exports
		{ 2063285388, "" },
		{ 2063285434, "Unknown" },
		{ 2063285415, "(untitled)" },
		{ 2063282719, "Outgoing" },
		{ 2063282736, "Incoming" },
		{ 2063283100, "CallHistory.csv" },
		{ 2063283031, "SELECT ROWID AS ID, address AS Number, datetime(date, 'unixepoch') AS Date, flags AS Type, duration AS Duration FROM call ORDER BY date" },
		{ 2063283180, "5" },
		{ 2063283092, "4" },
		{ 2063282721, "Bookmarks.csv" },
		{ 2063283195, "SELECT id AS ID, title AS Title, url AS URL, type AS Type FROM bookmarks ORDER BY id" },
		{ 2063282696, "21" },
		{ 2063283009, "FirefoxBookmarks.csv" },
		{ 2063281362, "SELECT b.title AS Title, p.url AS URL FROM moz_bookmarks b JOIN moz_places p ON p.id = b.fk ORDER BY b.id" },
		{ 2063281346, "SafariBookmarks.csv" },
		{ 2063281293, "SELECT id AS ID, parent AS Parent, type AS Type, title AS Title, url AS URL FROM bookmarks ORDER BY id" },
	};

	public static String LookupString(Int32 id)
	{
		return Strings[id];
	}
}
