/*
 * Tests that Util's synchronous and asynchronous mail sends reach an SMTP server on the configured
 * port. A netDumbster server is started there only after a first send has been checked to fail
 * with nothing listening.
 */
using System.Linq;
using System.Net.Mail;
using System.Threading;
using calvovia.common.utility;
using netDumbster.smtp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Util's SmtpClient takes the server from App.config's mailSettings; netDumbster listens there.
    /// </summary>
    public class MailTests
    {
        [Fact]
        public void SendsToConfiguredServer()
        {
            // A fresh SmtpClient exposes the configured port without sending anything, so the fake
            // server binds where Util will connect.
            int iPort = new SmtpClient().Port;
            // Nothing listens yet, so the send fails and only false comes back.
            Assert.False(Util.Send_SMTP_Mail("sync@example.com", "件名", "本文"));

            using (SimpleSmtpServer server = SimpleSmtpServer.Start(iPort))
            {
                Assert.True(Util.Send_SMTP_Mail("sync@example.com", "件名", "本文"));
                Assert.True(Util.Send_SMTP_Mail_Async("async@example.com", "非同期", "非同期の本文"));
                // The async send may still be in flight, so poll up to 100 times at 100 ms, about
                // ten seconds, until both messages arrive.
                for (int i = 0; i < 100 && server.ReceivedEmailCount < 2; i++)
                {
                    Thread.Sleep(100);
                }

                // Recipients are sorted before comparing because the arrival order of the two
                // sends is not fixed.
                Assert.Equal(new[] { "async@example.com", "sync@example.com" }, server.ReceivedEmail.Select(m => m.ToAddresses[0].ToString()).OrderBy(s => s));
                SmtpMessage async = server.ReceivedEmail.Single(m => m.ToAddresses[0].ToString() == "async@example.com");
                Assert.Equal("非同期", async.Subject);
                Assert.Equal("非同期の本文", async.MessageParts[0].BodyData);
            }
        }
    }
}
