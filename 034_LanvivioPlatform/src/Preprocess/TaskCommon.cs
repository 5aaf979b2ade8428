/*
 * Declares the index status and validation enums. INDEX_NOTVALID is zero, so it is the default
 * validation value.
 */
namespace Lanvivio.Platform.Preprocess
{
    public enum IndexStatus { INDEX_TAKEN, INDEX_AVAIL, INDEX_ILLEGAL, INDEX_ENABLED_NOT_INDEXED };
    public enum IndexValidate { INDEX_NOTVALID, INDEX_VALID };
}
