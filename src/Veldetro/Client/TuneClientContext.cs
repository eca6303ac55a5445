/*
 * Keeps the signed-in user's state in step with the session, and runs the login, signup, logout
 * and login-required flows. The base class caches a user-state object in _currentUserState. It
 * rebuilds that object through UpdateUserState whenever the identity or session changes, and
 * clears it on logout. The generic subclass supplies UpdateUserState, which updates the existing
 * state in place or creates a new one, and exposes it typed as Me. Login and signup run an auth
 * mutation, install the returned session, then go to a saved return link or the account page.
 */
using System;
using System.Security.Authentication;
using AOT;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using IZ.Client;
using IZ.Client.GoogleAnalytics;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Auth.Args;
using IZ.Core.Contexts;
using IZ.Core.Navigation;
using IZ.Core.Observability.Analytics;
using IZ.Core.Observability.Logging;
using IZ.Core.Responsive;
using IZ.Core.Ui.Multiplayer;
using IZ.Core.Ui.Multiplayer.States;
using IZ.Core.Ui.Multiplayer.Synchronization;
using IZ.Core.Ui.Theming;
using IZ.Core.Utils;
using Microsoft.Extensions.DependencyInjection;
using Veldetro.Core;
using Veldetro.Core.Api;
using Veldetro.Core.Auth;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Account;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Users;

using Microsoft.Extensions.DependencyInjection.Extensions;
using TStateManager = Veldetro.Core.Auth.TuneUserStateManager;

namespace Veldetro.Client
{
   public abstract class TuneClientContext : ClientContext
   {
      protected       TStateManager                 _currentUserState;

      public abstract TunePrefs          Preferences     { get; }
      public abstract TuneClientNavigator ClientNavigator { get; }

      protected abstract TStateManager UpdateUserState(IZUser user);
      protected abstract void ShowToast(string message, ZEventLevel level = ZEventLevel.Information);

      /// <summary>
      /// Falls back to the base user when there is no state, for example after UpdateUserState
      /// rejected a non-Tune user and returned null.
      /// </summary>
      public override IZUser CurrentUser => CurrentUserState?.ZUserData ?? base.CurrentUser;

      public TStateManager CurrentUserState
      {
         // Built lazily from the current identity on first read; when UpdateUserState returns null
         // the field stays null, so the next read tries again.
         get => _currentUserState ?? (_currentUserState = UpdateUserState(CurrentIdentity?.IZUser));
      }
      
      protected override void UpdateUserIdentity(IZIdentity userIdentity)
      {
         base.UpdateUserIdentity(userIdentity);
         // The base call runs first so the new identity is in place before the state is rebuilt
         // from its user.
         _currentUserState = UpdateUserState(userIdentity.IZUser);
      }

      public override async ZTask Logout()
      {
         await base.Logout();
      
      
         // Cleared before the session is restored, so the next read of CurrentUserState rebuilds
         // it instead of reusing the old user's state.
         _currentUserState = null;
         await RestoreSession(false);
         ZContexts.Information(Log, "[AUTH] logout complete; opening login page");
         
         ZContexts.GetRequiredService<TuneClientNavigator>(Context)
                  .OpenPage<AuthPage, LoginAuthPage>();
      }
      
      protected TuneClientContext(ZApp app, IServiceProvider services) : base(app, services)
      {
      }

      public void UpdateCurrentUserSession(TuneSession session)
      {
         // The session is stored before the state is rebuilt from its user, so both refer to the
         // same account.
         SetCurrentUserSession(session);
         _currentUserState = UpdateUserState(session.IZUser);
      }

      public async ZTask RefreshSession()
      {
         await RestoreSession(true);
      }

      public async ZTask Login(LoginArgs args)
      {
         ZContexts.Information(Log, "[LOGIN] begin login as {username}", args.Username);
         // The analytics call is null-conditional and not awaited, so login proceeds without
         // waiting on tracking.
         Context.Analytics?.LoginBegin("password").Forget();
         
         // If the mutation throws, the exception propagates before the session is installed, so no
         // LoginEnd event is sent and no redirect happens.
         TuneSession session = await Context
                                    .BeginRequest<AuthMutation>()
                                    .Login(args, Install)
                                    .Execute();
         UpdateCurrentUserSession(session);
         Context.Analytics?.LoginEnd("password").Forget();

         OnLoginCompleteRedirect();

      }

