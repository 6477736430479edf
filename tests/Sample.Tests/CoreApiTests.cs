using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValraTix;
using Xunit;

namespace Sample.Tests
{
    /// <summary>
    /// The rules that CoreApi applies to a call before it is sent, seen in what the stand-in
    /// service answers.
    /// </summary>
    [Collection("Service")]
    public class CoreApiTests
    {
        private readonly CoreApi api = new CoreApi(ConfigClass.AppId, new Credentials(ConfigClass.Username, ConfigClass.Password));

        public CoreApiTests(ServiceFixture service)
        {
            service.Restart();
        }

        /// <summary>
        /// Builds a parameter dictionary from alternating keys and values, so Param("Limit", "6")
        /// gives one entry; an odd count throws at the missing value, and a repeated key throws
        /// from Add.
        /// </summary>
        private static Dictionary<string, object> Param(params string[] pairs)
        {
            var param = new Dictionary<string, object>();
            for (var i = 0; i < pairs.Length; i += 2)
            {
                param.Add(pairs[i], pairs[i + 1]);
            }
            return param;
        }

        [Fact]
        public async Task PagingDefaultsFillOnlyWhatTheCallerLeftOut()
        {
            // The seed's app has 7 devices and 7 messages.
            Assert.Equal(5, (await api.GetDevices()).Count);
            // Seven messages but five returned shows that a page size is added when none is given,
            // while an explicit Limit of 6 is kept.
            Assert.Equal(5, (await api.GetAllPushMessages(Param())).Count);
            Assert.Equal(6, (await api.GetAllPushMessages(Param("Limit", "6"))).Count);
            // Offset 5 out of seven leaves two, and rest[1] is the last message in the seed's
            // order.
            var rest = await api.GetAllPushMessages(Param("Offset", "5"));
            Assert.Equal(2, rest.Count);
            Assert.Equal("YOUR_APP_ID_635376600000000000", (string)rest[1]["PushMessageId"]);
        }

        [Fact]
        public async Task LocationIsFoldedOnlyWhenAllFourCornersAreGiven()
        {
            // The box spans latitude 51 to 52 and longitude -1 to 0, and one seed device lies
            // inside it.
            var inside = await api.GetDevices(Param("P1Latitude", "51", "P1Longitude", "-1", "P2Latitude", "52", "P2Longitude", "0"));
            Assert.Equal(new[] {"YOUR_APP_ID_3b9e1f7c55d20a64"}, inside.Select(d => (string)d["DeviceId"]));
            // With one longitude missing, no box is sent and no device is dropped, so the count is
            // again the default page of five.
            var partial = await api.GetDevices(Param("P1Latitude", "51", "P1Longitude", "-1", "P2Latitude", "52"));
            Assert.Equal(5, partial.Count);
        }

        [Fact]
        public async Task BroadcastPlatformFlagsDefaultToFalse()
        {
            // The service refuses a broadcast that leaves out any platform flag, so a reply with
            // no error shows CoreApi filled in the other three.
            var reply = await api.SendPushMessage(Param("Message", "Android only", "SendAndroid", "True"));
            Assert.False((bool)reply["Error"], (string)reply["Message"]);
            // Limit 1 returns the message just sent, because the service puts new messages at the
            // front.
            var sent = (await api.GetAllPushMessages(Param("Limit", "1")))[0];
            Assert.Equal("Android only", (string)sent["Message"]);
            Assert.Equal(new[] {false, false, false, true},
                new[] {"SentToAPNS", "SentToBPNS", "SentToMPNS", "SentToGCM"}.Select(flag => (bool)sent[flag]));
        }

        [Fact]
        public async Task ReplyWithoutDIsReturnedWhole()
        {
            // A tag given as one string, not a list, is refused with a bare {"Error": ...} reply.
            Assert.NotNull((await api.DeletePushMessages(Param("PushMessageId", "YOUR_APP_ID_635381771924100000", "Tags", "Libra")))["Error"]);
            Assert.NotNull((await api.SendPushMessage(Param("Message", "Hello", "Tags", "Libra")))["Error"]);
        }

        [Fact]
        public async Task EmptyAppIdOrNullCredentialsThrowBeforeAnyRequest()
        {
            var noAppId = new CoreApi(" ", new Credentials(ConfigClass.Username, ConfigClass.Password));
            // ThrowsAsync matches the exact type, so these must be plain Exception; a
            // whitespace-only id counts as empty.
            Assert.Equal("AppId cannot be null.", (await Assert.ThrowsAsync<Exception>(() => noAppId.GetApps(Param()))).Message);
            var noCredentials = new CoreApi(ConfigClass.AppId, null);
            Assert.Equal("Credentials cannot be null.", (await Assert.ThrowsAsync<Exception>(() => noCredentials.DeleteDevices(Param()))).Message);
        }
    }
}
