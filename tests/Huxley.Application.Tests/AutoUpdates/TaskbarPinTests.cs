/*
 * Checks that fixing taskbar pins rewrites a pin that targets the executable in the current app
 * folder so it points at the install root's executable, with its icon taken from the app folder. A
 * pin to any other program must be left untouched.
 */
using System;
using System.IO;
using Squirrel.Shell;
using VALNEVIK.Huxley.Application.AutoUpdates;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests.AutoUpdates
{
    public class TaskbarPinTests : AutoUpdateTests
    {
        [Fact]
        public void PinsIntoTheInstallArePointedAtTheRootExecutableAndOthersAreLeftAlone()
        {
            // Pins are read from the TaskBar folder under the user's application data, so the test
            // creates that folder and saves both pins there.
            var pins = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Internet Explorer", "Quick Launch", "User Pinned", "TaskBar");
            Directory.CreateDirectory(pins);
            new ShellLink { Target = Path.Combine(Configuration.ApplicationPath, "Huxley.Application.exe") }.Save(Path.Combine(pins, "AccountRight.lnk"));
            new ShellLink { Target = "/usr/bin/other.exe" }.Save(Path.Combine(pins, "Other.lnk"));
            var links = new[] { new ShellLinkInfo { Target = "Huxley.Application.exe", IconFileName = "silent_installer.ico" } };

            new FixTaskbarPinIcon(Configuration, new FileSystem(), new RetryAction(), links).FixPinnedIcon();

            var pin = new ShellLink(Path.Combine(pins, "AccountRight.lnk"));
            Assert.Equal(Path.Combine(Root, "install", "Huxley.Application.exe"), pin.Target);
            Assert.Equal(Path.Combine(Configuration.ApplicationPath, "silent_installer.ico"), pin.IconPath);
            Assert.Equal("/usr/bin/other.exe", new ShellLink(Path.Combine(pins, "Other.lnk")).Target);
        }
    }
}
