/*
 * Runs a step-by-step wizard that reads an iTunes backup folder, lists its package files in a
 * checkable tree, exports chosen databases and copies chosen files to a destination folder. The
 * integer Stage selects the visible panel through ShowStage, and NextButtonClick and
 * BackButtonClick move it, skipping the file tree when UserFilesRadioButton is checked. ScanWorker
 * reads every package of the chosen backup on a worker thread, filling FilesByName and building
 * nodes on a detached root that are handed to the UI thread through Invoke. CollectFilesToProcess
 * fills SelectedFiles and reaches ExtractFiles either at once or after a timer, and ExtractFiles
 * runs the exports before starting ExtractWorker, which writes each file under TargetPath and
 * records ExtractedFiles. UpdateWorker fetches a version string once at start-up and appends a
 * notice to the version label.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.Text;

public sealed partial class MainForm:Form
{
    #region Member variables
    /// <summary>
    /// Current wizard screen, from 0 (intro) to 6 (close). ShowStage maps each value to a panel;
    /// Next and Back change it by one, or by two between stages 2 and 4 in user-files mode.
    /// </summary>
    protected Int32 Stage;

    /// <summary>
    /// Package paths of the backup selected in the combo box, set by LoadFolderChoices on the UI
    /// thread and read by ScanWorkerDoWork on the worker thread. Its length is the divisor for scan
    /// progress.
    /// </summary>
    protected String[] SelectedPaths;

    /// <summary>
    /// Shared zero-length array assigned to each scanned package's Data, so the scan keeps no
    /// per-package contents once a package has been added.
    /// </summary>
    protected readonly Byte[] EmptyBytes = new Byte[0];

    protected readonly PackageFile BlankFile = default(PackageFile);
    /// <summary>
    /// Address UpdateWorker downloads the version string from, built once at construction; a
    /// malformed setting makes the Uri constructor throw and the form cannot be created.
    /// </summary>
    protected readonly Uri UpdateUri = new Uri(AppSettings.UpdateUri);

    /// <summary>
    /// Maps each file name inside the backup (slash-separated, the same text the tree is built
    /// from) to the package path that supplies it. When two packages carry the same name, the scan
    /// keeps the one whose package file was written later. UpdateOptionState, CollectFilesToProcess
    /// and ExtractFiles look names up here.
    /// </summary>
    protected Dictionary<String, String> FilesByName = new Dictionary<String, String>();
    /// <summary>
    /// Package paths ExtractWorker processes, rebuilt by CollectFilesToProcess each time stage 5 is
    /// shown and cut to one entry when LowLevel is off.
    /// </summary>
    protected List<String> SelectedFiles = new List<String>();
    /// <summary>
    /// Package paths ExtractWorker wrote or copied successfully; its count against SelectedFiles is
    /// what the summary reports.
    /// </summary>
    protected List<String> ExtractedFiles = new List<String>();

    /// <summary>
    /// Suffix for the version label, written by UpdateWorkerDoWork on the worker thread and read by
    /// its completion handler. Empty when the server reports the running version or the request
    /// fails.
    /// </summary>
    protected String UpdateNotice = "";
    #endregion
    #region Constructor
    /// <summary>
    /// Builds the controls, then starts the background version check, so the version label text set
    /// here lasts only until UpdateWorkerRunWorkerCompleted replaces it.
    /// </summary>
    public MainForm()
    {
        InitializeComponent();
        // Temporary text; UpdateWorkerRunWorkerCompleted later rewrites the label without the
        // trailing credit, adding UpdateNotice instead.
        this.VersionLabel.Text = "iPhone Backup Extractor v" + Application.ProductVersion + " \u00A9 2009 Jordan Sample";
        // Makes characters 0 to 24 of the label clickable and stores the target as LinkData, which
        // HomeLinkLabelLinkClicked hands to Process.Start.
        this.HomeLinkLabel.Links.Add(0, 25, "http://extractor.example");
        // Nothing else starts this worker; a second RunWorkerAsync while it is busy would throw.
        this.UpdateWorker.RunWorkerAsync();
        if(AppSettings.LowLevel)
        {
            // Insert at index 21 needs the resource text to be at least 21 characters long,
            // otherwise it throws ArgumentOutOfRangeException. The bracketed note segment is added
            // only when ExtraFilesNote is non-empty after ToStringOrEmpty.
            this.IntroTextBox.Text = this.IntroTextBox.Text.Insert(21, StringResolver.LookupString(2063284876) + AppSettings.ExtraFilesFound +
                                                           (StringHelper.ToStringOrEmpty(AppSettings.ExtraFilesNote).Length <= 0 ? String.Empty :
                                                            StringResolver.LookupString(2063285785) + AppSettings.ExtraFilesNote + StringResolver.LookupString(2063285760)) +
                                                           StringResolver.LookupString(2063284843));
            // The button keeps its click handler; disabling it is what stops AboutForm from
            // opening in this mode.
            this.AboutButton.Text = "View list";
            this.AboutButton.Enabled = false;
        }
    }
    #endregion
    #region Methods
    #region UI
    #region Screens
    /// <summary>
    /// Shows the wizard screen for the current stage.
    /// </summary>
    /// <param name="sAnimate">Animate screens</param>
    protected void ShowStage (Boolean sAnimate)
    {
        // All three buttons start disabled; each stage's helper re-enables only those valid for
        // its screen, so a helper that returns early leaves some of them off.
        this.BackButton.Enabled = false;
        this.NextButton.Enabled = false;
        this.ExitButton.Enabled = false;
        // Only BackupPanel needs hiding here because stage 0 is reached only by Back from stage 1.
        if(this.Stage == 0) // Intro
        {
            this.UpdateConfirmState ();
            this.IntroPanel.Visible = true;
            this.BackupPanel.Visible = false;
        }
        else if (this.Stage == 1) // Backup
        {
            // LoadFolderChoices fills the combo box on the first visit only; later visits refresh
            // the details of the current selection. ScanPanel is hidden because a cancelled scan
            // returns here.
            this.LoadFolderChoices ();
            this.BackupPanel.Visible = true;
            this.OptionsPanel.Visible = false;
            this.ScanPanel.Visible = false;
            this.IntroPanel.Visible = false;
            this.FilesPanel.Visible = false;
        }
        else if (this.Stage == 2) // File type
        {
            // Resets the mode to all files on every visit, including Back from later stages. If it
            // was not already checked, this raises CheckedChanged and so one UpdateOptionState
            // call before the explicit one below.
            this.AllFilesRadioButton.Checked = true;
            this.OptionsPanel.Visible = true;
            this.TargetPanel.Visible = false;
            this.ScanPanel.Visible = false;
            this.FilesPanel.Visible = false;
            this.ScanProgressBar.Value = 0;
            // Must follow the radio reset, since option enabling and Next both depend on the mode.
            this.UpdateOptionState ();
        }
        else if (this.Stage == 3) // File selection
        {
            // Recounts checked files; this also enables Next only when at least one file is
            // checked.
            this.UpdateSelectionCount ();
            this.FilesPanel.Visible = true;
            this.OptionsPanel.Visible = false;
            this.TargetPanel.Visible = false;
        }
        else if (this.Stage == 4) // File destination
        {
            // Stage 4 is reached from stage 3 in all-files mode or directly from stage 2 in
            // user-files mode, and the title follows the mode.
            if(this.AllFilesRadioButton.Checked)
            {
                this.TargetTitleLabel.Text = "Select where to save the unencrypted and uncompressed backup to";
            }
            else
            {
                this.TargetTitleLabel.Text = "Select where to save extracted files to";
            }
            // Fills in the Desktop path when the box is empty and enables Next only for an
            // existing directory.
            this.UpdateTargetState ();
            this.TargetPanel.Visible = true;
            this.FilesPanel.Visible = false;
            this.OptionsPanel.Visible = false;
            this.ExtractPanel.Visible = false;
            this.DonePanel.Visible = false;
        }
        else if (this.Stage == 5) // Extracting
        {
            // Set now because DonePanel is shown later by ExtractWorkerRunWorkerCompleted without
            // touching this title.
            if(this.AllFilesRadioButton.Checked)
            {
                this.DoneTitleLabel.Text = "Unencrypting and uncompressing them to folder";
            }
            else
            {
                this.DoneTitleLabel.Text = "Copying selected files to folder";
            }
            this.ExtractPanel.Visible = true;
            this.DonePanel.Visible = false;
            this.TargetPanel.Visible = false;
            // Starts the extraction as soon as the panel shows; Back, Next and Exit stay disabled
            // until ShowCompletionSummary re-enables them.
            this.CollectFilesToProcess ();
        }
        else if (this.Stage == 6) // Finished
        {
            // Reached by Next after the summary has changed its text to Close.
            this.Close ();
        }
    }
    /// <summary>
    /// Control buttons enable if nessacery resources found. 
    /// </summary>
    protected void UpdateConfirmState ()
    {
        // Next on the intro screen needs the check box fully checked; Exit is always available
        // here.
        this.NextButton.Enabled = (this.ConfirmCheckBox.CheckState == CheckState.Checked);
        this.ExitButton.Enabled = true;
    }
    /// <summary>
    /// Enables the extraction options whose files are present.
    /// </summary>
    protected void UpdateOptionState()
    {
        // Key snapshot searched with Array.IndexOf, which compares with string equality, so each
        // lookup is exact and case-sensitive.
        String[] iKeys = new String[this.FilesByName.Keys.Count];
        this.FilesByName.Keys.CopyTo(iKeys, 0);
        // Each specific option is enabled only in user-files mode and only when its fixed file
        // name was found by the scan; AllCallHistoryCheckBox needs the mode alone.
        this.AddressBookCheckBox.Enabled = !this.AllFilesRadioButton.Checked && Array.IndexOf(iKeys, StringResolver.LookupString(2063285057)) > -1;
        this.BookmarksCheckBox.Enabled = !this.AllFilesRadioButton.Checked && Array.IndexOf(iKeys, StringResolver.LookupString(2063285010)) > -1;
        this.AllCallHistoryCheckBox.Enabled = !this.AllFilesRadioButton.Checked;
        this.CallHistoryCheckBox.Enabled = !this.AllFilesRadioButton.Checked && Array.IndexOf(iKeys, StringResolver.LookupString(2063285048)) > -1;
        this.FirefoxBookmarksCheckBox.Enabled = !this.AllFilesRadioButton.Checked && Array.IndexOf(iKeys, StringResolver.LookupString(2063283415)) > -1;
        this.SafariBookmarksCheckBox.Enabled = !this.AllFilesRadioButton.Checked && Array.IndexOf(iKeys, StringResolver.LookupString(2063283442)) > -1;
        // Disabled options are unchecked so choices from an earlier visit cannot reach
        // CollectFilesToProcess or ExtractFiles. Each uncheck raises CheckedChanged and re-enters
        // this method; the nested call sees that box already unchecked, so nesting is bounded by
        // the number of boxes.
        if(!this.AddressBookCheckBox.Enabled)
        {
            this.AddressBookCheckBox.Checked = false;
        }
        if(!this.BookmarksCheckBox.Enabled)
        {
            this.BookmarksCheckBox.Checked = false;
        }
        if(!this.AllCallHistoryCheckBox.Enabled)
        {
            this.AllCallHistoryCheckBox.Checked = false;
        }
        if(!this.CallHistoryCheckBox.Enabled)
        {
            this.CallHistoryCheckBox.Checked = false;
        }
        if(!this.FirefoxBookmarksCheckBox.Enabled)
        {
            this.FirefoxBookmarksCheckBox.Checked = false;
        }
        if(!this.SafariBookmarksCheckBox.Enabled)
        {
            this.SafariBookmarksCheckBox.Checked = false;
        }
        // Next is allowed in all-files mode, or in user-files mode when at least one option is
        // checked.
        this.NextButton.Enabled = this.AllFilesRadioButton.Checked || this.AddressBookCheckBox.Checked ||
                                        this.BookmarksCheckBox.Checked || this.AllCallHistoryCheckBox.Checked ||
                                        this.CallHistoryCheckBox.Checked || this.FirefoxBookmarksCheckBox.Checked ||
                                        this.SafariBookmarksCheckBox.Checked;
        // Stage 2 always allows going back and cancelling.
        this.BackButton.Enabled = true;
        this.ExitButton.Enabled = true;
    }
    /// <summary>
    /// Fills the backup list and shows the details of the selected backup.
    /// </summary>
    protected void LoadFolderChoices ()
    {
        // The combo box is filled once; every immediate subfolder of BackupPath becomes a
        // FolderMetadata entry, whether or not it holds packages.
        if(this.BackupComboBox.Items.Count == 0)
        {
            DirectoryInfo iDI = new DirectoryInfo(AppSettings.BackupPath);
            Console.WriteLine("Retreiving directories within " + AppSettings.BackupPath + "...");
            if(iDI.Exists)
            {
                foreach(DirectoryInfo iDirInfo in iDI.GetDirectories())
                {
                    this.BackupComboBox.Items.Add(new FolderMetadata(iDirInfo.FullName));
                }
            }
            // This text entry must stay last: BackupComboBoxSelectedIndexChanged treats the last
            // index as a request to browse, and inserts chosen folders just before it.
            this.BackupComboBox.Items.Add("Select different directory...");
            // Count minus one leaves the browse entry out of the number shown.
            this.BackupLinkLabel.Text = "Select an iTunes backup to extract files from... (" + StringHelper.FormatLong(this.BackupComboBox.Items.Count - 1) +
                              StringResolver.LookupString(2063283304);
            // The link starts at 40 plus the length of the formatted count and spans 14
            // characters; if three backups format as the one character "3", it covers characters
            // 41 through 54.
            this.BackupLinkLabel.LinkArea = new LinkArea(40 + StringHelper.FormatLong(this.BackupComboBox.Items.Count - 1).Length, 14);
        }
        // Selects the first real backup when nothing is selected. This raises
        // SelectedIndexChanged, whose handler calls this method again, so the details below are
        // filled by the nested call and again on return.
        if (this.BackupComboBox.SelectedIndex == -1 &&
            this.BackupComboBox.Items.Count > 1)
        {
            this.BackupComboBox.SelectedIndex = 0;
        }
        // Nothing selected means only the browse entry exists; Next stays off and the user can go
        // back or cancel.
        if (this.BackupComboBox.SelectedIndex == -1)
        {
            this.ExitButton.Enabled = true;
            this.BackButton.Enabled = true;
            return;
        }
        else if (this.BackupComboBox.Items.Count == 1)
        {
            this.NextButton.Enabled = false;
            return;
        }
        else
        {
            // Relies on the selection handler having moved off the browse entry before calling
            // here, since that entry is a string and this cast would fail on it.
            FolderMetadata aBackup = (FolderMetadata)this.BackupComboBox.SelectedItem;
            // When the folder has vanished since it was listed, the labels, SelectedPaths and Next
            // keep what the previous selection left.
            if(Directory.Exists(aBackup.FolderPath))
            {
                // Snapshot of the package paths taken here is what the scan worker iterates;
                // changing the selection later does not affect a scan already running.
                this.SelectedPaths = aBackup.PackagePaths.ToArray ();
                // Values go to labels by panel position: LastBackupValueLabel gets the serial
                // number, CapacityValueLabel the product version, FilesValueLabel the unique
                // identifier and SizeValueLabel the package count.
                this.LastBackupValueLabel.Text = aBackup.SerialNumber;
                this.CapacityValueLabel.Text = aBackup.ProductVersion;
                this.FilesValueLabel.Text = aBackup.UniqueIdentifier;
                this.SizeValueLabel.Text = StringHelper.FormatLong(this.SelectedPaths.Length);
                // Replace removes every occurrence of BackupPath, not only a leading one; with
                // BackupPath "C:\B" and a folder "C:\B\abc" the label shows "\abc".
                this.DirectoryValueLabel.Text = aBackup.FolderPath.Replace(AppSettings.BackupPath, String.Empty);
                // FormatValueLabel shows the encryption flag, while EncryptedValueLabel shows the
                // passcode flag and turns red when it is set.
                this.FormatValueLabel.Text = (aBackup.IsEncrypted) ? "Yes" : "No";
                this.EncryptedValueLabel.Text = (aBackup.WasPasscodeSet) ? "Yes" : StringResolver.LookupString(2063283673);
                this.EncryptedValueLabel.ForeColor = (aBackup.WasPasscodeSet) ? Color.Red : SystemColors.ControlText;
                // Scanning is allowed only for a backup with at least one package and no passcode
                // flag.
                this.NextButton.Enabled = this.SelectedPaths.Length > 0 && !aBackup.WasPasscodeSet;
            }
            this.ExitButton.Enabled = true;
            this.BackButton.Enabled = true;
        }
    }
    /// <summary>
    /// Prepares the file tree and starts reading the selected backup.
    /// </summary>
    protected void StartScan()
    {
        // Clears the previous scan's results on the UI thread before the worker starts, so
        // scanning again after Back does not merge two backups; from here on the worker is the
        // only writer of FilesByName.
        this.FilesByName.Clear ();
        this.FileTree.Nodes.Clear ();
        this.ScanProgressBar.Value = 0;

        // Each scan builds a fresh icon cache keyed by extension, so the old list is disposed
        // before it is replaced.
        if (this.FileTree.ImageList != null)
        {
            this.FileTree.ImageList.Dispose();
        }
        ImageList iList = new ImageList();
        iList.ImageSize = new Size (16, 16);
        this.FileTree.ImageList = iList;

        Icon iFolderIcon = ShellIcons.GetFolderIcon();
        // Registered under the empty key because AddPackageNode creates folder nodes with image
        // key ""; when no usable folder icon is returned, that key is absent.
        if (iFolderIcon != null &&
            iFolderIcon.Width > 0)
        {
            this.FileTree.ImageList.Images.Add("", iFolderIcon);
        }
        // RunWorkerAsync throws if the worker is still busy; NextButtonClick disables Next before
        // calling here, which prevents a second start.
        this.ScanWorker.RunWorkerAsync();
    }
    /// <summary>
    /// Shows how many files are checked.
    /// </summary>
    protected void UpdateSelectionCount()
    {
        // Counts checked leaf nodes only, so folders never add to the number; the total after it
        // is the count of distinct names, e.g. 3 checked out of 120.
        Int32 iCheckedNodes = CollectCheckedPaths (this.FileTree.Nodes).Count;
        this.SelectionCountLabel.Text = String.Concat(new Object[] { StringHelper.FormatLong(iCheckedNodes), StringResolver.LookupString(2063283699),
                                                                     this.FilesByName.Count, StringResolver.LookupString(2063283704) });
        this.ExitButton.Enabled = true;
        this.BackButton.Enabled = true;
        // File selection may proceed only with at least one file checked.
        this.NextButton.Enabled = iCheckedNodes > 0;
    }
    /// <summary>
    /// Defaults the destination folder and enables the next step if it exists.
    /// </summary>
    protected void UpdateTargetState()
    {
        this.ExitButton.Enabled = true;
        this.BackButton.Enabled = true;
        // ShowCompletionSummary renames Next to Close, and Back from the finished screen lands
        // here, so the text is restored.
        this.NextButton.Text = "Extract";
        // Setting Text raises TextChanged, which calls this method again; the nested call finds
        // the text filled and only updates Next.
        if(this.TargetPath.Text.Length == 0)
        {
            this.TargetPath.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
        }
        // Only existence is checked; Next stays off while the typed path is not an existing
        // directory.
        this.NextButton.Enabled = Directory.Exists (this.TargetPath.Text);
    }
    /// <summary>
    /// Event handler helper
    /// </summary>
    /// <param name="nodes">Collection to iterate</param>
    /// <returns>Collection of checked nodes</returns>
    protected static List<String> CollectCheckedPaths(TreeNodeCollection nodes)
    {
        // Starts a fresh list on each call, so results never accumulate between calls.
        return CollectCheckedPaths (nodes, new List<String>());
    }
    /// <summary>
    /// Collects the names (package paths) of the checked file nodes at every depth.
    /// </summary>
    /// <param name="nodes">Collection to iterate</param>
    /// <param name="paths">List to add to</param>
    /// <returns>The list</returns>
    protected static List<String> CollectCheckedPaths(TreeNodeCollection nodes, List<String> paths)
    {
        // A leaf is a node with no children; for file nodes AddPackageNode stores the package path
        // as Name, so the list holds package paths. Recursion continues into every child whatever
        // the parent's state, so a checked file under an unchecked folder still counts.
        foreach (TreeNode iNode in nodes)
        {
            if (iNode.Checked && iNode.Nodes.Count == 0)
            {
                paths.Add (iNode.Name);
            }
            CollectCheckedPaths (iNode.Nodes, paths);
        }
        return paths;
    }
    /// <summary>
    /// Checks or unchecks every node below.
    /// </summary>
    /// <param name="nodes">Collection to iterate</param>
    /// <param name="check">Checked state</param>
    protected static void CheckNodes(TreeNodeCollection nodes, Boolean check)
    {
        // Every node of the subtree ends up in the requested state, reached either directly or
        // through the AfterCheck handler. Each changed node also triggers UpdateSelectionCount, so
        // checking a folder with 50 unchecked files recounts 51 times.
        foreach (TreeNode iNode in nodes)
        {
            if (iNode.Checked == check)
            {
                // No AfterCheck follows an unchanged state, so go below here
                CheckNodes (iNode.Nodes, check);
            }
            else
            {
                iNode.Checked = check; // AfterCheck goes below
            }
        }
    }
    /// <summary>
    /// Collects the files to copy and starts the extraction.
    /// </summary>
    protected void CollectFilesToProcess ()
    {
        // Both lists are cleared so returning to stage 5 after Back does not add to an earlier
        // run.
        this.SelectedFiles.Clear ();
        this.ExtractedFiles.Clear ();
        // All-files mode takes the checked tree files. Otherwise only the all-call-history option
        // adds files; the other options leave the list empty, since ExtractFiles exports their
        // databases itself and the worker then has nothing to copy.
        if (this.AllFilesRadioButton.Checked)
        {
            foreach (String iFile in CollectCheckedPaths (this.FileTree.Nodes))
            {
                this.SelectedFiles.Add (iFile);
            }
        }
        else if (this.AllCallHistoryCheckBox.Checked)
        {
            foreach (String iFile in this.FilesByName.Keys)
            {
                // The first test is case-sensitive, the second is not:
                // "Library/CallHistory/call_history.db" matches, "Library/callhistory.db" does
                // not.
                if (iFile.IndexOf ("CallHistory") > -1 &&
                    iFile.ToLower ().IndexOf ("db") > -1)
                {
                    this.SelectedFiles.Add (this.FilesByName[iFile]);
                }
            }
        }
        this.ExtractProgressBar.Value = 0;
        // Without LowLevel the list is cut to one file and the progress bar is first run by
        // ProgressTimer, whose tick calls ExtractFiles at 100; with LowLevel, ExtractFiles runs at
        // once.
        if (!AppSettings.LowLevel)
        {
            this.ExtractStatusLabel.Text = StringResolver.LookupString(2063283616);
            Int32 iLimit = 1;
            if (this.SelectedFiles.Count > iLimit)
            {
                MessageBox.Show(String.Concat(new Object[] { StringResolver.LookupString(2063283464), iLimit, StringResolver.LookupString(2063283498), iLimit,
                                                             StringResolver.LookupString(2063283855) }), "iPhone Backup Extractor", MessageBoxButtons.OK);
                // GetRange returns a new list, which replaces the field; with 5 selected files
                // only the first remains.
                this.SelectedFiles = this.SelectedFiles.GetRange (0, iLimit);
            }
            this.ExtractProgressBar.Value = 0;
            // The designer leaves Interval at the default of 100 ms, so the bar takes about 100
            // ticks, roughly ten seconds, before ExtractFiles runs.
            this.ProgressTimer.Enabled = true;
        }
        else
        {
            this.ExtractFiles ();
        }
    }
    /// <summary>
    /// Runs the database exports for the checked options synchronously on the UI thread, then
    /// starts ExtractWorker for SelectedFiles whatever happened. Each export reads the package
    /// found under a fixed name in FilesByName; UpdateOptionState enables an option only when that
    /// name exists. A FileNotFoundException or BadImageFormatException stops the exports not yet
    /// run but not the worker.
    /// </summary>
    protected void ExtractFiles ()
    {
        this.ExtractStatusLabel.Text = StringResolver.LookupString(2063283778) + StringHelper.FormatLong(this.SelectedFiles.Count) + StringResolver.LookupString(2063283791);

        try
        {
            // Copies the database contents to a temporary file in the destination, queries it into
            // a delimited text file there, then deletes the temporary file. Deletion is skipped
            // when an exception leaves this block early.
            if (this.AddressBookCheckBox.Checked)
            {
                String iDatabasePath = this.TargetPath.Text + Path.DirectorySeparatorChar + StringResolver.LookupString(2063285395);
                File.WriteAllBytes(iDatabasePath, PackageFile.Open(this.FilesByName[StringResolver.LookupString(2063285057)]).GetContents());

                StringBuilder iSB = new StringBuilder();
                iSB.Append(StringResolver.LookupString(2063283733));
                iSB.Append(StringResolver.LookupString(2063284114));
                iSB.Append(StringResolver.LookupString(2063284072));

                // One row per record: column 0 is the record id used in the two follow-up queries,
                // and the remaining columns are written in order below.
                Dictionary<Int32, String[]> iRows = SqliteDatabase.RunQuery(iDatabasePath, StringResolver.LookupString(2063284011));
                foreach(String[] iRow in iRows.Values)
                {
                    String iFileID = iRow[0];
                    // The id is concatenated into SQL text, so single quotes are doubled: "a'b"
                    // becomes "a''b". A null id stays null and concatenates as nothing.
                    String iQueryID = iFileID == null ? null : iFileID.Replace("'", "''");

                    String iFileValue1 = null;
                    String iFileValue2 = null;
                    String iFileValue3 = null;
                    String iFileValue4 = null;
                    String iFileValue5 = null;
                    String iFileValue6 = null;
                    String iFileValue7 = null;
                    String iFileValue8 = null;
                    String iFileValue9 = null;
                    String iFileValue10 = null;
                    String iFileValue11 = null;

                    // Each detail row's second column, with two substrings removed and lowercased,
                    // is compared with nine labels; rows matching none are then tested by their
                    // third column against two more. A later row with the same label overwrites an
                    // earlier value.
                    Dictionary<Int32, String[]> iFileData = SqliteDatabase.RunQuery (iDatabasePath, StringResolver.LookupString(2063282351) + iQueryID);
                    foreach(String[] iData in iFileData.Values)
                    {
                        String iKey = iData[1].Replace(StringResolver.LookupString(2063282673), String.Empty).Replace(StringResolver.LookupString(2063282686), String.Empty).ToLower();
                        if(iKey == StringResolver.LookupString(2063282667))
                        {
                            iFileValue1 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282576))
                        {
                            iFileValue2 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282563))
                        {
                            iFileValue3 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282573))
                        {
                            iFileValue4 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282618))
                        {
                            iFileValue5 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282598))
                        {
                            iFileValue6 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282514))
                        {
                            iFileValue7 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282499))
                        {
                            iFileValue8 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282510))
                        {
                            iFileValue9 = iData[0];
                        }
                        else if(iData[2] == StringResolver.LookupString(2063282555))
                        {
                            iFileValue11 = iData[0];
                        }
                        else if(iData[2] == StringResolver.LookupString(2063282530))
                        {
                            iFileValue10 = iData[0];
                        }
                    }

                    // Second query for the record's linked rows, matched on the lowercased second
                    // column against six labels; unmatched rows are ignored.
                    Dictionary<Int32, String[]> iLinkData = SqliteDatabase.RunQuery (iDatabasePath, StringResolver.LookupString(2063282538) + iQueryID + StringResolver.LookupString(2063282816));
                    String iLinkValue1 = null;
                    String iLinkValue2 = null;
                    String iLinkValue3 = null;
                    String iLinkValue4 = null;
                    String iLinkValue5 = null;
                    String iLinkValue6 = null;
                    foreach(String[] iData in iLinkData.Values)
                    {
                        String iKey = iData[1].ToLower();
                        if(iKey == StringResolver.LookupString(2063282872))
                        {
                            iLinkValue1 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282859))
                        {
                            iLinkValue2 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282775))
                        {
                            iLinkValue3 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282780))
                        {
                            iLinkValue4 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282766))
                        {
                            iLinkValue5 = iData[0];
                        }
                        else if(iKey == StringResolver.LookupString(2063282812))
                        {
                            iLinkValue6 = iData[0];
                        }
                    }

                    // Column 0 is skipped; column 11 is decoded as a date unless empty, and all
                    // others are appended as text. A 13-column row thus yields 12 fields, the
                    // eleventh of them a date.
                    for(Int32 i = 0; i < iRow.Length; i++)
                    {
                        if(i == 0)
                        {
                            continue;
                        }
                        if(i != 11)
                        {
                            SqliteDatabase.AppendField(iSB, iRow[i]);
                        }
                        else if(StringHelper.ToStringOrEmpty(iRow[i]).Length == 0)
                        {
                            SqliteDatabase.AppendField(iSB, String.Empty);
                        }
                        else
                        {
                            SqliteDatabase.AppendField(iSB, SqliteDatabase.DecodeDate(iRow[i], true).ToString());
                        }
                    }
                    // The extra fields follow this sequence, not their numbering; the output
                    // columns must stay in step with the header appended at the start of the
                    // buffer.
                    SqliteDatabase.AppendField(iSB, iFileValue1);
                    SqliteDatabase.AppendField(iSB, iFileValue3);
                    SqliteDatabase.AppendField(iSB, iFileValue2);
                    SqliteDatabase.AppendField(iSB, iFileValue4);
                    SqliteDatabase.AppendField(iSB, iFileValue5);
                    SqliteDatabase.AppendField(iSB, iFileValue8);
                    SqliteDatabase.AppendField(iSB, iFileValue9);
                    SqliteDatabase.AppendField(iSB, iFileValue6);
                    SqliteDatabase.AppendField(iSB, iFileValue7);
                    SqliteDatabase.AppendField(iSB, iFileValue11);
                    SqliteDatabase.AppendField(iSB, iFileValue10);
                    SqliteDatabase.AppendField(iSB, iLinkValue1);
                    SqliteDatabase.AppendField(iSB, iLinkValue3);
                    SqliteDatabase.AppendField(iSB, iLinkValue2);
                    SqliteDatabase.AppendField(iSB, iLinkValue6);
                    SqliteDatabase.AppendField(iSB, iLinkValue4);
                    SqliteDatabase.AppendField(iSB, iLinkValue5);
                    // Replaces the buffer's last character with a line break, ending the record.
                    if (iSB.Length > 0)
                    {
                        iSB.Remove (iSB.Length - 1, 1).Append ('\n');
                    }
                }
                // Written once after all records, then the temporary database is removed.
                File.WriteAllText(this.TargetPath.Text + Path.DirectorySeparatorChar + StringResolver.LookupString(2063282794), iSB.ToString ());
                File.Delete(iDatabasePath);
            }
            // Bookmarks export: the chart passed to ExportTable is keyed by column index, each
            // entry a table of string pairs; here column 3 gets two pairs and column 1 one.
            if (this.BookmarksCheckBox.Checked) // Bookmarks
            {
                Dictionary<Int32, Dictionary<String, String>> iConversionChart = new Dictionary<Int32, Dictionary<String, String>>();
                Dictionary<String, String> iKeyValueReplacements = new Dictionary<String, String>();
                iKeyValueReplacements.Add(StringResolver.LookupString(2063282530), StringResolver.LookupString(2063282719));
                iKeyValueReplacements.Add(StringResolver.LookupString(2063282696), StringResolver.LookupString(2063282736));
                iConversionChart.Add(3, iKeyValueReplacements);
                Dictionary<String, String> iDefaultValueReplacements = new Dictionary<String, String>();
                iDefaultValueReplacements.Add(StringResolver.LookupString(2063285388), StringResolver.LookupString(2063285434));
                iConversionChart.Add(1, iDefaultValueReplacements);
                SqliteDatabase.ExportTable(this.TargetPath.Text, this.FilesByName[StringResolver.LookupString(2063285010)], StringResolver.LookupString(2063282721),
                                StringResolver.LookupString(2063283195),
                        iConversionChart);
            }
            // Call-history export uses the same chart layout as bookmarks, with different pairs
            // for column 3.
            if (this.CallHistoryCheckBox.Checked) // Call history
            {
                Dictionary<Int32, Dictionary<String, String>> iConversionChart = new Dictionary<Int32, Dictionary<String, String>>();
                Dictionary<String, String> iKeyValueReplacements = new Dictionary<String, String>();
                iKeyValueReplacements.Add(StringResolver.LookupString(2063283180), StringResolver.LookupString(2063282719));
                iKeyValueReplacements.Add(StringResolver.LookupString(2063283092), StringResolver.LookupString(2063282736));
                iConversionChart.Add(3, iKeyValueReplacements);
                Dictionary<String, String> iDefaultValueReplacements = new Dictionary<String, String>();
                iDefaultValueReplacements.Add(StringResolver.LookupString(2063285388), StringResolver.LookupString(2063285434));
                iConversionChart.Add(1, iDefaultValueReplacements);
                SqliteDatabase.ExportTable(this.TargetPath.Text, this.FilesByName[StringResolver.LookupString(2063285048)], StringResolver.LookupString(2063283100),
                                StringResolver.LookupString(2063283031),
                        iConversionChart);
            }
            // Firefox export passes a single pair table for column 0.
            if (this.FirefoxBookmarksCheckBox.Checked) // Firefox bookmarks
            {
                Dictionary<Int32, Dictionary<String, String>> iConversionChart = new Dictionary<Int32, Dictionary<String, String>>();
                Dictionary<String, String> iDefaultValueReplacements = new Dictionary<String, String>();
                iDefaultValueReplacements.Add(StringResolver.LookupString(2063285388), StringResolver.LookupString(2063285415));
                iConversionChart.Add(0, iDefaultValueReplacements);
                SqliteDatabase.ExportTable(this.TargetPath.Text, this.FilesByName[StringResolver.LookupString(2063283415)], StringResolver.LookupString(2063283009),
                                StringResolver.LookupString(2063281362),
                        iConversionChart);
            }
            // Safari export registers one pair table for both columns 3 and 4; the two entries
            // share the same dictionary instance.
            if (this.SafariBookmarksCheckBox.Checked) // Safari bookmarks
            {
                Dictionary<Int32, Dictionary<String, String>> iConversionChart = new Dictionary<Int32, Dictionary<String, String>>();
                Dictionary<String, String> iDefaultValueReplacements = new Dictionary<String, String>();
                iDefaultValueReplacements.Add(StringResolver.LookupString(2063285388), StringResolver.LookupString(2063285415));
                iConversionChart.Add(3, iDefaultValueReplacements);
                iConversionChart.Add(4, iDefaultValueReplacements);
                SqliteDatabase.ExportTable(this.TargetPath.Text, this.FilesByName[StringResolver.LookupString(2063283442)], StringResolver.LookupString(2063281346),
                                StringResolver.LookupString(2063281293),
                        iConversionChart);
            }
        }
        catch (FileNotFoundException)
        {
            // Shown once for the whole export block; exports after the failing one are skipped.
            MessageBox.Show("Some files were missing from a saved backup path. Please select a new backup path and try again.");
        }
        catch (BadImageFormatException)
        {
            MessageBox.Show("You must have the .Net Framework 3.5 SP1 installed in order to use this feature. Visit iPBEx for more information.");
        }

        // Always started, even after a failed export; with an empty SelectedFiles the worker
        // completes at once and the summary appears.
        this.ExtractWorker.RunWorkerAsync();
    }
    /// <summary>
    /// Shows the result of the extraction.
    /// </summary>
    protected void ShowCompletionSummary ()
    {
        // All-files mode reports extracted against selected counts and picks singular or plural
        // text by SelectedFiles.Count being at most one; other modes show a fixed sentence with
        // the destination path.
        if (this.AllFilesRadioButton.Checked)
        {
            this.SummaryTextBox.Text = StringHelper.FormatLong(this.ExtractedFiles.Count) + StringResolver.LookupString(2063283699) +
                                       StringHelper.FormatLong(this.SelectedFiles.Count) + StringResolver.LookupString(2063281499) +
                                       (this.SelectedFiles.Count <= 1 ? String.Empty : StringResolver.LookupString(2063281479)) +
                                       StringResolver.LookupString(2063281487) + Environment.NewLine + Environment.NewLine +
                                       StringResolver.LookupString(2063281429) +
                                       (this.SelectedFiles.Count <= 1 ? StringResolver.LookupString(2063281457) : StringResolver.LookupString(2063281414)) +
                                       StringResolver.LookupString(2063281470) + this.TargetPath.Text + StringResolver.LookupString(2063281873);
        }
        else
        {
            this.SummaryTextBox.Text = StringResolver.LookupString(2063281880) + this.TargetPath.Text + StringResolver.LookupString(2063281873);
        }
        this.ExitButton.Enabled = true;
        this.BackButton.Enabled = true;
        // Next now reads Close and moves to stage 6, which closes the form; Back returns to the
        // destination screen, where UpdateTargetState restores the text.
        this.NextButton.Text = "Close";
        this.NextButton.Enabled = true;
    }
    #endregion
    #region Events
    void ScanWorkerProgressChanged (object sender, ProgressChangedEventArgs e)
    {
        // Receives 0 to 100 from the scan worker; the event runs on the UI thread.
        this.ScanProgressBar.Value = (e.ProgressPercentage);
    }
    /// <summary>
    /// Reads every package of the selected backup and builds the file tree.
    /// When a file name appears in more than one package, the most recently written package is used.
    /// </summary>
    /// <param name="sender">Event emitter.</param>
    /// <param name="e">Event arguments.</param>
    void ScanWorkerDoWork (object sender, DoWorkEventArgs e)
    {
        // The outer catch reports unexpected errors; DoWork then returns normally without setting
        // Cancel, so completion still advances to stage 2 with whatever FilesByName holds and an
        // empty tree.
        try
        {
            Int32 iProgress = 0;
            // Detached root that never enters FileTree; nodes are built here on the worker thread
            // and moved into the visible tree in one Invoke at the end.
            TreeNode iFoldersAdded = new TreeNode();
            // Limits the duplicate-name warning to one message per scan.
            Boolean iSyncProblem = false;

            foreach (String iPackagePath in this.SelectedPaths)
            {
                Console.WriteLine("Extracting " + iPackagePath);
                PackageFile iPackage;
                try
                {
                    // Each handled failure asks whether to go on; Cancel sets e.Cancel, so
                    // completion shows the backup screen again instead of advancing. Other
                    // exceptions are reported and the package is skipped without asking.
                    iPackage = PackageFile.Open(iPackagePath);
                }
                catch (CorruptDataException)
                {
                    DialogResult iDR = MessageBox.Show("There was an error reading the manifest file for your backup with path: '" + iPackagePath + "'. "
                                           + "Do you wish to continue the process using the remaining backups?", "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                    if (iDR == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    continue;
                }
                catch (DataFormatException)
                {
                    DialogResult iDR = MessageBox.Show("There was an error reading the manifest file for your backup with path: '" + iPackagePath + "'. "
                                           + "It is likely that this version of iPhone Backup Extractor does not support this version of iTunes. You can try downloading the latest version at " +
                                                       "http://extractor.example " +
                                           "Do you wish to continue the process using the remaining backups?", "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                    if (iDR == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    continue;
                }
                catch (System.IO.FileNotFoundException)
                {
                    DialogResult iDR = MessageBox.Show("The backup file " + iPackagePath + " could not be found. "
                                           + "Do you wish to continue the process using the remaining backups?", "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                    if (iDR == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    continue;
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    DialogResult iDR = MessageBox.Show("The backup file " + iPackagePath + " could not be found. "
                                           + "Do you wish to continue the process using the remaining backups?", "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                    if (iDR == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    continue;
                }
                catch (IOException iEx)
                {
                    DialogResult iDR = MessageBox.Show("There was an error reading the manifest file for your backup with path: '" + iPackagePath + "'. "
                                           + "Attempts to resolve: "+iEx.Message+". Do you wish to continue the process using the remaining backups?", "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                    if (iDR == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    continue;
                }
                catch (Exception iEx)
                {
                    MainForm.ShowErrorFor(iPackagePath, iEx);
                    continue;
                }
                // Drops the opened package's data right away; only FilePath is used from here on.
                iPackage.Data = this.EmptyBytes;
                // A repeated name keeps the package whose file was written later; the older one is
                // ignored. Either way the warning is shown once per scan.
                if (this.FilesByName.ContainsKey(iPackage.FilePath))
                {
                    if (File.GetLastWriteTime(iPackagePath) >
                       File.GetLastWriteTime(this.FilesByName[iPackage.FilePath]))
                    {
                        if (!iSyncProblem)
                        {
                            MessageBox.Show("The program " + iPackage.FilePath + " is synced to multiple iTunes" +
                                " backups. The more recently synced backup has been used. This may cause the files extracted to" +
                                " be inconsistent. Make sure you extract from the most recently synced device though. Continuing file extraction:\r\n" +
                                iPackagePath + "\r\n" + this.FilesByName[iPackage.FilePath] + StringResolver.LookupString(2063280486));
                            iSyncProblem = true;
                        }
                        // Find matches node Names recursively; the existing file node is keyed by
                        // the old package path, which is present because it was added together
                        // with the FilesByName entry, so renaming it makes tree selection pick the
                        // newer package.
                        iFoldersAdded.Nodes.Find(this.FilesByName[iPackage.FilePath], true)[0].Name = iPackagePath;
                        this.FilesByName[iPackage.FilePath] = iPackagePath;
                    }
                    else if (!iSyncProblem)
                    {
                        MessageBox.Show("The program " + iPackage.FilePath + " is synced to multiple iTunes" +
                            " backups. The more recently synced backup has been used. This may cause the files extracted to" +
                            " be inconsistent. Make sure you extract from the most recently synced device though. Continuing file extraction:\r\n" +
                            this.FilesByName[iPackage.FilePath] + "\r\n" + iPackagePath + StringResolver.LookupString(2063280486));
                        iSyncProblem = true;
                    }
                }
                else
                {
                    // New name: mapped and placed in the tree. The extension key is the lowercased
                    // text after the dot, empty when there is none.
                    this.FilesByName.Add(iPackage.FilePath, iPackagePath);
                    this.AddPackageNode(iFoldersAdded, iPackagePath, iPackage.FilePath,
                                        StringHelper.ToStringOrEmpty(StringHelper.GetSuffixAfterDot(iPackage.FilePath.ToCharArray())).ToLower());
                    // Progress advances only for new names, so duplicates and failures leave the
                    // bar short; with 10 packages and 2 duplicates it ends at 80. Integer
                    // division: the 3rd of 7 gives 300/7 = 42.
                    ScanWorker.ReportProgress(((100 * ++iProgress) / this.SelectedPaths.Length));
                }
            }
            AddNodesHandler iCopyNodesFromMemory = new AddNodesHandler(this.AddNodesToTree);
            // Invoke blocks until AddNodesToTree has run on the UI thread, so the tree is filled
            // before RunWorkerCompleted fires.
            this.Invoke(iCopyNodesFromMemory, new object[]{iFoldersAdded});
        }
        catch (Exception ex)
        {
            // Errors raised while adding nodes or by Invoke also end up here and stop the scan.
            MainForm.ShowError(ex);
        }
    }
    /// <summary>
    /// Adds another image to the icon cache.
    /// </summary>
    /// <param name="sKey">File extension (compressed)</param>
    /// <param name="sBitmap">Image data</param>
    protected void AddImageToList (String sKey, Image sBitmap)
    {
        // Called through Invoke from AddPackageNode so the image list is changed only on the UI
        // thread.
        this.FileTree.ImageList.Images.Add (sKey, sBitmap);
    }
    /// <summary>
    /// Adds another image to the icon cache.
    /// </summary>
    /// <param name="sKey">File extension (compressed)</param>
    /// <param name="sIcon">Icon data</param>
    protected void AddIconToList (String sKey, Icon sIcon)
    {
        // Same marshalling as AddImageToList, for icons.
        this.FileTree.ImageList.Images.Add (sKey, sIcon);
    }
    /// <summary>
    /// Moves the collected nodes into the file tree.
    /// </summary>
    /// <param name="sNode">Node holding the collected nodes</param>
    protected void AddNodesToTree(TreeNode sNode)
    {
        // Copies the collected top-level nodes into an array, adds them as FileTree roots, then
        // sorts the whole tree by node text.
        TreeNode[] iTreeNodeArray = new TreeNode[sNode.Nodes.Count];
        sNode.Nodes.CopyTo(iTreeNodeArray,0);
        this.FileTree.Nodes.AddRange(iTreeNodeArray);
        this.FileTree.Sort ();
    }
    /// <summary>
    /// Places a node for the package file under its folder nodes, creating them as needed,
    /// and caches an icon for it.
    /// </summary>
    /// <param name="sNode">Node collection</param>
    /// <param name="sPackagePath">Path to the package file</param>
    /// <param name="sFilePath">Name of the file inside the backup</param>
    /// <param name="sCachedExtensionKey">File extension (compressed)</param>
    protected void AddPackageNode (TreeNode sNode, String sPackagePath, String sFilePath, String sCachedExtensionKey)
    {
        // This method runs on the scan worker, so image list changes go through these delegates
        // and Invoke.
        AddImageHandler iAddImage = new AddImageHandler (this.AddImageToList);
        AddIconHandler iAddIcon = new AddIconHandler (this.AddIconToList);

        // Files without an extension share the "file" icon key.
        if(sCachedExtensionKey.Length == 0)
        {
            sCachedExtensionKey = "file";
        }
        Image iImage;
        // An icon is fetched once per extension: the first file with a new extension gets the
        // shell icon or, failing that, the embedded resource, and registers it; later files reuse
        // it.
        if(this.FileTree.ImageList.Images.ContainsKey (sCachedExtensionKey))
        {
            iImage = this.FileTree.ImageList.Images[sCachedExtensionKey];
        }
        else
        {
            Icon iIcon = ShellIcons.GetFileIcon(sFilePath);
            if (iIcon == null)
            {
                // GetManifestResourceStream returns null when this resource name does not match an
                // embedded resource.
                using (Stream iIconResource = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("iPhoneBackupExtractor.Resources.File.ico"))
                {
                    iIcon = new Icon(iIconResource);
                }
            }
            this.Invoke (iAddIcon, new object[]{ sCachedExtensionKey, iIcon });
            iImage = iIcon.ToBitmap ();
        }
        // Splitting "Library/AddressBook/x.jpg" gives folders "Library" and "AddressBook" and the
        // file "x.jpg". Folder nodes use their segment as key and text with image key "", the
        // folder icon; the file node is keyed by the package path.
        String[] iKeyHierarchy = sFilePath.Split (new Char[] {'/'});
        TreeNodeCollection iCurrentNode = sNode.Nodes;
        if (iKeyHierarchy.Length > 1)
        {
            TreeNode iGrowingNode;
            // The top folder is reused when a node with that key already exists at the root,
            // otherwise created.
            if(!iCurrentNode.ContainsKey (iKeyHierarchy[0]))
            {
                iGrowingNode = iCurrentNode.Add (iKeyHierarchy[0], iKeyHierarchy[0], "");
            }
            else
            {
                iGrowingNode = iCurrentNode[iKeyHierarchy[0]];
            }

            // Walks the middle segments, index 1 to Length - 2, reusing a child with that key or
            // creating it; the last segment is the file itself.
            for (Int32 i = 1; i < iKeyHierarchy.Length - 1; i++)
            {
                if (iGrowingNode.GetNodeCount (false) == 0 ||
                    (iGrowingNode.GetNodeCount (false) > 0 && !iGrowingNode.Nodes.ContainsKey (iKeyHierarchy[i])))
                {
                    iGrowingNode = iGrowingNode.Nodes.Add (iKeyHierarchy[i], iKeyHierarchy[i], "");
                }
                else
                {
                    iGrowingNode = iGrowingNode.Nodes[iKeyHierarchy[i]];
                }
            }
            // Names of the form "Library/<name>/LBPreview.jpg" get a preview icon: the package
            // contents are decoded as an image and stored under "<name>.jpg", e.g. "Foo.jpg",
            // which becomes the key of folder "<name>" and of the file node. Undecodable data
            // stores the extension icon under that key instead.
            if (iKeyHierarchy.Length == 3 && iKeyHierarchy[0] == "Library" &&
                iKeyHierarchy[2] == "LBPreview.jpg")
            {
                // Exceptions from Open here are outside the inner try and escape to the scan's
                // outer handler, ending the scan.
                PackageFile iRetreiveIconFromPhoto = PackageFile.Open(sPackagePath);
                try
                {
                    if (iRetreiveIconFromPhoto.GetContents() != null)
                    {
                        Stream iMemStream = new MemoryStream(iRetreiveIconFromPhoto.GetContents());
                        try
                        {
                            Image iPhotoMiniView = System.Drawing.Image.FromStream(iMemStream);
                            this.Invoke(iAddImage, new object[] { iKeyHierarchy[1] + ".jpg", iPhotoMiniView });
                        }
                        catch (System.ArgumentException)
                        { // invalid image data
                            this.Invoke(iAddImage, new object[] { iKeyHierarchy[1] + ".jpg", iImage });
                        }
                        catch (System.Runtime.InteropServices.ExternalException)
                        { // invalid memory
                            this.Invoke(iAddImage, new object[] { iKeyHierarchy[1] + ".jpg", iImage });
                        }

                        sCachedExtensionKey = iKeyHierarchy[1] + ".jpg";
                        iGrowingNode.ImageKey = iKeyHierarchy[1] + ".jpg";
                    }
                }
                catch (ParseException)
                {
                }
                
            }
            // Both image keys are set so the icon stays the same when the node is selected.
            iGrowingNode.Nodes.Add (sPackagePath, iKeyHierarchy[iKeyHierarchy.Length - 1], sCachedExtensionKey).SelectedImageKey = sCachedExtensionKey;
        }
        else
        {
            // Last index
            iCurrentNode.Add (sPackagePath, iKeyHierarchy[iKeyHierarchy.Length - 1], sCachedExtensionKey);
        }
    }
    /// <summary>
    /// Moves on to the next screen once the backup has been read, or shows the backup screen again if the scan was cancelled.
    /// </summary>
    void ScanWorkerRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
    {
        // A cancelled scan keeps Stage at 1, so ShowStage shows the backup screen again with its
        // details.
        if (!e.Cancelled)
        {
            this.Stage ++;
        }
        this.ShowStage (true);
    }
    void NextButtonClick (object sender, EventArgs e)
    {
        // Stage 1 does not advance here: it shows the scan panel and starts the scan, and
        // ScanWorkerRunWorkerCompleted advances the stage. All buttons are disabled so the scan
        // cannot be started twice.
        if(this.Stage == 1)
        {
            this.BackButton.Enabled = false;
            this.NextButton.Enabled = false;
            this.ExitButton.Enabled = false;
            // Visibility copies the setting as it stands.
            this.AccessWarningLabel.Visible = AppSettings.HasRequiredUsbDrivers;
            this.ScanPanel.Visible = true;
            this.OptionsPanel.Visible = false;
            this.BackupPanel.Visible = false;
            this.StartScan ();
            return;
        }
        // User-files mode skips the file tree, going from 2 to 4; BackButtonClick mirrors this
        // from 4 to 2.
        if(this.Stage == 2 && this.UserFilesRadioButton.Checked)
        {
            this.Stage += 2;
        }
        else
        {
            this.Stage ++;
        }
        this.ShowStage (true);
    }
    void BackButtonClick (object sender, EventArgs e)
    {
        // Mirror of the skip in NextButtonClick, so Back from the destination returns to the
        // options screen in user-files mode.
        if(this.Stage == 4 && this.UserFilesRadioButton.Checked)
        {
            this.Stage -= 2;
        }
        else
        {
            this.Stage --;
        }
        this.ShowStage (false);
    }
    void AboutButtonClick (object sender, EventArgs e)
    {
        // Opened modally; the form waits until it closes.
        AboutForm iAbout = new AboutForm();
        iAbout.ShowDialog();
    }
    void ConfirmCheckBoxCheckedChanged (object sender, EventArgs e)
    {
        // Re-evaluates Next each time the box changes.
        this.UpdateConfirmState ();
    }
    void BackupComboBoxSelectedIndexChanged (object sender, EventArgs e)
    {
        // Choosing the last, browse entry opens the folder dialog. A chosen folder with packages
        // is inserted before the browse entry and selected; an empty folder or a cancelled dialog
        // selects index 0. Setting SelectedIndex re-raises this event, so LoadFolderChoices runs
        // in the nested call and again below.
        if (this.BackupComboBox.SelectedIndex == this.BackupComboBox.Items.Count - 1)
        {
            // The dialog opens at the Desktop the first time and at the last chosen folder
            // afterwards, since SelectedPath keeps the choice.
            if (this.BackupFolderDialog.SelectedPath.Length == 0)
            {
                this.BackupFolderDialog.SelectedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            }
            if (this.BackupFolderDialog.ShowDialog () == DialogResult.OK)
            {
                FolderMetadata iBackup = new FolderMetadata (this.BackupFolderDialog.SelectedPath);
                if(iBackup.PackagePaths.Count == 0)
                {
                    MessageBox.Show ("No files were found in the selected directory.", "No files found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // When only the browse entry exists, index 0 is that entry again; the index
                    // does not change, so no further event is raised.
                    this.BackupComboBox.SelectedIndex = 0;
                    return;
                }
                this.BackupComboBox.Items.Insert (this.BackupComboBox.Items.Count - 1, iBackup);
                // Count - 2 is the inserted entry: with 3 backups plus the browse entry, the new
                // entry goes in at 3 and the list has 5 items, so 5 - 2 = 3.
                this.BackupComboBox.SelectedIndex = this.BackupComboBox.Items.Count - 2;
            }
            else
            {
                this.BackupComboBox.SelectedIndex = 0;
            }
        }
        this.LoadFolderChoices ();
    }
    void BrowseButtonClick (object sender, EventArgs e)
    {
        // Same start-folder rule as the backup dialog.
        if (this.TargetFolderDialog.SelectedPath.Length == 0)
        {
            this.TargetFolderDialog.SelectedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
        }
        if (this.TargetFolderDialog.ShowDialog () == DialogResult.OK)
        {
            // Setting Text already runs UpdateTargetState through TextChanged; the explicit call
            // repeats it.
            this.TargetPath.Text = this.TargetFolderDialog.SelectedPath;
            this.UpdateTargetState ();
        }
    }
    void TargetPathTextChanged (object sender, EventArgs e)
    {
        // Keeps Next in step with whether the typed path exists.
        this.UpdateTargetState ();
    }
    /// <summary>
    /// Runs on the worker thread. For each selected package it opens it, builds a destination path
    /// under TargetPath from the inner file name, checks the result stays inside TargetPath,
    /// creates folders, asks before overwriting, then writes in-memory Data for encrypted packages
    /// or copies the source file otherwise. Any return ends the whole extraction, and completion
    /// still shows the summary with the counts so far.
    /// </summary>
    void ExtractWorkerDoWork (object sender, DoWorkEventArgs e)
    {
        try
        {
            Int32 iProgress = 0;
            foreach (String iFilePath in this.SelectedFiles)
            {
                PackageFile iPackage;
                try
                {
                    // Only DirectoryNotFoundException is handled per file; other failures from
                    // Open reach the outer catch and end the loop.
                    iPackage = PackageFile.Open(iFilePath);
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    DialogResult iDR = MessageBox.Show("There was an error reading the manifest file for your backup with path: '" + iFilePath + StringResolver.LookupString(2063280674),
                                                       "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                    if (iDR == DialogResult.Cancel)
                    {
                        return;
                    }
                    continue;
                }
                StringBuilder iStructuredFilePath = new StringBuilder ();
                iStructuredFilePath.Append (this.TargetPath.Text).Append (System.IO.Path.DirectorySeparatorChar);
                // Characters listed in InvalidPathChars are dropped and '/' or '\' become the
                // platform separator; with ':' listed, "Media/DCIM/a:b.jpg" becomes
                // TargetPath\Media\DCIM\ab.jpg.
                foreach (Char iPathChar in iPackage.FilePath)
                {
                    Boolean iAddChar = true;
                    foreach (Char iInvalidPathChar in AppSettings.InvalidPathChars)
                    {
                        if (iPathChar == iInvalidPathChar)
                        {
                            iAddChar = false;
                            break;
                        }
                    }
                    if (iAddChar &&
                        (iPathChar == '\\' || iPathChar == '/'))
                    {
                        iStructuredFilePath.Append(System.IO.Path.DirectorySeparatorChar);
                        continue;
                    }
                    if (iAddChar)
                    {
                        iStructuredFilePath.Append(iPathChar);
                    }
                }
                String iPath = iStructuredFilePath.ToString();
                FileInfo iFI;
                try
                {
                    // An over-long path makes FileInfo throw, and that ends the whole extraction
                    // rather than skipping one file.
                    iFI = new FileInfo(iPath);
                }
                catch (PathTooLongException)
                {
                    MessageBox.Show("The file " + iPath + " could not be copied to your chosen location because " +
                                    "the path is too long to be opened. Canceling file extraction. Select a new " +
                                    "directory with a smaller path name restriction (shallow directory path) and try again."
                                    , "iPhone Backup Extractor", MessageBoxButtons.OK);
                    return;
                }
                // A name whose resolved full path leaves TargetPath, such as "../x" resolving to
                // TargetPath's parent, is not written; the user chooses between skipping it and
                // stopping.
                if (!MainForm.IsWithinFolder(this.TargetPath.Text, iFI.FullName))
                {
                    DialogResult iDR = MessageBox.Show("The file " + iPath + " could not be copied because its path lies outside your chosen location.",
                                                       "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                    if (iDR == DialogResult.Cancel)
                    {
                        return;
                    }
                    continue;
                }
                // Missing folders are created on demand; access denial asks whether to skip the
                // file.
                if (!Directory.Exists(iFI.DirectoryName))
                {
                    try
                    {
                        Directory.CreateDirectory(iFI.DirectoryName);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        DialogResult iDR = MessageBox.Show("There was an error reading the manifest file for your backup with path: '" + iPath + StringResolver.LookupString(2063280923),
                                                           "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                        if (iDR == DialogResult.Cancel)
                        {
                            return;
                        }
                        continue;
                    }
                }
                // Reported before the write, so the bar counts attempted files, including those
                // skipped after this point; 4 files give 25, 50, 75, 100.
                this.ExtractWorker.ReportProgress(((100 * ++iProgress) / this.SelectedFiles.Count));
                // Yes falls through to overwrite, No skips this file, Cancel stops everything.
                if (iFI.Exists)
                {
                    DialogResult iDR = MessageBox.Show("The backup file " + iPath + " already exists. Overwrite the existing file?", "File already exists", MessageBoxButtons.YesNoCancel);
                    if (iDR == DialogResult.No)
                    {
                        continue;
                    }
                    if (iDR == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                try
                {
                    // Encrypted packages are written from Data in memory and the write is retried
                    // while the user answers Yes. On No, the continue jumps to the loop condition,
                    // which is false because iOverwrite was reset, so the loop ends with iWritten
                    // false and the file is skipped below.
                    if (iPackage.IsEncrypted())
                    {
                        Boolean iOverwrite = false;
                        Boolean iWritten = false;
                        do
                        {
                            try
                            {
                                iOverwrite = false;
                                using (FileStream iStream = File.Create(iPath))
                                {
                                    iStream.Write(iPackage.Data, 0, iPackage.Data.Length);
                                }
                                iWritten = true;
                            }
                            catch (IOException iEx)
                            {
                                DialogResult iDR = MessageBox.Show("The file " + iPath + " could not be written to disk. Are you sure " +
                                                       " you want to overwrite the file? Reported error: "
                                                       + iEx.Message + ". Click Yes to retry overwriting the file. Retry if you have already tried to overwrite this file multiple times without success.", "iPhone Backup Extractor", MessageBoxButtons.YesNo);
                                if (iDR == DialogResult.Yes)
                                {
                                    iOverwrite = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                        while (iOverwrite);
                        if (!iWritten)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Other packages are copied from the source path the package reports,
                        // overwriting any existing file.
                        FileInfo iSource = new FileInfo(iPackage.GetSourcePath());
                        if (iSource.Exists)
                        {
                            try
                            {
                                iSource.CopyTo(iPath, true);
                            }
                            catch (IOException iEx)
                            {
                                DialogResult iDR = MessageBox.Show("The file " + iPath + " could not be written to disk. Are you sure " +
                                                       " you want to overwrite the file? Reported error: "
                                                       + iEx.Message + ". Attempts to resolve: Not used", "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                                if (iDR == DialogResult.Cancel)
                                {
                                    return;
                                }
                                continue;
                            }
                        }
                        else
                        {
                            DialogResult iDR = MessageBox.Show("The required file " + iSource.FullName + " does not exist on disk to save to " + iPath + StringResolver.LookupString(2063279514),
                                                               "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                            if (iDR == DialogResult.Cancel)
                            {
                                return;
                            }
                            continue;
                        }
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // Access denied while writing or copying asks whether to skip the file or
                    // stop.
                    DialogResult iDR = MessageBox.Show("There was an error reading the manifest file for your backup with path: '" + iPath + StringResolver.LookupString(2063279465),
                                                       "iPhone Backup Extractor", MessageBoxButtons.OKCancel);
                    if (iDR == DialogResult.Cancel)
                    {
                        return;
                    }
                    continue;
                }
                // Reached only after a successful write or copy, so skipped files do not count as
                // extracted.
                this.ExtractedFiles.Add(iFilePath);
            }
        }
        catch (Exception ex)
        {
            // Reports the error; DoWork then returns normally, so the summary still appears.
            ShowError(ex);
        }
    }
    void ExtractWorkerProgressChanged (object sender, ProgressChangedEventArgs e)
    {
        // Receives 0 to 100 from the extract worker on the UI thread.
        this.ExtractProgressBar.Value = (e.ProgressPercentage);
    }
    void ExtractWorkerRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
    {
        // The summary is built first, then the panels swap; Stage stays at 5 until Next or Back is
        // pressed.
        this.ShowCompletionSummary ();
        this.DonePanel.Visible = true;
        this.ExtractPanel.Visible = false;
    }
    void ExitButtonClick (object sender, EventArgs e)
    {
        // Closing happens only when the user confirms with Yes.
        if (MessageBox.Show(StringResolver.LookupString(2063279834), "iPhone Backup Extractor", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            this.Close ();
        }
    }
    void HomeLinkLabelLinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
    {
        // LinkData is the value the constructor stored with the link; Process.Start opens it
        // through the shell.
        System.Diagnostics.Process.Start((String)e.Link.LinkData);
    }
    void UpdateWorkerDoWork (object sender, DoWorkEventArgs e)
    {
        // Runs once at start-up. The request carries a header with the product version and a
        // machine key, and the trimmed response becomes the notice. Any text different from
        // ProductVersion counts as new: a server reply of "1.2" on version "1.3" gives " - Version
        // 1.2 (new)". Only WebException is caught; any other error ends the worker with
        // UpdateNotice still empty.
        try {
            WebClient iWC = new WebClient();
            iWC.Headers.Add("X-version-iphone-backup-extractor-windows", StringResolver.LookupString(2063279747) + Application.ProductVersion + "/" + MachineFingerprint.GetInstance().GetMachineKey());
            this.UpdateNotice = StringHelper.ToStringOrEmpty(iWC.DownloadString(this.UpdateUri)).Trim();
            if(this.UpdateNotice == Application.ProductVersion)
            {
                this.UpdateNotice = String.Empty;
            }
            else
            {
                this.UpdateNotice = " - Version " + this.UpdateNotice + " (new)";
            }
        } catch (WebException) {
        } // Failed to connect to server
    }
    void UpdateWorkerRunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
    {
        // Replaces the constructor's text, dropping the credit and adding the notice, which is
        // empty when the check failed or matched.
        this.VersionLabel.Text = "iPhone Backup Extractor v" + Application.ProductVersion + this.UpdateNotice;
    }
    void FileTreeAfterCheck (object sender, TreeViewEventArgs e)
    {
        // Pushes the new state down to every descendant, then recounts; the AfterCheck raised for
        // each changed child repeats this one level lower.
        CheckNodes(e.Node.Nodes, e.Node.Checked);
        this.UpdateSelectionCount ();
    }
    void ProgressTimerTick (object sender, EventArgs e)
    {
        // Steps the bar by one each tick; at 100 the timer stops before ExtractFiles runs, so the
        // extraction starts only once. ExtractWorker progress then overwrites the bar value.
        if (this.ExtractProgressBar.Value == 100)
        {
            this.ProgressTimer.Enabled = false;
            this.ExtractFiles ();
        }
        else
        {
            this.ExtractProgressBar.Value += 1;
        }
    }
    void BackupLinkLabelLinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Opens the backup folder through the shell when it exists, otherwise explains that it is
        // missing.
        DirectoryInfo iDI = new DirectoryInfo(AppSettings.BackupPath);
        if (iDI.Exists)
        {
            Process.Start(AppSettings.BackupPath);
        }
        else
        {
            MessageBox.Show ("The iTunes backup directory could not be found. Contact iPBEx for support by providing this information and the information found on the summary page.", "iPhone Backup Extractor", MessageBoxButtons.OK);
        }
    }
    #endregion
    #region Static
    /// <summary>
    /// Logs an exception and displays it.
    /// </summary>
    /// <param name="sEx">Exception</param>
    public static void ShowError (Exception sEx)
    {
        // Logs first, then shows the exception's ToString text, which includes type, message and
        // stack trace, cut to its first 2000 characters.
        AppSettings.LogError (sEx);
        String iEx = sEx + "";
        if (iEx.Length > 2000)
        {
            iEx = iEx.Substring (0, 2000);
        }
        MessageBox.Show ("There was a problem extracting the files from your backup.\r\nReported error: " +
                        iEx, "iPhone Backup Extractor", MessageBoxButtons.OK);
    }
    /// <summary>
    /// Logs an exception for a backup path and displays it.
    /// </summary>
    /// <param name="sPath">Backup path</param>
    /// <param name="sEx">Exception</param>
    public static void ShowErrorFor(String sPath, Exception sEx)
    {
        // Same as ShowError, with the failing backup path added to the message.
        AppSettings.LogError(sEx);
        String iEx = sEx + "";
        if (iEx.Length > 2000)
        {
            iEx = iEx.Substring(0, 2000);
        }
        MessageBox.Show("There was a problem extracting the files from your backup " +
            sPath + ".\r\nReported error: " +
                        iEx, "iPhone Backup Extractor", MessageBoxButtons.OK);
    }
    /// <summary>
    /// Checks whether a full path lies inside the given folder.
    /// </summary>
    /// <param name="sFolder">Folder</param>
    /// <param name="sFullPath">Full path to check</param>
    /// <returns>True if the path is below the folder</returns>
    private static Boolean IsWithinFolder(String sFolder, String sFullPath)
    {
        // A separator is appended before GetFullPath so the base ends with one; without it
        // "C:\Out" would also prefix "C:\Output\x". The test is an ordinal, case-insensitive
        // prefix match, so sFullPath must already be a full path, and the folder itself without a
        // trailing separator returns false.
        String iBase = Path.GetFullPath(sFolder + Path.DirectorySeparatorChar);
        // Guard in case GetFullPath returns the base without its trailing separator.
        if (!iBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            iBase += Path.DirectorySeparatorChar;
        }
        return sFullPath.StartsWith(iBase, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// Delegate types used with Control.Invoke so the scan worker can change the image list and
    /// tree only on the UI thread.
    /// </summary>
    public delegate void AddImageHandler (String sKey, Image sImage);
    public delegate void AddIconHandler (String sKey, Icon sIcon);
    public delegate void AddNodesHandler (TreeNode sNode);
    #endregion
    #endregion
    #region Methods
    void AllFilesRadioButtonCheckedChanged (object sender, EventArgs e)
    {
        // Both radio buttons raise CheckedChanged on a switch, so the option state is recomputed
        // twice.
        this.UpdateOptionState ();
    }
    void UserFilesRadioButtonCheckedChanged (object sender, EventArgs e)
    {
        // Without LowLevel, user-files mode is refused: the mode switches back to all files, whose
        // CheckedChanged and this button's own second event recompute the option state.
        if (this.UserFilesRadioButton.Checked && !AppSettings.LowLevel)
        {
            this.AllFilesRadioButton.Checked = true;
            MessageBox.Show (
                "Advanced file extraction is not supported on your iPhone backup format. Use iPBEx (http://extractor.example) " +
                "with the -all command-line parameter or extract backups from an iPhone with iOS v2.", "iPhone Backup Extractor", MessageBoxButtons.OK);
        }
        else
        {
            this.UpdateOptionState ();
        }
    }
    void AllCallHistoryCheckBoxCheckedChanged (object sender, EventArgs e)
    {
        // Each option change recomputes which options are enabled and whether Next is allowed.
        this.UpdateOptionState ();
    }
    void AddressBookCheckBoxCheckedChanged (object sender, EventArgs e)
    {
        this.UpdateOptionState ();
    }
    void CallHistoryCheckBoxCheckedChanged (object sender, EventArgs e)
    {
        this.UpdateOptionState ();
    }
    void BookmarksCheckBoxCheckedChanged (object sender, EventArgs e)
    {
        this.UpdateOptionState ();
    }
    void FirefoxBookmarksCheckBoxCheckedChanged (object sender, EventArgs e)
    {
        this.UpdateOptionState ();
    }
    void SafariBookmarksCheckBoxCheckedChanged (object sender, EventArgs e)
    {
        this.UpdateOptionState ();
    }
    #region Generated
    /// <summary>
    /// The designer container holds only ProgressTimer, the one component created with it; controls
    /// are disposed by the base class through the Controls collection.
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
        if (disposing)
            if (components != null)
                components.Dispose();
        base.Dispose(disposing);
    }
    #endregion
    #endregion
    #endregion
}
