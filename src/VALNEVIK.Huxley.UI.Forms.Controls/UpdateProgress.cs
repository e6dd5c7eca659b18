using VALNEVIK.Huxley.UI.API.AutoUpdates;

namespace VALNEVIK.Huxley.UI.Forms.Controls
{
    /// <summary>
    /// One progress report of an update cycle: the stage and its percentage.
    /// </summary>
    public class UpdateProgress
    {
        public UpdateStage Stage { get; set; }
        public int StageProgress { get; set; }
    }
}
