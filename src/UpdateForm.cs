/*
 * Downloads a release archive to a fixed temp file as soon as the form loads and shows its
 * progress in a bar. When the download finishes, it unpacks the archive into a fresh temp folder
 * and starts an executable found there. The WebClient's progress and completion events drive the
 * flow. The flags bad_update and isdl link the close handler and the completion handler: a user
 * cancel suppresses the error box, and a close after an error skips the cancel. After starting the
 * program the form raises the static OnMachCloseRequest event, then closes itself.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using Ionic.Zip;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;

namespace ZennoRix.Tools
{
    public class UpdateForm : Form
    {
        WebClient wc;
        Label label1;
        ProgressBar progressBar1;
        string url;
        string tempfile;
        bool bad_update;
        bool isdl;
        CustomComponentRM resourceManager;
        public ResourceManager GetRM { get { return this.resourceManager; } }

        public static event EventHandler OnMachCloseRequest;

        public UpdateForm(Assembly calling_ass) {
            // InitializeComponent reads layout and texts through this manager, so it must exist
            // before that call.
            this.resourceManager = new CustomComponentRM(calling_ass, typeof(UpdateForm).Assembly, typeof(UpdateForm));
            this.wc = new WebClient();
            this.InitializeComponent();
            this.bad_update = false;
            this.isdl = false;
            this.wc.DownloadFileCompleted += this.download_complete;
            this.wc.DownloadProgressChanged += this.download_progress;
            // The name is fixed, so each run writes to the same temp file.
            this.tempfile = Path.GetTempPath() + "version.zip";
            // Hooking Load means the download starts only once the form is shown.
            this.Load += this.run_update;
            this.FormClosing += this.disable_wc;
            this.url = Properties.Resources.DOWNLOAD_URL;
        }

        private void disable_wc(object sender, FormClosingEventArgs e) {
            // Only a user close while no error has been handled goes on to cancel the download.
            if (e.CloseReason != CloseReason.UserClosing || this.isdl) {
                return;
            }
            // Set before cancelling, so that if the completion handler then sees an error, it
            // shows no error box.
            this.bad_update = true;
            this.wc.CancelAsync();
            MessageBox.Show(this.resourceManager.GetString("Download_complete"), this.resourceManager.GetString("Download_complete_t"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void run_update(object sender, EventArgs e) {
            wc.DownloadFileAsync(new Uri(this.url), this.tempfile);
        }

        private void download_progress(object sender, DownloadProgressChangedEventArgs e) {
            // ProgressPercentage runs 0 to 100, matching the bar's default range.
            this.progressBar1.Value = e.ProgressPercentage;
        }

        private void download_complete(object sender, AsyncCompletedEventArgs e) {
            if (e.Error != null) {
                this.isdl = true;
                if (!this.bad_update) {
                    MessageBox.Show(this.resourceManager.GetString("Download_error"), this.resourceManager.GetString("Download_error_t"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                this.Close();
                return;
            }
            // A missing file closes the form without any message.
            if (!File.Exists(this.tempfile)) {
                this.Close();
                return;
            }
            try {
                // A new folder of its own, so only the release's files are there to be started.
                string basedir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                using (ZipFile zip = ZipFile.Read(this.tempfile))
                    zip.ExtractAll(basedir, ExtractExistingFileAction.OverwriteSilently);
                // Only the folder's top level is searched, and the first match found is the one
                // started.
                string[] files = Directory.GetFiles(basedir, "*.exe");
                if (files.Length > 0 && files[0].EndsWith(".exe"))  {
                    Process.Start(files[0]);
                    Thread.Sleep(200);
                    if (OnMachCloseRequest != null) {
                        OnMachCloseRequest(this, null);
                    }
                }
            } catch (Exception exc) {
                // Any failure while reading, extracting or starting is reported with the
                // exception's message.
                MessageBox.Show(exc.Message, this.resourceManager.GetString("Error_occur_t"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Close();
        }

        /// <summary>
        /// ApplyResources sets each control's properties from the resource manager, with "$this"
        /// used for the form itself.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = this.resourceManager;
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UpdateForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.Name = "UpdateForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
