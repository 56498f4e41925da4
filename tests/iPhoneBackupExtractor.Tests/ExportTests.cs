using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

public class ExportTests
{
    private static Byte[] Database(params String[] statements)
    {
        String iPath = Path.GetTempFileName();
        using (SqliteConnection iConnection = new SqliteConnection("Data Source=" + iPath))
        {
            iConnection.Open();
            foreach (String iStatement in statements)
            {
                new SqliteCommand(iStatement, iConnection).ExecuteNonQuery();
            }
        }
        Byte[] iBytes = File.ReadAllBytes(iPath);
        File.Delete(iPath);
        return iBytes;
    }

    private static readonly Byte[] CallHistory = Database(
        "CREATE TABLE call (ROWID INTEGER PRIMARY KEY AUTOINCREMENT, address TEXT, date INTEGER, duration INTEGER, flags INTEGER, id INTEGER)",
        "INSERT INTO call VALUES (1, '555-0100', 1250000000, 60, 5, -1)",
        "INSERT INTO call VALUES (2, '', 1250000100, 30, 4, -1)");

    private static String[] Sorted(String[] paths)
    {
        String[] iNames = Array.ConvertAll(paths, Path.GetFileName);
        Array.Sort(iNames, StringComparer.Ordinal);
        return iNames;
    }

    /// <summary>Scans the backup in a registered copy, ticks the user-file options and exports to a new folder.</summary>
    private static String Export(FormDriver driver, Backups backups, params String[] options)
    {
        AppSettings.LowLevel = true;
        ExtractTests.Scan(driver, "Exported iPhone");
        driver.Do(() => driver.Get<RadioButton>("UserFilesRadioButton").Checked = true);
        foreach (String iOption in options)
        {
            driver.Do(() => driver.Get<CheckBox>(iOption).Checked = true);
        }
        driver.WaitFor(() => driver.Get<Button>("NextButton").Enabled, "a ticked option");
        driver.Click("NextButton");
        driver.WaitFor(() => driver.Get<Panel>("TargetPanel").Visible, "the destination screen");
        String iTarget = backups.Folder("Target");
        driver.Do(() => driver.Get<TextBox>("TargetPath").Text = iTarget);
        driver.WaitFor(() => driver.Get<Button>("NextButton").Enabled, "an existing destination");
        driver.Click("NextButton");
        driver.WaitFor(() => driver.Get<Panel>("DonePanel").Visible, "the summary");
        Assert.Equal("The exported files were saved to " + iTarget + ".", driver.Read(() => driver.Get<TextBox>("SummaryTextBox").Text));
        return iTarget;
    }

    [Fact]
    public void OptionsFollowTheScannedDatabasesAndAllCallHistoryIsCopied()
    {
        using (Backups iBackups = new Backups())
        using (FormDriver iDriver = new FormDriver())
        {
            Backups.MdData(iBackups.Backup("aaaa", "Exported iPhone", false), "calls", "Library/CallHistory/call_history.db", CallHistory);
            String iTarget = Export(iDriver, iBackups, "AllCallHistoryCheckBox");

            Assert.Equal("True True False False False False", iDriver.Read(() => String.Join(" ", iDriver.Get<CheckBox>("AllCallHistoryCheckBox").Enabled, iDriver.Get<CheckBox>("CallHistoryCheckBox").Enabled,
                iDriver.Get<CheckBox>("AddressBookCheckBox").Enabled, iDriver.Get<CheckBox>("BookmarksCheckBox").Enabled,
                iDriver.Get<CheckBox>("FirefoxBookmarksCheckBox").Enabled, iDriver.Get<CheckBox>("SafariBookmarksCheckBox").Enabled)));
            Assert.Equal(CallHistory, File.ReadAllBytes(Path.Combine(iTarget, "Library/CallHistory/call_history.db")));
        }
    }

