using System.Threading.Tasks;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.UI.Controllers.ProductMessage
{
    /// <summary>
    /// Tells the user what is new once they have logged in to a company file.
    /// </summary>
    public class InProductMessaging
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly IUIContext _context;

        public InProductMessaging(IUIContext context)
        {
            _context = context;
        }

        /// <summary>No message service is reachable from this client, so there is nothing to announce.</summary>
        public Task Announce(UpdateType updateType)
        {
            Logger.Information("In-product messages: none for update type {0}.", updateType);
            _context?.Dispose();
            return Task.CompletedTask;
        }
    }
}
