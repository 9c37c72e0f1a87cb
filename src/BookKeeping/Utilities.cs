using System.Security.Cryptography;
using System.Text.Json;
using Newtonsoft.Json;


namespace BookKeeping
{    
    public enum ISL_RESP_TYPE
    {
        UNFINISHED,
        /// <summary>
        /// UNFINISHED is 0, BAD 2, OK 3 and NO 4. No member has the value 1.
        /// </summary>
        BAD = 2,
        OK,
        NO        
    }
    public enum RESPONSE_CODE
    {
        CONFIRM = 1,
        CANCEL = 2,
        MESSAGE = 3
    }
}
