/*
 * Widget type for a model tree that adds no members to NWidget.
 */
namespace Rennetor.NData {

    public class NModelTree : NWidget {

    }
}
