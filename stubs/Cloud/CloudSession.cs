// Stand-in for the cloud services: what the sign-in service hands back for a signed-in user.
using System;

namespace Cloud
{
    public class CloudSession
    {
        public string UserName { get; set; }

        public Guid MyUserId { get; set; }
    }
}
