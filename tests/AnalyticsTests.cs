/*
 * Adds two tickets through the loaded scene's GameItemController and checks the analytics line
 * written to the console, which is captured by swapping Console.Out and restored even if the call
 * throws.
 */
using System;
using System.IO;
using Mirror;
using Xunit;

namespace Tests
{
    public class AnalyticsTests
    {
        [Fact]
        public void AGainedTicketIsLoggedToTheAnalytics()
        {
            Scene.Load();
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                Scene.Get<GameItemController>().AddTicket(2);
            }
            finally { Console.SetOut(console); }
            Assert.Contains("[Analytics] Get_Ticket {value=2}", output.ToString());
        }
    }
}
