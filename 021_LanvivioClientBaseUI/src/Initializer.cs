/*
 * Declares a public class with only an empty constructor and no other members.
 */
namespace Lanvivio.Client.BaseUI
{
    public class Initializer
    {
        public Initializer()
        {
        }
    }
}
