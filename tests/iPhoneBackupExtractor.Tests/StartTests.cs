using System;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void WizardOpensOnIntroWalksScreensAndClosesOnExit()
    {
        using (FormDriver iDriver = new FormDriver())
        {
            iDriver.WaitFor(() => iDriver.Get<Label>("VersionLabel").Text == "iPhone Backup Extractor v" + FormDriver.Version, "the version label");
            Assert.True(iDriver.Read(() => iDriver.Get<Panel>("IntroPanel").Visible));
            Assert.False(iDriver.Read(() => iDriver.Get<Button>("NextButton").Enabled));

            iDriver.Click("AboutButton");
            Assert.Contains("Version " + FormDriver.Version, iDriver.WaitForDialog("About"));

            iDriver.Do(() => iDriver.Get<CheckBox>("ConfirmCheckBox").Checked = true);
            iDriver.WaitFor(() => iDriver.Get<Button>("NextButton").Enabled, "Next enabled");
            iDriver.Click("NextButton");
            iDriver.WaitFor(() => iDriver.Get<Panel>("BackupPanel").Visible && !iDriver.Get<Panel>("IntroPanel").Visible, "the backup screen");
            iDriver.Click("BackButton");
            iDriver.WaitFor(() => iDriver.Get<Panel>("IntroPanel").Visible && iDriver.Get<Button>("NextButton").Enabled, "the intro screen");

            iDriver.Answer = text => DialogResult.No;
            iDriver.Click("ExitButton");
            iDriver.WaitForDialog("Are you sure you want to exit?");
            Assert.True(iDriver.IsOpen);
            iDriver.Answer = text => DialogResult.Yes;
            iDriver.Click("ExitButton");
            DateTime iEnd = DateTime.Now.AddSeconds(30);
            while (iDriver.IsOpen && DateTime.Now < iEnd)
            {
                System.Threading.Thread.Sleep(50);
            }
            Assert.False(iDriver.IsOpen);
        }
    }
}
