/*
 * Holds one mail message as plain strings: the sender's address, user, domain and password, the
 * recipient, and the date, subject and body text.
 */
using System.Net.Mail;
using System.IO.IsolatedStorage;

namespace BookKeeping
{
    #region os

    #region EmailReadDef_email
    public  struct EmailReadDef
    {
        public string emailFromAddress;
        public string emailFromUser;
        public string emailFromDomain;
        public string emailFromPassword;

        public string emailToAddress;

        public string emailDate;
        public string subject;
        public string bodyText;
    };
    #endregion EmailReadDef_email

    #endregion os

}
