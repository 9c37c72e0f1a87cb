/*
 * Holds one mail account's address, split user and domain, password, display name and message
 * subject.
 */
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Media;

namespace BookKeeping
{
    public struct EmailDef
    {
        public string emailAddress;
        public string user;
        public string domain;
        public string password;
        public string name;
        public string subject;
    }
}
