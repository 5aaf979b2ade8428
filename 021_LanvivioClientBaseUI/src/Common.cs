/*
 * Declares an internal class with only an empty constructor and no state.
 */
namespace Lanvivio.Client.BaseUI
{
    internal class Common
    {
        public Common()
        {
        }
    }
}
