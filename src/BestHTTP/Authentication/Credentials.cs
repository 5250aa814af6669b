namespace BestHTTP.Authentication
{
    /// <summary>
    /// Represents the credential info
    /// </summary>
    public sealed class Credentials
    {
        /// <summary>
        /// Authentication type of these credentials
        /// </summary>
        public AuthenticationTypes Type { get; private set; }

        /// <summary>
        /// Account's name with domain
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// Account's pass
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// Credentials constructor.
        /// </summary>
        /// <param name="userName">The userName parameter can contain the user name formatted <i>domain\username</i> with or without domain.</param>
        /// <param name="password">The password.</param>
        public Credentials(string userName, string password) : this(AuthenticationTypes.Unknown, userName, password)
        { }

        /// <summary>
        /// Credentials constructor.
        /// </summary>
        /// <param name="type">The type of this credentials. Shoud be an AuthenticationTypes.Basic or AuthenticationTypes.Digest Type, other types aren't supported by the library!</param>
        /// <param name="userName">The userName parameter can contain the user name formatted <i>domain\username</i> with or without domain.</param>
        /// <param name="password">The password.</param>
        public Credentials(AuthenticationTypes type, string userName, string password)
        {
            // All three values are set only here. The setters are private, so different
            // credentials need a new instance. The two-argument constructor leaves Type as
            // Unknown. UserName is stored as given, with or without a domain part.
            this.Type = type;
            this.UserName = userName;
            this.Password = password;
        }
    }
}
