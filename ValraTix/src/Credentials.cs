using System;

namespace ValraTix
{
    /// <summary>
    /// The account name and password that CoreApi sends as HTTP Basic credentials.
    /// </summary>
    public class Credentials
    {
        public string Username;
        public string Password;

        public Credentials(string Username, string Password){
            this.Username = Username;
            this.Password = Password;
        }
    }
}
