using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The about box: the product's name, version and copyright.
/// </summary>
public sealed class AboutForm : Form
{
    public AboutForm()
    {
        Label iLabel = new Label();
        iLabel.Name = "AboutLabel";
        iLabel.Text = "iPhone Backup Extractor" + Environment.NewLine + "Version " + Application.ProductVersion +
                      Environment.NewLine + "\u00A9 2009 Jordan Sample";
        iLabel.SetBounds(12, 12, 260, 52);
        Button iOKButton = new Button();
        iOKButton.Name = "OKButton";
        iOKButton.Text = "OK";
        iOKButton.DialogResult = DialogResult.OK;
        iOKButton.SetBounds(197, 72, 75, 23);
        this.Controls.Add(iLabel);
        this.Controls.Add(iOKButton);
        this.AcceptButton = iOKButton;
        this.ClientSize = new Size(284, 107);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "About iPhone Backup Extractor";
    }
}
