/*
 * Reads and writes appointment, store, check-in, license and advertising data in a Firebase
 * Realtime Database through FireSharp. JSON replies become structs, DataTables or dictionaries
 * that the methods walk by index. Most public methods build a new FirebaseClient from the shared
 * config; the delete methods reuse the field when it is already set. Each then builds a path from
 * a dashless phone number plus date, client and tech segments and makes at most one get,
 * multi-path update or delete. Appointments live in two trees: FromHost, keyed
 * salon/date/client/tech, and ToHost, keyed salon/client/date/tech. Exceptions are caught in each
 * method and shown in a MessageBox, so callers get default results rather than errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Management;
using System.Net.NetworkInformation;
using FireSharp;
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;
using System.Windows.Forms;
using System.Resources;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BookKeeping
{
    internal class firebase_util
    {                
        /// <summary>
        /// Shared by every client this class creates. FirebaseClient takes the database root from
        /// BasePath and authenticates with AuthSecret, so every path below is relative to BasePath.
        /// </summary>
        private FireSharp.Config.FirebaseConfig firebaseConfig = new FireSharp.Config.FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://appointments.example/"
        };

        /// <summary>
        /// Holds the most recent client. The get and set methods replace it on every call. The
        /// delete methods create one only while it is still null, so on a fresh instance a delete
        /// builds its own client.
        /// </summary>
        private IFirebaseClient firebaseClient;  
        DGV_utilities DGV_utilities = new DGV_utilities();

        static AppointmentMain AppointmentFrm;

        private string MainDirPath;

        private DateTime GDate;

        private TOHOST_MSG[] toHostMsg;

        private RECORD_MSG licenseRecord;

        /// <summary>
        /// Filled and returned by firebase_get_storeApptEmpNameHrsAndMenuInfo and kept between
        /// calls. WeekHrs is reallocated on each call, but Emp and Menu keep the previous values if
        /// a later read fails before reaching them.
        /// </summary>
        private apptOnlineStoreInfoRecDef storeInfo;

        // Cancel is red, New is blue, Accept is teal, Confirm is green
        Color cancel_color  = Color.Red;
        Color new_color     = Color.Blue;
        Color accept_color  = Color.Teal;
        Color confirm_color = Color.Green;

        /// <summary>
        /// Client-bound appointment message; every field is held as a string, matching how the
        /// values are stored in the database.
        /// </summary>
        class TOCLIENT_MSG
        {
            public string ClientName { get; set; }
            public string ClientPhone { get; set; }
            public string HostName { get; set; }
            public string HostPhone { get; set; }
            public string OrderDate { get; set; }
            public string Paid { get; set; }
            public string Services { get; set; }
            public string ServicesDateTime { get; set; }
            public string Status { get; set; }
        }

        /// <summary>
        /// Host-bound message with the same string fields as TOCLIENT_MSG, plus Firstname and a
        /// nested PhoneInformation object.
        /// </summary>
        public class TOHOST_MSG
        {
            public string Firstname { get; set; }   // Not used
            public string ClientName { get; set; }
            public string ClientPhone { get; set; }
            public string HostName { get; set; }
            public string HostPhone { get; set; }
            public string OrderDate { get; set; }
            public string Paid { get; set; }
            public PhoneInformation PhoneInfo { get; set; } // Not used
            public string Services { get; set; }
            public string ServicesDateTime { get; set; }
            public string Status { get; set; }
        }

        /// <summary>
        /// Carrier details nested under TOHOST_MSG.PhoneInfo.
        /// </summary>
        public class PhoneInformation
        {
            public string Carrier { get; set; }
            public string isoCountryCode { get; set; }
            public string mobileNetworkCode { get; set; }
        }

        /// <summary>
        /// Account record shape. firebase_get_license reads each child of an account node as one of
        /// these and copies out only Checkin.
        /// </summary>
        public class RECORD_MSG
        {            
            public string accttype { get; set; }
            public string businessType { get; set; }           
            public string date { get; set; }
            public string email { get; set; }
            public string expiredate { get; set; }          
            public string lastlogindate { get; set; }
            public string loginoutstatus { get; set; }
            public string name { get; set; }
            public string password { get; set; }
            public string phone { get; set; }          
            public string signupdate { get; set; }
            public string Appointment { get; set; }
            public string Accounting { get; set; }
            public string Checkin { get; set; }                       
        }

        /// <summary>
        /// One advertisement entry. firebase_get_advertise copies all seven fields into an
        /// advertiseRecDef.
        /// </summary>
        public class ADVERTISE_MSG
        {
            public string Name { get; set; }
            public string Phone { get; set; }
            public string Status { get; set; }
            public string Offer { get; set; }
            public string Website { get; set; }
            public string YouTubeLink { get; set; }
            public string DisplayType { get; set; }
        }

        public class DataType1
        {
            public string EntityList { get; set; }
            public string KeyName { get; set; }
            public string Value { get; set; }
        }

        public class DataType2
        {
            public string Id { get; set; }
            public string Status { get; set; }
        }

        /// <summary>
        /// Groups five DataType1 entries under the fixed property names data1 to data5.
        /// </summary>
        public class MyData
        {
            public DataType1 data1 { get; set; }
            public DataType1 data2 { get; set; }
            public DataType1 data3 { get; set; }
            public DataType1 data4 { get; set; }
            public DataType1 data5 { get; set; }
        }

        const int SLOW_PERIOD = 10000;
        static int _syncPoint;
        /// <summary>
        /// Returns the Checkin value of the account node for bid. The body is read as a map of
        /// child key to RECORD_MSG, and only the entry the dictionary enumerates first is used. If
        /// the node is missing, a prompt is shown and Checkin keeps "No Information". The same
        /// default is returned when an exception is caught, so callers can only tell a failure
        /// apart by that text.
        /// </summary>
        public async Task<licenseRecDef> firebase_get_license(string bid)
        {
            licenseRecDef license_status;
            license_status.Checkin = "No Information";
            // bid is appended exactly as given, with no trimming or dash removal, unlike the
            // phone-keyed paths further down.
            string PATH = "USA/Accounts/SolvoRa/" + bid;  
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if ( firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                // GetTaskAsync fetches the JSON at PATH. A missing node gives the JSON literal
                // null, which arrives as the four-character body "null" rather than as an
                // exception; that is what the next comparison tests.
                FirebaseResponse response = await firebaseClient.GetTaskAsync(PATH);
                if (response.Body != "null")
                {
                    Dictionary<string, RECORD_MSG> response_dict = JsonConvert.DeserializeObject<Dictionary<string, RECORD_MSG>>(response.Body);                  
                    string key = response_dict.ElementAt(0).Key;
                    RECORD_MSG obj = response_dict.ElementAt(0).Value;
                    license_status.Checkin = obj.Checkin;
                }
                else
                {
                    MessageBox.Show("Sorry, the key " + bid + " account is need to signup or activate before running");                    
                }
            }
            catch (Exception ex)
            {
                // The exception is shown and swallowed, so the method still returns license_status
                // with whatever Checkin holds at that point.
                MessageBox.Show("Error " + ex);
            }
            return license_status;
        }

        /// <summary>
        /// Returns one advertiseRecDef for each child of the advertise node, in dictionary
        /// enumeration order. The result is null when the node is missing or an exception happens
        /// before the array is allocated. After an exception inside the loop, the allocated array
        /// is returned with the later slots still holding their initial values.
        /// </summary>
        public async Task<advertiseRecDef []> firebase_get_advertise()
        {
            advertiseRecDef [] msg = null;
            string PATH = "USA/Advertise/TELREVEXCheckin/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if ( firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                FirebaseResponse response = await firebaseClient.GetTaskAsync(PATH);
                if (response.Body != "null")
                {                    
                    Dictionary<string, ADVERTISE_MSG> response_dict = JsonConvert.DeserializeObject<Dictionary<string, ADVERTISE_MSG>>(response.Body);
                    msg = new advertiseRecDef[response_dict.Count];
                    // Each ElementAt call enumerates the dictionary from its start, so the key and
                    // value come from the same position nAdv on both lines.
                    for (int nAdv = 0; nAdv < response_dict.Count; nAdv++)
                    {                        
                        string key = response_dict.ElementAt(nAdv).Key;
                        ADVERTISE_MSG obj = response_dict.ElementAt(nAdv).Value;
                        // Slots are filled in place field by field; the array index matches the
                        // dictionary position, so slot 0 is the first advertisement enumerated.
                        msg[nAdv].DisplayType = obj.DisplayType;
                        msg[nAdv].Name = obj.Name;
                        msg[nAdv].Phone = obj.Phone;
                        msg[nAdv].Website = obj.Website;
                        msg[nAdv].YouTubeLink = obj.YouTubeLink;
                        msg[nAdv].Offer = obj.Offer;
                        msg[nAdv].Status = obj.Status;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return msg;
        }

        /// <summary>
        /// Reads the store node for the phone number and splits it by position. Entry 0 becomes
        /// Emp. Entry 1 is parsed as a day-to-hours map into WeekHrs. Entry 2 becomes Menu. These
        /// positions line up with the Emps, Hrs and Menu keys written by the set_onlineAptStore
        /// methods when the children come back in that key order.
        /// </summary>
        public async Task<apptOnlineStoreInfoRecDef> firebase_get_storeApptEmpNameHrsAndMenuInfo(string SalonPhone)
        {
            Dictionary<string, object> response_dict = null;
            // Allocated before the try, so seven slots exist even when the read fails. An Hrs node
            // with more than seven children overruns the array, and the catch reports the index
            // error.
            storeInfo.WeekHrs = new storeHrRecDef[7];
            try
            {
                // Dashes are removed and the ends trimmed, so "123-456-7890" and "1234567890" both
                // map to the node key 1234567890. Every phone-keyed path in this class is
                // normalised the same way.
                string sPhone = SalonPhone.Replace("-", "").Trim();
                string PATH = "USA/OnlineAppt/Stores/" + sPhone + "/";

                firebaseClient = new FirebaseClient(firebaseConfig);
                FirebaseResponse response = await firebaseClient.GetTaskAsync(PATH);

                // When the body is "null", response_dict stays null and ElementAt(0) below throws.
                // The catch shows it, and the previous storeInfo contents are returned with the
                // fresh WeekHrs.
                if (response.Body != "null")
                {
                    JObject json_data = JObject.Parse(response.Body);
                    response_dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(response.Body);                 
                }

                string key = response_dict.ElementAt(0).Key;
                var value = response_dict.ElementAt(0).Value;

                key = response_dict.ElementAt(1).Key;
                // Nested objects come back from Dictionary<string, object> as JSON tokens.
                // ToString renders the hours object back to JSON so it can be deserialized again
                // as a day-to-value map.
                string value2 = response_dict.ElementAt(1).Value.ToString();
                var NestedName = JsonConvert.DeserializeObject<Dictionary<string, object>>(value2);
                Dictionary<string, object> jsonData = JsonConvert.DeserializeObject<Dictionary<string, object>>(value2);
                for (int i = 0; i < jsonData.Count; i++)
                {
                    // Each Hrs child key, such as Mon, goes to Date, and its value goes to
                    // DateHrs. The value is either "Open,start,end" or a bare status such as
                    // "Close", as written by set_onlineAptStoreInfo or set_onlineAptStoreHr.
                    storeInfo.WeekHrs[i].Date = jsonData.ElementAt(i).Key;
                    storeInfo.WeekHrs[i].DateHrs = jsonData.ElementAt(i).Value;
                }
                key = response_dict.ElementAt(2).Key;
                var value3 = response_dict.ElementAt(2).Value;
                // Entry 0's value was captured before the hours loop and is stored only here, so a
                // failure in the loop leaves Emp and Menu unchanged.
                storeInfo.Emp = value;
                storeInfo.Menu = value3;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return storeInfo;
        }

        /// <summary>
        /// Its nesting mirrors the client and tech layers of a FromHost date node. The outer class
        /// has no properties, so deserializing into it keeps only the client-phone keys; the tech
        /// level is read through the top-level Tech_name class.
        /// </summary>
        public class DateMakeAppt
        {
            public class Client_phone
            {           
                public class Tech_name
                {
                    public string BusySchedule { get; set; }
                    public string ClientName { get; set; }
                    public string Services { get; set; }
                    public string ServicesDate { get; set; }
                    public string ServicesTime { get; set; }
                    public string Status { get; set; }
                }
            }
        }

        /// <summary>
        /// One tech entry under FromHost/salon/date/client. Its properties match the leaf names
        /// written by set_online_client_appt, so those leaves map onto it directly.
        /// </summary>
        public class Tech_name
        {
            public string BusySchedule { get; set; }
            public string ClientName { get; set; }
            public string Services { get; set; }
            public string ServicesDate { get; set; }
            public string ServicesTime { get; set; }
            public string Status { get; set; }
        }

        /// <summary>
        /// Holder whose only members are nested types. Deserializing a ToHost client or date level
        /// into it keeps just the keys, which the reader then uses to index the parsed JObject.
        /// </summary>
        public class ClientPhone_root
        {
            public class DateMakeAppt
            {
                public class ClientName_1
                {
                    public string ClientName { get; set; }
                    public string ClientPhone { get; set; }
                    public string HostName { get; set; }
                    public string HostPhone { get; set; }
                    public string ServiceDate { get; set; }
                    public string ServiceTime { get; set; }
                    public string Status { get; set; }
                }
            }
        }

        /// <summary>
        /// Builds a table of one salon's FromHost appointments for one date. The date node's
        /// children are client phones, and their children are tech names, so each client-and-tech
        /// pair becomes one row. The table and its columns exist before the read, so a missing node
        /// gives an empty table rather than null. After an exception, the rows added so far are
        /// returned.
        /// </summary>
        public async Task<DataTable> firebase_read_fromHostApt(string SalonPhone, string date)
        {
            string sPhone = SalonPhone.Replace("-", "").Trim();
            // date is inserted unchanged, so it must match the servicesDate text used by
            // set_online_client_appt when the entry was written.
            string PATH = "USA/OnlineAppt/FromHost/" + sPhone + "/" + date + "/";

            DataTable table = new DataTable("Appointment_Online");
            table.Rows.Clear();
            try
            {
                int nRow = 0;
                DataRow row = table.NewRow();

                // The eight columns are added in this order, which is the column order of the
                // returned table.
                DataColumn[] column = new DataColumn[8];
                int idx = 0;
                column[idx] = new DataColumn("TechName", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;

                column[idx] = new DataColumn("ServicesDate", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;
                
                column[idx] = new DataColumn("ServicesTime", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;
                
                column[idx] = new DataColumn("CustName", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;
                
                column[idx] = new DataColumn("CustPhone", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;
                
                column[idx] = new DataColumn("BusySchedule", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;          
                
                column[idx] = new DataColumn("Services", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;
                
                column[idx] = new DataColumn("Status", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);

                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                FirebaseResponse response = await firebaseClient.GetTaskAsync(PATH);
                if (response.Body != "null")
                {
                    JObject json_data = JObject.Parse(response.Body);
                    // This pass only supplies the client-phone keys. Each client's subtree is then
                    // serialized again from json_data and read as tech name to Tech_name.
                    Dictionary<string, DateMakeAppt> response_dict = JsonConvert.DeserializeObject<Dictionary<string, DateMakeAppt>>(response.Body);

                    for ( int i = 0; i < response_dict.Count; i++)
                    {
                        string key = response_dict.ElementAt(i).Key;                       
                        
                        var NestedPart = JsonConvert.DeserializeObject<Dictionary<string, Tech_name>>(
                            JsonConvert.SerializeObject(json_data[key])
                            );
                        // One row per tech entry. A client booked with two techs on that date
                        // therefore yields two rows with the same CustPhone.
                        for ( int j = 0; j < NestedPart.Count; j++)
                        {
                            string techName = NestedPart.ElementAt(j).Key;
                            Tech_name obj = NestedPart.ElementAt(j).Value;

                            string clientName = obj.ClientName;
                            string servicesDate = obj.ServicesDate;
                            string servicesTime = obj.ServicesTime;
                            string services = obj.Services;
                            string status = obj.Status;
                            string busySchedule = obj.BusySchedule;

                            nRow = nRow + 1;
                            row = table.NewRow();
                            row["TechName"]     = techName.ToString();
                            row["CustName"]     = clientName.ToString();
                            // CustPhone comes from the client node key, which
                            // set_online_client_appt stores dashless, not from a field inside the
                            // entry.
                            row["CustPhone"]    = key.ToString();
                            // ToString on a property that is missing from the entry throws. That
                            // ends the read in the catch, with only the rows added before it kept.
                            row["BusySchedule"] = busySchedule.ToString();
                            row["ServicesDate"] = servicesDate.ToString();
                            row["ServicesTime"] = servicesTime.ToString();
                            row["Services"]     = services.ToString();
                            row["Status"]       = status.ToString();
                            table.Rows.Add(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return table;
        }

        public class onlineAppt_ClientName
        {
            public string ClientName { get; set; }
            public string ClientPhone { get; set; }
            public string HostName { get; set; }
            public string HostPhone { get; set; }
            public string Services { get; set; }
            public string ServicesDate { get; set; }
            public string ServicesTime { get; set; }
            public string Status { get; set; }
        }

        /// <summary>
        /// Flattens one salon's ToHost tree (client phone, date, tech name, fields) into a
        /// seven-column table with one row per tech entry. Unlike the FromHost reader, CustPhone is
        /// taken from the ClientPhone field stored inside each entry. As there, a missing node
        /// gives an empty table, and an exception keeps the rows added so far.
        /// </summary>
        public async Task<DataTable> firebase_read_onlineAppt_ToHost(string SalonPhone)
        {
            string sPhone = SalonPhone.Replace("-", "").Trim();
            string PATH = "USA/OnlineAppt/ToHost/" + sPhone + "/";
            
            DataTable table = new DataTable("Appointment_Online");
            table.Rows.Clear();
            try
            {
                int nRow = 0;
                DataRow row = table.NewRow();

                DataColumn[] column = new DataColumn[8];
                int idx = 0;
                column[idx] = new DataColumn("ServicesDate", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;
                            
                column[idx] = new DataColumn("ServicesTime", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;                               

                column[idx] = new DataColumn("TechName", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;

                column[idx] = new DataColumn("CustName", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;

                column[idx] = new DataColumn("CustPhone", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;

                column[idx] = new DataColumn("Services", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);
                idx++;

                column[idx] = new DataColumn("Status", Type.GetType("System.String"));
                table.Columns.Add(column[idx]);

                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                FirebaseResponse response = await firebaseClient.GetTaskAsync(PATH);
                if (response.Body != "null")
                {
                    JObject json_data = JObject.Parse(response.Body);
                    Dictionary<string, ClientPhone_root> response_dict = JsonConvert.DeserializeObject<Dictionary<string, ClientPhone_root>>(response.Body);

                    for (int i = 0; i < response_dict.Count; i++)
                    {
                        string key = response_dict.ElementAt(i).Key;
                        
                        // Reading the client subtree as date key to ClientPhone_root gives that
                        // client's date keys in order. The values carry no data.
                        var parentPart = JsonConvert.DeserializeObject<Dictionary<string, ClientPhone_root>>(
                            JsonConvert.SerializeObject(json_data[key])
                            );
                        
                        // Used only in the single-date branch. A client node with no children
                        // would throw here.
                        string apptDateKey1 = parentPart.ElementAt(0).Key;                        
                        var dateNestedPart1 = parentPart.Count;
                        // Writes the number of date nodes for this client to the console output.
                        Console.WriteLine("Date Make Appt " + dateNestedPart1.ToString());
                        // Both branches add one row for each tech entry of each date. With several
                        // dates every date key is walked; with one date only apptDateKey1 is used.
                        // Inside a date, the d > 1 and single-entry paths likewise add one row per
                        // tech.
                        if (dateNestedPart1 > 1)
                        {
                            for( int j = 0; j < dateNestedPart1; j++)
                            {
                                string apptDateKey2 = parentPart.ElementAt(j).Key;
                                var dateNestedPart = JsonConvert.DeserializeObject<Dictionary<string, onlineAppt_ClientName>>(
                                    JsonConvert.SerializeObject(json_data[key][apptDateKey2])
                                );
                                int d = dateNestedPart.Count;
                                if ( d > 1)
                                {
                                    for (int k = 0; k < d; k++)
                                    {
                                        string techNameKey = dateNestedPart.ElementAt(k).Key;
                                        onlineAppt_ClientName obj = dateNestedPart.ElementAt(k).Value;

                                        nRow = nRow + 1;
                                        row = table.NewRow();
                                        row["TechName"] = techNameKey.ToString();
                                        row["CustName"] = obj.ClientName.ToString();
                                        // ClientPhone here is the dashless value that
                                        // set_online_client_appt / set_online_ToHost_appt stores
                                        // alongside the entry.
                                        row["CustPhone"] = obj.ClientPhone.ToString();
                                        row["ServicesDate"] = obj.ServicesDate.ToString();
                                        row["ServicesTime"] = obj.ServicesTime.ToString();
                                        row["Services"] = obj.Services.ToString();
                                        row["Status"] = obj.Status.ToString();
                                        table.Rows.Add(row);
                                    }
                                }
                                else
                                {
                                    // Reached when the date holds zero or one tech entries. With
                                    // zero entries, ElementAt(0) throws and the catch ends the
                                    // read.
                                    string techNameKey = dateNestedPart.ElementAt(0).Key;
                                    onlineAppt_ClientName obj = dateNestedPart.ElementAt(0).Value;

                                    nRow = nRow + 1;
                                    row = table.NewRow();
                                    row["TechName"] = techNameKey.ToString();
                                    row["CustName"] = obj.ClientName.ToString();
                                    row["CustPhone"] = obj.ClientPhone.ToString();
                                    row["ServicesDate"] = obj.ServicesDate.ToString();
                                    row["ServicesTime"] = obj.ServicesTime.ToString();
                                    row["Services"] = obj.Services.ToString();
                                    row["Status"] = obj.Status.ToString();
                                    table.Rows.Add(row);
                                }
                            }
                        }
                        else
                        {
                            var dateNestedPart = JsonConvert.DeserializeObject<Dictionary<string, onlineAppt_ClientName>>(
                                            JsonConvert.SerializeObject(json_data[key][apptDateKey1])
                                            );
                            int z = dateNestedPart.Count;                                                       
                            if ( z > 1)
                            {
                                for(int p = 0; p < z; p++)
                                {
                                    string techkey = dateNestedPart.ElementAt(p).Key;
                                    onlineAppt_ClientName obj = dateNestedPart.ElementAt(p).Value;

                                    nRow = nRow + 1;
                                    row = table.NewRow();
                                    row["TechName"] = techkey.ToString();
                                    row["CustName"] = obj.ClientName.ToString();
                                    row["CustPhone"] = obj.ClientPhone.ToString();
                                    row["ServicesDate"] = obj.ServicesDate.ToString();
                                    row["ServicesTime"] = obj.ServicesTime.ToString();
                                    row["Services"] = obj.Services.ToString();
                                    row["Status"] = obj.Status.ToString();
                                    table.Rows.Add(row);
                                }
                            }
                            else
                            {
                                string techkey = dateNestedPart.ElementAt(0).Key;
                                onlineAppt_ClientName obj = dateNestedPart.ElementAt(0).Value;

                                nRow = nRow + 1;
                                row = table.NewRow();
                                row["TechName"] = techkey.ToString();
                                row["CustName"] = obj.ClientName.ToString();
                                row["CustPhone"] = obj.ClientPhone.ToString();
                                row["ServicesDate"] = obj.ServicesDate.ToString();
                                row["ServicesTime"] = obj.ServicesTime.ToString();
                                row["Services"] = obj.Services.ToString();
                                row["Status"] = obj.Status.ToString();
                                table.Rows.Add(row);
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return table;
        }

        static int sync;

        /// <summary>
        /// Writes a busySchedule leaf for one service name under FromHost, at the salon phone and
        /// the service date.
        /// </summary>
        public async Task<bool> set_onlineAptSchedule (
            string serviceName, 
            string serviceDate,
            string salonPhone, 
            string busySchedule)            
        {
            bool done = false;
            string PATH = "USA" + "/OnlineAppt/" + "FromHost/";
            try
            {                
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                // Slashes become dashes so the date forms one path segment instead of adding extra
                // levels under FromHost.
                string dt = serviceDate.Replace("/", "-");
                string sPhone = salonPhone.Replace("-", "").Trim();                
                string tableMakeDate = dt;
                // The relative key runs salon phone, then date, then serviceName. The update map
                // below appends busySchedule as the leaf.
                string a = "/" + sPhone + "/" + "/" + tableMakeDate + "/" + "/" + serviceName + "/";
                                               
                Dictionary<string, object> data = new Dictionary<string, object>()
                {
                    { a + "busySchedule", busySchedule },
                };
                // UpdateTaskAsync sends a multi-path update at PATH. Each dictionary key is a path
                // relative to PATH, so only the listed leaves change and sibling data under the
                // same nodes stays.
                await firebaseClient.UpdateTaskAsync(PATH, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + "set_onlineAptSchedule" + ex);
            }
            return done;
        }

        /// <summary>
        /// Seeds a store node in one update with default hours (Monday to Saturday open 09:00 AM to
        /// 07:00 PM, Sunday closed) and the employee list. Any hours saved earlier by
        /// set_onlineAptStoreHr are overwritten with these defaults.
        /// </summary>
        public async Task<bool> set_onlineAptStoreInfo(string salonPhone, string[] emps, int nEmps)
        {
            bool done = false;
            string PATH = "USA" + "/OnlineAppt/" + "Stores/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                string sPhone = salonPhone.Replace("-", "").Trim();
                string emps_subNode = "/" + sPhone + "/" + "/Emps/";
                string hrs_subNode = "/" + sPhone + "/" + "/Hrs/";
                Dictionary<string, object> data = new Dictionary<string, object>()
                {
                    { hrs_subNode + "Mon", "Open,09:00 AM,07:00 PM" },
                    { hrs_subNode + "Tue", "Open,09:00 AM,07:00 PM" },
                    { hrs_subNode + "Wed", "Open,09:00 AM,07:00 PM" },
                    { hrs_subNode + "Thu", "Open,09:00 AM,07:00 PM" },
                    { hrs_subNode + "Fri", "Open,09:00 AM,07:00 PM" },
                    { hrs_subNode + "Sat", "Open,09:00 AM,07:00 PM" },
                    { hrs_subNode + "Sun", "Close" },
                };

                string emp_str = "";

                // Joins the first nEmps names with "; " and no trailing separator, so
                // {"A","B","C"} with nEmps 3 gives "A; B; C". An nEmps of 0 gives an empty string.
                // An nEmps larger than emps.Length throws, and the catch shows the error before
                // anything is sent.
                for ( int i = 0; i < nEmps; i++)
                {
                    if ( i < (nEmps - 1))
                    {
                        emp_str = emp_str + emps[i] + "; ";
                    }
                    else
                    {
                        emp_str = emp_str + emps[i];
                    }
                }

                // The whole list is stored as a single string at the Emps key, not as child nodes.
                // firebase_get_storeApptEmpNameHrsAndMenuInfo reads it back as one value.
                data[emps_subNode] = emp_str;

                await firebaseClient.UpdateTaskAsync(PATH, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + "set_onlineAptSchedule" + ex);
            }
            return done;
        }

        /// <summary>
        /// Replaces the store's Menu string in one update; the Emps and Hrs children are left as
        /// they are.
        /// </summary>
        public async Task<bool> set_onlineAptStoreMenu(string salonPhone, string menuStr)
        {
            bool done = false;
            string PATH = "USA" + "/OnlineAppt/" + "Stores/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                string sPhone = salonPhone.Replace("-", "").Trim();                
                string node = "/" + sPhone + "/" + "/Menu/";                
                Dictionary<string, object> data = new Dictionary<string, object>()
                {
                    { node, menuStr },
                };

                await firebaseClient.UpdateTaskAsync(PATH, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + "set_onlineAptSchedule" + ex);
            }
            return done;
        }

        /// <summary>
        /// Replaces only the Emps string. The caller passes the already-joined list, whereas
        /// set_onlineAptStoreInfo joins an array itself.
        /// </summary>
        public async Task<bool> set_onlineAptStoreEmployee(string salonPhone, string empStr)
        {
            bool done = false;
            string PATH = "USA" + "/OnlineAppt/" + "Stores/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                string sPhone = salonPhone.Replace("-", "").Trim();
                string node = "/" + sPhone + "/" + "/Emps/";
                Dictionary<string, object> data = new Dictionary<string, object>()
                {
                    { node, empStr },
                };

                await firebaseClient.UpdateTaskAsync(PATH, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + "set_onlineAptSchedule" + ex);
            }
            return done;
        }

        /// <summary>
        /// Writes seven day entries from listStr[0] to listStr[6] under the store's Hrs node in one
        /// update. Each entry is expected as "Day:Status,start,end". An Open day is stored as
        /// "Open,start,end"; any other status is stored as the status text alone. Fewer than seven
        /// entries, or an entry without a colon, throws, and then no update is sent.
        /// </summary>
        public async Task<bool> set_onlineAptStoreHr(string salonPhone, List<string> listStr)
        {
            bool done = false;
            string PATH = "USA" + "/OnlineAppt/" + "Stores/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                int idx = 0;
                string sPhone = salonPhone.Replace("-", "").Trim();
                string nodeBase = "/" + sPhone + "/" + "/Hrs/";
                Dictionary<string, object> data = new Dictionary<string, object>();

                // Worked example: "Mon: Open,09:00 AM,07:00 PM" splits on commas into "Mon: Open",
                // "09:00 AM" and "07:00 PM". The first part splits on the colon into dayWeek "Mon"
                // and status "Open", so Hrs/Mon becomes "Open,09:00 AM,07:00 PM".
                string[] parts = listStr[idx].Split(',');
                string dayWeek = parts[0].Split(':')[0].Trim();
                string status = parts[0].Split(':')[1].Trim();
                if (status == "Open")
                {
                    string dayStart = parts[1].Trim(); 
                    string dayEnd = parts[2].Trim();
                    // The node name comes from the day text in the entry, not from its position.
                    // If two entries name the same day, the later one replaces the earlier in
                    // data.
                    data[nodeBase + dayWeek] = status.ToString() + "," + dayStart.ToString() + "," + dayEnd.ToString();
                }
                else
                {
                    // In the first two blocks a non-Open entry still reads parts[1] and parts[2].
                    // A closed first or second day therefore needs three comma-separated parts, or
                    // the method throws.
                    string dayStart = parts[1].Trim();
                    string dayEnd = parts[2].Trim();
                    data[nodeBase + dayWeek] = status.ToString();
                }
                idx++;

                // Tue
                parts = listStr[idx].Split(',');
                dayWeek = parts[0].Split(':')[0].Trim();
                status = parts[0].Split(':')[1].Trim();
                if (status == "Open")
                {
                    string dayStart = parts[1].Trim();
                    string dayEnd = parts[2].Trim();
                    data[nodeBase + dayWeek] = status.ToString() + "," + dayStart.ToString() + "," + dayEnd.ToString();
                }
                else
                {
                    string dayStart = parts[1].Trim();
                    string dayEnd = parts[2].Trim();
                    data[nodeBase + dayWeek] = status.ToString();
                }
                idx++;

                // Wed
                parts = listStr[idx].Split(',');
                dayWeek = parts[0].Split(':')[0].Trim();
                status = parts[0].Split(':')[1].Trim();
                if (status == "Open")
                {
                    string dayStart = parts[1].Trim();
                    string dayEnd = parts[2].Trim();
                    data[nodeBase + dayWeek] = status.ToString() + "," + dayStart.ToString() + "," + dayEnd.ToString();
                }
                else
                {                    
                    // From the third block on, a non-Open entry such as "Wed: Close" needs only
                    // the day and status, because later parts are not read.
                    data[nodeBase + dayWeek] = status.ToString();
                }
                idx++;

                // Thu
                parts = listStr[idx].Split(',');
                dayWeek = parts[0].Split(':')[0].Trim();
                status = parts[0].Split(':')[1].Trim();
                if (status == "Open")
                {
                    string dayStart = parts[1].Trim();
                    string dayEnd = parts[2].Trim();
                    data[nodeBase + dayWeek] = status.ToString() + "," + dayStart.ToString() + "," + dayEnd.ToString();
                }
                else
                {                    
                    data[nodeBase + dayWeek] = status.ToString();
                }
                idx++;

                // Fri
                parts = listStr[idx].Split(',');
                dayWeek = parts[0].Split(':')[0].Trim();
                status = parts[0].Split(':')[1].Trim();
                if (status == "Open")
                {
                    string dayStart = parts[1].Trim();
                    string dayEnd = parts[2].Trim();
                    data[nodeBase + dayWeek] = status.ToString() + "," + dayStart.ToString() + "," + dayEnd.ToString();
                }
                else
                {                    
                    data[nodeBase + dayWeek] = status.ToString();
                }
                idx++;

                // Sat
                parts = listStr[idx].Split(',');
                dayWeek = parts[0].Split(':')[0].Trim();
                status = parts[0].Split(':')[1].Trim();
                if (status == "Open")
                {
                    string dayStart = parts[1].Trim();
                    string dayEnd = parts[2].Trim();
                    data[nodeBase + dayWeek] = status.ToString() + "," + dayStart.ToString() + "," + dayEnd.ToString();
                }
                else
                {                    
                    data[nodeBase + dayWeek] = status.ToString();
                }
                idx++;

                // Sun
                parts = listStr[idx].Split(',');
                dayWeek = parts[0].Split(':')[0].Trim();
                status = parts[0].Split(':')[1].Trim();
                if (status == "Open")
                {
                    string dayStart = parts[1].Trim();
                    string dayEnd = parts[2].Trim();
                    data[nodeBase + dayWeek] = status.ToString() + "," + dayStart.ToString() + "," + dayEnd.ToString();
                }
                else
                {                    
                    data[nodeBase + dayWeek] = status.ToString();
                }

                // Sent only after all seven entries parse, so the Hrs node is either updated as a
                // whole or left unchanged.
                await firebaseClient.UpdateTaskAsync(PATH, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + "set_onlineAptSchedule" + ex);
            }
            return done;
        }

        /// <summary>
        /// Writes a host-entered appointment under FromHost/salon/date/client/tech with Status
        /// fixed to "From Host". firebase_read_fromHostApt reads this layout back, and the FromHost
        /// delete methods remove it using the same four keys.
        /// </summary>
        public async Task<bool> set_online_client_appt
            (string salonPhone, 
            string clientPhone,
            string clientName,
            string techName,
            string servicesTime,
            string servicesDate,
            string services,
            string busySchedule)
        {
            bool done = false;
            string PATH = "USA" + "/OnlineAppt/" + "FromHost/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                string sPhone = salonPhone.Replace("-", "").Trim();
                // Both phones lose their dashes so the path segments match those built by the
                // reader and delete methods. servicesDate is used as given and must not contain
                // '/' for the four-level layout to hold.
                string cPhone = clientPhone.Replace("-", "").Trim();                
                // With the same salon, date, client and tech, a second call overwrites the six
                // leaves of the existing entry rather than adding one.
                string node = "/" + sPhone + "/" + servicesDate + "/" + cPhone + "/" + techName + "/";
                Dictionary<string, object> data = new Dictionary<string, object>()
                {
                    { node + "ClientName", clientName },                    
                    { node + "ServicesDate", servicesDate },
                    { node + "ServicesTime", servicesTime },
                    { node + "Services", services },
                    { node + "Status", "From Host" },
                    { node + "BusySchedule", busySchedule },
                };

                await firebaseClient.UpdateTaskAsync(PATH, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + "set_onlineAptSchedule" + ex);
            }
            return done;
        }

        /// <summary>
        /// Writes an appointment under ToHost/salon/client/date/tech, the order
        /// firebase_read_onlineAppt_ToHost walks. ClientPhone and HostPhone are stored dashless,
        /// while status comes from the caller.
        /// </summary>
        public async Task<bool> set_online_ToHost_appt
            (string salonPhone,
            string salonName,
            string clientPhone,
            string clientName,
            string techName,
            string servicesTime,
            string servicesDate,
            string services,
            string status)
        {
            bool done = false;
            string PATH = "USA" + "/OnlineAppt/" + "ToHost/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                string sPhone = salonPhone.Replace("-", "").Trim();
                string cPhone = clientPhone.Replace("-", "").Trim();
                string node = "/" + sPhone + "/" + cPhone + "/" + servicesDate  + "/" + techName + "/";
                Dictionary<string, object> data = new Dictionary<string, object>()
                {
                    { node + "ClientName", clientName },
                    { node + "ClientPhone", cPhone },
                    { node + "HostName", salonName },
                    { node + "HostPhone", sPhone },
                    { node + "ServicesDate", servicesDate },
                    { node + "ServicesTime", servicesTime },
                    { node + "Services", services }, 
                    { node + "Status", status },
                };

                await firebaseClient.UpdateTaskAsync(PATH, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + "set_onlineAptSchedule" + ex);
            }
            return done;
        }

        /// <summary>
        /// Deletes one FromHost tech entry at salon/date/client/tech without asking.
        /// DateTime.Parse(delDate) runs before the delete, so a delDate that does not parse throws,
        /// the catch reports it, and nothing is removed.
        /// </summary>
        public async Task<bool> delete_onlineApt_FromHost_ClientAppt(string salonPhone, string clientPhone, string delDate, string techName)
        {
            bool done = false;

            try
            {
                // Reuses a client left by an earlier call on this instance; only a fresh instance
                // builds one here.
                if (firebaseClient == null)
                {
                    firebaseClient = new FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }
                string sPhone = salonPhone.Replace("-", "").Trim();
                string cPhone = clientPhone.Replace("-", "").Trim();
                string PATH = "USA" + "/OnlineAppt/" + "FromHost/" + sPhone + "/" + delDate + "/" + cPhone + "/" + techName + "/";

                {
                    DateTime srvDateTime = DateTime.Parse(delDate);
                    int compare_result = (DateTime.Now > srvDateTime) ? 0 : 1;
                    await firebaseClient.DeleteTaskAsync(PATH);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_FromHost_ClientAppt: " + ex);
            }
            return done;
        }

        /// <summary>
        /// Deletes ToHost/salon/client/date/tech at once, with no prompt; the overload with
        /// askConfirmation can ask first. delDate must parse as a date, or the exception skips the
        /// delete.
        /// </summary>
        public async Task<bool> delete_onlineApt_toHost_atTechNameNode(string salonPhone, string clientPhone, string clientName,
            string delDate, string techName)
        {
            bool done = false;
            try
            {
                string sPhone = salonPhone.Replace("-", "").Trim();
                string cPhone = clientPhone.Replace("-", "").Trim();
                string PATH = "USA" + "/OnlineAppt/" + "ToHost/" + sPhone + "/" + cPhone + "/" + delDate + "/" + techName + "/";
                if (firebaseClient == null)
                {
                    firebaseClient = new FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }

                DateTime srvDateTime = DateTime.Parse(delDate);
                int compare_result = (DateTime.Now > srvDateTime) ? 0 : 1;
                await firebaseClient.DeleteTaskAsync(PATH);
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_toHost_atTechNameNode: " + ex);
            }
            return done;
        }
        /// <summary>
        /// Deletes a whole ToHost date node for one client, which removes every tech entry booked
        /// for that client on that date. With askConfirmation true, a Yes/No box naming the client
        /// and date controls the delete, and No leaves the data untouched.
        /// </summary>
        public async Task<bool> delete_onlineApt_toHost_atDateNode(string salonPhone, string clientPhone, string clientName,
            string delDate, bool askConfirmation)
        {
            bool done = false;
            try
            {                
                string sPhone = salonPhone.Replace("-", "").Trim();
                string cPhone = clientPhone.Replace("-", "").Trim();
                string PATH = "USA" + "/OnlineAppt/" + "ToHost/" + sPhone + "/" + cPhone + "/" + delDate + "/";
                if (firebaseClient == null)
                {
                    firebaseClient = new FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }
                DateTime srvDateTime = DateTime.Parse(delDate);
                int compare_result = (DateTime.Now > srvDateTime) ? 0 : 1;

                if (askConfirmation == true)
                {
                    if (MessageBox.Show("Are you sure you want to delete this online appointment of " + clientName + " at " + delDate + "?", "Delete Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        await firebaseClient.DeleteTaskAsync(PATH);
                        
                    }
                }
                else
                {
                    await firebaseClient.DeleteTaskAsync(PATH);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_toHost_atDateNode: " + ex);
            }
            return done;
        }

        /// <summary>
        /// Parameter order here is techName then delDate, the reverse of the five-argument
        /// overload. Both are strings, so the order at each call site decides which path segment
        /// each one becomes.
        /// </summary>
        public async Task<bool> delete_onlineApt_toHost_atTechNameNode(string salonPhone, string clientPhone, string clientName,
            string techName, string delDate, bool askConfirmation)
        {
            bool done = false;
            try
            {
                string sPhone = salonPhone.Replace("-", "").Trim();
                string cPhone = clientPhone.Replace("-", "").Trim();
                string PATH = "USA" + "/OnlineAppt/" + "ToHost/" + sPhone + "/" + cPhone + "/" + delDate + "/" + techName + "/";
                if (firebaseClient == null)
                {
                    firebaseClient = new FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }
                DateTime srvDateTime = DateTime.Parse(delDate);
                int compare_result = (DateTime.Now > srvDateTime) ? 0 : 1;

                if (askConfirmation == true)
                {
                    if (MessageBox.Show("Are you sure you want to delete this online appointment of " + clientName + " at " + delDate + " with " + techName + "?", "Delete Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        await firebaseClient.DeleteTaskAsync(PATH);

                    }
                }
                else
                {
                    await firebaseClient.DeleteTaskAsync(PATH);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_toHost_atDateNode: " + ex);
            }
            return done;
        }         

        /// <summary>
        /// Deletes the salon's whole FromHost date node, which removes every client and tech entry
        /// for that day. A Yes/No prompt is shown on every call that gets past the date parse.
        /// </summary>
        public async Task<bool> delete_onlineApt_fromHost_atDateNode(string SalonPhone,  string delDate)
        {
            bool done = false;
            try
            {
                string sPhone = SalonPhone.Replace("-", "").Trim();                                
                string PATH = "USA" + "/OnlineAppt/" + "FromHost/" + sPhone + "/" + delDate +"/";
                if (firebaseClient == null)
                {
                    firebaseClient = new FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }

                DateTime srvDateTime = DateTime.Parse(delDate);
                int compare_result = (DateTime.Now > srvDateTime) ? 0 : 1;
                if (MessageBox.Show("Are you sure you want to delete this online appointment request ?", "Delete Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    await firebaseClient.DeleteTaskAsync(PATH);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_fromHost_atDateNode " + ex);
            }

            return done;
        }

        /// <summary>
        /// Deletes one FromHost tech entry without a prompt. formatClientPhone goes into the path
        /// as given, so it must already be dashless to match the key written by
        /// set_online_client_appt. Returns true once the delete completes without throwing, and
        /// false when the catch runs.
        /// </summary>
        public async Task<bool> delete_onlineApt_fromHost_atTechNameNode(string SalonPhone,  string delDate, string techName, string formatClientPhone)
        {
            bool done = false;
            try
            {
                string sPhone = SalonPhone.Replace("-", "").Trim();                
                string PATH = "USA" + "/OnlineAppt/" + "FromHost/" + sPhone + "/" + delDate + "/" + formatClientPhone + "/" + techName;
                if (firebaseClient == null)
                {
                    firebaseClient = new FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }

                DateTime srvDateTime = DateTime.Parse(delDate);
                int compare_result = (DateTime.Now > srvDateTime) ? 0 : 1;
                
                if (!string.IsNullOrEmpty(PATH))
                    await firebaseClient.DeleteTaskAsync(PATH);
                done = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_fromHost_atTechNameNode " + ex);
            }
            return done;
        }
       
        /// <summary>
        /// Records one check-in under DailyCheckin/date/salon/client with eleven string fields in
        /// one update. The date comes first in this path, unlike the appointment trees, which start
        /// with the salon.
        /// </summary>
        public async Task<bool> set_online_DailyCheckin(
            string salonPhone, 
            string CustName,
            string CustPhone,
            string ServiceDate,
            string ServiceTime,
            string ServiceType,
            string ServiceName,
            string Count, 
            string HasDiscount,
            string HasAppointment, 
            string AgreePolicy,
            string ServiceStatus)
        {
            bool done = false;
            string PATH = "USA" + "/DailyCheckin/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                string sPhone = salonPhone.Replace("-", "").Trim();
                string cPhone = CustPhone.Replace("-", "").Trim();

                // The path uses the dashless customer phone, while the CustPhone field below
                // stores the value as passed, dashes included. ServiceDate is used unchanged as
                // the top segment.
                string node = "/" + ServiceDate + "/" + sPhone + "/" + cPhone + "/";

                Dictionary<string, object> data = new Dictionary<string, object>()
                {
                    { node + "CustName", CustName },
                    { node + "CustPhone", CustPhone },
                    { node + "ServiceDate", ServiceDate },
                    { node + "ServiceTime", ServiceTime },
                    { node + "ServiceType", ServiceType },
                    { node + "ServiceName", ServiceName },                   
                    { node + "Count", Count },
                    { node + "HasDiscount", HasDiscount },
                    { node + "HasAppointment", HasAppointment },
                    { node + "AgreePolicy", AgreePolicy },
                    { node + "ServiceStatus", ServiceStatus },                    
                };

                // A second check-in with the same date, salon and customer phone overwrites these
                // eleven leaves instead of adding a separate record.
                await firebaseClient.UpdateTaskAsync(PATH, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + "set_onlineAptSchedule" + ex);
            }
            return done;
        }
    }
}
