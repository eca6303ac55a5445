using IZ.Core.Auth;
using IZ.Core.Data;
using Veldetro.Core.Users;

namespace Veldetro.Core.Auth
{
    /// <summary>
    /// A user's signed-in session, opened from one install.
    /// </summary>
    public class TuneSession : ModelId, IZSession
    {
        public string UserId { get; set; }
        public TuneUser User { get; set; }
        public string ClientId { get; set; }

        public IZUser IZUser => User;
        public ZUserRole? UserRole => User?.Role;
    }
}
