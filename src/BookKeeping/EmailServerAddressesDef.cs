/*
 * Describes one mail provider's settings: outgoing and incoming server names, numeric ports and
 * security mode text for each direction, plus a username and free-form notes.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Net.Security;
using System.Net.Mail;
using System.IO.IsolatedStorage;
using System.Text.Json;

namespace BookKeeping
{
    #region email

    #region EmailServerAddressesDef

    public struct EmailServerAddressesDef
    {
        public string ServiceProvider;
        public string outGoingServer;
        public int outGoingPort;
        public string outGoingSecurity;
        public string InComingServer;
        public int InComingPort;
        public string InComingSecurity;
        public string Username;
        public string Notes;

    };
    #endregion EmailServerAddressesDef    

    #endregion email
}
