/*
 * Declares three container kinds. Normal is zero, so it is the default value.
 */
namespace Lanvivio.Platform.ObjectImpl
{
    public enum ContainerType {
        Normal,
        Duplicate,
        Unresolved
    }
}
