/*
 * Pairs an application name with a browser name, both as strings.
 */
namespace Rennetor.NData
{
    public class NTestWebApplication
    {
        public string Application { get; set; }
        public string Browser { get; set; }
    }
}
