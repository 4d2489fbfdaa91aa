using System.IO;
using System.Linq;
using Localization;
using Xunit;

namespace Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void SwitchingLanguageChangesTexts()
        {
            Assert.Equal(new[] { "English", "Russian" }, LocalizationManager.Languages.ToArray());
            try
            {
                LocalizationManager.Language = "Russian";
                Assert.Equal("Удалить", LocalizationManager.Str("DELETE_TEXT"));

                LocalizationManager.Language = "English";
                Assert.Equal("Delete", LocalizationManager.Str("DELETE_TEXT"));
                Assert.Equal("NO_SUCH_KEY", LocalizationManager.Str("NO_SUCH_KEY"));

                Assert.Throws<FileNotFoundException>(() => LocalizationManager.Language = "Klingon");
                Assert.Equal("English", LocalizationManager.Language);
                Assert.Equal("Delete", LocalizationManager.Str("DELETE_TEXT"));
            }
            finally
            {
                LocalizationManager.Language = "English";
            }
        }
    }
}
