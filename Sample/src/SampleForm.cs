using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValraTix;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Forms;

namespace Sample
{
    /// <summary>
    ///     A sample class
    /// </summary>
    public partial class SampleForm : Form
    {
        /// <summary>
        ///     Constructor of the class
        ///     calls Form constructor and initialize
        ///     form custom components
        /// </summary>
        public SampleForm()
        {
            // This creates the controls and attaches every Click handler, so it must run before
            // txtbox or any button is used.
            InitializeComponent();
        }


        /// <summary>
        ///     Handles the Click event of the btnGetDevices control.
        ///     Gets the devices, 10 max, with the given type, tags and last position.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnGetDevices_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            // A new client is built on every click from the shared configuration values, so
            // changes to ConfigClass take effect on the next click.
            var ca = new CoreApi(ConfigClass.AppId, cr);

            // The Credentials and CoreApi constructors run before the try, so anything they throw
            // is not caught by this handler.
            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();
                // Every scalar parameter is passed as a string, including numbers and booleans.
                // Only the date ticks and the tag set go in as other types.
                param.Add("DeviceType", "3");
                param.Add("Limit", "10");
                param.Add("Offset", "0");
                param.Add("Expired", "True");

                // The fixed local time is read as W. Europe time and converted to UTC. In June
                // that zone is on summer time (UTC+2), so 18:00 local becomes 16:00 UTC.
                // FindSystemTimeZoneById throws if the id is not registered on the machine, and
                // the general catch below reports that as a GetDevices error.
                var tm = TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time");
                var d = new DateTime(2014, 6, 11, 18, 0, 0);
                d = TimeZoneInfo.ConvertTimeToUtc(d, tm);
                // The date is sent as raw Ticks, which count 100-nanosecond intervals from
                // 0001-01-01. Since d was converted first, the ticks describe the UTC instant, not
                // the local wall-clock time.
                param.Add("LastPositionDate", d.Ticks);

                param.Add("LastPositionNumber", "5");

                // A HashSet holds each tag once, so adding a duplicate name leaves the set
                // unchanged.
                var tagmaps = new HashSet<string> {"Libra", "Virgo"};
                param.Add("Tags", tagmaps);

                //Trigger API request
                var al = await ca.GetDevices(param);


