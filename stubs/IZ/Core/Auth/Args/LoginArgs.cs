// Stand-in for the maker's IZ framework (IZ.Core.Auth.Args), which can't be had: what a user types
// to log in or sign up.
namespace IZ.Core.Auth.Args;

public class LoginArgs
{
    /// <summary>The username or the email.</summary>
    public string Username { get; set; }
    public string Password { get; set; }
}

public class SignUpArgs
{
    public string Username { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
}
