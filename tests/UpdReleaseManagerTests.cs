/*
 * Checks that UpdReleaseManager returns the stored time unchanged, without showing its form, both
 * for a known time and for a postponed date not yet reached.
 */
using System;
using Xunit;
using ZennoRix.Tools;

namespace ZennoRix.Tools.Tests
{
    public class UpdReleaseManagerTests
    {
        [Fact]
        public void KnownTimeAndPostponedDateNotYetDueAreReturnedWithoutAsking()
        {
            // The manager is built on the forms thread so that its form belongs to the thread that
            // runs the message loop.
            UpdReleaseManager manager = (UpdReleaseManager)FormsThread.Ui.Invoke(new Func<UpdReleaseManager>(() => new UpdReleaseManager(typeof(UpdReleaseManagerTests).Assembly)));
            Assert.Equal(606224633, manager.UpdReleaseNeeded(DateTime.Now, 606224633));

            DateTime now = DateTime.Now;
            // This is the number of seconds since 1970 for this moment tomorrow, a date that is
            // still ahead of now.
            int tomorrow = (int)(now.AddDays(1) - new DateTime(1970, 1, 1)).TotalSeconds;
            Assert.Equal(tomorrow, manager.UpdReleaseNeeded(now, tomorrow));
            Assert.False(manager.GetUpdForm.Visible);
        }
    }
}