                //Write results
                txtbox.AppendText("\r\nGet Devices\r\n");
                if (al != null)
                {
                    //While there are results write all
                    for (var i = 0; i < al.Count; i++)
                    {
                        // Each item is cast to JObject, so a non-object element throws
                        // InvalidCastException and lands in the general catch. A missing key gives
                        // a null token, which concatenates as an empty string and prints a blank
                        // line.
                        txtbox.AppendText(((JObject)al[i]).GetValue("DeviceId") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Expired") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("DeviceType") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Created") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Updated") + "\r\n");

                    }
                }
                else
                {
                    // A null result from the API call is reported the same way as a failed
                    // request, and no items are written.
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                // HttpRequestException must be caught before Exception, because the general clause
                // would otherwise take it and the compiler rejects the reversed order.
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during GetDevices" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnGetAppTagFilters control.
        ///     Get the Tag Used with the current app
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnGetAppTagFilters_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            // A new client is built for this click only and is not kept between requests.
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();
                // The flag is sent as the string "True", not a bool.
                param.Add("ReturnHistory", "True");

                //Trigger API request
                var al = await ca.GetAppTagFilters(param);

                //Write results
                txtbox.AppendText("\r\nGet App Tags Filters\r\n");
                if (al != null)
                {
                    //While there are results write all
                    for (var i = 0; i < al.Count; i++)
                    {
                        // Each entry is written through its ToString conversion, one per line.
                        txtbox.AppendText(al[i] + "\r\n");
                    }
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during GetAppTagsFilters" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnGetPushMessages control.
        ///     Gets the push messages sent with the given type and tags, 10 max.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnGetPushMessages_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                // DeviceType is passed as a string code, the same way as the other handlers.
                param.Add("DeviceType", "1");

                param.Add("Limit", "10");
                param.Add("Offset", "0");
                // Without IncludeParams the items may carry no "Params" object, and the Param1 and
                // Param2 lines below depend on that object being present.
                param.Add("IncludeParams", "True");

                var tm = TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time");
                var d = new DateTime(2014, 6, 11, 18, 0, 0);
                d = TimeZoneInfo.ConvertTimeToUtc(d, tm);

                // A set, so repeated tag names collapse into one entry.
                var tagmaps = new HashSet<string> {"Libra", "Virgo"};
                param.Add("Tags", tagmaps);

                //Trigger API request
                var al = await ca.GetPushMessages(param);

                //Write results
                txtbox.AppendText("\r\nGet Push Messages\r\n");
                if (al != null)
                {
                    //While there are results write all
                    for (var i = 0; i < al.Count; i++)
                    {
                        txtbox.AppendText(((JObject)al[i]).GetValue("PushMessageId") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Message") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Date") + "\r\n");
                        // If an item has no "Params" member, GetValue returns null, and calling
                        // GetValue on it throws a NullReferenceException. The general catch then
                        // prints the error, but lines already appended for earlier items stay in
                        // the text box.
                        txtbox.AppendText(((JObject)((JObject)al[i]).GetValue("Params")).GetValue("Param1") + "\r\n");
                        txtbox.AppendText(((JObject)((JObject)al[i]).GetValue("Params")).GetValue("Param2") + "\r\n");
                    }
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during GetPushMessages" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnGetPushMessagesByDevice control.
        ///     Gets the push messages sent to a specifc device, 10 max.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnGetPushMessagesByDevice_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                // The device id is sent exactly as written, with no parsing or checking in this
                // code.
                param.Add("DeviceId", "YOUR_APP_ID_7a6ff0f023039299");
                param.Add("Limit", "10");
                param.Add("Offset", "0");
                param.Add("IncludeParams", "True");

                //Trigger API request
                var al = await ca.GetPushMessagesByDevice(param);

                //Write results
                txtbox.AppendText("\r\nGet Push Messages By Device\r\n");
                if (al != null)
                {
                    //While there are results write all
                    for (var i = 0; i < al.Count; i++)
                    {
                        txtbox.AppendText(((JObject)al[i]).GetValue("PushMessageId") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Message") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Date") + "\r\n");
                        txtbox.AppendText(((JObject)((JObject)al[i]).GetValue("Params")).GetValue("Param1") + "\r\n");
                        txtbox.AppendText(((JObject)((JObject)al[i]).GetValue("Params")).GetValue("Param2") + "\r\n");
                    }
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during GetPushMessagesByDevice" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnDeletePushMessage control.
        ///     Deletes the push message with the specified id.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnDeletePushMessage_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();
                // The message id is sent as a string, exactly as written.
                param.Add("PushMessageId", "YOUR_APP_ID_635381771924100000");

                //Trigger API request
                var al = await ca.DeletePushMessages(param);

                //Write results
                txtbox.AppendText("\r\nDelete Push Message" + "\r\n");
                if (al != null)
                {
                    // The reply is read as one JObject with "Error" and "Message" members. If
                    // either member is missing, that side of the colon prints empty.
                    txtbox.AppendText(al.GetValue("Error") + ": " + al.GetValue("Message") +
                                      "\r\n");
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during DeletePushMessages" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnSendPushMessage control.
        ///     Send a push message broadcast to iOS devices
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnSendPushMessage_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                //Some readaable strings
                param.Add("Message", "Push message from c# to all WP");
                // Badge is sent as the string "2", like the other scalar values.
                param.Add("Badge", "2");
                param.Add("Push", "True");
                param.Add("Sound", "Default");

                // Only the iOS flag is "True", so the platform selection comes from these four
                // flags, not from the message text.
                param.Add("SendIOS", "True");
                param.Add("SendAndroid", "False");
                param.Add("SendBB", "False");
                param.Add("SendWP", "False");

                var tm = TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time");
                var d = new DateTime(2014, 6, 11, 18, 0, 0);
                d = TimeZoneInfo.ConvertTimeToUtc(d, tm);

                var tags = new HashSet<string>();
                tags.Add("LibraTest2");

                var pars = new Dictionary<string, string>();
                // These key/value pairs go in as a nested string dictionary under the single
                // "Params" key.
                pars.Add("Param1", "Param fdsfdsfdsfds fds fds fds fdsfdsfdsf dsf");
                pars.Add("Param2", "https://www.social.example/OfficialPage");
                pars.Add("Param3", "index.html");
                pars.Add("Param4", "122.45");
                pars.Add("Param5", "Special chars:  dsad");

                //Additional dictionary
                param.Add("Params", pars);

                //Trigger API request
                var al = await ca.SendPushMessage(param);

                //Write results
                txtbox.AppendText("\r\nSend Push Message" + "\r\n");
                if (al != null)
                {
                    // The outcome is shown as the reply's Error and Message pair. A null reply
                    // falls through to the generic line below.
                    txtbox.AppendText(al.GetValue("Error") + ": " + al.GetValue("Message") +
                                      "\r\n");
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during SendPushMessage" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnSendPushMessageByDevice control.
        ///     Sends a Push message to a specific device
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnSendPushMessageByDevice_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                param.Add("Message", "Push message to android from c#");
                param.Add("Badge", "2");
                param.Add("Push", "True");
                param.Add("Sound", "Default");

                var devicetosend = new HashSet<string>();

                // The target devices are passed as a set, so a device id added twice is sent only
                // once.
                devicetosend.Add("YOUR_OTHER_APP_ID_7a6ff0f023039299");
                param.Add("Devices", devicetosend);

                var pars = new Dictionary<string, string>();
                pars.Add("Param1", "Param number 1");
                pars.Add("Param2", "https://www.social.example/OfficialPage");
                pars.Add("Param3", "index.html");
                pars.Add("Param4", "122.45");
                // These special characters are passed unchanged, and any escaping is left to the
                // code that serializes the request.
                pars.Add("Param5", "Special chars:  '%1234567890\"!£$%&/()=?^éè@#°§ù-,'");

                //Additional dictionary
                param.Add("Params", pars);

                //Trigger API request
                var al = await ca.SendPushMessageByDevice(param);

                //Write results
                txtbox.AppendText("\r\nSend Push Message By Device" + "\r\n");
                if (al != null)
                {
                    txtbox.AppendText(al.GetValue("Error") + ": " + al.GetValue("Message") +
                                      "\r\n");
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception err)
            {
                // This handler also appends the exception's Message text, after the fixed label.
                txtbox.AppendText("\r\nError during SendPushMessageByDevice\r\n" + err.Message);
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnClear control.
        ///     Clears the text form textbox
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Removes all output from every earlier request. Nothing is kept elsewhere.
            txtbox.Clear();
        }

        /// <summary>
        ///     Handles the Click event of the btnGetApps control.
        ///     Gets all the app, 10 max.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnGetApps_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                // Limit and Offset are strings. Offset "0" asks for the first page of up to 10
                // apps.
                param.Add("Limit", "10");
                param.Add("Offset", "0");

                //Trigger API request
                var al = await ca.GetApps(param);

                //Write results
                txtbox.AppendText("\r\nGet Apps\r\n");
                if (al != null)
                {
                    //While there are results write all
                    for (var i = 0; i < al.Count; i++)
                    {
                        // A missing field on an app prints as an empty line, because a null token
                        // concatenates as an empty string.
                        txtbox.AppendText(((JObject)al[i]).GetValue("Name") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("AccessCode") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("EnableAPNS") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("EnableBPNS") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("EnableMPNS") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("EnableGCM") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Created") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Updated") + "\r\n");

                    }
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during GetApps" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnGetAllPushMessages control.
        ///     Gets all the push messages sent for current app, 10 max.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnGetAllPushMessages_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                // Same paging as the other list calls: the first 10 entries, starting at offset 0.
                param.Add("Limit", "10");
                param.Add("Offset", "0");
                param.Add("IncludeParams", "True");

                //Trigger API request
                var al = await ca.GetAllPushMessages(param);

                //Write results
                txtbox.AppendText("\r\nGet All Push Messages\r\n");
                if (al != null)
                {
                    //While there are results write all
                    for (var i = 0; i < al.Count; i++)
                    {
                        txtbox.AppendText(((JObject)al[i]).GetValue("PushMessageId") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Message") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("Date") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("SentToAPNS") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("SentToBPNS") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("SentToMPNS") + "\r\n");
                        txtbox.AppendText(((JObject)al[i]).GetValue("SentToGCM") + "\r\n");
                        // A missing "Params" object on an item throws here and stops the remaining
                        // output for this click.
                        txtbox.AppendText(((JObject)((JObject)al[i]).GetValue("Params")).GetValue("Param1") + "\r\n");
                        txtbox.AppendText(((JObject)((JObject)al[i]).GetValue("Params")).GetValue("Param2") + "\r\n");


                    }
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during GetAllPushMessages" + "\r\n");
            }
        }


        /// <summary>
        ///     Handles the Click event of the btnDeleteDevices control.
        ///     Deletes the specified devices
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnDeleteDevices_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                var devicetodelete = new HashSet<string>();

                // All ids go in one set, so each distinct id is sent once in a single request.
                devicetodelete.Add("YOUR_APP_ID_05CD0C12-35A7-4123-8E9F-AA74FF418A18");
                devicetodelete.Add("YOUR_APP_ID_0FDFED66-3CD6-4208-BAA1-90968D1AFA01");
                devicetodelete.Add("YOUR_APP_ID_7a6ff0f023039299");

                param.Add("Devices", devicetodelete);

                //Trigger API request
                var al = await ca.DeleteDevices(param);

                //Write results
                txtbox.AppendText("\r\nDevices Deleted executed" + "\r\n");
                if (al != null)
                {
                    // The count of deleted devices is read from the "StringParam1" member of the
                    // reply and printed between fixed words.
                    txtbox.AppendText(al.GetValue("Error") + ": " + al.GetValue("Message") +
                                      "\r\n" + "Deleted " + al.GetValue("StringParam1") + " devices" +
                                      "\r\n");
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during DeleteDevices" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnCleanAllFilters control.
        ///     Clears up all tag filter for specified device
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnCleanAllFilters_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                // Only a device id is sent, with no tag, so the call applies to the device as a
                // whole.
                param.Add("DeviceId", "YOUR_APP_ID_E57F63B1-E43F-48F0-8A08-149F7168A1DE");

                //Trigger API request
                var al = await ca.CleanTagFilter(param);

                //Write results
                txtbox.AppendText("\r\nDevice filter clean executed" + "\r\n");
                // A null reply is printed as a request error, with no Error or Message members
                // read.
                if (al != null)
                {
                    txtbox.AppendText(al.GetValue("Error") + ": " + al.GetValue("Message") +
                                      "\r\n");
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during CleanTagFilter" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnAddFilter control.
        ///     Adds the Libra tag filter to the specified device
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnAddFilter_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                param.Add("DeviceId", "YOUR_APP_ID_E57F63B1-E43F-48F0-8A08-149F7168A1DE");
                // The tag name must match the one used by the remove button for the two to act on
                // the same filter.
                param.Add("Tag", "Libra");

                //Trigger API request
                var al = await ca.AddTagFilter(param);

                //Write results
                txtbox.AppendText("\r\nLibra filter add executed" + "\r\n");
                if (al != null)
                {
                    txtbox.AppendText(al.GetValue("Error") + ": " + al.GetValue("Message") +
                                      "\r\n");
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during AddTagFilter" + "\r\n");
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnRemoveFilter control.
        ///     Remove the Libra tag filter from the specified device
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void btnRemoveFilter_Click(object sender, EventArgs e)
        {
            //Create Credentials object and CoreApi object
            var cr = new Credentials(ConfigClass.Username, ConfigClass.Password);
            var ca = new CoreApi(ConfigClass.AppId, cr);

            try
            {
                //Create dictionary of params and add key-pars
                var param = new Dictionary<string, object>();

                param.Add("DeviceId", "YOUR_APP_ID_E57F63B1-E43F-48F0-8A08-149F7168A1DE");
                // The same device id and tag as the add button, so this undoes that filter.
                param.Add("Tag", "Libra");

                //Trigger API request
                var al = await ca.RemoveTagFilter(param);

                //Write results
                txtbox.AppendText("\r\nLibra filter remove executed" + "\r\n");
                if (al != null)
                {
                    txtbox.AppendText(al.GetValue("Error") + ": " + al.GetValue("Message") +
                                      "\r\n");
                }
                else
                {
                    txtbox.AppendText("\r\nError during request\r\n");
                }
            }
            catch (HttpRequestException)
            {
                txtbox.AppendText("\r\nError during URL request: problably no connection or wrong URL" + "\r\n");
            }
            catch (Exception)
            {
                txtbox.AppendText("\r\nError during RemoveTagFilter" + "\r\n");
            }
        }
    }
}
