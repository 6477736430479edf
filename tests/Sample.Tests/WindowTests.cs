using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Sample.Tests
{
    /// <summary>
    /// One test a button: the real SampleForm is shown, the button clicked and the window's
    /// events run until the reply is printed in the text box.
    /// </summary>
    [Collection("Service")]
    public class WindowTests : IDisposable
    {
        /// <summary>
        /// Kept so a test can stop the service and see how the window reports a failed request.
        /// </summary>
        private readonly ServiceFixture service;
        private readonly SampleForm form = new SampleForm();

        public WindowTests(ServiceFixture service)
        {
            this.service = service;
            service.Restart();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Clicks the buttons in turn and returns what the last one printed. A handler prints its
        /// whole reply at once, so the text box changing means that click is done.
        /// </summary>
        private string Click(params string[] buttons)
        {
            var box = form.Controls["txtbox"];
            var before = box.Text;
            foreach (var button in buttons)
            {
                // Reset for each button so that the wait looks for the change this click makes,
                // and the result holds only the last click's output.
                before = box.Text;
                ((Button)form.Controls[button]).PerformClick();
                // If nothing is printed within 30 seconds, the loop gives up; the unchanged text
                // then makes the result empty.
                var until = DateTime.Now.AddSeconds(30);
                while (box.Text == before && DateTime.Now < until)
                {
                    // DoEvents processes the window's pending messages, so work the handler queued
                    // to this thread can finish while the loop waits.
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            // Text that no longer begins with the earlier text, as after the box is cleared, is
            // returned whole, so a clear gives an empty string.
            return box.Text.StartsWith(before) ? box.Text.Substring(before.Length) : box.Text;
        }

        [Fact]
        public void GetDevicesListsTheDevicesOfTheTypeAndTags()
        {
            var text = Click("btnGetDevices");
            Assert.StartsWith("\r\nGet Devices\r\nYOUR_APP_ID_7a6ff0f023039299\r\nFalse\r\n3\r\n", text);
            Assert.Contains("YOUR_APP_ID_3b9e1f7c55d20a64", text);
            Assert.DoesNotContain("YOUR_APP_ID_05CD0C12", text);
            Assert.DoesNotContain("YOUR_APP_ID_E57F63B1", text);
        }

        [Fact]
        public void GetAppsListsTheAccountsApps()
        {
            var text = Click("btnGetApps");
            Assert.StartsWith("\r\nGet Apps\r\nSample App\r\nSAMPLE-ACCESS-0001\r\nTrue\r\nFalse\r\n", text);
            Assert.Contains("Second App", text);
        }

        [Fact]
        public void GetTagsListsTheTagsOfTheAppsDevices()
        {
            // The service lists the distinct tags of all the app's devices in sorted order, which
            // gives Aries, Leo, Virgo.
            Assert.Equal("\r\nGet App Tags Filters\r\nAries\r\nLeo\r\nVirgo\r\n", Click("btnGetAppTagFilters"));
        }

        [Fact]
        public void AddFilterAddsLibraToTheTags()
        {
            Assert.Equal("\r\nLibra filter add executed\r\nFalse: Tag Libra added\r\n", Click("btnAddFilter"));
            Assert.Contains("Libra", Click("btnGetAppTagFilters"));
        }

        [Fact]
        public void RemoveFilterTakesLibraOff()
        {
            // Libra is added first so the remove has something to take off; only the remove's
            // output is compared.
            Assert.Equal("\r\nLibra filter remove executed\r\nFalse: Tag Libra removed\r\n", Click("btnAddFilter", "btnRemoveFilter"));
            Assert.DoesNotContain("Libra", Click("btnGetAppTagFilters"));
        }

        [Fact]
        public void ClearAllFilterClearsTheDevicesTags()
        {
            Assert.Equal("\r\nDevice filter clean executed\r\nFalse: Tags cleared\r\n", Click("btnClearAllFilters"));
            // Clean empties the tags of one device, so only a tag that no other device carries can
            // be checked as gone.
            Assert.DoesNotContain("Aries", Click("btnGetAppTagFilters"));
        }

        [Fact]
        public void GetPushMessagesListsBroadcastsForTheTagsWithParams()
        {
            // Only broadcasts with no tags, or with a tag the request names, are listed; the Hello
            // and index.html lines are the params printed with a message.
            var text = Click("btnGetPushMessges");
            Assert.StartsWith("\r\nGet Push Messages\r\nYOUR_APP_ID_635381771924100000\r\nLibra offers this week\r\n", text);
            Assert.Contains("Welcome to everyone\r\n", text);
            Assert.Contains("Virgo news\r\n", text);
            Assert.Contains("\r\nHello\r\nindex.html\r\n", text);
            Assert.DoesNotContain("Leo only", text);
            Assert.DoesNotContain("Your order has shipped", text);
        }

        [Fact]
        public void GetAllPushMessagesListsEveryMessage()
        {
            var text = Click("btnGetAllPushMessages");
            Assert.StartsWith("\r\nGet All Push Messages\r\nYOUR_APP_ID_635381771924100000\r\n", text);
            Assert.Contains("Leo only", text);
            Assert.Contains("Your order has shipped", text);
            Assert.Contains("Ticket for Madrid", text);
        }

        [Fact]
        public void GetPushMessagesByDeviceListsWhatReachedTheDevice()
        {
            // A device sees messages addressed to it and broadcasts whose tags and area it meets,
            // so broadcasts for other tags or areas are left out.
            var text = Click("btnGetPushMessagesByDevice");
            Assert.Contains("Your order has shipped\r\n", text);
            Assert.Contains("Welcome to everyone\r\n", text);
            Assert.Contains("Virgo news\r\n", text);
            Assert.DoesNotContain("Libra offers this week", text);
            Assert.DoesNotContain("Ticket for Madrid", text);
        }

        [Fact]
        public void DeletePushMessageRemovesTheMessage()
        {
            Assert.Equal("\r\nDelete Push Message\r\nFalse: Push message deleted\r\n", Click("btnDeletePushMessage"));
            // The second delete of the same id is refused, which shows the first really removed
            // it.
            Assert.Equal("\r\nDelete Push Message\r\nTrue: Unknown push message\r\n", Click("btnDeletePushMessage"));
            Assert.DoesNotContain("YOUR_APP_ID_635381771924100000", Click("btnGetAllPushMessages"));
        }

        [Fact]
        public void SendPushMessageStoresTheMessageWithItsParams()
        {
            // The new id is the app id, an underscore and the send time's ticks, hence the digits
            // in the pattern.
            Assert.Matches("^\r\nSend Push Message\r\nFalse: Push message <app-id>_[0-9]+ stored\r\n$", Click("btnSendPushMessage"));
            // The new message is listed first because the service stores messages at the front; .*
            // covers the date line.
            Assert.Matches("^\r\nGet All Push Messages\r\n<app-id>_[0-9]+\r\nPush message from c# to all WP\r\n.*\r\nTrue\r\nFalse\r\nFalse\r\nFalse\r\n"
                           + "Param fdsfdsfdsfds fds fds fds fdsfdsfdsf dsf\r\nhttps://www.social.example/OfficialPage\r\n", Click("btnGetAllPushMessages"));
        }

        [Fact]
        public void SendPushMessageByDeviceStoresTheMessageForTheDevice()
        {
            Assert.Matches("^\r\nSend Push Message By Device\r\nFalse: Push message <app-id>_[0-9]+ stored\r\n$", Click("btnSendPushMessageByDevice"));
            // The service stores any platform flag that a device message leaves out as False.
            Assert.Matches("^\r\nGet All Push Messages\r\n<app-id>_[0-9]+\r\nPush message to android from c#\r\n.*(\r\nFalse){4}\r\nParam number 1\r\n",
                           Click("btnGetAllPushMessages"));
        }

        [Fact]
        public void DeleteDevicesReportsHowManyWent()
        {
            Assert.Equal("\r\nDevices Deleted executed\r\nFalse: Devices deleted\r\nDeleted 3 devices\r\n", Click("btnDeleteDevices"));
            // The ids are already gone after the first click, so the second deletes none.
            Assert.EndsWith("Deleted 0 devices\r\n", Click("btnDeleteDevices"));
            Assert.DoesNotContain("YOUR_APP_ID_7a6ff0f023039299", Click("btnGetDevices"));
        }

        [Fact]
        public void ClearAllEmptiesTheTextBox()
        {
            Click("btnGetApps", "btnClear");
            Assert.Equal("", form.Controls["txtbox"].Text);
        }

        [Fact]
        public void ClickWithoutAppIdPrintsTheCallsError()
        {
            var appId = ConfigClass.AppId;
            // AppId is static and shared, so it is restored in finally to keep later tests
            // working; the error shows the id is read when the button is handled, not when the
            // form is built.
            ConfigClass.AppId = "";
            try
            {
                Assert.Equal("\r\nError during GetApps\r\n", Click("btnGetApps"));
            }
            finally
            {
                ConfigClass.AppId = appId;
            }
        }

        [Fact]
        public void ClickWithNoServiceListeningPrintsTheUrlError()
        {
            // Killing the process leaves nothing on the port, so the request fails; the next
            // test's constructor starts the service again.
            service.Stop();
            Assert.Equal("\r\nError during URL request: problably no connection or wrong URL\r\n", Click("btnGetApps"));
        }
    }
}
