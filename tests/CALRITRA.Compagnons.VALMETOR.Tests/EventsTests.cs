/*
 * Checks two data types used by the events. FTPServer's password properties read back in clear
 * while CryptedPassword stores something else. PrintProcessingMessage keeps its own copy of the
 * context it was built from.
 */
using System;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Models.IO;
using Xunit;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    public class EventsTests
    {
        [Fact]
        public void FTPServerKeepsPasswordsEncryptedAndCloneCarriesThem()
        {
            var server = new FTPServer { Server = "ftp.example", Password = "secret", ProxyPassword = "proxy" };

            Assert.NotEqual("secret", server.CryptedPassword);
            Assert.Equal("secret", server.Password);
            Assert.Equal("proxy", server.ProxyPassword);

            var clone = (FTPServer)server.Clone();
            Assert.Equal("secret", clone.Password);
            Assert.Equal("proxy", clone.ProxyPassword);

            // A password of only whitespace reads back as null.
            server.Password = " ";
            Assert.Null(server.Password);
        }

        [Fact]
        public void MessageHoldsACloneOfItsContext()
        {
            var context = new PrintProcessingMessageContext("job") { PrintingName = "Facture", PrintingUser = "alice" };
            context.Variables.Add(new PrintProcessingVariable("Nom", "Facture"));
            var failed = new PrintProcessingAction("Impression", "") { EndedAt = DateTime.Now };
            failed.CompletedSuccessfully = false;
            context.Actions.Add(failed);

            // The message copies the context deeply. The later changes to its name, its variable
            // list and an action's progress messages stay out of the copy, while the action's
            // state and end time are carried over.
            var message = new PrintProcessingMessage(context);
            context.PrintingName = "Autre";
            context.Variables.Clear();
            context.Actions[0].ProgressMessages.Add("plus tard");

            Assert.Equal("Facture", message.Context.PrintingName);
            Assert.Equal("alice", message.Context.PrintingUser);
            Assert.Single(message.Context.Variables);
            Assert.Empty(message.Context.Actions[0].ProgressMessages);
            Assert.False(message.Context.Actions[0].CompletedSuccessfully);
            Assert.NotEqual(DateTime.MinValue, message.Context.Actions[0].EndedAt);
        }
    }
}
