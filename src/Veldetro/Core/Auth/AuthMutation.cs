using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Veldetro.Core.Api;
using Veldetro.Core.Users;

namespace Veldetro.Core.Auth
{
    /// <summary>
    /// Signing up and logging in against the accounts in the store; each opens a new session.
    /// </summary>
    public class AuthMutation : ZMutationBase
    {
        public AuthMutation(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// The username or the email, with the right password; anything else is WrongPassword.
        /// </summary>
        public IZResult<TuneSession> Login(LoginArgs args, Installation install)
        {
            return Result(nameof(Login), plan =>
            {
                var name = args.Username?.Trim();
                var user = Context.QueryFor<TuneUser>(u => string.Equals(u.Username, name, StringComparison.OrdinalIgnoreCase)
                                                          || string.Equals(u.Email, name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (user == null || user.PasswordHash != HashPassword(user.Id, args.Password))
                    throw TuneErrorReasons.Refusal(Context, TuneErrorReason.WrongPassword);
                return OpenSession(user, install);
            }, args, install);
        }

        /// <summary>
        /// A new account, unconfirmed until its email is; a username or email in use is refused.
        /// </summary>
        public IZResult<TuneSession> SignUp(SignUpArgs args, Installation install)
        {
            return Result(nameof(SignUp), plan =>
            {
                var taken = Context.QueryFor<TuneUser>(u => string.Equals(u.Username, args.Username, StringComparison.OrdinalIgnoreCase)
                                                           || (args.Email != null && string.Equals(u.Email, args.Email, StringComparison.OrdinalIgnoreCase))).Any();
                if (taken) throw TuneErrorReasons.Refusal(Context, TuneErrorReason.UsernameTaken);

                var user = Context.CreateModelId<TuneUser>();
                user.Username = args.Username;
                user.Email = args.Email;
                user.Role = ZUserRole.Unconfirmed;
                user.PasswordHash = HashPassword(user.Id, args.Password);
                Context.Data.Save(user, DataState.Created);
                return OpenSession(user, install);
            }, args, install);
        }

        /// <summary>
        /// Keeps a client's log file for support, under the app's data folder in logs/CLIENT/; a
        /// file of the same name is replaced. Only the file's own name is used.
        /// </summary>
        public IZResult<bool> SubmitLogFile(string fileName, string clientId, string contents)
        {
            return Result(nameof(SubmitLogFile), async plan =>
            {
                var dir = Directory.CreateDirectory(Path.Combine(Context.App.Storage.DataDir, "logs", Path.GetFileName(clientId ?? "unknown")));
                await File.WriteAllTextAsync(Path.Combine(dir.FullName, Path.GetFileName(fileName)), contents);
                ZContexts.Information(Log, "[AUTH] log file {file} from {client}", fileName, clientId);
                return true;
            }, fileName, clientId);
        }

        private TuneSession OpenSession(TuneUser user, Installation install)
        {
            var session = Context.CreateModelId<TuneSession>();
            session.UserId = user.Id;
            session.User = user;
            user.Stats = UserStats.Today(Context, user.Id);
            session.ClientId = install?.ClientId;
            ZContexts.Information(Log, "[AUTH] session {session} for {user}", session.Id, user);
            return Context.Data.Save(session, DataState.Created);
        }

        private static string HashPassword(string userId, string password) =>
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes($"{userId}:{password}")));
    }
}
