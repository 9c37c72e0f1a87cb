/*
 * Helpers behind an appointment grid and its messaging. One group maps appointment states to grid
 * cell colours and back through the ConfirmColor table. It also turns grid row indices into clock
 * times in 15-minute steps, measures an appointment's length in rows, and flattens a grid column
 * into a text list of bookings. Another group loads SMS carrier gateways from a text file and
 * builds sender email settings from the company record read over SQL. The IMAP methods each open
 * their own TLS session, log in, select a folder, send their commands and close in finally; they
 * share static connection, buffer and StringBuilder fields, so one session must end before another
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

/// <summary>
/// Plain holder for one online appointment: a flag plus date, time, technician, customer, phone,
/// services and status, all as strings.
/// </summary>
public struct appointmentOnlineDef
{
    public bool onlineApptFlag { get; set; }
    public string servicesDate { get; set; }
    public string servicesTime { get; set; }
    public string techName { get; set; }
    public string custName { get; set; }
    public string custPhone { get; set; }
    public string services { get; set; }
    public string status { get; set; }
}

namespace BookKeeping
{
    /// <summary>
    /// Description of Appointment_Utilities.
    /// </summary>
    /// 
    class Appointment_Utilities
    {
        /// <summary>
        /// Stores the grid, date picker and directory into the static AppointmentSms, which every
        /// instance of this class shares, and returns that record.
        /// </summary>
        public appointmentSmsDef setAppointmentSms(System.Windows.Forms.DataGridView dgv, System.Windows.Forms.DateTimePicker dtPicker, string mainDirPath)
        {
            AppointmentSms.dgv = dgv;
            AppointmentSms.dateTimePicker = dtPicker;
            AppointmentSms.mainDirPath = mainDirPath;
            return AppointmentSms;
        }
        public EmailDef getSenderEmailLogin(salonRecDef salonRec)
        {
            // EmailDef is a struct declared without new, so every field must be set before rec is
            // returned; the empty strings are also what the caller gets when the setup check below
            // throws.
            EmailDef rec;
            rec.user = "";
            rec.domain = "";
            rec.password = "";
            rec.emailAddress = "";
            rec.name = "";
            rec.subject = "";
                    
            try
            {
                // The result of this call is not kept. It acts only as a check: an exception from
                // it skips every assignment below and leaves all six fields empty.
                FileUtilities.getUserConfig(@"C:\IxlaRen\userCheckinConfig.txt");
                rec.user = "Don't Care";
                rec.domain = "Don't Care";
                rec.password = "YOUR_EMAIL_PASSWORD";
                rec.emailAddress = salonRec.salonEmail;
                rec.name = salonRec.name;
                rec.subject = "From  " + salonRec.name;

            }
            catch
            {
                Console.WriteLine("getSenderEmailLogin: Salon Haven't Setup");
            }
           
            return rec;
        }

        /// <summary>
        /// Each line is one carrier as comma-separated name=value pairs. The file is read twice,
        /// once to count lines and once to parse. Lines past MAX_N_CARRIERS are read but not
        /// stored, and N_Carriers is capped at that limit. A line without its three fields or an
        /// '=' in each throws, and nothing here catches it. If the file is missing, N_Carriers and
        /// the array are left unchanged.
        /// </summary>
        public void carrier_setup()
        {
            string carrierFile = @"C:\IxlaRen\carriers_info.txt";
            if (System.IO.File.Exists(carrierFile))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(carrierFile);
                int num = System.IO.File.ReadAllLines(carrierFile).Length;
                // N_Carriers starts at the full line count and is lowered once a line past the
                // limit is reached; for a 25-line file, entries 0 to 19 are filled and N_Carriers
                // ends at 20.
                N_Carriers = num;
                for (int cnt = 0; cnt < num; cnt++)
                {
                    string line = sr.ReadLine();
                    // Fields are taken by position (carrier, then SMS, then MMS) and the keys
                    // before '=' are not checked. Only the text after the first '=' is kept, up to
                    // any second '=', and fields past the third are ignored.
                    string[] columns = line.Split(',');
                    string[] name = columns[0].Split('=');
                    string[] sms = columns[1].Split('=');
                    string[] mms = columns[2].Split('=');
                    if (cnt < MAX_N_CARRIERS)
                    {
                        CarrierGateway[cnt].Carrier = name[1].Trim();
                        CarrierGateway[cnt].SMSGateway = sms[1].Trim();
                        CarrierGateway[cnt].MMSGateway = mms[1].Trim();
                    }
                    else
                    {
                        N_Carriers = MAX_N_CARRIERS;
                    }
                }
                sr.Close();
            }
        }
        public EmailDef buildSenderEmail()
        {
            // Fills the static SalonRec array and then uses its first entry; if the salon database
            // file is absent, SalonRec[0] keeps whatever it held before.
            getCompanyInformationFromSQL(Global.startDir, SalonRec);

            return getSenderEmailLogin(SalonRec[0]);
        }

        /// <summary>
        /// Int64.TryParse with default styles accepts surrounding spaces and a leading sign but no
        /// other separators. So "5551234567" and " -42" pass, while "555-1234" and values beyond
        /// the Int64 range fail.
        /// </summary>
        public bool isValidPhoneNumber(string phoneNum)
        {
            long number1 = 0;

            return (Int64.TryParse(phoneNum, out number1));
        }

        /// <summary>
        /// Linear search on the type column. The input is trimmed but the table is not, the first
        /// match wins, and an unknown type gives Cyan, a colour not in the table. A null type
        /// throws.
        /// </summary>
        public System.Drawing.Color getDGVCellColorCodeByName(string type)
        {
            Color color = Color.Cyan;
            for (int cnt = 0; cnt < ConfirmColor.Length; cnt++)
            {
                if (type.Trim() == ConfirmColor[cnt].type)
                {
                    color = ConfirmColor[cnt].colorCode;
                    break;
                }
            }
            return color;
        }

        /// <summary>
        /// Same search as getDGVCellColorCodeByName but on the colour name column, so "Crimson"
        /// gives Color.Crimson and any unknown name gives Cyan.
        /// </summary>
        public System.Drawing.Color getDGVCellColorCodeByColorName(string colorName)
        {
            Color color = Color.Cyan;
            for (int cnt = 0; cnt < ConfirmColor.Length; cnt++)
            {
                if (colorName.Trim() == ConfirmColor[cnt].colorName)
                {
                    color = ConfirmColor[cnt].colorCode;
                    break;
                }
            }
            return color;
        }

        /// <summary>
        /// System.Drawing.Color equality also compares whether a colour is named. So Color.FromArgb
        /// with Yellow's ARGB value does not match the Yellow entry; that case, and Cyan from a
        /// failed lookup, both give "UnSendColor".
        /// </summary>
        public string getDGVCellColorNameByColorCode(System.Drawing.Color colorCode)
        {
            string name = "UnSendColor";
            for (int cnt = 0; cnt < ConfirmColor.Length; cnt++)
            {
                if (colorCode == ConfirmColor[cnt].colorCode)
                {
                    name = ConfirmColor[cnt].colorName;
                    break;
                }
            }
            return name;
        }

        /// <summary>
        /// mainDirPath is joined to Global.SalonFileName by plain concatenation, so it must end
        /// with a directory separator. Records go into the caller's array, not the static field of
        /// the same name. The return is the count the SQL reader reports, or 0 when the file is
        /// missing.
        /// </summary>
        public int getCompanyInformationFromSQL(string mainDirPath, salonRecDef[] SalonRec)
        {
            string dir = mainDirPath;
            int num_rec = 0;
            if (System.IO.File.Exists(dir + Global.SalonFileName))
            {
                System.Data.SqlClient.SqlConnection conn = SQL_dbSalon.SQL_dbConnectAndOpen(dir);
                num_rec = SQL_dbSalon.SQL_dbReadFromSQLToSalonRec(conn, Global.SalonTable, SalonRec);
                SQL_dbSalon.SQL_dbClose(conn);
            }
            else
            {
                Console.WriteLine("Salon Database File Haven't Create");
            }
            return (num_rec);
        }

        public CarrierGatewayDef getCarrierGateway(int carrierIndex)
        {
            // Valid indices are 0 to 19 whatever N_Carriers says; slots at or past N_Carriers hold
            // default values.
            return CarrierGateway[carrierIndex];
        }

        public EmailServerAddressesDef getEmailServerAddress()
        {
            return EmailServerAddresses;
        }


        /// <summary>
        /// Each grid row is 15 minutes after startTime ("h:mm"), and the result is on a 12-hour
        /// clock with no AM/PM and no leading zero on the hour. For "9:30" and row 10, 150 minutes
        /// gives 2 hours and 30 minutes; 30 + 30 carries one hour, so the hour is (9 + 2 + 1) % 12
        /// = 0, shown as 12, and the result is "12:00".
        /// </summary>
        public string computeAppointmentTimeFromDGVRowIndex(string startTime, int rowIndx)
        {
            string[] time = startTime.Split(':');
            int hour = Convert.ToInt16(time[0]);
            int minute = Convert.ToInt16(time[1]);

            int delta_t_hour = (rowIndx * 15) / 60;
            int delta_t_min = (rowIndx * 15) % 60;

            int final_hour = (hour + delta_t_hour + (minute + delta_t_min) / 60) % 12;
            if (final_hour == 0)
            {
                final_hour = 12;
            }
            // Prepending "00" and keeping the last two characters pads the minute to two digits: 5
            // becomes "005" and then "05".
            string temp = "00" + ((minute + delta_t_min) % 60).ToString();
            int len = 2;
            int startIndex = temp.Length - len;
            string min = temp.Substring(startIndex, len);

            string timeStr = final_hour.ToString() + ":" + min;
            return timeStr;
        }

        // Return the number of 15 minutes 
        public int computeN15MinutesOfCurrentTimeFromStartingTime(string startime)
        {
            int retVal = 0;

            // The parsing expects a short time like "2:20 PM": hour, colon, minutes, a space and
            // an AM or PM designator. A culture whose short time has no designator leaves buffMin
            // with one element, and the indexing throws.
            string buffTime2 = DateTime.Now.ToShortTimeString();
            string[] nowtime = buffTime2.Split(':');
            int nowhour = Convert.ToInt16(nowtime[0]);
            string[] buffMin = nowtime[1].Split(' ');
            string ampm = buffMin[1];
            int nowMin = Convert.ToInt16(buffMin[0]);

            string[] starttime = startime.Split(':');
            int starthour = Convert.ToInt16(starttime[0]); ;

            int hour;
            // In the morning the hour is used as shown, so 12:10 AM counts as hour 12. In the
            // afternoon 12 stays 12 and other hours get 12 added.
            if (ampm == "AM")
            {
                hour = nowhour - starthour;
            }
            else
            {
                if (ampm == "PM" && nowhour == 12)
                {
                    hour = nowhour - starthour;
                }
                else if (nowhour == 12)
                {
                    hour = nowhour - starthour;
                }
                else
                {
                    hour = (nowhour + 12) - starthour;
                }
            }

            int min2 = 0;
            // Minutes map to the quarter they end in, counted from 1: 0 to 15 give 1, 16 to 30
            // give 2, 31 to 45 give 3, 46 to 59 give 4, so a time on the hour already counts one
            // slot.
            if (nowMin <= 15)
            {
                min2 = 1;
            }
            else if (nowMin > 15 && nowMin <= 30)
            {
                min2 = 2;
            }
            else if (nowMin > 30 && nowMin <= 45)
            {
                min2 = 3;
            }
            else if (nowMin > 45 && nowMin <= 60)
            {
                min2 = 4;
            }

            // A current hour before the start hour gives 0 rather than a negative count.
            if (hour >= 0)
            {
                retVal = (hour * 4) + min2;
            }
            else
            {
                retVal = 0;
            }
            return retVal;
        }
        /// <summary>
        /// Hours 1 to 7 are taken as afternoon (13 to 19), while 8 to 12 are kept, so 12 means
        /// noon. For example, "3:15" gives "03:15 PM" and "9:00" gives "09:00 AM", whatever the
        /// machine's culture, as the online times are written so.
        /// </summary>
        public string addAMPMto_apptTime(string apptTimeIn)
        {
            int hour = Convert.ToInt16(apptTimeIn.Split(':')[0]);
            // Hours 0 and 13 and above pass through unchanged, so "0:30" gives "12:30 AM" and
            // "14:00" gives "02:00 PM". Minutes of 60 or more carry through TimeSpan, so "9:75"
            // gives "10:15 AM". A non-numeric part throws from Convert.ToInt16.
            if (hour >= 1 && hour <= 7)
            {
                hour = hour + 12;
            }
            int min = Convert.ToInt16(apptTimeIn.Split(':')[1]);

            TimeSpan ts = new TimeSpan(hour, min, 0);
            DateTime targetTime = DateTime.Today.Add(ts);

            return targetTime.ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
        }


        public string[] separateLineToLines(string inMessage)
        {
            // Splits only on CRLF, so a bare "\n" stays inside a line. Empty pieces are kept:
            // "a\r\n\r\nb" gives "a", "" and "b", and a trailing CRLF adds a final empty string.
            string[] delimeterLine = {"\r\n"};
            return inMessage.Split(delimeterLine, StringSplitOptions.None);
        }

        /// <summary>
        /// Text fragments for IMAP commands, each ending in CRLF. Those starting with a space are
        /// tails meant to follow a command and message number; the two STATUS entries are complete
        /// commands tagged "$".
        /// </summary>
        public struct IMAPCommand
        {
            public string getHeader;
            public string getHeaderSubjectField;
            public string getHeaderDateField;
            public string getHeaderFromField;
            public string getHeaderSubjectDateAndFromField;
            public string getHeaderToField;
            public string getBodyTextField;
            public string howManyMessageInInbox;
            public string howManyMessageInSpam;
            public string getBodyTextPeek;
            public string getBodyStructure;
        }

        /// <summary>
        /// One static set of command strings shared by all instances; getTotalMessage is sent one
        /// of the two STATUS entries.
        /// </summary>
        public static IMAPCommand IMAPCmd = new IMAPCommand
        {
            getHeader = " body[header]\r\n",
            getHeaderSubjectField = " body[header.fields (subject)]\r\n",
            getHeaderDateField = " body[header.fields (date)]\r\n",
            getHeaderFromField = " body[header.fields (from)]\r\n",
            getHeaderToField = " body[header.fields (to)]\r\n",
            getBodyTextField = " body[text]\r\n",

            getHeaderSubjectDateAndFromField = " body[header.fields (SUBJECT DATE FROM)]\r\n",
            howManyMessageInInbox = "$ STATUS INBOX (MESSAGES)\r\n",
            howManyMessageInSpam = "$ STATUS Spam (MESSAGES)\r\n",
            getBodyTextPeek = " body.peek[text]\r\n",
            getBodyStructure = " (bodystructure)\r\n"
        };

        
        private static int uid = 1;
        /// <summary>
        /// Up to ten distinct error strings in arrival order; errorIndx is both the count and the
        /// next free slot.
        /// </summary>
        public static string[] errorBuff = new string[10];
        public static int errorIndx = 0;

        public static System.IO.StreamWriter sw = null;
        public static System.Net.Sockets.TcpClient tcpc = null;
        public static System.Net.Security.SslStream ssl = null;

        /// <summary>
        /// The first error is stored without a check, and later ones are added only if not already
        /// stored. Once ten are held, further errors are dropped, so the buffer keeps the first ten
        /// distinct ones.
        /// </summary>
        public static void saveError(string errorStr)
        {
            int len = errorBuff.Length;
            bool matchError = false;
            if (errorIndx == 0)
            {
                errorBuff[errorIndx++] = errorStr;
            }
            else if (errorIndx < 10)
            {
                for (int cnt = 0; cnt < errorIndx; cnt++)
                {
                    if (errorBuff[cnt] == errorStr)
                    {
                        matchError = true;
                    }
                }
                if (!matchError)
                {
                    errorBuff[errorIndx++] = errorStr;
                }
            }

        }

        public static void clearError()
        {
            // Only slots below errorIndx are blanked, and they become empty strings rather than
            // null.
            int len = errorIndx;

            for (int cnt = len - 1; cnt >= 0; cnt--)
            {
                errorBuff[cnt] = "";
            }
            errorIndx = 0;
        }

        private static string quoteImapString(string value)
        {
            // Removing CR and LF keeps a value from ending the command line early. Backslashes are
            // escaped before quotes so the backslashes added for quotes are not doubled: a"b\c
            // becomes "a\"b\\c" in quotes, and null becomes a pair of empty quotes.
            string text = (value ?? "").Replace("\r", "").Replace("\n", "");
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Opens a TLS session, reads the greeting by sending an empty command, logs in and selects
        /// the folder. It then sets \Deleted on the given message and expunges, which removes it
        /// for good, before logging out. A folder other than INBOX, Spam or Trash does nothing.
        /// Errors are printed and not rethrown, and the return is an empty string in every case.
        /// </summary>
        public string markDeleteAndThenExpunge(string host, int port, string username, string password, string folder, int uidNumber)
        {
            string retStr = "";

            try
            {
                if ((folder == "INBOX") || (folder == "Spam") || (folder == "Trash"))
                {
                    tcpc = new System.Net.Sockets.TcpClient(host, port);
                    ssl = new System.Net.Security.SslStream(tcpc.GetStream());
                    // With the default validation, AuthenticateAsClient checks the server
                    // certificate against the host name passed in, so host must be the name on the
                    // certificate.
                    ssl.AuthenticateAsClient(host);

                    sendCmdAndReceiveResponse("");
                    sendCmdAndReceiveResponse("$ LOGIN " + quoteImapString(username) + " " + quoteImapString(password) + "\r\n");
                    sendCmdAndReceiveResponse("$ SELECT " + folder + "\r\n");

                    // The STATUS reply is read for INBOX and Spam only; Trash goes straight to the
                    // store command.
                    if (folder == "INBOX")
                    {
                        getTotalMessage(IMAPCmd.howManyMessageInInbox);
                    }
                    else if (folder == "Spam")
                    {
                        getTotalMessage(IMAPCmd.howManyMessageInSpam);
                    }
                    // Plain STORE addresses the message by its sequence number in the selected
                    // folder. FLAGS.silent replaces the message's flags with \Deleted and asks the
                    // server not to echo them; the C# "\\deleted" sends one backslash.
                    string fetchCmd = "$ store " + uidNumber.ToString() + " FLAGS.silent \\deleted\r\n";
                    Console.WriteLine("Send Mark Delete: " + fetchCmd);

                    sendCmdAndReceiveResponse(fetchCmd);
                    sendCmdAndReceiveResponse("$ EXPUNGE\r\n");
                    sendCmdAndReceiveResponse("$ LOGOUT\r\n");
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR markDeleteAndThenExpunge: " + e.Message);
            }
            finally
            {
                // Closing the SslStream also closes the network stream beneath it, and the
                // TcpClient is closed last.
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
                if (ssl != null)
                {
                    ssl.Close();
                    ssl.Dispose();
                }
                if (tcpc != null)
                {
                    tcpc.Close();
                }
            }
            return retStr;
            
        }

        /// <summary>
        /// Same session as markDeleteAndThenExpunge but without EXPUNGE, so the message stays in
        /// the folder flagged \Deleted until a later expunge, such as the one Expunge sends. Only
        /// INBOX and Spam are handled.
        /// </summary>
        public void markDeleteFlag(string host, int port, string username, string password, string folder, int uidNumber)
        {

            try
            {
                if ((folder == "INBOX") || (folder == "Spam"))
                {

                    tcpc = new System.Net.Sockets.TcpClient(host, port);
                    ssl = new System.Net.Security.SslStream(tcpc.GetStream());
                    ssl.AuthenticateAsClient(host);

                    sendCmdAndReceiveResponse("");
                    sendCmdAndReceiveResponse("$ LOGIN " + quoteImapString(username) + " " + quoteImapString(password) + "\r\n");
                    sendCmdAndReceiveResponse("$ SELECT " + folder + "\r\n");

                    if (folder == "INBOX")
                    {
                        getTotalMessage(IMAPCmd.howManyMessageInInbox);
                    }
                    else if (folder == "Spam")
                    {
                        getTotalMessage(IMAPCmd.howManyMessageInSpam);
                    }
                    string fetchCmd = "$ store " + uidNumber.ToString() + " FLAGS.silent \\deleted\r\n";
                    Console.WriteLine("Send Mark Delete: " + fetchCmd);

                    sendCmdAndReceiveResponse(fetchCmd);
                    sendCmdAndReceiveResponse("$ LOGOUT\r\n");
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR markDeleteFlag: " + e.Message);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
                if (ssl != null)
                {
                    ssl.Close();
                    ssl.Dispose();
                }
                if (tcpc != null)
                {
                    tcpc.Close();
                }
            }
        }

        /// <summary>
        /// Same session again, but it only expunges, removing every message already flagged
        /// \Deleted in INBOX or Spam; uidNumber takes no part.
        /// </summary>
        public void Expunge(string host, int port, string username, string password, string folder, int uidNumber)
        {
            try
            {
                if ((folder == "INBOX") || (folder == "Spam"))
                {

                    tcpc = new System.Net.Sockets.TcpClient(host, port);
                    ssl = new System.Net.Security.SslStream(tcpc.GetStream());
                    ssl.AuthenticateAsClient(host);

                    sendCmdAndReceiveResponse("");
                    sendCmdAndReceiveResponse("$ LOGIN " + quoteImapString(username) + " " + quoteImapString(password) + "\r\n");
                    sendCmdAndReceiveResponse("$ SELECT " + folder + "\r\n");

                    if (folder == "INBOX")
                    {
                        getTotalMessage(IMAPCmd.howManyMessageInInbox);
                    }
                    else if (folder == "Spam")
                    {
                        getTotalMessage(IMAPCmd.howManyMessageInSpam);
                    }
                    sendCmdAndReceiveResponse("$ EXPUNGE\r\n");
                    sendCmdAndReceiveResponse("$ LOGOUT\r\n");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR Expunge: " + e.Message);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
                if (ssl != null)
                {

                    ssl.Close();
                    ssl.Dispose();
                }
                if (tcpc != null)
                {
                    tcpc.Close();
                }
            }
        }

        /// <summary>
        /// Reads in 2048-byte chunks until checResp sees BAD, OK or NO in the text so far, or until
        /// more than 2048 bytes have arrived. For a longer response, the rest stays on the stream
        /// and is returned by the next call. Bytes are decoded as ASCII, so non-ASCII bytes become
        /// '?'. A connection closed by the server throws.
        /// </summary>
        public string sendCmdAndReceiveResponse(string command)
        {
            try
            {
                // An empty command writes nothing and only reads, which is how the server greeting
                // is collected right after connecting.
                if (command != "")
                {
                    // Connected reflects the socket state as of the last I/O, so a dropped link
                    // may only show up as a read of 0 bytes below.
                    if (tcpc.Connected)
                    {
                        dummy = Encoding.ASCII.GetBytes(command);
                        ssl.Write(dummy, 0, dummy.Length);
                    }
                    else
                    {
                        throw new ApplicationException("TCP CONNECTION DISCONNECTED");
                    }
                }
		
                ssl.Flush();
                sb.Clear();
                buffer = new byte[2048];
                int cnt;
                cnt = 1;
                int totalBytes;
                totalBytes = 0;
                while (true)
                {
                    bytesRead = ssl.Read(buffer, 0, 2048);
                    if (bytesRead == 0)
                    {
                        throw new ApplicationException("TCP CONNECTION DISCONNECTED");
                    }
                    totalBytes = totalBytes + bytesRead;
                    // Only the bytes actually read are copied out, so leftovers in the buffer from
                    // an earlier, longer read are not decoded again.
                    byte[] cdummy = new byte[bytesRead];
                    for (int index = 0; index < bytesRead; index++)
                    {
                        cdummy[index] = buffer[index];
                    }
                    string instr = Encoding.ASCII.GetString(cdummy);
                    sb.Append(instr);
                    // The check runs on all text gathered so far, not just this chunk, so a status
                    // word split across two reads is still found.
                    ISL_RESP_TYPE rspType = checResp(sb.ToString());
                    if (rspType == ISL_RESP_TYPE.BAD || rspType == ISL_RESP_TYPE.OK || rspType == ISL_RESP_TYPE.NO || totalBytes > 2048)
                    {
                        break;
                    }
                    cnt = cnt + 1;
                }

                return sb.ToString();

            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR sendCmdAndReceiveResponse");
                // Every failure reaches the caller as an ApplicationException carrying only the
                // original message.
                throw new ApplicationException(e.Message);
            }
        }
        
        /// <summary>
        /// Static and shared by every instance; sb is cleared at the start of each call, so a
        /// returned string holds one response only.
        /// </summary>
        static int bytesRead = -1;
        private static string path;
        static byte[] buffer;
        static byte[] dummy;
        static StringBuilder sb = new StringBuilder();

        /// <summary>
        /// A plain, case-sensitive substring search over all text read so far, checked in the order
        /// BAD, OK, NO. A match at index 0 is ignored. A greeting "* OK ready" has "OK" at index 2
        /// and gives OK.
        /// </summary>
        private ISL_RESP_TYPE checResp(string instr)
        {
            ISL_RESP_TYPE retResp = ISL_RESP_TYPE.UNFINISHED;

            if (instr.IndexOf("BAD") > 0)
            {
                Console.WriteLine("Resp type is BAD");
                retResp = ISL_RESP_TYPE.BAD;
            }
            else if (instr.IndexOf("OK") > 0)
            {
                Console.WriteLine("Resp type is OK");
                retResp = ISL_RESP_TYPE.OK;
            }
            else if (instr.IndexOf("NO") > 0)
            {
                Console.WriteLine("Resp type is NO");
                retResp = ISL_RESP_TYPE.NO;
            }
            else
            {
                Console.WriteLine("Resp type is still has more sample to read");
                retResp = ISL_RESP_TYPE.UNFINISHED;
            }
            return retResp;
        }

        public string IMAPReadEmail(string cmd)
        {
            return sendCmdAndReceiveResponse(cmd);
        }

        /// <summary>
        /// Case-sensitive Contains of "Success" anywhere in the text; a null argument throws.
        /// </summary>
        public static bool isCommandSuccess(string string1)
        {
            List<string> msgList = new List<string>();

            msgList.Add("Success");

            foreach (string item in msgList)
            {
                if (string1.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when "OK" appears anywhere in the text, case-sensitive; a null argument throws.
        /// </summary>
        public static bool isAuthenticatePassed(string string1)
        {
            List<string> msgList = new List<string>();

            msgList.Add("OK");

            foreach (string item in msgList)
            {
                if (string1.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the text between the first "(" and the next ")" and reads its second word. For "*
        /// STATUS INBOX (MESSAGES 12)" followed by the tagged OK, the inner text is "MESSAGES 12"
        /// and the result is 12. A reply without parentheses, a count over 32767, or any read error
        /// gives 0.
        /// </summary>
        private int getTotalMessage(string cmd)
        {
            int number = 0;
            try
            {
                string data = sendCmdAndReceiveResponse(cmd).Trim().Replace("\r\n", "").Split('(')[1].Split(')')[0];

                string[] datalist = data.Split(' ');
                if (datalist[1] != null)
                {
                    number = Convert.ToInt16(datalist[1].Trim());
                }
            }
            catch
            {
                Console.WriteLine("ERROR IMAPReadEmail");
            }

            return number;
        }


        public void debugSave(string variable)
        {
            // The writer is created without append, so each call replaces the file and only the
            // last value is kept.
            System.IO.StreamWriter sw18 = new System.IO.StreamWriter(@"C:\temp\debugLog.txt");
            sw18.WriteLine(variable);
            sw18.Close();
        }
        
        /// <summary>
        /// Counts the rows an appointment covers, starting at 1 for the name row and adding one per
        /// row below. It stops at a cell with a white or unset background, a cell whose text
        /// contains "Name", or the end of the grid. With the name on row 4, rows 5 and 6 coloured
        /// and row 7 white, the result is 3. A null cell value throws, is caught, and the count so
        /// far is returned.
        /// </summary>
        public int computeN15minOfAppt(DataGridView dgv, int namePhoneRespRowIndex, int colIndex)
        {
            bool endFlag = false;
            int counter = 1;
            DataGridViewCell cell;
            Color colorCode;

            try {
                for (int cnt = (namePhoneRespRowIndex +1); cnt < dgv.RowCount; cnt++)
                {
                    cell = dgv.Rows[cnt].Cells[colIndex];
                    colorCode = cell.Style.BackColor;
                    // An unset BackColor is Color.Empty, whose Name is "0".
                    if (colorCode.Name == "0" || colorCode.Name == "White")
                    {
                        endFlag = true;
                    }
                    if (!string.IsNullOrEmpty(cell.Value.ToString()))
                    {
                        if (cell.Value.ToString().IndexOf("Name") >= 0)
                        {
                            endFlag = true;
                        }
                    }
                    if (endFlag)
                    {
                        break;
                    }
                    counter = counter + 1;
                }
            }
            catch (Exception exc) {
                Console.WriteLine("Error " + exc);
            }
            return counter;
        }
	
       /// <summary>
       /// States of the row scanner in buildOnlineAppt: looking for a name row, taking the service
       /// row right after it, then walking rows until the appointment ends.
       /// </summary>
       public enum APP_ONLINE_STATE_DEF
       {
            SEARCH_NAME,
            SEARCH_SER,
            SEARCH_END
       }
       

       /// <summary>
       /// Static and not reset when buildOnlineAppt starts, so each call begins in the state the
       /// previous call ended in.
       /// </summary>
       static APP_ONLINE_STATE_DEF appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_NAME;

        /// <summary>
        /// Rows above the first Time of "12:00" are labelled AM, and that row and everything below
        /// it are labelled PM. If no row matches, the whole column is PM.
        /// </summary>
        private static string buildOnlineAppt(DataGridView DGV, int ColumnIndex) {
            string customerPhone = "";
            DataGridViewColumn column;
            column = DGV.Columns[ColumnIndex];
            Color color = Color.White;
            int mCnt = 0;
            string mProfile = "";
            string amOrPm = "";
            string technician;
            int twelveAmRow = 0;

            try {
                // Finds the first row whose Time reads "12:00". A match on row 0 acts like no
                // match, since cnt < 0 never holds.
                for (int cnt = 0; cnt < DGV.RowCount; cnt++)
                {
                    if (DGV.Rows[cnt].Cells["Time"].Value.ToString().Trim() == "12:00") {
                        twelveAmRow = cnt;
                        break;
                    }
                }
                for (int cnt = 0; cnt < DGV.RowCount; cnt++)
                {
                    // Cells hold text like "Name: X; Y". Splitting on ';' gives the label part and
                    // the technician, and the label is split on ':' to test for "Name".
                    string str = DGV.Rows[cnt].Cells[ColumnIndex].Value.ToString();
                    color = DGV.Rows[cnt].Cells[ColumnIndex].Style.BackColor;
                    string[] tempStr = str.Split(';');
                    string[] mName;
                    switch (appOnlineOpState)
                    {
                        case APP_ONLINE_STATE_DEF.SEARCH_NAME :
                            mName = tempStr[0].Split(':');
                            if (mName[0] == "Name")
                            {
                                technician = tempStr[1].Trim();
                                if (cnt < twelveAmRow)
                                {
                                    amOrPm = DGV.Rows[cnt].Cells["Time"].Value.ToString().Trim() + " AM";
                                }
                                else
                                {
                                    amOrPm = DGV.Rows[cnt].Cells["Time"].Value.ToString().Trim() + " PM";
                                }
                                // Starts an entry as "<name>,<technician>@<time> AM|PM", keeping
                                // the text after "Name:" untrimmed, and counts the name row as 1.
                                mProfile = mProfile + mName[1] + "," + technician + "@" + amOrPm;
                                mCnt = 1;
                                appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_SER;
                            }
                        break;
                        case APP_ONLINE_STATE_DEF.SEARCH_SER :    
                            string[] mSerName = tempStr[0].Split(':');
                            // The row after a name row is always taken as the service, whatever it
                            // holds. Its text after ':' is appended as ";<service>," and the count
                            // becomes 2; a cell there without ':' throws.
                            mProfile = mProfile + ";" + mSerName[1] + ",";
                            mCnt = mCnt + 1;
                            appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_END;
                        break;   
                        case APP_ONLINE_STATE_DEF.SEARCH_END :   
                            // Every row in this state is counted, including the white or unset row
                            // that ends the appointment. A name row at 9:00, a service row, one
                            // more coloured row and then a white row give mCnt 4 and the entry "
                            // X,Y@9:00 AM; Svc,4".
                            mCnt = mCnt + 1;
                            if (color == Color.White || color.Name == "0")
                            {
                                customerPhone = customerPhone + mProfile + mCnt.ToString();
                                mProfile = "";
                                appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_NAME;
                            }
                            // A non-empty cell here must contain ';', since tempStr[1] is read
                            // before the name test. A new name row closes the current entry; if
                            // the colour has not already closed it, the entry goes out without its
                            // row count.
                            if (!string.IsNullOrEmpty(str))
                            {
                                mName = tempStr[0].Split(':');
                                technician = tempStr[1].Trim(); 
                                if (mName[0] == "Name")
                                {
                                    customerPhone = customerPhone + mProfile;
                                    if (cnt < twelveAmRow)
                                    {
                                        amOrPm = DGV.Rows[cnt].Cells["Time"].Value.ToString().Trim() + " AM";
                                    }
                                    else
                                    {
                                        amOrPm = DGV.Rows[cnt].Cells["Time"].Value.ToString().Trim() + " PM";
                                    }
                                    mProfile = mName[1] + "," + technician + "@" + amOrPm;
                                    mCnt = 1;
                                    appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_SER;
                                }
                            }
                        break; 
                        default:
                        break;
                    } // end of switch (appOnlineOpState)
                } //end of for (int cnt = 0; cnt < DGV.RowCount; cnt++)
                // Appends an entry still open at the end of the grid, also without a count;
                // entries are joined with no separator between them.
                customerPhone = customerPhone + mProfile;
            } catch(Exception e) {
                // Errors are shown in a message box, and the text built so far is returned.
                MessageBox.Show("Error: build4OnlineAppt " + e);
            }
            return customerPhone;
        }

        /// <summary>
        /// "Canceled" and "Wait" map to the table types "Cancel" and "WaitingForConfirm". Any other
        /// non-empty string gets the RxUnknown silver, and null or empty leaves the colour
        /// unchanged.
        /// </summary>
        public void colorNameTelRespDGVCellBaseOnResp(DataGridViewCell dgvCell, string resptype)
        { 
            
            if (resptype == "Confirmed")
            {
                dgvCell.Style.BackColor = getDGVCellColorCodeByName("Confirmed");
            }
            else if (resptype == "Canceled")
            {
                dgvCell.Style.BackColor = getDGVCellColorCodeByName("Cancel");
            }
            else if (resptype == "Wait")
            {
                dgvCell.Style.BackColor = getDGVCellColorCodeByName("WaitingForConfirm");
            }
            else if (!string.IsNullOrEmpty(resptype))
            {
                dgvCell.Style.BackColor = getDGVCellColorCodeByName("RxUnknown");
            }
        }

        /// <summary>
        /// Type, colour and name are each unique across the nine entries, so every lookup finds at
        /// most one row. Cyan is not in the table, so Cyan from a failed lookup maps back to
        /// "UnSendColor".
        /// </summary>
        public AppointmentConfirmColorDef[] ConfirmColor = new AppointmentConfirmColorDef[]
        {
            new AppointmentConfirmColorDef { type = "Warnning", colorCode = Color.Gray, colorName = "Gray"},
            new AppointmentConfirmColorDef { type = "WaitingForConfirm", colorCode = Color.Yellow, colorName = "Yellow"},
            new AppointmentConfirmColorDef { type = "Confirmed", colorCode = Color.GreenYellow, colorName = "GreenYellow"},
            new AppointmentConfirmColorDef { type = "Cancel", colorCode = Color.Crimson, colorName = "Crimson"},
            new AppointmentConfirmColorDef { type = "WaitingForSatisfaction", colorCode = Color.Gold, colorName = "Gold"},
            new AppointmentConfirmColorDef { type = "BelowAvgSatisfaction", colorCode = Color.Red, colorName = "Red"},
            new AppointmentConfirmColorDef { type = "AverageSatisfaction", colorCode = Color.DarkGreen, colorName = "DarkGreen"},
            new AppointmentConfirmColorDef { type = "ExcellentSatisfaction", colorCode = Color.Lime, colorName = "Lime"},
            new AppointmentConfirmColorDef { type = "RxUnknown", colorCode = Color.Silver, colorName = "Silver"}
        };

        /// <summary>
        /// Each of these fields is named after its type, so calls such as
        /// SQL_dbSalon.SQL_dbConnectAndOpen and Global.startDir in this class resolve against them,
        /// or against the type for static members.
        /// </summary>
        private SQL_dbSalon SQL_dbSalon = new SQL_dbSalon();

        private static Global Global = new Global();

        /// <summary>
        /// One-element record array shared by all instances; buildSenderEmail fills it and reads
        /// entry 0.
        /// </summary>
        public static salonRecDef[] SalonRec = new salonRecDef[1];
        public Customer_phone Customer_phone = new Customer_phone();

        private FileUtilities FileUtilities = new FileUtilities();

        private DateTime date;

        public static string InValid_Phone = "PHONE_INVALID";

        public static appointmentSmsDef AppointmentSms = new appointmentSmsDef();


        /// <summary>
        /// The outGoing fields hold the IMAP server with port 993, and the InComing fields hold the
        /// SMTP server with port 587.
        /// </summary>
        public EmailServerAddressesDef EmailServerAddresses = new EmailServerAddressesDef
        {
            ServiceProvider = "1and1.com",
            outGoingServer = "imap.1and1.com",
            outGoingPort = 993,
            outGoingSecurity = "SSL/Authentication",
            InComingServer = "smtp.1and1.com",
            InComingPort = 587,
            InComingSecurity = "",
            Username = "Full email address",
            Notes = " "
        };

        /// <summary>
        /// Capacity of CarrierGateway. N_Carriers stays 0 until carrier_setup finds the file and
        /// never exceeds this limit.
        /// </summary>
        private const int MAX_N_CARRIERS = 20;
        public int N_Carriers;
        public CarrierGatewayDef[] CarrierGateway = new CarrierGatewayDef[MAX_N_CARRIERS];
    }
}
