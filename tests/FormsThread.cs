using System.Threading;
using System.Windows.Forms;

namespace ZennoRix.Tools.Tests
{
    /// <summary>
    /// Mono's Windows Forms hands every asynchronous callback to the thread that made the first
    /// control, so the tests make their forms on this one thread, which keeps a message loop.
    /// </summary>
    static class FormsThread
    {
        public static readonly Control Ui = Start();

        static Control Start()
        {
            Control ui = null;
            ManualResetEvent made = new ManualResetEvent(false);
            new Thread(() =>
            {
                ui = new Control();
                ui.CreateControl();
                made.Set();
                Application.Run();
            }) { IsBackground = true }.Start();
            made.WaitOne();
            return ui;
        }
    }
}
