using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class UpdateTests
{
    [Fact]
    public void VersionLabelShowsANewerVersionFromTheUpdateAddress()
    {
        Uri iAddress = new Uri(AppSettings.UpdateUri);
        Assert.Equal("127.0.0.1", iAddress.Host);
        List<String> iHeaders = new List<String>();
        String iLatest = "9.9.9";
        HttpListener iListener = new HttpListener();
        iListener.Prefixes.Add("http://127.0.0.1:" + iAddress.Port + "/");
        iListener.Start();
        Thread iServer = new Thread(() =>
        {
            try
            {
                while (true)
                {
                    HttpListenerContext iContext = iListener.GetContext();
                    lock (iHeaders)
                    {
                        iHeaders.Add(iContext.Request.Url.AbsolutePath + " " + iContext.Request.Headers["X-version-iphone-backup-extractor-windows"]);
                    }
                    Byte[] iAnswer = Encoding.UTF8.GetBytes(iLatest + "\n");
                    iContext.Response.OutputStream.Write(iAnswer, 0, iAnswer.Length);
                    iContext.Response.Close();
                }
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        });
        iServer.IsBackground = true;
        iServer.Start();
        try
        {
            using (FormDriver iDriver = new FormDriver())
            {
                iDriver.WaitFor(() => iDriver.Get<Label>("VersionLabel").Text == "iPhone Backup Extractor v" + FormDriver.Version + " - Version 9.9.9 (new)", "the new version");
            }
            lock (iHeaders)
            {
                Assert.Equal(iAddress.AbsolutePath + " iPhoneBackupExtractor/" + FormDriver.Version + "/" + MachineFingerprint.GetInstance().GetMachineKey(), iHeaders[0]);
            }
            iLatest = FormDriver.Version;
            using (FormDriver iDriver = new FormDriver())
            {
                iDriver.WaitFor(() => iDriver.Get<Label>("VersionLabel").Text == "iPhone Backup Extractor v" + FormDriver.Version, "the same version");
            }
        }
        finally
        {
            iListener.Close();
        }
    }
}