      void OnLoginCompleteRedirect()
      {
         var returnTo = Preferences.AfterLoginReturnTo;
         ZContexts.Information(Log, "[LOGIN] complete; return to {ret}", returnTo);
         // A saved return link is consumed: it is cleared and saved, so the next login lands on
         // the account page.
         if (returnTo != null)
         {
            ZContexts.GetRequiredService<TuneClientNavigator>(Context).OpenDeepLink(returnTo);
            Preferences.AfterLoginReturnTo = null;
            Preferences.Save();
         }
         else
         {
            ZContexts.GetRequiredService<TuneClientNavigator>(Context).OpenPage<AccountPage, MyAccountPage>();
         }
      }

      public async ZTask Signup(SignUpArgs args)
      {
         ZContexts.Information(Log, "[SIGNUP] begin as {email} {username}", args.Email, args.Username);
         TuneSession session = await Context
                                    .BeginRequest<AuthMutation>()
                                    .SignUp(args, Install)
                                    .Execute();

         UpdateCurrentUserSession(session);
         Context.Analytics?.SignUp("password").Forget();
      
         OnLoginCompleteRedirect();      
      }

      public bool RequireLogin(string          requiredMessage,
                               TuneDeepLink    returnTo = null)
      {
         // A missing user counts as a visitor: null or visitor shows a warning, goes to signup and
         // returns false; any other user returns true.
         if (CurrentUser?.IsVisitor() ?? true)
         {
            if (returnTo == null)
            {
               // With no explicit target the user returns to the current page; this stays null if
               // no page is open.
               returnTo = ClientNavigator.CurrentPage?.DeepLink;
            }

            ZContexts.Information(Log, "[LOGIN] required because {msg}; will return to {deepLink}", requiredMessage, returnTo);
            ShowToast(requiredMessage, ZEventLevel.Warning);
            Preferences.AfterLoginReturnTo = returnTo;
            Preferences.Save();
            ClientNavigator.OpenPage<AuthPage, SignupAuthPage>();
            return false;
         }
      
         return true;
      }
   }
   
   public abstract class TuneClientContext<T> : TuneClientContext
      where T : TStateManager
   {
      private T User
      {
         get
         {
            // No state yields null; state of another type throws ArgumentException instead of
            // being silently dropped.
            if (CurrentUserState == null) return default;
            return CurrentUserState as T ??
                   throw new ArgumentException($"{CurrentUserState.GetType()} not a {typeof(T)}");
         }
      }
      public  T Me
      {
         // Use Me where a signed-in user is required; User returns null quietly, Me throws
         // AuthenticationException.
         get => User ?? throw new AuthenticationException("Me is invalid because there is no current user");
      }

      protected abstract T CreateUserState(IZUser user);

      protected override TStateManager UpdateUserState(IZUser user)
      {
         // Only TuneUser data can feed the state; any other user type is logged and null is
         // returned, leaving callers with no cached state.
         if (user != null && !(user is TuneUser))
         {
            ZContexts.Warning(Log, "[AUTH] non-tune user {type}: {user}", user?.GetType().Name, user);
            return null;
         }

         ZContexts.Information(Log, "[USER] update {old} -> {new} (on {uuid})", _currentUserState?.UserData, user, _uuid);
         
         // An existing state is updated in place and keeps its identity; a null user or missing
         // state goes through CreateUserState instead.
         if (user != null && _currentUserState != null)
         {
            _currentUserState.UpdateUserData((TuneUser)user);
         }
         else
         {
            _currentUserState = CreateUserState(user);
         }
         
         // Returns the field just assigned, checked as T through User; callers then store it in
         // _currentUserState again.
         return User;
      }

      protected TuneClientContext(ZApp app, IServiceProvider services) : base(app, services)
      {
      }
   }
}
