/*
 * Declares a model entity holding named string-array expressions, optionally per integer
 * dimension, with table queries and per-name locks. Both set overloads return the entity, so calls
 * can chain.
 */
namespace VelteLix.PhysicsPkg
{
    public interface FeatureInfo : ModelEntity
    {
        string[][] getInfoTable(string id);
        string[][] getInfoTable(string id, params string[] options);

        FeatureInfo @set(string name, string[] expr);

        FeatureInfo @set(string name, int sdim, string[] expr);

        string[] getStringArray(string name);

        string[] getStringArray(string name, int sdim);

        bool isLocked(string name);

        string removeLock(string name);

        FeatureInfo clearLocks();
    }

}
