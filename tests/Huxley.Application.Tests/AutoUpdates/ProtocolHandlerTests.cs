/*
 * Checks that the protocol handler startup check registers the given executable in the current
 * user's registry and registers it again when a later start runs from another app folder, such as
 * app-1.0.1 after app-1.0.0. The second call must rewrite both the command and the DefaultIcon
 * value, whose ",0" suffix selects the executable's first icon.
 */
using System.IO;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests.AutoUpdates
{
    public class ProtocolHandlerTests : AutoUpdateTests
    {
        [Fact]
        public void StartupRegistersTheHandlerAndRepairsItWhenItPointsElsewhere()
        {
            var registry = new ProtocolHandlerRegistry(CurrentUser);
            var checker = new ProtocolHandlerStartupChecker(registry, LogManager.GetLogger("ProtocolHandlerTests"));
            var oldExe = Path.Combine(Root, "install", "app-1.0.0", "Huxley.Application.exe");
            var newExe = Path.Combine(Root, "install", "app-1.0.1", "Huxley.Application.exe");

            checker.EnsureRegistered(oldExe);
            Assert.Equal(oldExe, registry.GetRegisteredExecutablePath());
            // The protocol key's default value holds the protocol's URL description.
            Assert.Equal("URL:VALNEVIK AccountRight Live Protocol", RegistryValue(CurrentUser, ProtocolHandlerRegistry.PROTOCOL_KEY_PATH, null));

            checker.EnsureRegistered(newExe);

            Assert.Equal(newExe, registry.GetRegisteredExecutablePath());
            Assert.Equal(newExe + ",0", RegistryValue(CurrentUser, ProtocolHandlerRegistry.PROTOCOL_KEY_PATH + @"\DefaultIcon", null));
        }
    }
}
