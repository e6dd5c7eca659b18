using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IPostInstallAction
    {
        /// <summary>
        /// Runs after an update is applied, or at startup when isUpdate is false.
        /// </summary>
        Task Execute(bool isUpdate);
    }
}
