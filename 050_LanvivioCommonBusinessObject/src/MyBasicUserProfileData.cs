/*
 * Holds a user's email, first name and last name as three settable strings.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class MyBasicUserProfileData
    {
        public  string EmailId { get; set; }
        public  string FirstName { get; set; }
        public  string LastName { get; set; }
    }
}
