/*
 * Pairs a persistent-id string with a matched flag through getters and setters.
 */
namespace Rennetor.CadInterface
{
    public interface IKeyPersistentId
    {
        string GetPersistentId();

        void SetPersistentId(string persistentId);

        bool GetIsMatched();

        void SetIsMatched(bool isMatched);
    }
}
