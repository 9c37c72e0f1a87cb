/*
 * Numbers mail-reading request kinds and message send results. Both enums start at 1, so the
 * default value 0 matches no named member.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

namespace BookKeeping
{
    public enum IMAP_TYPE
    {
        NMSG=1,
        FROM,
        DATE,
        HEADER,
        BODY,
        STATUS,
        SELECT,
        BODYPEEK,
        BODYPEEK0,BODYPEEK1,
        BODYANDTEXTATTACHMENT,
        STRUCTURE,
        DUMMY
    };    

    public enum SMS_SEND_STATUS_CODE
    {
        SUCCESSFUL = 1,
        FORMAT_EXCEPTION,
        SMTP_EXCEPTION,
        EXCEPTION,
        SENT,
        UNSUCCESSFUL,
        CANCEL,
        ERROR
    }
}
