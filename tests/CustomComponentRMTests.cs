/*
 * Checks that CustomComponentRM looks a key up in the caller's assembly first and otherwise falls
 * back to the library assembly's resources for the given type.
 */
using Xunit;
using ZennoRix.Tools;

namespace ZennoRix.Tools.Tests
{
    public class CustomComponentRMTests
    {
        [Fact]
        public void TextsComeFromTheCallerWhenItCarriesThemElseFromTheLibrary()
        {
            // The xUnit assembly carries no such text, so the library's own value comes back.
            CustomComponentRM own = new CustomComponentRM(typeof(FactAttribute).Assembly, typeof(UpdateForm).Assembly, typeof(UpdateForm));
            Assert.Equal("Download complete", own.GetString("Download_complete_t"));

            CustomComponentRM caller = new CustomComponentRM(typeof(CustomComponentRMTests).Assembly, typeof(UpdateForm).Assembly, typeof(UpdateForm));
            Assert.Equal("Caller's title", caller.GetString("Download_complete_t"));
        }
    }
}
