/*
 * Three asynchronous steps, each reporting UpdateProgress: a check returning bool, a download
 * returning UpdateDownloadInfo, and an apply returning UpdateApplyInfo. As an IDisposable, callers
 * dispose it after use.
 */
using System;
using System.Threading.Tasks;
using VALNEVIK.Huxley.UI.Forms.Controls;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAutoUpdateHelper : IDisposable
    {
        Task<bool> LockUpdateProcessAndCheckForUpdateIfAvailable(IProgress<UpdateProgress> progress);
        Task<UpdateDownloadInfo> DownloadUpdateIfAvailable(IProgress<UpdateProgress> progress);
        Task<UpdateApplyInfo> ApplyUpdate(IProgress<UpdateProgress> progress);
    }
}
