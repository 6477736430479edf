// Stand-in for the push-notification web service that CoreApi calls, which can't be had here.
// It listens with HttpListener on the loopback address and port given on its command line
// (PushService.exe 127.0.0.1 5080), keeps one account's apps, devices and messages in memory,
// loaded at start from seed.json beside it, and answers every service method CoreApi calls from
// that state. Sign-in is not rebuilt: any credentials are taken. Nothing is delivered to a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PushService
{
    class Program
    {
        static JObject state;

        static void Main(string[] args)
        {
            state = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json")));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + args[0] + ":" + args[1] + "/");
            listener.Start();
            Console.WriteLine("Listening on http://" + args[0] + ":" + args[1] + "/");
            while (true)
            {
                var context = listener.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                JObject reply;
                try
                {
                    reply = Answer(context.Request.Url.AbsolutePath.Trim('/'), ParseForm(body));
                    context.Response.StatusCode = reply == null ? 404 : 200;
                }
                catch (Exception ex)
                {
                    reply = new JObject(new JProperty("Error", ex.Message));
                    context.Response.StatusCode = 400;
                }
                var bytes = Encoding.UTF8.GetBytes((reply ?? new JObject(new JProperty("Error", "Unknown method"))).ToString(Formatting.None));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.KeepAlive = false;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Reads the form body as CoreApi writes it. When a key comes twice, the first value stays,
        /// so the AppId that CoreApi puts first is the one used.
        /// </summary>
        static Dictionary<string, string> ParseForm(string body)
        {
            var form = new Dictionary<string, string>();
            foreach (var pair in body.Split(new[] {'&'}, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] {'='}, 2);
                var key = WebUtility.UrlDecode(parts[0]);
                if (!form.ContainsKey(key))
                {
                    form[key] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
                }
            }
            return form;
        }

        static JObject Answer(string method, Dictionary<string, string> form)
        {
            var apps = (JArray)state["Apps"];
            var app = apps.Cast<JObject>().FirstOrDefault(a => (string)a["AppId"] == Field(form, "AppId"));
            var devices = app == null ? new JArray() : (JArray)app["Devices"];
            var messages = app == null ? new JArray() : (JArray)app["Messages"];
            var tags = Strings(Field(form, "Tags"));
            switch (method)
            {
                case "GetAppsPost":
                    return Page(form, apps.Where(a => app != null).Select(a => Without(a, "Devices", "Messages")));
                case "GetDevicesPost":
                    return Page(form, devices.Where(d =>
                        (Field(form, "DeviceType") == null || (string)d["DeviceType"] == form["DeviceType"])
                        && (tags.Count == 0 || Strings(d["Tags"]).Intersect(tags).Any())
                        && Located(d, Field(form, "ParamM1"), Field(form, "ParamM2")))
                        .Select(d => Without(d, "Tags", "Latitude", "Longitude")));
                case "GetAppTagFiltersPost":
                    return Page(form, devices.SelectMany(d => Strings(d["Tags"])).Distinct().OrderBy(t => t).Select(t => new JValue(t)));
                case "GetAllPushMessagesPost":
                    return Page(form, messages.Select(m => MessageItem(m, form)));
                case "GetPushMessagesPost":
                    return Page(form, messages.Where(m => m["Devices"] == null
                        && (tags.Count == 0 || Reaches(m, tags)))
                        .Select(m => MessageItem(m, form)));
                case "GetPushMessagesByDevicePost":
                    var device = Device(devices, Field(form, "DeviceId"));
                    return Page(form, messages.Where(m => m["Devices"] != null
                        ? Strings(m["Devices"]).Contains(Field(form, "DeviceId"))
                        : device != null && Reaches(m, Strings(device["Tags"]))
                            && Located(device, (string)m["ParamM1"], (string)m["ParamM2"]))
                        .Select(m => MessageItem(m, form)));
                case "AddTagFilterPost":
                case "RemoveTagFilterPost":
                case "CleanTagFilterPost":
                case "DeleteDevicesPost":
                case "SendPushMessagePost":
                case "SendPushMessageByDevicePost":
                case "DeletePushMessagesPost":
                    return new JObject(new JProperty("d", new JObject(new JProperty(method,
                        app == null ? Result(true, "Unknown AppId") : Change(method, form, app)))));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Carries out one of the methods that change the app's state and returns its result.
        /// </summary>
        static JObject Change(string method, Dictionary<string, string> form, JObject app)
        {
            var devices = (JArray)app["Devices"];
            var messages = (JArray)app["Messages"];
            var device = Device(devices, Field(form, "DeviceId"));
            var ids = Strings(Field(form, "Devices"));
            switch (method)
            {
                case "AddTagFilterPost":
                    if (device == null) return Result(true, "Unknown device");
                    if (!Strings(device["Tags"]).Contains(form["Tag"])) ((JArray)device["Tags"]).Add(form["Tag"]);
                    return Result(false, "Tag " + form["Tag"] + " added");
                case "RemoveTagFilterPost":
                    if (device == null) return Result(true, "Unknown device");
                    device["Tags"] = new JArray(Strings(device["Tags"]).Where(t => t != form["Tag"]));
                    return Result(false, "Tag " + form["Tag"] + " removed");
                case "CleanTagFilterPost":
                    if (device == null) return Result(true, "Unknown device");
                    device["Tags"] = new JArray();
                    return Result(false, "Tags cleared");
                case "DeleteDevicesPost":
                    var gone = devices.Where(d => ids.Contains((string)d["DeviceId"])).ToList();
                    gone.ForEach(d => d.Remove());
                    var result = Result(false, "Devices deleted");
                    result.Add("StringParam1", gone.Count.ToString());
                    return result;
                case "DeletePushMessagesPost":
                    var message = messages.FirstOrDefault(m => (string)m["PushMessageId"] == Field(form, "PushMessageId"));
                    if (message == null) return Result(true, "Unknown push message");
                    message.Remove();
                    return Result(false, "Push message deleted");
                default:
                    var now = DateTime.UtcNow;
                    var stored = new JObject(
                        new JProperty("PushMessageId", app["AppId"] + "_" + now.Ticks),
                        new JProperty("Message", Field(form, "Message")),
                        new JProperty("Date", now));
                    var flags = new[] {"SendIOS", "SentToAPNS", "SendBB", "SentToBPNS", "SendWP", "SentToMPNS", "SendAndroid", "SentToGCM"};
                    for (var i = 0; i < flags.Length; i += 2)
                    {
                        // A broadcast names every platform it goes to or not; a device message goes
                        // where its devices are, so a flag left out there means no.
                        if (method == "SendPushMessagePost" && Field(form, flags[i]) == null) return Result(true, flags[i] + " is required");
                        stored.Add(flags[i + 1], Field(form, flags[i]) == "True");
                    }
                    foreach (var name in new[] {"ParamM1", "ParamM2"})
                    {
                        if (Field(form, name) != null) stored.Add(name, form[name]);
                    }
                    stored.Add("Params", Field(form, "Params") == null ? new JObject() : JObject.Parse(form["Params"]));
                    stored.Add("Tags", new JArray(Strings(Field(form, "Tags"))));
                    if (method == "SendPushMessageByDevicePost")
                    {
                        var unknown = ids.FirstOrDefault(id => Device(devices, id) == null);
                        if (unknown != null) return Result(true, "Unknown device " + unknown);
                        stored.Add("Devices", new JArray(ids));
                    }
                    messages.AddFirst(stored);
                    return Result(false, "Push message " + stored["PushMessageId"] + " stored");
            }
        }

        static JObject Result(bool error, string message)
        {
            return new JObject(new JProperty("Error", error), new JProperty("Message", message));
        }

        static string Field(Dictionary<string, string> form, string key)
        {
            string value;
            return form.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// The strings of a JSON array, given as a token or as the JSON text that CoreApi sends.
        /// </summary>
        static List<string> Strings(object array)
        {
            if (array is string) array = JArray.Parse((string)array);
            return array == null ? new List<string>() : ((JToken)array).Select(t => (string)t).ToList();
        }

        /// <summary>
        /// Whether a message sent with tags reaches these tags: it does when it names none of its
        /// own (sent to all) or shares one.
        /// </summary>
        static bool Reaches(JToken message, List<string> tags)
        {
            var sentWith = Strings(message["Tags"]);
            return sentWith.Count == 0 || sentWith.Intersect(tags).Any();
        }

        static JObject Device(JArray devices, string id)
        {
            return devices.Cast<JObject>().FirstOrDefault(d => (string)d["DeviceId"] == id);
        }

        static JObject Without(JToken item, params string[] names)
        {
            var copy = (JObject)item.DeepClone();
            foreach (var name in names) copy.Remove(name);
            return copy;
        }

        static JObject MessageItem(JToken message, Dictionary<string, string> form)
        {
            var item = Without(message, "Params", "Tags", "Devices");
            if (Field(form, "IncludeParams") == "True") item.Add("Params", message["Params"].DeepClone());
            return item;
        }

        /// <summary>
        /// Whether the device's last position lies in the box between two "lat|lon" corners. With
        /// no corners every device is kept.
        /// </summary>
        static bool Located(JToken device, string corner1, string corner2)
        {
            if (corner1 == null || corner2 == null) return true;
            if (device["Latitude"] == null) return false;
            var a = corner1.Split('|').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            var b = corner2.Split('|').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            var latitude = (double)device["Latitude"];
            var longitude = (double)device["Longitude"];
            return latitude >= Math.Min(a[0], b[0]) && latitude <= Math.Max(a[0], b[0])
                && longitude >= Math.Min(a[1], b[1]) && longitude <= Math.Max(a[1], b[1]);
        }

        static JObject Page(Dictionary<string, string> form, IEnumerable<JToken> items)
        {
            items = items.Skip(Field(form, "Offset") == null ? 0 : int.Parse(form["Offset"]));
            if (Field(form, "Limit") != null) items = items.Take(int.Parse(form["Limit"]));
            return new JObject(new JProperty("d", new JArray(items)));
        }
    }
}
