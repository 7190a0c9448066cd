/*
 * Checks that a second ProgramInstanceManager on the same port passes a CliOption to the first,
 * which raises ReceivedCliOption with every field intact. It also checks that Program.Main prints
 * its usage text for --help and for an epoch value it does not accept.
 */
using System;
using System.IO;
using System.Threading;
using MITEVEX.SatelliteTracker;
using Xunit;

namespace SatelliteTracker.Tests
{
    public class ProgramStartTests
    {
        [Fact]
        public void SecondInstanceHandsItsOptionsToTheFirst()
        {
            // The first manager built on this port reports itself as the first instance; 11891
            // differs from the 11892 used in SatFileTests, so the two tests' managers never meet.
            const int port = 11891;
            using var first = new ProgramInstanceManager(port);
            using var second = new ProgramInstanceManager(port);
            Assert.True(first.IsFirstInstance);
            Assert.False(second.IsFirstInstance);

            CliOption received = null;
            // The test waits up to 5 s for the event to be set before reading the received fields.
            var arrived = new ManualResetEventSlim();
            first.ReceivedCliOption += (s, o) => { received = o; arrived.Set(); };
            second.SendToFirstInstance(new CliOption { InFile = "/tmp/pass.csv", Epoch = Epoch.JNOW, Countdown = 20, Start = true });

            Assert.True(arrived.Wait(5000));
            Assert.Equal("/tmp/pass.csv", received.InFile);
            Assert.Equal(Epoch.JNOW, received.Epoch);
            Assert.Equal(20u, received.Countdown);
            Assert.True(received.Start);
        }

        [Theory]
        [InlineData("--help", "--infile")]
        [InlineData("--epoch JNowX", "epoch")]
        public void HelpAndBadArgumentsPrintUsageAndEnd(string args, string expected)
        {
            var output = new StringWriter();
            var stdout = Console.Out;
            // Console output is captured and then restored in finally, so a throwing Main still
            // leaves stdout as it was for later tests.
            Console.SetOut(output);
            try
            {
                Program.Main(args.Split(' '));
            }
            finally
            {
                Console.SetOut(stdout);
            }
            Assert.Contains(expected, output.ToString());
            Assert.Contains("--countdown", output.ToString());
        }
    }
}
