/*
 * Decides whether a downloaded NuGet release package passes verification. NugetPackageVerifier
 * runs its injected providers one after another and stops at the first failing result. One
 * provider checks the package signature with NuGet's own verifier. Another extracts the signature
 * file and compares the signer's common name with an expected value. Each provider throws for an
 * empty path or a missing file and otherwise reports through VerificationResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

using NuGet.Packaging;
using NuGet.Packaging.Signing;

namespace VALNEVIK.Huxley.Application.AutoUpdates.Security
{
    /// <summary>
    /// Outcome of one verification. Logs stays null whenever a result is built with only Success
    /// set, as in an overall pass.
    /// </summary>
    public class VerificationResult
    {
        public bool Success { get; set; }

        public IEnumerable<string> Logs { get; set; }
    }
    public class NugetPackageVerifier : IReleasePackageVerifier
    {
        private static readonly ILogger Logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetCurrentClassLogger());
        private readonly IEnumerable<IReleaseVerificationProvider> _providers;

        public NugetPackageVerifier(IEnumerable<IReleaseVerificationProvider> providers)
        {
            _providers = providers;
        }

        /// <summary>
        /// Providers are awaited one at a time in enumeration order. With two providers where the
        /// first fails, the second never runs, and the first one's result, logs included, is
        /// returned.
        /// </summary>
        public async Task<VerificationResult> VerifyRelease(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                Logger?.Error("Empty package name provided for verification");
                throw new ArgumentNullException(nameof(path));
            }

            // An empty provider list is an error rather than a pass, so this method never returns
            // success without running at least one provider.
            if (_providers == null || !_providers.Any())
            {
                Logger?.Error("Release Package Verification providers are not set");
                throw new ReleaseVerificationException("ReleasePackageVerificationProviders are not set");
            }

            foreach (var provider in _providers)
            {
                var trustResult = await provider.GetTrustResult(path);

                if (!trustResult.Success)
                {
                    return trustResult;
                }
            }

            // Reached only when every provider returned Success.
            return new VerificationResult { Success = true };
        }
    }

    public class NugetSignatureVerificationProvider : IReleaseVerificationProvider
    {
        private static readonly ILogger Logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetCurrentClassLogger());

        public async Task<VerificationResult> GetTrustResult(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                Logger?.Error("Empty package name provided for verification");
                throw new ArgumentNullException(nameof(path));
            }

            if (!File.Exists(path))
            {
                Logger?.Error("Package: {0} does not exist", path);
                throw new FileNotFoundException("Unable to find the given release package", path);
            }

            return await GetNugetVerifyResult(path);
        }

        /// <summary>
        /// Uses NuGet's verify-command default policy with an integrity check and a signature trust
        /// and validity check.
        /// </summary>
        private async Task<VerificationResult> GetNugetVerifyResult(string nugetPackagePath)
        {
            //Using the default verify command policy
            SignedPackageVerifierSettings verifierSettings = SignedPackageVerifierSettings.GetVerifyCommandDefaultPolicy();

            var verificationProviders = new List<ISignatureVerificationProvider>
            {
                new IntegrityVerificationProvider(),
                new SignatureTrustAndValidityVerificationProvider()
            };

            var verifier = new PackageSignatureVerifier(verificationProviders);

            using (PackageArchiveReader packageReader = new PackageArchiveReader(nugetPackagePath))
            {
                // A new CancellationToken() cannot be cancelled, so the verification runs to
                // completion.
                VerifySignaturesResult result = await verifier.VerifySignaturesAsync(packageReader, verifierSettings, new CancellationToken());

                if (result.Results != null)
                {
                    // Flattens the issues of all signature results into one list of messages,
                    // which are logged at Information level and returned as Logs.
                    var messages = result.Results.SelectMany(r => r.Issues, (res, iss) => iss.Message)
                        .ToList();

                    messages.ForEach(message =>
                    {
                        Logger?.Information(message);
                    });

                    // Passing needs both a signed package and a valid verdict.
                    return new VerificationResult
                    {
                        Success = result.IsSigned && result.IsValid,
                        Logs = messages
                    };
                }

                Logger?.Error("VerifySignaturesResult was null");

                // A null Results list counts as failure and carries no Logs.
                return new VerificationResult { Success = false };
            }
        }
    }

    public class NugetSignerCertificateVerificationProvider : IReleaseVerificationProvider
    {
        private static readonly ILogger Logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetCurrentClassLogger());
        /// <summary>
        /// Entry name NuGet uses for a package's signature inside the zip.
        /// </summary>
        private const string NugetSignatureFileName = ".signature.p7s";
        private readonly string _expectedSignerCommonName;

        public NugetSignerCertificateVerificationProvider(string expectedSignerCommonName)
        {
            _expectedSignerCommonName = expectedSignerCommonName;
        }

        public async Task<VerificationResult> GetTrustResult(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                Logger?.Error("Empty package name provided for verification");
                throw new ArgumentNullException(nameof(path));
            }

            if (!File.Exists(path))
            {
                Logger?.Error("Package: {0} does not exist", path);
                throw new FileNotFoundException("Unable to find the given release package", path);
            }

            return await Task.Run(() =>
            {
                return VerifySignerCommonName(path);
            });
        }

        /// <summary>
        /// Opens the package as a plain zip archive and extracts its signature entry next to the
        /// package. It then loads an X509Certificate2 from that file and compares the subject's
        /// first component with CN= plus the expected name.
        /// </summary>
        private VerificationResult VerifySignerCommonName(string nugetPackagePath)
        {
            using (var nugetZip = ZipFile.OpenRead(nugetPackagePath))
            {
                var sigFileInZip = nugetZip.GetEntry(NugetSignatureFileName);

                if (sigFileInZip == null)
                {
                    var error = $"Given nuget package {nugetPackagePath} does not include a signature";
                    Logger?.Error(error);
                    return new VerificationResult { Success = false, Logs = new[] { error } };
                }

                // If the package path has no directory part, the file is written relative to the
                // current directory.
                var sigOutputPath = Path.Combine(Path.GetDirectoryName(nugetPackagePath) ?? string.Empty, NugetSignatureFileName);

                try
                {
                    // Overwrites any signature file left from an earlier run.
                    sigFileInZip.ExtractToFile(sigOutputPath, true);
                    var cert = new X509Certificate2(sigOutputPath);
                    if (cert.SubjectName.Name == null)
                    {
                        var error = "Unable to read the subject from the certificate in the nuget package signature";
                        Logger?.Error(error);
                        return new VerificationResult { Success = false, Logs = new[] { error } };
                    }
                    var subject = cert.SubjectName.Name.Split(',');
                    // Only the first comma-separated part of the subject is compared, ordinally
                    // and case-sensitively. With expected name Example, "CN=Example, O=Org"
                    // matches, while "O=Org, CN=Example" and "CN=example, O=Org" do not.
                    var matchFound = string.Equals(subject[0], $"CN={_expectedSignerCommonName}");
                    Logger?.Information($"Found signer subject: {string.Join(",", subject)}, matched={matchFound}");
                    // A mismatch returns Success false with no Logs; the subject appears only in
                    // the log line above.
                    return new VerificationResult { Success = matchFound };
                }
                finally
                {
                    // Since the .signature.p7s is included on all releases, even updates from older releases
                    // we need to clean it up manually ourselves after extracting it else Squirrel will lock it and we can't remove it later
                    if (File.Exists(sigOutputPath))
                    {
                        // Runs on success, failure and exception alike, so the extracted file does
                        // not outlive the check.
                        File.Delete(sigOutputPath);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Thrown by NugetPackageVerifier when no providers are configured.
    /// </summary>
    public class ReleaseVerificationException : Exception
    {
        public ReleaseVerificationException(string msg) : base(msg)
        { }
    }
}
