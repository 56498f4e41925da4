using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class ExtractTests
{
    internal static readonly Byte[] Picture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

    /// <summary>From the intro to the options screen, with the backup scanned.</summary>
    internal static void Scan(FormDriver driver, String deviceName)
    {
        BackupTests.OpenBackupScreen(driver);
        BackupTests.Choose(driver, deviceName);
        driver.Click("NextButton");
        driver.WaitFor(() => driver.Get<Panel>("OptionsPanel").Visible, "the options screen");
    }

    internal static TreeNode Node(FormDriver driver, String path)
    {
        return driver.Read(() =>
        {
            TreeNodeCollection iNodes = driver.Get<TreeView>("FileTree").Nodes;
            TreeNode iNode = null;
            foreach (String iPart in path.Split('/'))
            {
                iNode = null;
                foreach (TreeNode iChild in iNodes)
                {
                    if (iChild.Text == iPart)
                    {
                        iNode = iChild;
                    }
                }
                iNodes = iNode.Nodes;
            }
            return iNode;
        });
    }

    /// <summary>Ticks the nodes, sets the destination and extracts; returns the summary.</summary>
    internal static String Extract(FormDriver driver, String target, params String[] tick)
    {
        foreach (String iPath in tick)
        {
            TreeNode iNode = Node(driver, iPath);
            driver.Do(() => iNode.Checked = true);
        }
        driver.WaitFor(() => driver.Get<Button>("NextButton").Enabled, "a ticked file");
        driver.Click("NextButton");
        driver.WaitFor(() => driver.Get<Panel>("TargetPanel").Visible, "the destination screen");
        String iDesktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        Assert.Equal(iDesktop + " " + Directory.Exists(iDesktop), driver.Read(() => driver.Get<TextBox>("TargetPath").Text + " " + driver.Get<Button>("NextButton").Enabled));
        driver.Do(() => driver.Get<TextBox>("TargetPath").Text = Path.Combine(target, "missing"));
        driver.WaitFor(() => !driver.Get<Button>("NextButton").Enabled, "no destination");
        driver.Do(() => driver.Get<FolderBrowserDialog>("TargetFolderDialog").SelectedPath = target);
        driver.Click("BrowseButton");
        driver.WaitFor(() => driver.Get<TextBox>("TargetPath").Text == target && driver.Get<Button>("NextButton").Enabled, "the chosen destination");
        driver.Click("NextButton");
        driver.WaitFor(() => driver.Get<Panel>("DonePanel").Visible, "the summary");
        return driver.Read(() => driver.Get<TextBox>("SummaryTextBox").Text);
    }

    [Fact]
    public void UnregisteredCopyScansBothPackageKindsAndExtractsOneTickedFile()
    {
        using (Backups iBackups = new Backups())
        using (FormDriver iDriver = new FormDriver())
        {
            String iBackup = iBackups.Backup("aaaa", "Scanned iPhone", false);
            Backups.MdBackup(iBackup, "notes", "Library/Notes/notes.db", new Byte[] { 1, 2, 3 });
            Backups.MdData(iBackup, "preview", "Library/Safari/LBPreview.jpg", Picture);
            Backups.MdData(iBackup, "photo", "Media/DCIM/IMG_0001.JPG", new Byte[] { 4, 5 });
            String iTarget = iBackups.Folder("Target");
            Scan(iDriver, "Scanned iPhone");

            Assert.True(iDriver.Read(() => iDriver.Get<RadioButton>("AllFilesRadioButton").Checked && iDriver.Get<Button>("NextButton").Enabled));
            iDriver.Do(() => iDriver.Get<RadioButton>("UserFilesRadioButton").Checked = true);
            iDriver.WaitForDialog("Advanced file extraction is not supported");
            iDriver.WaitFor(() => iDriver.Get<RadioButton>("AllFilesRadioButton").Checked, "all files again");
            iDriver.Click("NextButton");
            iDriver.WaitFor(() => iDriver.Get<Panel>("FilesPanel").Visible, "the file tree");

            Assert.Equal("0 of 3 files selected", iDriver.Read(() => iDriver.Get<Label>("SelectionCountLabel").Text));
            Assert.Equal("Safari.jpg", iDriver.Read(() => Node(iDriver, "Library/Safari").ImageKey));
            Assert.Equal("jpg", iDriver.Read(() => Node(iDriver, "Media/DCIM/IMG_0001.JPG").ImageKey));
            TreeNode iLibrary = Node(iDriver, "Library");
            iDriver.Do(() => iLibrary.Checked = true);
            iDriver.WaitFor(() => iDriver.Get<Label>("SelectionCountLabel").Text == "2 of 3 files selected", "the folder's files ticked");
            Assert.True(Node(iDriver, "Library/Notes/notes.db").Checked);
            iDriver.Do(() => iLibrary.Checked = false);

            Assert.Equal("1 of 1 file extracted.", Extract(iDriver, iTarget, "Library").Split('\r', '\n')[0]);
            Assert.Contains("only 1 file at a time", iDriver.WaitForDialog("This unregistered copy"));
            Assert.Equal(new Byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(iTarget, "Library/Notes/notes.db")));
            Assert.False(File.Exists(Path.Combine(iTarget, "Library/Safari/LBPreview.jpg")));
        }
    }

    [Fact]
    public void RegisteredCopyExtractsEveryTickedFileAndRefusesPathsOutsideTheDestination()
    {
        using (Backups iBackups = new Backups())
        using (FormDriver iDriver = new FormDriver())
        {
            AppSettings.LowLevel = true;
            String iBackup = iBackups.Backup("aaaa", "Registered iPhone", false);
            Backups.MdBackup(iBackup, "notes", "Library/Notes/notes.db", new Byte[] { 1, 2, 3 });
            Backups.MdData(iBackup, "photo", "Media/DCIM/IMG_0001.JPG", new Byte[] { 4, 5 });
            Backups.MdBackup(iBackup, "escape", "../escaped.txt", new Byte[] { 6 });
            String iTarget = iBackups.Folder("Target");
            Directory.CreateDirectory(Path.Combine(iTarget, "Media/DCIM"));
            File.WriteAllBytes(Path.Combine(iTarget, "Media/DCIM/IMG_0001.JPG"), new Byte[] { 9 });
            Directory.CreateDirectory(Path.Combine(iTarget, "Library/Notes"));
            File.WriteAllBytes(Path.Combine(iTarget, "Library/Notes/notes.db"), new Byte[] { 9, 9, 9, 9, 9 });
            iDriver.Answer = text => text.Contains("already exists") ? DialogResult.Yes : DialogResult.OK;
            Scan(iDriver, "Registered iPhone");
            iDriver.Click("NextButton");
            iDriver.WaitFor(() => iDriver.Get<Panel>("FilesPanel").Visible, "the file tree");

            Assert.Equal("2 of 3 files extracted.", Extract(iDriver, iTarget, "Library", "Media", "..").Split('\r', '\n')[0]);
            iDriver.WaitForDialog("already exists. Overwrite the existing file?");
            iDriver.WaitForDialog("its path lies outside your chosen location");
            Assert.Equal(new Byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(iTarget, "Library/Notes/notes.db")));
            Assert.Equal(new Byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(iTarget, "Media/DCIM/IMG_0001.JPG")));
            Assert.False(File.Exists(Path.Combine(iBackups.Root, "escaped.txt")));
        }
    }

    [Fact]
    public void ScanKeepsTheNewerOfTwoPackagesForOnePathAndGoesOnPastAPackageThatIsNoPlist()
    {
        using (Backups iBackups = new Backups())
        using (FormDriver iDriver = new FormDriver())
        {
            AppSettings.LowLevel = true;
            String iBackup = iBackups.Backup("aaaa", "Synced iPhone", false);
            File.SetLastWriteTime(Backups.MdBackup(iBackup, "older", "Library/Notes/notes.db", new Byte[] { 1 }), DateTime.Now.AddDays(-2));
            File.SetLastWriteTime(Backups.MdData(iBackup, "newer", "Library/Notes/notes.db", new Byte[] { 2 }), DateTime.Now.AddDays(-1));
            File.SetLastWriteTime(Backups.MdBackup(iBackup, "oldest", "Library/Notes/notes.db", new Byte[] { 0 }), DateTime.Now.AddDays(-3));
            File.WriteAllText(Path.Combine(iBackup, "junk.mdbackup"), "not a plist");
            String iTarget = iBackups.Folder("Target");
            Scan(iDriver, "Synced iPhone");
            iDriver.WaitForDialog("junk.mdbackup'. It is likely that this version of iPhone Backup Extractor does not support");
            Assert.Single(iDriver.Dialogs.FindAll(d => d.Contains("is synced to multiple iTunes backups")));
            iDriver.Click("NextButton");
            iDriver.WaitFor(() => iDriver.Get<Panel>("FilesPanel").Visible, "the file tree");

            Assert.Equal("1 of 1 file extracted.", Extract(iDriver, iTarget, "Library").Split('\r', '\n')[0]);
            Assert.Equal(new Byte[] { 2 }, File.ReadAllBytes(Path.Combine(iTarget, "Library/Notes/notes.db")));
        }
    }
}
