// Stand-in for the FireSharp client of the online realtime database, which is not served here.
// The database tree is kept in a JSON file on this machine: the file named by the environment
// variable BOOKKEEPING_ONLINE_DB, or onlineDatabase.json in the working folder. Every task has
// completed when it is returned.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FireSharp.Config
{
    public class FirebaseConfig
    {
        public string AuthSecret { get; set; }
        public string BasePath { get; set; }
    }
}

namespace FireSharp.Response
{
    public class FirebaseResponse
    {
        public string Body { get; internal set; }
    }
}

namespace FireSharp.Interfaces
{
    public interface IFirebaseClient
    {
        Task<FirebaseResponse> GetTaskAsync(string path);
        Task<FirebaseResponse> UpdateTaskAsync(string path, object data);
        Task<FirebaseResponse> DeleteTaskAsync(string path);
    }
}

namespace FireSharp
{
    public class FirebaseClient : IFirebaseClient
    {
        static readonly object fileLock = new object();

        public FirebaseClient(FirebaseConfig config) { }

        static string FileName
        {
            get { return System.Environment.GetEnvironmentVariable("BOOKKEEPING_ONLINE_DB") ?? "onlineDatabase.json"; }
        }

        static string[] Keys(string path)
        {
            return path.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        static JObject Load()
        {
            return File.Exists(FileName) ? JObject.Parse(File.ReadAllText(FileName)) : new JObject();
        }

        static Task<FirebaseResponse> Done(string body)
        {
            return Task.FromResult(new FirebaseResponse { Body = body });
        }

        /// <summary>
        /// Children come in key order, as the online database gives them.
        /// </summary>
        static JToken Sorted(JToken node)
        {
            JObject obj = node as JObject;
            if (obj == null) return node;
            return new JObject(obj.Properties().OrderBy(p => p.Name, System.StringComparer.Ordinal)
                .Select(p => new JProperty(p.Name, Sorted(p.Value))));
        }

        public Task<FirebaseResponse> GetTaskAsync(string path)
        {
            lock (fileLock)
            {
                JToken node = Load();
                foreach (string key in Keys(path))
                {
                    node = (node as JObject)?[key];
                    if (node == null) return Done("null");
                }
                return Done(Sorted(node).ToString(Formatting.None));
            }
        }

        /// <summary>
        /// A multi-path update: each key of the dictionary is a path below path; the other nodes
        /// stay as they are.
        /// </summary>
        public Task<FirebaseResponse> UpdateTaskAsync(string path, object data)
        {
            lock (fileLock)
            {
                JObject root = Load();
                foreach (KeyValuePair<string, object> item in (IDictionary<string, object>)data)
                {
                    string[] keys = Keys(path + "/" + item.Key);
                    JObject node = root;
                    for (int i = 0; i < keys.Length - 1; i++)
                    {
                        if (!(node[keys[i]] is JObject)) node[keys[i]] = new JObject();
                        node = (JObject)node[keys[i]];
                    }
                    node[keys[keys.Length - 1]] = item.Value == null ? JValue.CreateNull() : JToken.FromObject(item.Value);
                }
                File.WriteAllText(FileName, root.ToString());
                return Done(JsonConvert.SerializeObject(data));
            }
        }

        /// <summary>
        /// Removes the node, and the parents that it leaves empty, as the online database keeps no
        /// empty node.
        /// </summary>
        public Task<FirebaseResponse> DeleteTaskAsync(string path)
        {
            lock (fileLock)
            {
                JObject root = Load();
                string[] keys = Keys(path);
                for (int depth = keys.Length; depth > 0; depth--)
                {
                    JObject parent = root;
                    for (int i = 0; i < depth - 1 && parent != null; i++)
                        parent = parent[keys[i]] as JObject;
                    if (parent == null) break;
                    if (depth == keys.Length || !parent[keys[depth - 1]].HasValues)
                        parent.Remove(keys[depth - 1]);
                    if (parent.HasValues) break;
                }
                File.WriteAllText(FileName, root.ToString());
                return Done("null");
            }
        }
    }
}
