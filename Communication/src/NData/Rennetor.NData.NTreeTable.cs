/*
 * A tree widget type that adds no members to NTree.
 */
namespace Rennetor.NData {
    public class NTreeTable : NTree{

    }
}
