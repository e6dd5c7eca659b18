/*
 * Carries the update source location, the delta-update choice and the package verifier into a new
 * SquirrelHelper, with one helper per Create call.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class SquirrelHelperConfig : IAutoUpdateHelperConfig
    {
        public string UpdatesLocation { get; set; }
        public bool GetDeltaUpdates { get; set; }
        public Security.IReleasePackageVerifier Verifier { get; set; }
    }

    public class SquirrelHelperFactory : IAutoUpdateHelperFactory
    {
        public IAutoUpdateHelper Create(IAutoUpdateHelperConfig config)
        {
            return new SquirrelHelper(config);
        }
    }
}
