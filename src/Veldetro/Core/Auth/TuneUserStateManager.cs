using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;

namespace Veldetro.Core.Auth
{
    /// <summary>
    /// The client's state for its current user; the same object follows the user's data as it is
    /// updated.
    /// </summary>
    public class TuneUserStateManager : LogicBase
    {
        private readonly Dictionary<InstrumentType, UserTrainingState> _training = new();

        public TuneUser UserData { get; private set; }
        public IZUser ZUserData => UserData;

        public TuneUserStateManager(IZContext context, IZUser data) : base(context)
        {
            UserData = data as TuneUser;
        }

        public void UpdateUserData(TuneUser user)
        {
            if (user?.Id != UserData?.Id) _training.Clear();
            UserData = user;
        }

        /// <summary>
        /// The user's training on the instrument, in a practice session begun on first use and kept
        /// for later calls; null without a user.
        /// </summary>
        public async Task<UserTrainingState> GetInstrumentTrainingState(InstrumentType instrument)
        {
            if (UserData == null) return null;
            if (_training.TryGetValue(instrument, out var known)) return known;
            var session = await Context.BeginRequest<GradeMutations>().PracticeSessionBegin(instrument).Execute();
            return _training[instrument] = new UserTrainingState(Context, UserData, session, instrument);
        }
    }
}
