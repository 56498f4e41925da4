using System;

sealed partial class MainForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button NextButton;
    private System.Windows.Forms.Button BackButton;
    private System.Windows.Forms.ProgressBar ExtractProgressBar;
    private System.Windows.Forms.Button BrowseButton;
    private System.Windows.Forms.FolderBrowserDialog BackupFolderDialog;
    private System.Windows.Forms.Button ExitButton;
    private System.Windows.Forms.Label SelectionCountLabel;
    private System.Windows.Forms.CheckBox ConfirmCheckBox;
    private System.Windows.Forms.TextBox IntroTextBox;
    private System.Windows.Forms.Button AboutButton;
    private System.Windows.Forms.FolderBrowserDialog TargetFolderDialog;
    private System.Windows.Forms.ProgressBar ScanProgressBar;
    private System.ComponentModel.BackgroundWorker ScanWorker;
    private System.ComponentModel.BackgroundWorker ExtractWorker;
    private System.Windows.Forms.Label SeparatorLabel;
    private System.Windows.Forms.Panel SidePanel;
    private System.Windows.Forms.PictureBox LogoPictureBox;
    private System.Windows.Forms.PictureBox DevicePictureBox;
    private System.Windows.Forms.Panel IntroPanel;
    private System.Windows.Forms.Label IntroHintLabel;
    private System.Windows.Forms.Panel ScanPanel;
    private System.Windows.Forms.Panel DonePanel;
    private System.Windows.Forms.Label ScanLabel;
    private System.Windows.Forms.Panel TargetPanel;
    private System.Windows.Forms.Label TargetHintLabel;
    private System.Windows.Forms.Panel ExtractPanel;
    private System.Windows.Forms.Label ExtractStatusLabel;
    private System.Windows.Forms.Panel FilesPanel;
    private System.Windows.Forms.Panel BackupPanel;
    private System.Windows.Forms.Label BackupTitleLabel;
    private System.Windows.Forms.Label TargetTitleLabel;
    private System.Windows.Forms.Label FilesTitleLabel;
    private System.Windows.Forms.Label IntroTitleLabel;
    private System.Windows.Forms.Label DoneTitleLabel;
    private System.Windows.Forms.Label BackupHintLabel;
    public System.Windows.Forms.TextBox TargetPath;
    private System.Windows.Forms.Label VersionLabel;
    private System.ComponentModel.BackgroundWorker UpdateWorker;
    private System.Windows.Forms.TreeView FileTree;
    private System.Windows.Forms.Timer ProgressTimer;
    private System.Windows.Forms.ComboBox BackupComboBox;
    private System.Windows.Forms.LinkLabel HomeLinkLabel;
    private System.Windows.Forms.TextBox SummaryTextBox;
    private System.Windows.Forms.Label DirectoryCaptionLabel;
    private System.Windows.Forms.Label SizeCaptionLabel;
    private System.Windows.Forms.Label CapacityCaptionLabel;
    private System.Windows.Forms.Label LastBackupCaptionLabel;
    private System.Windows.Forms.Label FilesCaptionLabel;
    private System.Windows.Forms.Label FilesValueLabel;
    private System.Windows.Forms.Label DirectoryValueLabel;
    private System.Windows.Forms.Label SizeValueLabel;
    private System.Windows.Forms.Label CapacityValueLabel;
    private System.Windows.Forms.Label LastBackupValueLabel;
    private System.Windows.Forms.LinkLabel BackupLinkLabel;
    private System.Windows.Forms.Panel OptionsPanel;
    private System.Windows.Forms.Label OptionsTitleLabel;
    private System.Windows.Forms.CheckBox AllCallHistoryCheckBox;
    private System.Windows.Forms.CheckBox BookmarksCheckBox;
    private System.Windows.Forms.CheckBox CallHistoryCheckBox;
    private System.Windows.Forms.CheckBox AddressBookCheckBox;
    private System.Windows.Forms.RadioButton UserFilesRadioButton;
    private System.Windows.Forms.RadioButton AllFilesRadioButton;
    private System.Windows.Forms.CheckBox FirefoxBookmarksCheckBox;
    private System.Windows.Forms.CheckBox SafariBookmarksCheckBox;
    private System.Windows.Forms.Label EncryptedValueLabel;
    private System.Windows.Forms.Label EncryptedCaptionLabel;
    private System.Windows.Forms.Label FormatValueLabel;
    private System.Windows.Forms.Label FormatCaptionLabel;
    private System.Windows.Forms.Label AccessWarningLabel;
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.BackupComboBox = new System.Windows.Forms.ComboBox();
        this.NextButton = new System.Windows.Forms.Button();
        this.BackButton = new System.Windows.Forms.Button();
        this.SelectionCountLabel = new System.Windows.Forms.Label();
        this.ExtractProgressBar = new System.Windows.Forms.ProgressBar();
        this.BrowseButton = new System.Windows.Forms.Button();
        this.TargetPath = new System.Windows.Forms.TextBox();
        this.BackupFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
        this.ExitButton = new System.Windows.Forms.Button();
        this.ConfirmCheckBox = new System.Windows.Forms.CheckBox();
        this.IntroTextBox = new System.Windows.Forms.TextBox();
        this.AboutButton = new System.Windows.Forms.Button();
        this.VersionLabel = new System.Windows.Forms.Label();
        this.HomeLinkLabel = new System.Windows.Forms.LinkLabel();
        this.TargetFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
        this.ScanProgressBar = new System.Windows.Forms.ProgressBar();
        this.ScanWorker = new System.ComponentModel.BackgroundWorker();
        this.ExtractWorker = new System.ComponentModel.BackgroundWorker();
        this.SeparatorLabel = new System.Windows.Forms.Label();
        this.SidePanel = new System.Windows.Forms.Panel();
        this.DevicePictureBox = new System.Windows.Forms.PictureBox();
        this.LogoPictureBox = new System.Windows.Forms.PictureBox();
        this.IntroPanel = new System.Windows.Forms.Panel();
        this.IntroTitleLabel = new System.Windows.Forms.Label();
        this.IntroHintLabel = new System.Windows.Forms.Label();
        this.ScanPanel = new System.Windows.Forms.Panel();
        this.AccessWarningLabel = new System.Windows.Forms.Label();
        this.ScanLabel = new System.Windows.Forms.Label();
        this.DonePanel = new System.Windows.Forms.Panel();
        this.SummaryTextBox = new System.Windows.Forms.TextBox();
        this.DoneTitleLabel = new System.Windows.Forms.Label();
        this.TargetPanel = new System.Windows.Forms.Panel();
        this.TargetTitleLabel = new System.Windows.Forms.Label();
        this.TargetHintLabel = new System.Windows.Forms.Label();
        this.ExtractPanel = new System.Windows.Forms.Panel();
        this.ExtractStatusLabel = new System.Windows.Forms.Label();
        this.FilesPanel = new System.Windows.Forms.Panel();
        this.FileTree = new System.Windows.Forms.TreeView();
        this.FilesTitleLabel = new System.Windows.Forms.Label();
        this.BackupPanel = new System.Windows.Forms.Panel();
        this.EncryptedValueLabel = new System.Windows.Forms.Label();
        this.EncryptedCaptionLabel = new System.Windows.Forms.Label();
        this.FormatValueLabel = new System.Windows.Forms.Label();
        this.FormatCaptionLabel = new System.Windows.Forms.Label();
        this.BackupLinkLabel = new System.Windows.Forms.LinkLabel();
        this.FilesValueLabel = new System.Windows.Forms.Label();
        this.DirectoryValueLabel = new System.Windows.Forms.Label();
        this.SizeValueLabel = new System.Windows.Forms.Label();
        this.CapacityValueLabel = new System.Windows.Forms.Label();
        this.LastBackupValueLabel = new System.Windows.Forms.Label();
        this.FilesCaptionLabel = new System.Windows.Forms.Label();
        this.DirectoryCaptionLabel = new System.Windows.Forms.Label();
        this.SizeCaptionLabel = new System.Windows.Forms.Label();
        this.CapacityCaptionLabel = new System.Windows.Forms.Label();
        this.LastBackupCaptionLabel = new System.Windows.Forms.Label();
        this.BackupHintLabel = new System.Windows.Forms.Label();
        this.BackupTitleLabel = new System.Windows.Forms.Label();
        this.OptionsPanel = new System.Windows.Forms.Panel();
        this.SafariBookmarksCheckBox = new System.Windows.Forms.CheckBox();
        this.FirefoxBookmarksCheckBox = new System.Windows.Forms.CheckBox();
        this.AllCallHistoryCheckBox = new System.Windows.Forms.CheckBox();
        this.BookmarksCheckBox = new System.Windows.Forms.CheckBox();
        this.CallHistoryCheckBox = new System.Windows.Forms.CheckBox();
        this.AddressBookCheckBox = new System.Windows.Forms.CheckBox();
        this.UserFilesRadioButton = new System.Windows.Forms.RadioButton();
        this.AllFilesRadioButton = new System.Windows.Forms.RadioButton();
        this.OptionsTitleLabel = new System.Windows.Forms.Label();
        this.UpdateWorker = new System.ComponentModel.BackgroundWorker();
        this.ProgressTimer = new System.Windows.Forms.Timer(this.components);
        this.SidePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.DevicePictureBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
        this.IntroPanel.SuspendLayout();
        this.ScanPanel.SuspendLayout();
        this.DonePanel.SuspendLayout();
        this.TargetPanel.SuspendLayout();
        this.ExtractPanel.SuspendLayout();
        this.FilesPanel.SuspendLayout();
        this.BackupPanel.SuspendLayout();
        this.OptionsPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // BackupComboBox
        // 
        this.BackupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.BackupComboBox.FormattingEnabled = true;
        this.BackupComboBox.Location = new System.Drawing.Point(4, 60);
        this.BackupComboBox.Name = "BackupComboBox";
        this.BackupComboBox.Size = new System.Drawing.Size(323, 21);
        this.BackupComboBox.TabIndex = 5;

        this.BackupComboBox.SelectedIndexChanged += new System.EventHandler(this.BackupComboBoxSelectedIndexChanged);

        this.NextButton.Enabled = false;
        this.NextButton.Location = new System.Drawing.Point(320, 303);
        this.NextButton.Name = "NextButton";
        this.NextButton.Size = new System.Drawing.Size(75, 23);
        this.NextButton.TabIndex = 9;
        this.NextButton.Text = "Extract";
        this.NextButton.UseVisualStyleBackColor = true;
        this.NextButton.Click += new System.EventHandler(this.NextButtonClick);

        this.BackButton.Enabled = false;
        this.BackButton.Location = new System.Drawing.Point(245, 303);
        this.BackButton.Name = "BackButton";
        this.BackButton.Size = new System.Drawing.Size(75, 23);
        this.BackButton.TabIndex = 10;
        this.BackButton.Text = "Back";
        this.BackButton.UseVisualStyleBackColor = true;
        this.BackButton.Click += new System.EventHandler(this.BackButtonClick);

        this.SelectionCountLabel.Location = new System.Drawing.Point(7, 259);
        this.SelectionCountLabel.Name = "SelectionCountLabel";
        this.SelectionCountLabel.Size = new System.Drawing.Size(319, 15);
        this.SelectionCountLabel.TabIndex = 2;
        this.SelectionCountLabel.Text = "0 files selected";
        this.SelectionCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        this.ExtractProgressBar.Location = new System.Drawing.Point(4, 138);
        this.ExtractProgressBar.Name = "ExtractProgressBar";
        this.ExtractProgressBar.Size = new System.Drawing.Size(323, 23);
        this.ExtractProgressBar.TabIndex = 1;

        this.BrowseButton.Location = new System.Drawing.Point(252, 158);
        this.BrowseButton.Name = "BrowseButton";
        this.BrowseButton.Size = new System.Drawing.Size(75, 24);
        this.BrowseButton.TabIndex = 1;
        this.BrowseButton.Text = "Browse...";
        this.BrowseButton.UseVisualStyleBackColor = true;
        this.BrowseButton.Click += new System.EventHandler(this.BrowseButtonClick);

        this.TargetPath.Location = new System.Drawing.Point(4, 136);
        this.TargetPath.Name = "TargetPath";
        this.TargetPath.Size = new System.Drawing.Size(323, 20);
        this.TargetPath.TabIndex = 0;

        this.TargetPath.TextChanged += new System.EventHandler(this.TargetPathTextChanged);

        this.ExitButton.Location = new System.Drawing.Point(410, 302);
        this.ExitButton.Name = "ExitButton";
        this.ExitButton.Size = new System.Drawing.Size(75, 24);
        this.ExitButton.TabIndex = 16;
        this.ExitButton.Text = "Cancel";
        this.ExitButton.UseVisualStyleBackColor = true;
        this.ExitButton.Click += new System.EventHandler(this.ExitButtonClick);

        this.ConfirmCheckBox.AutoSize = true;
        this.ConfirmCheckBox.Location = new System.Drawing.Point(101, 248);
        this.ConfirmCheckBox.Name = "ConfirmCheckBox";
        this.ConfirmCheckBox.Size = new System.Drawing.Size(120, 17);
        this.ConfirmCheckBox.TabIndex = 15;
        this.ConfirmCheckBox.Text = "Include date label";
        this.ConfirmCheckBox.UseVisualStyleBackColor = true;
        this.ConfirmCheckBox.CheckedChanged += new System.EventHandler(this.ConfirmCheckBoxCheckedChanged);

        this.IntroTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.IntroTextBox.Location = new System.Drawing.Point(3, 61);
        this.IntroTextBox.Multiline = true;
        this.IntroTextBox.Name = "IntroTextBox";
        this.IntroTextBox.ReadOnly = true;
        this.IntroTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.IntroTextBox.Size = new System.Drawing.Size(324, 176);
        this.IntroTextBox.TabIndex = 14;
        this.IntroTextBox.Text = resources.GetString("IntroTextBox.Text");

        this.AboutButton.Location = new System.Drawing.Point(248, 243);
        this.AboutButton.Name = "AboutButton";
        this.AboutButton.Size = new System.Drawing.Size(75, 24);
        this.AboutButton.TabIndex = 12;
        this.AboutButton.Text = "Change...";
        this.AboutButton.UseVisualStyleBackColor = true;
        this.AboutButton.Click += new System.EventHandler(this.AboutButtonClick);

        this.VersionLabel.AutoSize = true;
        this.VersionLabel.Location = new System.Drawing.Point(12, 308);
        this.VersionLabel.Name = "VersionLabel";
        this.VersionLabel.Size = new System.Drawing.Size(13, 13);
        this.VersionLabel.TabIndex = 16;
        this.VersionLabel.Text = "iPhone Backup Extractor v";

        this.HomeLinkLabel.AutoSize = true;
        this.HomeLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
        this.HomeLinkLabel.Location = new System.Drawing.Point(10, 264);
        this.HomeLinkLabel.Name = "HomeLinkLabel";
        this.HomeLinkLabel.Size = new System.Drawing.Size(139, 13);
        this.HomeLinkLabel.TabIndex = 13;
        this.HomeLinkLabel.TabStop = true;
        this.HomeLinkLabel.Text = "http://extractor.example";

        this.HomeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HomeLinkLabelLinkClicked);

        this.ScanProgressBar.Location = new System.Drawing.Point(3, 137);
        this.ScanProgressBar.Name = "ScanProgressBar";
        this.ScanProgressBar.Size = new System.Drawing.Size(324, 23);
        this.ScanProgressBar.TabIndex = 1;

        this.ScanWorker.WorkerReportsProgress = true;
        this.ScanWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ScanWorkerDoWork);
        this.ScanWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ScanWorkerRunWorkerCompleted);
        this.ScanWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ScanWorkerProgressChanged);

        this.ExtractWorker.WorkerReportsProgress = true;
        this.ExtractWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExtractWorkerDoWork);
        this.ExtractWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ExtractWorkerRunWorkerCompleted);
        this.ExtractWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ExtractWorkerProgressChanged);

        this.SeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.SeparatorLabel.Location = new System.Drawing.Point(0, 289);
        this.SeparatorLabel.Name = "SeparatorLabel";
        this.SeparatorLabel.Size = new System.Drawing.Size(502, 2);
        this.SeparatorLabel.TabIndex = 20;

        this.SidePanel.BackColor = System.Drawing.Color.White;
        this.SidePanel.Controls.Add(this.HomeLinkLabel);
        this.SidePanel.Controls.Add(this.DevicePictureBox);
        this.SidePanel.Controls.Add(this.LogoPictureBox);
        this.SidePanel.Location = new System.Drawing.Point(0, 0);
        this.SidePanel.Name = "SidePanel";
        this.SidePanel.Size = new System.Drawing.Size(160, 291);
        this.SidePanel.TabIndex = 21;

        this.DevicePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("DevicePictureBox.Image")));
        this.DevicePictureBox.InitialImage = null;
        this.DevicePictureBox.Location = new System.Drawing.Point(35, 57);
        this.DevicePictureBox.Name = "DevicePictureBox";
        this.DevicePictureBox.Size = new System.Drawing.Size(95, 205);
        this.DevicePictureBox.TabIndex = 22;
        this.DevicePictureBox.TabStop = false;

        this.LogoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("LogoPictureBox.Image")));
        this.LogoPictureBox.InitialImage = null;
        this.LogoPictureBox.Location = new System.Drawing.Point(8, 3);
        this.LogoPictureBox.Name = "LogoPictureBox";
        this.LogoPictureBox.Size = new System.Drawing.Size(148, 53);
        this.LogoPictureBox.TabIndex = 22;
        this.LogoPictureBox.TabStop = false;

        this.IntroPanel.Controls.Add(this.IntroTitleLabel);
        this.IntroPanel.Controls.Add(this.IntroHintLabel);
        this.IntroPanel.Controls.Add(this.AboutButton);
        this.IntroPanel.Controls.Add(this.ConfirmCheckBox);
        this.IntroPanel.Controls.Add(this.IntroTextBox);
        this.IntroPanel.Location = new System.Drawing.Point(162, 3);
        this.IntroPanel.Name = "IntroPanel";
        this.IntroPanel.Size = new System.Drawing.Size(330, 283);
        this.IntroPanel.TabIndex = 22;

        this.IntroTitleLabel.AutoSize = true;
        this.IntroTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.IntroTitleLabel.Location = new System.Drawing.Point(6, 6);
        this.IntroTitleLabel.Name = "IntroTitleLabel";
        this.IntroTitleLabel.Size = new System.Drawing.Size(162, 13);
        this.IntroTitleLabel.TabIndex = 21;
        this.IntroTitleLabel.Text = "Set iTunes backup path (optional)";

        this.IntroHintLabel.AutoSize = true;
        this.IntroHintLabel.Location = new System.Drawing.Point(3, 45);
        this.IntroHintLabel.Name = "IntroHintLabel";
        this.IntroHintLabel.Size = new System.Drawing.Size(259, 13);
        this.IntroHintLabel.TabIndex = 16;
        this.IntroHintLabel.Text = "Set a different iTunes backup directory from default:";

        this.ScanPanel.Controls.Add(this.AccessWarningLabel);
        this.ScanPanel.Controls.Add(this.ScanLabel);
        this.ScanPanel.Controls.Add(this.ScanProgressBar);
        this.ScanPanel.Location = new System.Drawing.Point(162, 3);
        this.ScanPanel.Name = "ScanPanel";
        this.ScanPanel.Size = new System.Drawing.Size(330, 283);
        this.ScanPanel.TabIndex = 23;
        this.ScanPanel.Visible = false;

        this.AccessWarningLabel.Location = new System.Drawing.Point(36, 190);
        this.AccessWarningLabel.Name = "AccessWarningLabel";
        this.AccessWarningLabel.Size = new System.Drawing.Size(264, 72);
        this.AccessWarningLabel.TabIndex = 3;
        this.AccessWarningLabel.Text = "Your iTunes backup appears to be inaccessible due to a file preventing access to" +
            " the directory containing the iTunes backups. For help with correcting this issu" +
            "e, visit iPBEx.";
        this.AccessWarningLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.AccessWarningLabel.Visible = false;

        this.ScanLabel.AutoSize = true;
        this.ScanLabel.Location = new System.Drawing.Point(3, 120);
        this.ScanLabel.Name = "ScanLabel";
        this.ScanLabel.Size = new System.Drawing.Size(152, 13);
        this.ScanLabel.TabIndex = 2;
        this.ScanLabel.Text = "Scanning for iTunes backups...";

        this.DonePanel.Controls.Add(this.SummaryTextBox);
        this.DonePanel.Controls.Add(this.DoneTitleLabel);
        this.DonePanel.Location = new System.Drawing.Point(162, 3);
        this.DonePanel.Name = "DonePanel";
        this.DonePanel.Size = new System.Drawing.Size(330, 283);
        this.DonePanel.TabIndex = 24;
        this.DonePanel.Visible = false;

        this.SummaryTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.SummaryTextBox.Location = new System.Drawing.Point(6, 155);
        this.SummaryTextBox.Multiline = true;
        this.SummaryTextBox.Name = "SummaryTextBox";
        this.SummaryTextBox.ReadOnly = true;
        this.SummaryTextBox.Size = new System.Drawing.Size(317, 71);
        this.SummaryTextBox.TabIndex = 22;
        this.SummaryTextBox.Text = "Some events may have occured (but completed successfully) after the finished dial" +
            "og was displayed.";
        this.SummaryTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

        this.DoneTitleLabel.AutoSize = true;
        this.DoneTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.DoneTitleLabel.Location = new System.Drawing.Point(6, 6);
        this.DoneTitleLabel.Name = "DoneTitleLabel";
        this.DoneTitleLabel.Size = new System.Drawing.Size(161, 13);
        this.DoneTitleLabel.TabIndex = 21;
        this.DoneTitleLabel.Text = "Copying selected files to folder";

        this.TargetPanel.Controls.Add(this.TargetTitleLabel);
        this.TargetPanel.Controls.Add(this.TargetHintLabel);
        this.TargetPanel.Controls.Add(this.TargetPath);
        this.TargetPanel.Controls.Add(this.BrowseButton);
        this.TargetPanel.Location = new System.Drawing.Point(162, 3);
        this.TargetPanel.Name = "TargetPanel";
        this.TargetPanel.Size = new System.Drawing.Size(330, 283);
        this.TargetPanel.TabIndex = 25;
        this.TargetPanel.Visible = false;

        this.TargetTitleLabel.AutoSize = true;
        this.TargetTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.TargetTitleLabel.Location = new System.Drawing.Point(6, 6);
        this.TargetTitleLabel.Name = "TargetTitleLabel";
        this.TargetTitleLabel.Size = new System.Drawing.Size(223, 13);
        this.TargetTitleLabel.TabIndex = 21;
        this.TargetTitleLabel.Text = "Select where to save extracted files to";

        this.TargetHintLabel.AutoSize = true;
        this.TargetHintLabel.Location = new System.Drawing.Point(4, 120);
        this.TargetHintLabel.Name = "TargetHintLabel";
        this.TargetHintLabel.Size = new System.Drawing.Size(200, 13);
        this.TargetHintLabel.TabIndex = 2;
        this.TargetHintLabel.Text = "Destination selected contains no files";

        this.ExtractPanel.Controls.Add(this.ExtractStatusLabel);
        this.ExtractPanel.Controls.Add(this.ExtractProgressBar);
        this.ExtractPanel.Location = new System.Drawing.Point(162, 3);
        this.ExtractPanel.Name = "ExtractPanel";
        this.ExtractPanel.Size = new System.Drawing.Size(330, 283);
        this.ExtractPanel.TabIndex = 26;
        this.ExtractPanel.Visible = false;

        this.ExtractStatusLabel.Location = new System.Drawing.Point(1, 75);
        this.ExtractStatusLabel.Name = "ExtractStatusLabel";
        this.ExtractStatusLabel.Size = new System.Drawing.Size(326, 58);
        this.ExtractStatusLabel.TabIndex = 2;
        this.ExtractStatusLabel.Text = "Extracting the selected files has begun. This may take a while depending on the a" +
            "mount of files selected.";
        this.ExtractStatusLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

        this.FilesPanel.Controls.Add(this.FileTree);
        this.FilesPanel.Controls.Add(this.FilesTitleLabel);
        this.FilesPanel.Controls.Add(this.SelectionCountLabel);
        this.FilesPanel.Location = new System.Drawing.Point(162, 3);
        this.FilesPanel.Name = "FilesPanel";
        this.FilesPanel.Size = new System.Drawing.Size(330, 283);
        this.FilesPanel.TabIndex = 27;
        this.FilesPanel.Visible = false;

        this.FileTree.CheckBoxes = true;
        this.FileTree.Location = new System.Drawing.Point(3, 22);
        this.FileTree.Name = "FileTree";
        this.FileTree.PathSeparator = "/";
        this.FileTree.Size = new System.Drawing.Size(320, 234);
        this.FileTree.TabIndex = 21;

        this.FileTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.FileTreeAfterCheck);

        this.FilesTitleLabel.AutoSize = true;
        this.FilesTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FilesTitleLabel.Location = new System.Drawing.Point(6, 6);
        this.FilesTitleLabel.Name = "FilesTitleLabel";
        this.FilesTitleLabel.Size = new System.Drawing.Size(199, 13);
        this.FilesTitleLabel.TabIndex = 20;
        this.FilesTitleLabel.Text = "Select the files you wish to be extracted";

        this.BackupPanel.Controls.Add(this.EncryptedValueLabel);
        this.BackupPanel.Controls.Add(this.EncryptedCaptionLabel);
        this.BackupPanel.Controls.Add(this.FormatValueLabel);
        this.BackupPanel.Controls.Add(this.FormatCaptionLabel);
        this.BackupPanel.Controls.Add(this.BackupLinkLabel);
        this.BackupPanel.Controls.Add(this.FilesValueLabel);
        this.BackupPanel.Controls.Add(this.DirectoryValueLabel);
        this.BackupPanel.Controls.Add(this.SizeValueLabel);
        this.BackupPanel.Controls.Add(this.CapacityValueLabel);
        this.BackupPanel.Controls.Add(this.LastBackupValueLabel);
        this.BackupPanel.Controls.Add(this.FilesCaptionLabel);
        this.BackupPanel.Controls.Add(this.DirectoryCaptionLabel);
        this.BackupPanel.Controls.Add(this.SizeCaptionLabel);
        this.BackupPanel.Controls.Add(this.CapacityCaptionLabel);
        this.BackupPanel.Controls.Add(this.LastBackupCaptionLabel);
        this.BackupPanel.Controls.Add(this.BackupHintLabel);
        this.BackupPanel.Controls.Add(this.BackupTitleLabel);
        this.BackupPanel.Controls.Add(this.BackupComboBox);
        this.BackupPanel.Location = new System.Drawing.Point(162, 3);
        this.BackupPanel.Name = "BackupPanel";
        this.BackupPanel.Size = new System.Drawing.Size(330, 283);
        this.BackupPanel.TabIndex = 28;
        this.BackupPanel.Visible = false;

        this.EncryptedValueLabel.AutoSize = true;
        this.EncryptedValueLabel.Location = new System.Drawing.Point(74, 249);
        this.EncryptedValueLabel.Name = "EncryptedValueLabel";
        this.EncryptedValueLabel.Size = new System.Drawing.Size(16, 13);
        this.EncryptedValueLabel.TabIndex = 28;
        this.EncryptedValueLabel.Text = "...";

        this.EncryptedCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.EncryptedCaptionLabel.Location = new System.Drawing.Point(4, 248);
        this.EncryptedCaptionLabel.Name = "EncryptedCaptionLabel";
        this.EncryptedCaptionLabel.Size = new System.Drawing.Size(71, 15);
        this.EncryptedCaptionLabel.TabIndex = 27;
        this.EncryptedCaptionLabel.Text = "Encrypted";
        this.EncryptedCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.FormatValueLabel.AutoSize = true;
        this.FormatValueLabel.Location = new System.Drawing.Point(74, 234);
        this.FormatValueLabel.Name = "FormatValueLabel";
        this.FormatValueLabel.Size = new System.Drawing.Size(16, 13);
        this.FormatValueLabel.TabIndex = 26;
        this.FormatValueLabel.Text = "...";

        this.FormatCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormatCaptionLabel.Location = new System.Drawing.Point(11, 232);
        this.FormatCaptionLabel.Name = "FormatCaptionLabel";
        this.FormatCaptionLabel.Size = new System.Drawing.Size(64, 15);
        this.FormatCaptionLabel.TabIndex = 25;
        this.FormatCaptionLabel.Text = "Format";
        this.FormatCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.BackupLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
        this.BackupLinkLabel.Location = new System.Drawing.Point(4, 44);
        this.BackupLinkLabel.Name = "BackupLinkLabel";
        this.BackupLinkLabel.Size = new System.Drawing.Size(323, 13);
        this.BackupLinkLabel.TabIndex = 24;
        this.BackupLinkLabel.TabStop = true;
        this.BackupLinkLabel.Text = "Select an iTunes backup to extract files from...";

        this.BackupLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BackupLinkLabelLinkClicked);

        this.FilesValueLabel.AutoSize = true;
        this.FilesValueLabel.Location = new System.Drawing.Point(74, 217);
        this.FilesValueLabel.Name = "FilesValueLabel";
        this.FilesValueLabel.Size = new System.Drawing.Size(16, 13);
        this.FilesValueLabel.TabIndex = 23;
        this.FilesValueLabel.Text = "...";

        this.DirectoryValueLabel.Location = new System.Drawing.Point(74, 200);
        this.DirectoryValueLabel.Name = "DirectoryValueLabel";
        this.DirectoryValueLabel.Size = new System.Drawing.Size(249, 17);
        this.DirectoryValueLabel.TabIndex = 22;
        this.DirectoryValueLabel.Text = "...";

        this.SizeValueLabel.AutoSize = true;
        this.SizeValueLabel.Location = new System.Drawing.Point(74, 183);
        this.SizeValueLabel.Name = "SizeValueLabel";
        this.SizeValueLabel.Size = new System.Drawing.Size(16, 13);
        this.SizeValueLabel.TabIndex = 21;
        this.SizeValueLabel.Text = "...";

        this.CapacityValueLabel.AutoSize = true;
        this.CapacityValueLabel.Location = new System.Drawing.Point(74, 166);
        this.CapacityValueLabel.Name = "CapacityValueLabel";
        this.CapacityValueLabel.Size = new System.Drawing.Size(16, 13);
        this.CapacityValueLabel.TabIndex = 20;
        this.CapacityValueLabel.Text = "...";

        this.LastBackupValueLabel.AutoSize = true;
        this.LastBackupValueLabel.Location = new System.Drawing.Point(74, 149);
        this.LastBackupValueLabel.Name = "LastBackupValueLabel";
        this.LastBackupValueLabel.Size = new System.Drawing.Size(16, 13);
        this.LastBackupValueLabel.TabIndex = 19;
        this.LastBackupValueLabel.Text = "...";

        this.FilesCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FilesCaptionLabel.Location = new System.Drawing.Point(11, 216);
        this.FilesCaptionLabel.Name = "FilesCaptionLabel";
        this.FilesCaptionLabel.Size = new System.Drawing.Size(64, 15);
        this.FilesCaptionLabel.TabIndex = 18;
        this.FilesCaptionLabel.Text = "Files";
        this.FilesCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.DirectoryCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.DirectoryCaptionLabel.Location = new System.Drawing.Point(10, 199);
        this.DirectoryCaptionLabel.Name = "DirectoryCaptionLabel";
        this.DirectoryCaptionLabel.Size = new System.Drawing.Size(64, 15);
        this.DirectoryCaptionLabel.TabIndex = 17;
        this.DirectoryCaptionLabel.Text = "Directory";
        this.DirectoryCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.SizeCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.SizeCaptionLabel.Location = new System.Drawing.Point(10, 182);
        this.SizeCaptionLabel.Name = "SizeCaptionLabel";
        this.SizeCaptionLabel.Size = new System.Drawing.Size(64, 15);
        this.SizeCaptionLabel.TabIndex = 16;
        this.SizeCaptionLabel.Text = "Size On Disk";
        this.SizeCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.CapacityCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.CapacityCaptionLabel.Location = new System.Drawing.Point(10, 165);
        this.CapacityCaptionLabel.Name = "CapacityCaptionLabel";
        this.CapacityCaptionLabel.Size = new System.Drawing.Size(64, 15);
        this.CapacityCaptionLabel.TabIndex = 15;
        this.CapacityCaptionLabel.Text = "Capacity";
        this.CapacityCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.LastBackupCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.LastBackupCaptionLabel.Location = new System.Drawing.Point(10, 148);
        this.LastBackupCaptionLabel.Name = "LastBackupCaptionLabel";
        this.LastBackupCaptionLabel.Size = new System.Drawing.Size(64, 15);
        this.LastBackupCaptionLabel.TabIndex = 14;
        this.LastBackupCaptionLabel.Text = "Last Backup";
        this.LastBackupCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.BackupHintLabel.Location = new System.Drawing.Point(4, 101);
        this.BackupHintLabel.Name = "BackupHintLabel";
        this.BackupHintLabel.Size = new System.Drawing.Size(316, 34);
        this.BackupHintLabel.TabIndex = 12;
        this.BackupHintLabel.Text = "Extracting multiple backends allows their files to be merged allowing for more fi" +
            "les to be extractable. Update your iOS devices to the latest version to have the" +
            " most amount of files extracted.";

        this.BackupTitleLabel.AutoSize = true;
        this.BackupTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.BackupTitleLabel.Location = new System.Drawing.Point(6, 6);
        this.BackupTitleLabel.Name = "BackupTitleLabel";
        this.BackupTitleLabel.Size = new System.Drawing.Size(160, 13);
        this.BackupTitleLabel.TabIndex = 11;
        this.BackupTitleLabel.Text = "Select an iTunes backup to use";

        this.OptionsPanel.Controls.Add(this.SafariBookmarksCheckBox);
        this.OptionsPanel.Controls.Add(this.FirefoxBookmarksCheckBox);
        this.OptionsPanel.Controls.Add(this.AllCallHistoryCheckBox);
        this.OptionsPanel.Controls.Add(this.BookmarksCheckBox);
        this.OptionsPanel.Controls.Add(this.CallHistoryCheckBox);
        this.OptionsPanel.Controls.Add(this.AddressBookCheckBox);
        this.OptionsPanel.Controls.Add(this.UserFilesRadioButton);
        this.OptionsPanel.Controls.Add(this.AllFilesRadioButton);
        this.OptionsPanel.Controls.Add(this.OptionsTitleLabel);
        this.OptionsPanel.Location = new System.Drawing.Point(162, 3);
        this.OptionsPanel.Name = "OptionsPanel";
        this.OptionsPanel.Size = new System.Drawing.Size(330, 283);
        this.OptionsPanel.TabIndex = 29;
        this.OptionsPanel.Visible = false;

        this.SafariBookmarksCheckBox.AutoSize = true;
        this.SafariBookmarksCheckBox.Location = new System.Drawing.Point(62, 206);
        this.SafariBookmarksCheckBox.Name = "SafariBookmarksCheckBox";
        this.SafariBookmarksCheckBox.Size = new System.Drawing.Size(68, 17);
        this.SafariBookmarksCheckBox.TabIndex = 19;
        this.SafariBookmarksCheckBox.Text = "Bookmarks (Safari mobile)";
        this.SafariBookmarksCheckBox.UseVisualStyleBackColor = true;
        this.SafariBookmarksCheckBox.CheckedChanged += new System.EventHandler(this.SafariBookmarksCheckBoxCheckedChanged);

        this.FirefoxBookmarksCheckBox.AutoSize = true;
        this.FirefoxBookmarksCheckBox.Location = new System.Drawing.Point(62, 185);
        this.FirefoxBookmarksCheckBox.Name = "FirefoxBookmarksCheckBox";
        this.FirefoxBookmarksCheckBox.Size = new System.Drawing.Size(54, 17);
        this.FirefoxBookmarksCheckBox.TabIndex = 18;
        this.FirefoxBookmarksCheckBox.Text = "Bookmarks (Firefox mobile)";
        this.FirefoxBookmarksCheckBox.UseVisualStyleBackColor = true;
        this.FirefoxBookmarksCheckBox.CheckedChanged += new System.EventHandler(this.FirefoxBookmarksCheckBoxCheckedChanged);

        this.AllCallHistoryCheckBox.AutoSize = true;
        this.AllCallHistoryCheckBox.Enabled = false;
        this.AllCallHistoryCheckBox.Location = new System.Drawing.Point(62, 93);
        this.AllCallHistoryCheckBox.Name = "AllCallHistoryCheckBox";
        this.AllCallHistoryCheckBox.Size = new System.Drawing.Size(183, 17);
        this.AllCallHistoryCheckBox.TabIndex = 17;
        this.AllCallHistoryCheckBox.Text = "All call history for all backends ({0})";
        this.AllCallHistoryCheckBox.UseVisualStyleBackColor = true;
        this.AllCallHistoryCheckBox.CheckedChanged += new System.EventHandler(this.AllCallHistoryCheckBoxCheckedChanged);

        this.BookmarksCheckBox.AutoSize = true;
        this.BookmarksCheckBox.Enabled = false;
        this.BookmarksCheckBox.Location = new System.Drawing.Point(62, 162);
        this.BookmarksCheckBox.Name = "BookmarksCheckBox";
        this.BookmarksCheckBox.Size = new System.Drawing.Size(76, 17);
        this.BookmarksCheckBox.TabIndex = 16;
        this.BookmarksCheckBox.Text = "Bookmarks";
        this.BookmarksCheckBox.UseVisualStyleBackColor = true;
        this.BookmarksCheckBox.CheckedChanged += new System.EventHandler(this.BookmarksCheckBoxCheckedChanged);

        this.CallHistoryCheckBox.AutoSize = true;
        this.CallHistoryCheckBox.Enabled = false;
        this.CallHistoryCheckBox.Location = new System.Drawing.Point(62, 139);
        this.CallHistoryCheckBox.Name = "CallHistoryCheckBox";
        this.CallHistoryCheckBox.Size = new System.Drawing.Size(82, 17);
        this.CallHistoryCheckBox.TabIndex = 15;
        this.CallHistoryCheckBox.Text = "Call history";
        this.CallHistoryCheckBox.UseVisualStyleBackColor = true;
        this.CallHistoryCheckBox.CheckedChanged += new System.EventHandler(this.CallHistoryCheckBoxCheckedChanged);

        this.AddressBookCheckBox.AutoSize = true;
        this.AddressBookCheckBox.Enabled = false;
        this.AddressBookCheckBox.Location = new System.Drawing.Point(62, 116);
        this.AddressBookCheckBox.Name = "AddressBookCheckBox";
        this.AddressBookCheckBox.Size = new System.Drawing.Size(141, 17);
        this.AddressBookCheckBox.TabIndex = 14;
        this.AddressBookCheckBox.Text = "Address book and photos";
        this.AddressBookCheckBox.UseVisualStyleBackColor = true;
        this.AddressBookCheckBox.CheckedChanged += new System.EventHandler(this.AddressBookCheckBoxCheckedChanged);

        this.UserFilesRadioButton.Location = new System.Drawing.Point(44, 58);
        this.UserFilesRadioButton.Name = "UserFilesRadioButton";
        this.UserFilesRadioButton.Size = new System.Drawing.Size(263, 30);
        this.UserFilesRadioButton.TabIndex = 13;
        this.UserFilesRadioButton.TabStop = true;
        this.UserFilesRadioButton.Text = "Extract all user files (email and text messages included)";
        this.UserFilesRadioButton.UseVisualStyleBackColor = true;
        this.UserFilesRadioButton.CheckedChanged += new System.EventHandler(this.UserFilesRadioButtonCheckedChanged);

        this.AllFilesRadioButton.AutoSize = true;
        this.AllFilesRadioButton.Location = new System.Drawing.Point(44, 229);
        this.AllFilesRadioButton.Name = "AllFilesRadioButton";
        this.AllFilesRadioButton.Size = new System.Drawing.Size(242, 17);
        this.AllFilesRadioButton.TabIndex = 12;
        this.AllFilesRadioButton.TabStop = true;
        this.AllFilesRadioButton.Text = "Extract all files regardless of file type and category";
        this.AllFilesRadioButton.UseVisualStyleBackColor = true;
        this.AllFilesRadioButton.CheckedChanged += new System.EventHandler(this.AllFilesRadioButtonCheckedChanged);

        this.OptionsTitleLabel.AutoSize = true;
        this.OptionsTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.OptionsTitleLabel.Location = new System.Drawing.Point(6, 6);
        this.OptionsTitleLabel.Name = "OptionsTitleLabel";
        this.OptionsTitleLabel.Size = new System.Drawing.Size(191, 13);
        this.OptionsTitleLabel.TabIndex = 11;
        this.OptionsTitleLabel.Text = "What files would you like to extract?";

        this.UpdateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateWorkerDoWork);
        this.UpdateWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.UpdateWorkerRunWorkerCompleted);

        this.ProgressTimer.Tick += new System.EventHandler(this.ProgressTimerTick);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(497, 340);
        this.Controls.Add(this.VersionLabel);
        this.Controls.Add(this.SeparatorLabel);
        this.Controls.Add(this.SidePanel);
        this.Controls.Add(this.ExitButton);
        this.Controls.Add(this.BackButton);
        this.Controls.Add(this.NextButton);
        this.Controls.Add(this.ScanPanel);
        this.Controls.Add(this.IntroPanel);
        this.Controls.Add(this.FilesPanel);
        this.Controls.Add(this.ExtractPanel);
        this.Controls.Add(this.TargetPanel);
        this.Controls.Add(this.DonePanel);
        this.Controls.Add(this.OptionsPanel);
        this.Controls.Add(this.BackupPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "MainForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "iPhone Backup Extractor";
        this.SidePanel.ResumeLayout(false);
        this.SidePanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.DevicePictureBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
        this.IntroPanel.ResumeLayout(false);
        this.IntroPanel.PerformLayout();
        this.ScanPanel.ResumeLayout(false);
        this.ScanPanel.PerformLayout();
        this.DonePanel.ResumeLayout(false);
        this.DonePanel.PerformLayout();
        this.TargetPanel.ResumeLayout(false);
        this.TargetPanel.PerformLayout();
        this.ExtractPanel.ResumeLayout(false);
        this.FilesPanel.ResumeLayout(false);
        this.FilesPanel.PerformLayout();
        this.BackupPanel.ResumeLayout(false);
        this.BackupPanel.PerformLayout();
        this.OptionsPanel.ResumeLayout(false);
        this.OptionsPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
