/*
 * Operation kinds a serialized request can carry: add, update or delete.
 */
namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    public enum MethodToPerform
    {
        ADD,
        UPDATE,
        DELETE
    }
}
