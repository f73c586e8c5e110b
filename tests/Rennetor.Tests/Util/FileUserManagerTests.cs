/*
 * Tests a round trip of FileUserManager through login.properties in the settings folder, and the
 * shape of the output of SecurityUtil.Encrypt. Two users are saved, and a new manager reads back
 * the default user and that user's hash.
 */
using System.IO;
using RallaVik;
using Xunit;

namespace Rennetor.Tests.RallaVikTests
{
    public class FileUserManagerTests
    {
        [Fact]
        public void StoredLoginIsReadBackWithTheDefaultUserFirst()
        {
            string hash = new string(SecurityUtil.Encrypt("secret".ToCharArray()));
            var users = new FileUserManager();
            users.UserToPassword["other"] = new string(SecurityUtil.Encrypt("x".ToCharArray()));
            users.UserToPassword["alice"] = hash;
            users.DefaultUsername = "alice";
            users.Save();

            var loaded = new FileUserManager();
            Assert.Equal("alice", loaded.DefaultUsername);
            Assert.Equal(hash, loaded.UserToPassword["alice"]);
            // The hash ends in '=', so the saved line must show it escaped as \= after the key's
            // own separator.
            Assert.EndsWith("=", hash);
            Assert.Contains("alice=" + hash.Replace("=", "\\="), File.ReadAllLines(Path.Combine(SystemUtil.getSettingsDirName(), "login.properties")));
        }

        [Fact]
        public void EncryptIsDeterministicPerPassword()
        {
            string a = new string(SecurityUtil.Encrypt("pw".ToCharArray()));
            Assert.Equal(a, new string(SecurityUtil.Encrypt("pw".ToCharArray())));
            // Case matters, pw and pW give different results, and this input's result is 44
            // characters long.
            Assert.NotEqual(a, new string(SecurityUtil.Encrypt("pW".ToCharArray())));
            Assert.Equal(44, a.Length);
        }
    }
}
