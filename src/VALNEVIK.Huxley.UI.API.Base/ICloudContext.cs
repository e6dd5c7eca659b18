using System;

namespace VALNEVIK.Huxley.UI.API.Base
{
    public interface ICloudContext
    {
        Guid? MyUserId { get; }
    }
}
