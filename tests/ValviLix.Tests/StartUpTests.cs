using System.IO;
using Xunit;

namespace ValviLix.Tests
{
    public class StartUpTests
    {
        [Fact]
        public void FirstStartCreatesTheDataFolderAndShowsTheListPage()
        {
            App.Reset();
            File.Delete(Path.Combine(App.DataDirectory, "ValviLix.ini"));
            App.WriteSettings();
            App.Run(form =>
            {
                Assert.True(form.Visible);
                Assert.Same(form.TabPage_All_Games, form.TabControl_MAIN.SelectedTab);
                foreach (var name in new[] { "default.ini", "Information.ini" })
                    Assert.True(File.Exists(Path.Combine(App.DataDirectory, name)), name);
                foreach (var name in new[] { "Themes", "Languages", "Profiles", "Templates", "Groups" })
                    Assert.True(Directory.Exists(Path.Combine(App.DataDirectory, name)), name);
            });
        }

        [Fact]
        public void SecondSessionStarts()
        {
            App.Run(form => Assert.True(form.Visible));
        }
    }
}
