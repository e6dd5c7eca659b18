/*
 * Installer hook that points the valnevik-arl scheme at the executable of the version being
 * installed or updated, and removes it on uninstall. Registry work goes through
 * IProtocolHandlerRegistry inside the retry helper. Failures are logged without stopping the
 * installer.
 */
using System;
using System.Diagnostics;
using System.IO;

using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
	/// <summary>
	/// Setup action that registers/unregisters the valnevik-arl:// protocol handler during install/update/uninstall.
	/// </summary>
	internal class SetupProtocolHandlerAction : ISetupAction
	{
		private readonly IProtocolHandlerRegistry _protocolHandlerRegistry;
		private readonly IRetryAction _retryAction;
		private readonly Utilities.Logging.ILogger _logger;

		public SetupProtocolHandlerAction(IProtocolHandlerRegistry protocolHandlerRegistry, IRetryAction retryAction)
		{
			_protocolHandlerRegistry = protocolHandlerRegistry ?? throw new ArgumentNullException(nameof(protocolHandlerRegistry));
			_retryAction = retryAction ?? throw new ArgumentNullException(nameof(retryAction));
			_logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetLogger("SquirrelSetup"));
		}

		/// <summary>
		/// The executable path is the version folder from SquirrelHelper.GetPathForVersion plus
		/// Huxley.Application.exe, so each install or update registers that version's own
		/// executable.
		/// </summary>
		public void Install(Version version)
		{
			_logger.Information($"Installing protocol handler for version {version}");

			var stopwatch = new Stopwatch();
			stopwatch.Start();

			try
			{
				// The version and path are recomputed inside the delegate, so each attempt repeats
				// the whole lookup and registration.
				_retryAction.Retry(() =>
				{
					var huxleyVersion = new HuxleyVersion(version);
					var executablePath = GetExecutablePath(huxleyVersion);
					_logger.Information($"Executable path for protocol handler: {executablePath}");
					_protocolHandlerRegistry.RegisterProtocolHandler(executablePath);
				}, 2);
			}
			catch (Exception ex)
			{
				_logger.ErrorException("Failed to install protocol handler", ex);
				// Don't rethrow - allow installation to continue
			}

			// Also runs after a failure, so the logged time covers every attempt.
			stopwatch.Stop();
			_logger.Information($"Protocol handler installation completed in {stopwatch.ElapsedMilliseconds}ms");
		}

		public void Update(Version version)
		{
			_logger.Information($"Updating protocol handler for version {version}");

			// For updates, we simply re-register with the new version path
			Install(version);
		}

		public void UnInstall(Version version)
		{
			_logger.Information($"Uninstalling protocol handler for version {version}");

			try
			{
				_retryAction.Retry(() =>
				{
					_protocolHandlerRegistry.UnregisterProtocolHandler();
				}, 2);
			}
			catch (Exception ex)
			{
				_logger.ErrorException("Failed to uninstall protocol handler", ex);
				// Don't rethrow - allow uninstall to continue
			}
		}

		/// <summary>
		/// Logs only; no registry change is made for an obsolete version.
		/// </summary>
		public void Obsolete(Version version)
		{
			_logger.Information($"Protocol handler obsolete event for version {version} - no action required");
		}

		private string GetExecutablePath(HuxleyVersion version)
		{
			var versionPath = Path.Combine(SquirrelHelper.GetPathForVersion(version),
				"Huxley.Application.exe");
			return versionPath;
		}
	}
}
