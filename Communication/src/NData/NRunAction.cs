/*
 * Names an action by its tag and flags whether running it blocks.
 */
namespace Rennetor.NData
{
    public class NRunAction
    {
        public string ActionTag { get; set; }

        public bool Blocking { get; set; }

        public NRunAction() { }
    }
}
