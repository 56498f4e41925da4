using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs MainForm on the one window thread of the tests (Mono posts the workers' completions to the first such thread),
/// clicks its controls, and answers the dialogs it opens (message boxes, the about box, folder dialogs) with what
/// Answer says, keeping their texts in Dialogs.
/// </summary>
sealed class FormDriver : IDisposable
{
    /// <summary>The program's version, as Application.ProductVersion gives it inside the program.</summary>
    public static readonly String Version = typeof(MainForm).Assembly.GetName().Version.ToString(3);
    private static readonly Control Host = StartWindowThread();
    public readonly List<String> Dialogs = new List<String>();
    public Func<String, DialogResult> Answer = text => DialogResult.OK;
    public MainForm Form;
    private readonly HashSet<Form> Answered = new HashSet<Form>();
    private volatile Boolean Stopping;

    public FormDriver()
    {
        Host.Invoke(new Action(() =>
        {
            Form = new MainForm();
            Form.Show();
        }));
        Thread iAnswerer = new Thread(AnswerDialogs);
        iAnswerer.IsBackground = true;
        iAnswerer.Start();
    }

    private static Control StartWindowThread()
    {
        Control iHost = null;
        ManualResetEvent iReady = new ManualResetEvent(false);
        Thread iThread = new Thread(() =>
        {
            iHost = new Control();
            iHost.CreateControl();
            iReady.Set();
            Application.Run();
        });
        iThread.IsBackground = true;
        iThread.Start();
        iReady.WaitOne();
        return iHost;
    }

    public Boolean IsOpen { get { return !Form.IsDisposed; } }

    public T Get<T>(String name) where T : class
    {
        Control[] iFound = Form.Controls.Find(name, true);
        if (iFound.Length > 0)
        {
            return iFound[0] as T;
        }
        return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
    }

    /// <summary>Runs an action on the form's thread without waiting for it: it may open a dialog.</summary>
    public void Do(Action action)
    {
        Host.BeginInvoke(action);
    }

    public void Click(String name)
    {
        Do(() => Get<Button>(name).PerformClick());
    }

    public T Read<T>(Func<T> read)
    {
        return (T)Host.Invoke(read);
    }

    public void WaitFor(Func<Boolean> condition, String what)
    {
        DateTime iEnd = DateTime.Now.AddSeconds(60);
        while (!Read(condition))
        {
            Assert.True(DateTime.Now < iEnd, "timed out waiting for " + what + "; dialogs: " + String.Join(" | ", Dialogs));
            Thread.Sleep(50);
        }
    }

    public String WaitForDialog(String part)
    {
        DateTime iEnd = DateTime.Now.AddSeconds(60);
        while (true)
        {
            lock (Dialogs)
            {
                String iFound = Dialogs.Find(d => d.Contains(part));
                if (iFound != null)
                {
                    return iFound;
                }
                Assert.True(DateTime.Now < iEnd, "no dialog with '" + part + "'; dialogs: " + String.Join(" | ", Dialogs));
            }
            Thread.Sleep(50);
        }
    }

    private void AnswerDialogs()
    {
        while (!Stopping)
        {
            Thread.Sleep(50);
            Form[] iForms;
            try
            {
                iForms = new Form[Application.OpenForms.Count];
                ((System.Collections.ICollection)Application.OpenForms).CopyTo(iForms, 0);
            }
            catch (Exception)
            {
                continue;
            }
            foreach (Form iDialog in iForms)
            {
                if (iDialog == null || iDialog == Form || !iDialog.IsHandleCreated)
                {
                    continue;
                }
                Form iCurrent = iDialog;
                try
                {
                    iDialog.BeginInvoke(new Action(() => this.AnswerDialog(iCurrent)));
                }
                catch (Exception)
                {
                }
            }
        }
    }

    private void AnswerDialog(Form dialog)
    {
        lock (Dialogs)
        {
            if (Stopping || !dialog.Visible || !Answered.Add(dialog))
            {
                return;
            }
            FieldInfo iText = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            String iMessage = dialog.Text + ": " + (iText != null ? (String)iText.GetValue(dialog) : TextOf(dialog));
            Dialogs.Add(iMessage);
            dialog.VisibleChanged += (s, e) => { lock (Dialogs) { Answered.Remove(dialog); } };
            dialog.DialogResult = Answer(iMessage);
        }
    }

    private static String TextOf(Control control)
    {
        String iText = "";
        foreach (Control iChild in control.Controls)
        {
            iText += iChild.Text + " " + TextOf(iChild);
        }
        return iText;
    }

    public void Dispose()
    {
        Host.Invoke(new Action(() =>
        {
            if (!Form.IsDisposed)
            {
                Form.Close();
            }
        }));
        Stopping = true;
    }
}
