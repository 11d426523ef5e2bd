namespace SIMSInterface
{
    /// <summary>
    /// Opens the SIMS session that the steps without a connection of their own work in.
    /// </summary>
    public class LoginHelper
    {
        /// <summary>
        /// A user name with a backslash is taken as a Windows account. A refused login gives false.
        /// </summary>
        public static bool SIMSlogin(string server, string database, string user, string password)
        {
            return SIMS.Processes.Session.Login(server, database, user.Contains(@"\"), user, password);
        }
    }
}
