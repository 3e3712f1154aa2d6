/*
 * Runs an UpdateForm end to end. A compiled setup.exe is zipped and served over a local HTTP
 * listener, and the form is shown on the forms thread. The test then waits for the close request
 * and for the setup to report the folder it ran from.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.CSharp;
using Xunit;
using ZennoRix.Tools;

namespace ZennoRix.Tools.Tests
{
    public class UpdateFormTests
    {
        [Fact]
        public void DownloadsUnpacksAndStartsTheReleaseFromAFolderOfItsOwn()
        {
            string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string report = Path.Combine(work, "ran.txt");
            string setup = Path.Combine(work, "setup.exe");
            // The compiled program writes its own base directory into ran.txt, which tells the
            // test where the release was unpacked.
            new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = setup },
                "class Setup { static void Main() { System.IO.File.WriteAllText(@\"" + report + "\", System.AppDomain.CurrentDomain.BaseDirectory); } }");
            MemoryStream release = new MemoryStream();
            using (ZipFile zip = new ZipFile())
            {
                // An empty directory path puts setup.exe at the root of the archive.
                zip.AddFile(setup, "");
                zip.Save(release);
            }

            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://localhost:8765/");
            server.Start();
            // Only one context is taken, so the listener answers the first request and no more.
            server.BeginGetContext(r =>
            {
                HttpListenerContext c = server.EndGetContext(r);
                c.Response.OutputStream.Write(release.ToArray(), 0, (int)release.Length);
                c.Response.Close();
            }, null);
            bool closeRequested = false;
            EventHandler onClose = delegate { closeRequested = true; };
            // The event is static, so the handler is removed in finally to keep it from firing
            // during other tests.
            UpdateForm.OnMachCloseRequest += onClose;
            try
            {
                FormsThread.Ui.Invoke((MethodInvoker)delegate
                {
                    // Answers the closing message, which waits for a click.
                    System.Windows.Forms.Timer click = new System.Windows.Forms.Timer { Interval = 100 };
                    // Every 100 ms, each open form other than the UpdateForm is closed.
                    click.Tick += delegate { Application.OpenForms.Cast<Form>().Where(f => !(f is UpdateForm)).ToList().ForEach(f => f.Close()); };
                    click.Start();
                    new UpdateForm(typeof(UpdateForm).Assembly).Show();
                });
                // Polls for up to 10 seconds, in 100 steps of 100 ms, until both the close request
                // and the report have appeared.
                for (int i = 0; i < 100 && !(closeRequested && File.Exists(report)); i++)
                    Thread.Sleep(100);

                Assert.True(closeRequested);
                string ranIn = File.ReadAllText(report);
                // The folder the setup ran in holds only setup.exe, which shows the release was
                // unpacked into a folder of its own.
                Assert.Equal(new[] { "setup.exe" }, Directory.GetFiles(ranIn).Select(Path.GetFileName));
            }
            finally
            {
                UpdateForm.OnMachCloseRequest -= onClose;
                server.Close();
                Directory.Delete(work, true);
            }
        }
    }
}
