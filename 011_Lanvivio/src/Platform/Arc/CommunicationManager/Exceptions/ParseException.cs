/*
 * Plain class holding only an empty constructor; it does not derive from Exception.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Exceptions
{
    ///<summary>
    /// ParseException Class</summary>
    public class ParseException
    {
        public ParseException() { }
    }
}
