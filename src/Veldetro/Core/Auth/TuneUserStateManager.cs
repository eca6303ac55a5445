using IZ.Core.Auth;
using IZ.Core.Contexts;
using Veldetro.Core.Users;

namespace Veldetro.Core.Auth
{
    /// <summary>
    /// The client's state for its current user; the same object follows the user's data as it is
    /// updated.
    /// </summary>
    public class TuneUserStateManager : LogicBase
    {
        public TuneUser UserData { get; private set; }
        public IZUser ZUserData => UserData;

        public TuneUserStateManager(IZContext context, IZUser data) : base(context)
        {
            UserData = data as TuneUser;
        }

        public void UpdateUserData(TuneUser user)
        {
            UserData = user;
        }
    }
}
