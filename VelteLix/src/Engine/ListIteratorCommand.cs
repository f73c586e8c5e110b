/*
 * Builds a LISTITERATORCSHARP command that names a list by its model and object IDs and passes the
 * list's original size and an item index, with no attachment.
 */
namespace VelteLix.Engine
{
    using global::Rennetor.Command;
    using global::Rennetor.CommunicationUtil;
    using global::Rennetor.NData;
    using global::RallaVik;

    internal class ListIteratorCommand<T> : BridgeCommand
    {
        internal ListIteratorCommand(ModelEntityListImpl<T> list, int origSize, int item)
            : base(BridgeCommand.CommandType.LISTITERATORCSHARP)
        {
            AddParameter("ModelID", list.ModelID);
            AddParameter("ObjectID", list.ObjectID);
            AddParameter("OrigSize", origSize);
            AddParameter("Item", item);
        }

        public override bool IsAPICommand()
        {
            return true;
        }
    }
}
