/*
 * Value kinds of a policy property, numbered 0 to 3 from default.
 */
namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    public enum PolicyPropertyType
    {
        DEFAULT = 0,
        NUMERIC = 1,
        LIST = 2,
        BOOL = 3
    }
}
