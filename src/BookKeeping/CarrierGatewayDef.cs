/*
 * Maps a phone carrier name to its SMS and MMS email gateway addresses.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Entity;
using BookKeeping;

namespace BookKeeping
{
    public struct CarrierGatewayDef
    {
        public string Carrier;
        public string SMSGateway;
        public string MMSGateway;
    };
}
