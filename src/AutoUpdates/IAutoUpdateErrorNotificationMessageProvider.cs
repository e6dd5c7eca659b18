/*
 * Contract turning an exception and the UpdateStage it occurred in into message text.
 */
using System;
using VALNEVIK.Huxley.UI.API.AutoUpdates;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAutoUpdateErrorNotificationMessageProvider
    {
        string GenerateMessage(Exception ex, UpdateStage updateStage);
    }
}