    [Fact]
    public void AddressBookIsExportedOnePersonALine()
    {
        using (Backups iBackups = new Backups())
        using (FormDriver iDriver = new FormDriver())
        {
            Backups.MdBackup(iBackups.Backup("aaaa", "Exported iPhone", false), "book", "Library/AddressBook/AddressBook.sqlitedb", Database(
                "CREATE TABLE ABPerson (ROWID INTEGER PRIMARY KEY AUTOINCREMENT, First TEXT, Last TEXT, Middle TEXT, FirstPhonetic TEXT, Prefix TEXT, Suffix TEXT, Nickname TEXT, " +
                "Organization TEXT, Department TEXT, Note TEXT, Birthday TEXT, JobTitle TEXT)",
                "CREATE TABLE ABMultiValue (UID INTEGER PRIMARY KEY, record_id INTEGER, property INTEGER, identifier INTEGER, label INTEGER, value TEXT)",
                "CREATE TABLE ABMultiValueLabel (value TEXT, UNIQUE(value))",
                "CREATE TABLE ABMultiValueEntry (parent_id INTEGER, key INTEGER, value TEXT)",
                "CREATE TABLE ABMultiValueEntryKey (value TEXT, UNIQUE(value))",
                "INSERT INTO ABPerson (ROWID, First, Last, Organization, Note, Birthday, JobTitle) VALUES (1, 'Jordan', 'Sample', 'Example', 'Likes \"quotes\", commas', '273196800', 'Tester')",
                "INSERT INTO ABPerson (ROWID, First) VALUES (2, 'Alex')",
                "INSERT INTO ABMultiValueLabel (ROWID, value) VALUES (1, '_$!<Mobile>!$_'), (2, '_$!<Home>!$_')",
                "INSERT INTO ABMultiValue VALUES (1, 1, 3, 0, 1, '555-0100'), (2, 1, 3, 1, 2, '555-0101'), (3, 1, 4, 0, 2, 'jordan@example.com'), " +
                "(4, 1, 22, 0, NULL, 'http://example.com'), (5, 1, 5, 0, 2, NULL), (6, 2, 3, 0, 1, '555-0200')",
                "INSERT INTO ABMultiValueEntryKey (ROWID, value) VALUES (1, 'Street'), (2, 'City'), (3, 'ZIP'), (4, 'Country')",
                "INSERT INTO ABMultiValueEntry VALUES (5, 1, '1 Main St'), (5, 2, 'Springfield'), (5, 3, '12345'), (5, 4, 'USA')"));
            String iTarget = Export(iDriver, iBackups, "AddressBookCheckBox");

            String[] iLines = File.ReadAllText(Path.Combine(iTarget, "AddressBook.csv")).Split('\n');
            Assert.Equal("First,Last,Middle,Prefix,Suffix,Nickname,Organization,Department,Job Title,Note,Birthday," +
                         "Mobile,Home,iPhone,Work,Main,Pager,Other,Home Fax,Work Fax,Email,URL,Street,State,City,Country Code,ZIP,Country", iLines[0]);
            Assert.Equal("Jordan,Sample,,,,,Example,,Tester,\"Likes \"\"quotes\"\", commas\"," + new DateTime(2009, 8, 29, 0, 0, 0, DateTimeKind.Utc) +
                         ",555-0100,555-0101,,,,,,,,jordan@example.com,http://example.com,1 Main St,,Springfield,,12345,USA", iLines[1]);
            Assert.Equal("Alex,,,,,,,,,,,555-0200,,,,,,,,,,,,,,,,", iLines[2]);
            Assert.False(File.Exists(Path.Combine(iTarget, "AddressBook.sqlitedb")));
        }
    }

    [Fact]
    public void CallHistoryAndBookmarksAreExportedWithTheirWordsReplaced()
    {
        using (Backups iBackups = new Backups())
        using (FormDriver iDriver = new FormDriver())
        {
            String iBackup = iBackups.Backup("aaaa", "Exported iPhone", false);
            Backups.MdData(iBackup, "calls", "Library/CallHistory/call_history.db", CallHistory);
            Backups.MdBackup(iBackup, "plain", "Library/Bookmarks/Bookmarks.sqlitedb", Database(
                "CREATE TABLE bookmarks (id INTEGER PRIMARY KEY, title TEXT, url TEXT, type INTEGER)",
                "INSERT INTO bookmarks VALUES (1, NULL, 'http://a.example/', 22), (2, 'B', 'http://b.example/', 21)"));
            Backups.MdData(iBackup, "firefox", "Library/Firefox/places.sqlite", Database(
                "CREATE TABLE moz_places (id INTEGER PRIMARY KEY, url TEXT, title TEXT)",
                "CREATE TABLE moz_bookmarks (id INTEGER PRIMARY KEY, type INTEGER, fk INTEGER, parent INTEGER, title TEXT)",
                "INSERT INTO moz_places VALUES (1, 'http://f.example/', 'F'), (2, 'http://g.example/', 'G')",
                "INSERT INTO moz_bookmarks VALUES (1, 1, 2, 0, 'Gee'), (2, 1, 1, 0, NULL)"));
            Backups.MdBackup(iBackup, "safari", "Library/Safari/Bookmarks.db", Database(
                "CREATE TABLE bookmarks (id INTEGER PRIMARY KEY, special_id INTEGER, parent INTEGER, type INTEGER, title TEXT, url TEXT, num_children INTEGER)",
                "INSERT INTO bookmarks VALUES (1, 0, 0, 1, 'Folder', NULL, 1), (2, 0, 1, 0, 'Apple', 'http://www.apple.com/', 0)"));
            String iTarget = Export(iDriver, iBackups, "CallHistoryCheckBox", "BookmarksCheckBox", "FirefoxBookmarksCheckBox", "SafariBookmarksCheckBox");

            Assert.Equal("ID,Number,Date,Type,Duration\n1,555-0100,2009-08-11 14:13:20,Outgoing,60\n2,Unknown,2009-08-11 14:15:00,Incoming,30\n",
                         File.ReadAllText(Path.Combine(iTarget, "CallHistory.csv")));
            Assert.Equal("ID,Title,URL,Type\n1,Unknown,http://a.example/,Outgoing\n2,B,http://b.example/,Incoming\n", File.ReadAllText(Path.Combine(iTarget, "Bookmarks.csv")));
            Assert.Equal("Title,URL\nGee,http://g.example/\n(untitled),http://f.example/\n", File.ReadAllText(Path.Combine(iTarget, "FirefoxBookmarks.csv")));
            Assert.Equal("ID,Parent,Type,Title,URL\n1,0,1,Folder,(untitled)\n2,1,0,Apple,http://www.apple.com/\n", File.ReadAllText(Path.Combine(iTarget, "SafariBookmarks.csv")));
            Assert.Equal(new String[] { "Bookmarks.csv", "CallHistory.csv", "FirefoxBookmarks.csv", "SafariBookmarks.csv" }, Sorted(Directory.GetFiles(iTarget)));
        }
    }
}
