/*
 * Declares one study step. Mesh is read or set per geometry string and discretization per physics
 * string, and activate sets or reports a flag per physics. The setters return the step, so calls
 * can chain.
 */
namespace VelteLix
{
    public interface StudyFeature : PropFeature, SelectionEntity, StudyContainer
    {
        string type();

        string mesh(string geom);

        StudyFeature mesh(string geom, string mesh);

        MultigridLevelList mglevel();

        MultigridLevel mglevel(string level);

        StudyFeature activate(string physics, bool state);

        bool activate(string physics);

        StudyFeature discretization(string physics, string disc);

        string discretization(string physics);
    }
}
