using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class BackupTests
{
    /// <summary>Ticks the confirmation and goes on to the backup screen.</summary>
    internal static void OpenBackupScreen(FormDriver driver)
    {
        driver.Do(() => driver.Get<CheckBox>("ConfirmCheckBox").Checked = true);
        driver.WaitFor(() => driver.Get<Button>("NextButton").Enabled, "Next on the intro");
        driver.Click("NextButton");
        driver.WaitFor(() => driver.Get<Panel>("BackupPanel").Visible, "the backup screen");
    }

    internal static void Choose(FormDriver driver, String text)
    {
        driver.Do(() =>
        {
            ComboBox iBox = driver.Get<ComboBox>("BackupComboBox");
            for (Int32 i = 0; i < iBox.Items.Count; i++)
            {
                if (iBox.Items[i].ToString().Contains(text))
                {
                    iBox.SelectedIndex = i;
                }
            }
        });
        driver.WaitFor(() => driver.Get<ComboBox>("BackupComboBox").Text.Contains(text), "backup " + text);
    }

    [Fact]
    public void BackupScreenListsEveryBackupWithItsDetails()
    {
        using (Backups iBackups = new Backups())
        using (FormDriver iDriver = new FormDriver())
        {
            String iOpen = iBackups.Backup("aaaa", "Jordan's iPhone", false);
            Backups.MdBackup(iOpen, "one", "Library/Notes/notes.db", new Byte[] { 1 });
            Backups.MdData(iOpen, "two", "Media/DCIM/IMG_0001.JPG", new Byte[] { 2 });
            Backups.MdBackup(iBackups.Backup("bbbb", null, true), "three", "Library/SMS/sms.db", new Byte[] { 3 });
            iBackups.Backup("cccc", "Empty iPod", false);
            OpenBackupScreen(iDriver);

            Assert.Equal("Select an iTunes backup to extract files from... (3 found)", iDriver.Read(() => iDriver.Get<LinkLabel>("BackupLinkLabel").Text));
            Choose(iDriver, "Jordan's iPhone");
            Assert.Contains(new DateTime(2009, 7, 15, 10, 20, 30, DateTimeKind.Utc).ToString() + " Jordan's iPhone iPhone1,2", iDriver.Read(() => iDriver.Get<ComboBox>("BackupComboBox").Text));
            Assert.Equal("SERIAL-aaaa 3.0 aaaa 2 No", iDriver.Read(() => iDriver.Get<Label>("LastBackupValueLabel").Text + " " + iDriver.Get<Label>("CapacityValueLabel").Text + " " +
                iDriver.Get<Label>("FilesValueLabel").Text + " " + iDriver.Get<Label>("SizeValueLabel").Text + " " + iDriver.Get<Label>("EncryptedValueLabel").Text));
            Assert.True(iDriver.Read(() => iDriver.Get<Button>("NextButton").Enabled));

            Choose(iDriver, "No Name No Product Name");
            iDriver.WaitFor(() => iDriver.Get<Label>("EncryptedValueLabel").Text == "Yes", "the passcode shown");
            Assert.False(iDriver.Read(() => iDriver.Get<Button>("NextButton").Enabled));

            Choose(iDriver, "Empty iPod");
            iDriver.WaitFor(() => iDriver.Get<Label>("SizeValueLabel").Text == "0", "no packages");
            Assert.False(iDriver.Read(() => iDriver.Get<Button>("NextButton").Enabled));
        }
    }

    [Fact]
    public void DifferentDirectoryIsReadAndAddedUnlessItHoldsNoPackages()
    {
        using (Backups iBackups = new Backups())
        using (FormDriver iDriver = new FormDriver())
        {
            String iOther = iBackups.Folder("Elsewhere");
            File.WriteAllText(Path.Combine(iOther, "Info.plist"), Plist.Xml("<key>Device Name</key><string>Copied iPhone</string>"));
            Backups.MdData(iOther, "one", "Library/Notes/notes.db", new Byte[] { 1 });
            String iEmpty = iBackups.Folder("Nothing");
            OpenBackupScreen(iDriver);

            iDriver.Do(() => iDriver.Get<FolderBrowserDialog>("BackupFolderDialog").SelectedPath = iEmpty);
            iDriver.Do(() => iDriver.Get<ComboBox>("BackupComboBox").SelectedIndex = 0);
            iDriver.WaitForDialog("No files were found in the selected directory.");
            Assert.Equal(1, iDriver.Read(() => iDriver.Get<ComboBox>("BackupComboBox").Items.Count));

            iDriver.Do(() => iDriver.Get<FolderBrowserDialog>("BackupFolderDialog").SelectedPath = iOther);
            iDriver.Do(() => iDriver.Get<ComboBox>("BackupComboBox").SelectedIndex = -1);
            iDriver.Do(() => iDriver.Get<ComboBox>("BackupComboBox").SelectedIndex = 0);
            iDriver.WaitFor(() => iDriver.Get<ComboBox>("BackupComboBox").Items.Count == 2, "the chosen backup added");
            Assert.Contains("Copied iPhone", iDriver.Read(() => iDriver.Get<ComboBox>("BackupComboBox").Text));
            Assert.Equal("1", iDriver.Read(() => iDriver.Get<Label>("SizeValueLabel").Text));

            // An empty folder chosen with a backup in the list leaves that backup chosen, on Next and Back too
            iDriver.Do(() => iDriver.Get<FolderBrowserDialog>("BackupFolderDialog").SelectedPath = iEmpty);
            iDriver.Do(() => iDriver.Get<ComboBox>("BackupComboBox").SelectedIndex = 1);
            iDriver.WaitFor(() => iDriver.Get<ComboBox>("BackupComboBox").Text.Contains("Copied iPhone"), "the backup chosen again");
            iDriver.Click("NextButton");
            iDriver.WaitFor(() => iDriver.Get<Panel>("OptionsPanel").Visible, "the options screen");
            iDriver.Click("BackButton");
            iDriver.WaitFor(() => iDriver.Get<Panel>("BackupPanel").Visible && iDriver.Get<Button>("NextButton").Enabled, "the backup screen again");
        }
    }

    [Fact]
    public void BackupLinkSaysWhenTheFolderIsMissing()
    {
        using (Backups iBackups = new Backups())
        using (FormDriver iDriver = new FormDriver())
        {
            OpenBackupScreen(iDriver);
            iDriver.Do(() => typeof(MainForm).GetMethod("BackupLinkLabelLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(iDriver.Form, new Object[] { null, null }));
            iDriver.WaitForDialog("The iTunes backup directory could not be found.");
        }
    }
}
