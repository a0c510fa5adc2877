/*
 * Checks how ErrorActionList turns the AM_ attributes of one XML element into ErrorActionNode
 * items and the description text each node gives. It also checks that the attributes
 * GetAttributeString writes load back into the same nodes. Nodes renders each node as
 * Type:ParameterString, so a whole list can be compared in one assertion.
 */
using System.Linq;
using BelveNex.Utilities.v11;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    public class ErrorActionTests
    {
        /// <summary>
        /// Lists are separated by semicolons. Backup;;Daily shows that a doubled semicolon stays
        /// inside a task name instead of splitting it.
        /// </summary>
        const string Every = "<A AM_RUNTASK=\"Backup;;Daily;Clean\" AM_SETVAR=\"x;1;y;2\" AM_EMAILTO=\"to@x\" AM_EMAILFROM=\"me@x\" " +
            "AM_EMAIL=\"b@x;c@x\" AM_SNMPTRAP=\"host;public\" AM_WRITETOEVENTLOG=\"ev\" AM_WRITETOAMLOG=\"am\" " +
            "AM_PLAYSOUND=\"ding.wav\" AM_SMS=\"555;666\"/>";

        static string[] Nodes(ErrorActionList list) =>
            list.ErrorActions.Select(n => n.Type + ":" + n.ParameterString).ToArray();

        static ErrorActionList Load(string xml)
        {
            var list = new ErrorActionList();
            list.AddNodesByString(xml);
            return list;
        }

        [Fact]
        public void EveryAttributeBecomesNodesWithDescriptions()
        {
            var list = Load(Every);
            // Worked splits: AM_SETVAR x;1;y;2 gives two name and value pairs, and AM_SMS 555;666
            // gives two nodes. AM_EMAIL b@x;c@x gives a single node whose second item is the
            // sender.
            Assert.Equal(new[]
            {
                "StartTask:Backup;;Daily", "StartTask:Clean", "SetVariable:x;1", "SetVariable:y;2",
                "SendEmail:to@x;me@x", "SendEmail:b@x;c@x", "SendSNMPTrap:host;public", "WriteToEventLog:ev",
                "WriteToAMLog:am", "PlaySound:ding.wav", "SendSMSMessage:555", "SendSMSMessage:666"
            }, Nodes(list));
            Assert.Equal(new[]
            {
                "Start the task Backup;;Daily", "Start the task Clean", "Set the variable x to 1", "Set the variable y to 2",
                "Send an email to to@x from me@x", "Send an email to b@x from c@x", "Send an SNMP trap to host (public)",
                "Write ev to the event log", "Write am to the task log", "Play the sound file ding.wav",
                "Send an SMS message to 555", "Send an SMS message to 666"
            }, list.ErrorActions.Select(n => n.GetTextDescription()).ToArray());
            // A node of type Undefined describes itself as an empty string.
            Assert.Equal(string.Empty, new ErrorActionNode(ErrorActionType.Undefined, "x").GetTextDescription());
        }

        [Fact]
        public void EmailToWithoutFromTakesTheDefaultSender()
        {
            // With no AM_EMAILFROM, the node takes a built-in sender as its second item.
            Assert.Equal(new[] { "SendEmail:to@x;belvenex@mydomain.com" }, Nodes(Load("<A AM_EMAILTO=\"to@x\"/>")));
        }

        [Fact]
        public void SaveAndReloadGiveTheSameNodes()
        {
            var list = Load(Every);
            // Both lists are sorted first, so the saved attributes do not have to keep their
            // order.
            var reloaded = Load("<A " + list.GetAttributeString() + "/>");
            Assert.Equal(Nodes(list).OrderBy(n => n), Nodes(reloaded).OrderBy(n => n));
        }

        [Fact]
        public void UnpairedItemsAreSkippedAndBrokenXmlLoadsNothing()
        {
            // In x;1;y the unpaired y is dropped and the x;1 pair is kept. An element without its
            // closing /> loads no nodes at all.
            Assert.Equal(new[] { "StartTask:t", "SetVariable:x;1", "PlaySound:p" }, Nodes(Load("<A AM_RUNTASK=\"t\" AM_SETVAR=\"x;1;y\" AM_PLAYSOUND=\"p\"/>")));
            Assert.Empty(Nodes(Load("<A AM_RUNTASK=\"t\"")));
        }
    }
}
