using System;
using System.Text;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace ValraTix
{
    public class CoreApi
    {
        private static readonly string USER_AGENT = "elvarex-dotnet-1.3.0";
        private static readonly string API_URL = Environment.GetEnvironmentVariable("PUSH_API_URL") ?? "https://cloudapp.elvarex.com/ServiceAPIAuth/ValraTix.svc/";
        // One HttpClient serves every request, so connections are reused rather than piling up.
        private static readonly HttpClient client = new HttpClient();
        public Credentials credentials;
        public string AppId = "";

        public CoreApi(string AppId,Credentials credentials){
            this.AppId = AppId;
            this.credentials = credentials;
        }
        
        /// <summary>
        /// Guards every API call. A null, empty or whitespace AppId, or null credentials, throws
        /// before any network request is made.
        /// </summary>
        private Task<JObject> graph(String method, Dictionary<string, Object> param)
        {
            if (String.IsNullOrWhiteSpace(AppId)) {
                throw new Exception("AppId cannot be null.");
            }
            if (credentials == null) {
                throw new Exception("Credentials cannot be null.");
            }
            return sendPosthttp(method, param);
        }
        
        /// <summary>
        /// Being public, this method skips the AppId and credentials checks in graph. With null
        /// credentials it throws at the header step, after the body has been built.
        /// </summary>
        public async Task<JObject> sendPosthttp(String method, Dictionary<string, Object> param)
        {
            String url = API_URL + method;
 
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, url);
            //Form fields
            List<KeyValuePair<string, string>> nvcs = new List<KeyValuePair<string, string>>();
            // AppId is always added first from the instance field. If the caller also passes an
            // "AppId" entry, the form carries that key twice.
            nvcs.Add(new KeyValuePair<string, string>("AppId",this.AppId));
            // Every entry becomes one form field. Any IEnumerable of strings, a string array or
            // list included, is sent as a JSON array text, and a string-to-string dictionary as a
            // JSON object text; anything else goes through ToString. A null value throws
            // NullReferenceException at the ToString call.
            foreach (KeyValuePair<string, Object> entry in param) {
                string value = string.Empty;
                // The enumerable test runs before the dictionary test. A Dictionary<string,string>
                // is not an IEnumerable<string>, so it still reaches the dictionary branch.
                var objArray = entry.Value as IEnumerable<string>;
                var objDictionary = entry.Value as Dictionary<string, string>;
                if (objArray != null) {
                    value = new JArray(objArray).ToString();
                } else if(objDictionary != null) {
                    value = JsonConvert.SerializeObject(objDictionary);
                }else {
                    value = entry.Value.ToString();
                }
                nvcs.Add(new KeyValuePair<string, string>(entry.Key, value));
            }
            // FormUrlEncodedContent percent-encodes the keys and values, so JSON text such as
            // ["a","b"] is sent escaped inside the body.
            message.Content = new FormUrlEncodedContent(nvcs);
            //Header Authentication
            string usernamepassword = this.credentials.Username + ":" + this.credentials.Password;
            // HTTP Basic scheme: the text "user:pass" is UTF-8 encoded and Base64'd. A null
            // Username or Password is concatenated as an empty string, not rejected.
            string encoded = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(usernamepassword));
            message.Headers.Add("Authorization", encoded);
            //Header User-Agent
            message.Headers.Add("User-Agent", USER_AGENT);
            //response
            // The request and the response are disposed once the body is read.
            using (message)
            using (HttpResponseMessage res = await client.SendAsync(message)) {
                // The HTTP status is not checked. An error response body is parsed the same way, and
                // a non-JSON body makes JObject.Parse throw.
                String body = await res.Content.ReadAsStringAsync();
                return JObject.Parse(body);
            }
           
        }
        
        /// <summary>
        /// Get list of devices registered in the Apps.
        /// </summary>
        /// <returns>a list of the json array result.
        /// each of the json object in the array will 
        /// return the following informations.
        /// <para>* iOS Device Token</para>
        /// <para>* Android Device Token</para>
        /// <para>* Windows RT Channel URL (http)</para>
        /// <para>* Windows Phone Device Token (tcp)</para>
        /// <para>* Windows Phone Device Token (http)</para>
        /// <para>* Blackberry Device Token</para>
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        public async Task<JArray> GetDevices()
        {
            Dictionary<string, Object> param = new Dictionary<string, object>();
            // Adds default paging of Limit=5, Offset=0, so without explicit values only the first
            // five devices are returned.
            param = FixLimitOffSet(param);
            JObject jObject = await graph("GetDevicesPost?$format=json", param);
            JArray jArray = null;
            // The service wraps results in a "d" property. If "d" is missing, null is returned
            // rather than an empty array. If "d" exists but is not an array, the cast throws
            // InvalidCastException.
            if (jObject.GetValue("d") != null) {
                jArray = (JArray)jObject.GetValue("d");
            }
            return jArray;
        }
        
                
        /// <summary>
        /// Get list of devices register in the Apps
        /// </summary>
        ///<param name="param">{"1201":"John"}</param>
        ///<param name="P1Latitude* [required]">-90.00000000 to 90.00000000</param>
        ///<param name="P1Longitude* [required]">180.00000000 to -180.00000000</param>
        ///<param name="P2Latitude* [required]">-90.00000000 to 90.00000000</param>
        ///<param name="P2Longitude* [required]">180.00000000 to -180.00000000</param>
        public async Task<JArray> GetDevices(Dictionary<string, Object> param)
        {
            // FixLatitude must run while the P1/P2 keys are still present. It rewrites them into
            // ParamM1 and ParamM2 before the paging defaults are added.
            param = FixLatitude(param);
            param = FixLimitOffSet(param);
            JObject jObject = await graph("GetDevicesPost?$format=json", param);
            JArray jArray = null;
            if (jObject.GetValue("d") != null) {
                jArray = (JArray)jObject.GetValue("d");
            }
            return jArray;
        }
        
        /// <summary>
        /// No paging defaults are applied, so Limit and Offset are sent only if the caller supplies
        /// them.
        /// </summary>
        public async Task<JArray> GetApps(Dictionary<string, Object> param)
        {
            JObject jObject = await graph("GetAppsPost?$format=json", param);
            JArray jArray = null;
            if (jObject.GetValue("d") != null) {
                jArray = (JArray)jObject.GetValue("d");
            }
            return jArray;
        }
        
        public async Task<JArray> GetAppTagFilters(Dictionary<string, Object> param)
        {
            JObject jObject = await graph("GetAppTagFiltersPost?$format=json", param);
            JArray jArray = null;
            if (jObject.GetValue("d") != null) {
                jArray = (JArray)jObject.GetValue("d");
            }
            return jArray;
        }
        
        /// <summary>
        /// The user able to add filter by tag to their selected devices.
        /// </summary>
        /// <param name="param">
        /// *UserID=string [required]
        /// <para>* Tag=string [required]</para>
        /// <para>* ParamID=string [required]</para>
        /// <para>* ParamValue=string [required]</para>
        /// </param>
        public async Task<JObject> AddTagFilter(Dictionary<string, Object> param)
        {
            JObject jObject = await graph("AddTagFilterPost?$format=json", param);
            if (jObject != null) {
                if (jObject.GetValue("d") != null) {
                    // Unwraps d.AddTagFilterPost. The result is null if that property is absent,
                    // and the cast throws if "d" is not an object.
                    jObject = (JObject)((JObject)jObject.GetValue("d")).GetValue("AddTagFilterPost");
                }
            }
            return jObject;
        }
        
        /// <summary>
        /// User is to remove the filter tag that was added earlier.
        /// </summary>
        /// <param name="param">
        /// *UserID=string [required]
        /// <para>* Tag=string [required]</para>
        /// </param>
        public async Task<JObject> RemoveTagFilter(Dictionary<string, Object> param)
        {
            JObject jObject = await graph("RemoveTagFilterPost?$format=json", param);
            if (jObject != null) {
                if (jObject.GetValue("d") != null) {
                    jObject = (JObject)((JObject)jObject.GetValue("d")).GetValue("RemoveTagFilterPost");
                }
            }
            return jObject;
        }
        
        /// <summary>
        /// Clean the tag saved in set.
        /// </summary>
        /// <param name="param">
        /// *UserID=string [required]
        /// </param>
        public async Task<JObject> CleanTagFilter(Dictionary<string, Object> param)
        {
            JObject jObject = await graph("CleanTagFilterPost?$format=json", param);
            if (jObject != null) {
                if (jObject.GetValue("d") != null) {
                    jObject = (JObject)((JObject)jObject.GetValue("d")).GetValue("CleanTagFilterPost");
                }
            }
            return jObject;
        }
        
        /// <summary>
        /// Delete the list of selected device in timely bases.
        /// </summary>
        /// <param name="param">
        /// *AppId=string [required]
        /// <para>* DeviceId=list </para> "DeviceId":["2a926d2e986c723c06741cca5d23dcbabbb01aed1e55b77f3bc2f4vc989b7cfb"]
        /// </param>
        public async Task<JObject> DeleteDevices(Dictionary<string, Object> param)
        {
            JObject jObject = await graph("DeleteDevicesPost?$format=json", param);
            if (jObject != null) {
                if (jObject.GetValue("d") != null) {
                    jObject = (JObject)((JObject)jObject.GetValue("d")).GetValue("DeleteDevicesPost");
                }
            }
            return jObject;
        }
        
        /// <summary>
        /// Get the list of pending message to send.
        /// </summary>
        /// <param name="param">
        /// *no parameters is required.
        /// </param>
        /// <returns>
        /// a list of json object result.
        /// each of the json object in the array will 
        /// return the following informations.
        /// <para>* ID (message id)</para>
        /// <para>* CreatedOn </para>
        /// <para>* Type</para>
        /// <para>* Content</para>
        /// <para>* ParamM1</para>
        /// <para>* ParamV1</para>
        /// <para>* ParamM2</para>
        /// <para>* ParamV2</para>
        /// <para>* ParamM3</para>
        /// <para>* ParamV3</para>
        /// <para>* SendIOS</para>
        /// <para>* SendAndroid</para>
        /// <para>* SendWP</para>
        /// <para>* SendBB</para>
        /// <para>* Sound</para>
        /// <para>* Title</para>
        /// <para>* GCMExtras</para>
        /// </returns>
        public async Task<JArray> GetAllPushMessages(Dictionary<string, Object> param)
        {
            // Unlike the other list calls, param is dereferenced here by FixLimitOffSet, so
            // passing null throws NullReferenceException instead of sending an empty request.
            param = FixLimitOffSet(param);
            JObject jObject = await graph("GetAllPushMessagesPost?$format=json", param);
            JArray jArray = null;
            if (jObject.GetValue("d") != null) {
                jArray = (JArray)jObject.GetValue("d");
            }
            return jArray;
        }
        
        /// <summary>
        /// Get push message.
        /// </summary>
        /// <param name="param">
        /// *Type=string [required]
        /// </param>
        /// <returns>
        ///a list of the json array result.
        /// each of the json object in the array will 
        /// return the following informations.
        /// <para>* ID (message id)</para>
        /// <para>* CreatedOn </para>
        /// <para>* Type</para>
        /// <para>* Content</para>
        /// <para>* ParamM1</para>
        /// <para>* ParamV1</para>
        /// <para>* ParamM2</para>
        /// <para>* ParamV2</para>
        /// <para>* ParamM3</para>
        /// <para>* ParamV3</para>
        /// <para>* SendIOS</para>
        /// <para>* SendAndroid</para>
        /// <para>* SendWP</para>
        /// <para>* SendBB</para>
        /// <para>* Sound</para>
        /// <para>* Title</para>
        /// <para>* GCMExtras</para>
        /// </returns>
        public async Task<JArray> GetPushMessages(Dictionary<string, Object> param)
        {
            // Location keys are folded into ParamM1 and ParamM2 before the paging defaults are
            // added.
            param = FixLatitude(param);
            param = FixLimitOffSet(param);
            JObject jObject = await graph("GetPushMessagesPost?$format=json", param);
            JArray jArray = null;
            if (jObject.GetValue("d") != null) {
                jArray = (JArray)jObject.GetValue("d");
            }
            return jArray;
        }
        
        /// <summary>
        /// Get queue message per device
        /// </summary>
        ///<param name="param">
        /// *AppId=string [required]
        /// <para>* DeviceId=list </para> "DeviceId":["2a926d2e986c723c06741cca5d23dcbabbb01aed1e55b77f3bc2f4vc989b7cfb"]
        /// </param>
        public async Task<JArray> GetPushMessagesByDevice(Dictionary<string, Object> param)
        {
            param = FixLimitOffSet(param);
            JObject jObject = await graph("GetPushMessagesByDevicePost?$format=json", param);
            JArray jArray = null;
            if (jObject.GetValue("d") != null) {
                jArray = (JArray)jObject.GetValue("d");
            }
            return jArray;
        }
        
        /// <summary>
        /// Delete the list of selected push message that is not processed.
        /// </summary>
        /// <param name="param">
        /// *AppId=string [required]
        /// <para>* ID=list </para> "ID":["1fb4eeaf-7f29-4020-8f78-e5dd7cf46376"]
        /// </param>
        public async Task<JObject> DeletePushMessages(Dictionary<string, Object> param)
        {
            JObject jObject = await graph("DeletePushMessagesPost?$format=json", param);
            if (jObject != null) {
                if (jObject.GetValue("d") != null) {
                    jObject = (JObject)((JObject)jObject.GetValue("d")).GetValue("DeletePushMessagesPost");
                }
            }
            return jObject;
        }
        
        /// <summary>
        /// Send message by Broadcast and Location Bases Mode
        /// </summary>
        /// <param name="param">
        /// *Content=string [required]
        /// <para>* Type=string// The Message Type After Login Success. [required]</para>
        /// <para>* ParamM1=string [conditions required]</para>
        /// <para>* ParamM2=string [conditions required]</para>
        /// <para>* ParamM3=string</para>
        /// <para>* ParamV1=string [conditions required]</para>
        /// <para>* ParamV2=string [conditions required]</para>
        /// <para>* ParamV3=string</para>
        /// <para>* SendAndroid=string [conditions required]</para>
        /// <para>* SendBB=string [conditions required]</para>
        /// <para>* SendIOS=string [conditions required]</para>
        /// <para>* SendNokia=string [conditions required]</para>
        /// <para>* SendWP=string [conditions required]</para>
        /// <para>* Sound=string</para>
        /// <para>* Title=string [conditions required]</para>
        /// <para>* P1Latitude=nullable.currentLocationLatitudeValue</para>
        /// <para>* P1Longitude=nullable.currentLocationLongitudeValue</para>
        /// <para>* P2Latitude=nullable.currentLocationLatitudeValue+"1"</para>
        /// <para>* P2Longitude= nullable.currentLocationLongitudeValue+"1"</para>
        /// <para>* GCMExtras={"Key":"Value"}</para>
        /// </param>
        public async Task<JObject> SendPushMessage(Dictionary<string, Object> param)
        {
            // Location is folded first, then every platform flag the caller left out is forced to
            // "False". A caller must therefore set at least one Send flag, or no platform is
            // enabled. SendNokia has no default.
            param = FixLatitude(param);
            param = FixPlatform(param);
            JObject jObject = await graph("SendPushMessagePost?$format=json", param);
            if (jObject != null) {
                if (jObject.GetValue("d") != null) {
                    jObject = (JObject)((JObject)jObject.GetValue("d")).GetValue("SendPushMessagePost");
                }
            }
            return jObject;
        }
                
        /// <summary>
        /// Send message by Device Mode. 
        /// </summary>
        /// <param name="param">
        /// *Content=string [required]
        /// <para> * Type=string // The Message Type After Login Success. [required]</para>
        /// <para> * DeviceId=string</para>
        /// <para> * ParamM1=string [conditions required]</para>
        /// <para> * ParamM2=string [conditions required]</para>
        /// <para> * ParamM3=string</para>
        /// <para> * ParamV1=string [conditions required]</para>
        /// <para> * ParamV2=string [conditions required]</para>
        /// <para> * ParamV3=string</para>
        /// <para> * SendAndroid=string [conditions required]</para>
        /// <para> * SendBB=string [conditions required]</para>
        /// <para> * SendIOS=string [conditions required]</para>
        /// <para> * SendNokia=string [conditions required]</para>
        /// <para> * SendWP=string [conditions required]</para>
        /// <para> * Sound=string</para>
        /// <para> * Title=string [conditions required]</para>
        /// <para> * GCMExtras={"Key":"Value"}</para>
        /// </param>
        public async Task<JObject> SendPushMessageByDevice(Dictionary<string, Object> param)
        {
            // No location folding or platform defaults are applied in device mode. Only the keys
            // the caller provides are sent.
            JObject jObject = await graph("SendPushMessageByDevicePost?$format=json", param);
            if (jObject != null) {
                if (jObject.GetValue("d") != null) {
                    jObject = (JObject)((JObject)jObject.GetValue("d")).GetValue("SendPushMessageByDevicePost");
                }
            }
            return jObject;
        }
        
        /// <summary>
        /// Defaults are stored as strings, and keys already present are kept as given. The caller's
        /// dictionary is modified in place.
        /// </summary>
        private Dictionary<string, Object> FixLimitOffSet(Dictionary<string, Object> param)
        {
            if (!param.ContainsKey("Limit")) {
                param.Add("Limit", "5");
            }
            if (!param.ContainsKey("Offset")) {
                param.Add("Offset", "0");
            }
            return param;
        }
        
        /// <summary>
        /// Fills in only the absent flags, as the string "False", leaving any caller-set value
        /// untouched.
        /// </summary>
        private Dictionary<string, Object> FixPlatform(Dictionary<string, Object> param)
        {
            if (!param.ContainsKey("SendIOS")) {
                param.Add("SendIOS", "False");
            }
            if (!param.ContainsKey("SendAndroid")) {
                param.Add("SendAndroid", "False");
            }
            if (!param.ContainsKey("SendBB")) {
                param.Add("SendBB", "False");
            }
            if (!param.ContainsKey("SendWP")) {
                param.Add("SendWP", "False");
            }
            return param;
        }
        
        /// <summary>
        /// Mutates and returns the caller's dictionary, so the same instance comes back with keys
        /// added or removed.
        /// </summary>
        private Dictionary<string, Object> FixLatitude(Dictionary<string, Object> param)
        {
            Object p1Latitude = null;
            if (param.ContainsKey("P1Latitude")) {
                p1Latitude = param["P1Latitude"];
            }
            Object p1Longitude = null;
            if (param.ContainsKey("P1Longitude")) {
                p1Longitude = param["P1Longitude"];
            }
            Object p2Latitude = null;
            if (param.ContainsKey("P2Latitude")) {
                p2Latitude = param["P2Latitude"];
            }
            Object p2Longitude = null;
            if (param.ContainsKey("P2Longitude")) {
                p2Longitude = param["P2Longitude"];
            }

            // Coordinates are folded into ParamM1 and ParamM2 only when all four corners are
            // present and non-null; otherwise the P1/P2 keys are sent through unchanged. For
            // example, P1Latitude=1.5, P1Longitude=103.2, P2Latitude=1.6, P2Longitude=103.9 become
            // ParamM1="1.5|103.2" and ParamM2="1.6|103.9". Add throws if ParamM1 or ParamM2 is
            // already in the dictionary, so callers must not supply both the corners and those
            // keys.
            if (p1Latitude != null && p1Longitude != null && p2Latitude != null && p2Longitude != null) {
                param.Add("ParamM1", p1Latitude + "|" + p1Longitude);
                param.Add("ParamM2", p2Latitude + "|" + p2Longitude);
                param.Remove("P1Latitude");
                param.Remove("P1Longitude");
                param.Remove("P2Latitude");
                param.Remove("P2Longitude");
            }
            return param;
        }

    }
}
