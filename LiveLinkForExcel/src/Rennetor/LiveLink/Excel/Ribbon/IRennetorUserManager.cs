/*
 * Holds a read-only Username and Password, which are set together either from a plain password or
 * from a password hash.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IRennetorUserManager
    {
        string Password { get; }
        string Username { get; }
        void SetUserData(string username, string password);
        void SetUserDataHash(string username, string passwordHash);
    }
}
