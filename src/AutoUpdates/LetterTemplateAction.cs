/*
 * Copies the letter templates (*.dot files under Letters, tracked by the LetterFiles.json hash
 * manifest) as a post-install step. It records a CustomLettersInstalled flag through the base
 * class's GetValue/SetValue. On a fresh install the copy is skipped once the flag reads 1, and on
 * an update it always runs.
 */
using System;
using System.Threading.Tasks;

using VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class LetterTemplateAction : PostInstallActionBase
    {
        private const string LettersFolder = "Letters";
        private const string LettersFileFilter = "*.dot";
        private const string LettersFileHashName = "LetterFiles.json";

        private readonly ITemplateFilesCopier _templateFilesCopier;
        private static readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetCurrentClassLogger());
        private const string CUSTOM_LETTERS_INSTALLED = "CustomLettersInstalled";

        public LetterTemplateAction(ITemplateFilesCopier templateFilesCopier,
            IRegistry registry,
            IConfiguration configuration) : base(configuration, registry)
        {
            _templateFilesCopier = templateFilesCopier;
        }

        public override async Task Execute(bool isUpdate)
        {
            if (!isUpdate)
            {
                // Only the value 1 counts as installed, so any other stored value lets the copy go
                // ahead.
                if (GetValue(CUSTOM_LETTERS_INSTALLED) == 1)
                {
                    _logger.Information("Letter templates already installed");
                    return;
                }
            }

            await Task.Run(() =>
            {
                _logger.Information("Copying letters...");
                _templateFilesCopier.CopyFiles(LettersFolder, LettersFileFilter, LettersFileHashName);
                // The flag is set only after CopyFiles returns, so a copy that throws leaves it
                // unset and a later non-update run tries again.
                SetValue(CUSTOM_LETTERS_INSTALLED, 1);
            }).ContinueWith(t =>
            {
                // This continuation observes the fault, so awaiting Execute completes normally
                // even when copying failed; the error only reaches the log.
                if (t.IsFaulted && t.Exception != null)
                {
                    _logger.ErrorException("An error occurred when trying to execute LetterTemplateAction", t.Exception);
                }
            });
        }
    }
}
