using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Aras.IOM;
using InnovatorPartBdc.BdcModel1;
using InnovatorServer;
using Xunit;

namespace InnovatorPartBdc.Tests{
    public class InnovatorPartEntityServiceTests
    {
        /// <summary>
        /// A1 sets every property the first test checks and B2 sets none, so B2 shows the defaults;
        /// D3 has another type, so it must not be among the two parts read.
        /// </summary>
        private const string Parts = "<Item type='Part' id='A1'><item_number>P-1</item_number><cost>12.5</cost><generation>3</generation>"
            + "<created_on>2026-03-02T09:15:00</created_on><is_current>1</is_current><major_rev>B</major_rev><minor_rev>2</minor_rev></Item>"
            + "<Item type='Part' id='B2'/><Item type='Document' id='D3'/>";

        private static void WithServer(string password, Action job)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, $"<AML><Item type='User' id='U1'><login_name>admin</login_name><password>{password}</password></Item>{Parts}</AML>");
            var server = new Server(file);
            server.Start();
            try
            {
                job();
            }
            finally
            {
                server.Stop();
                File.Delete(file);
            }
        }

        [Fact]
        public void ReadListMapsEveryPartAndDefaultsWhatItLacks()
        {
            var parts = new List<InnovatorPartEntity>();
            WithServer(Innovator.ScalcMD5("<password>"), () => parts.AddRange(InnovatorPartEntityService.ReadList()));

            Assert.Equal(2, parts.Count);
            var full = parts[0];
            Assert.Equal(("A1", "Part", "P-1", 12.5m, 3), (full.Id, full.Type, full.ItemNumber, full.Cost, full.Generation));
            Assert.Equal(new DateTime(2026, 3, 2, 9, 15, 0), full.CreatedOn);
            Assert.True(full.IsCurrent);
            Assert.Equal("B", full.Revision);
            var bare = parts[1];
            Assert.Equal(("B2", "", 0m, 0, DateTime.MinValue, false), (bare.Id, bare.ItemNumber, bare.Cost, bare.Generation, bare.CreatedOn, bare.IsCurrent));
        }

        [Fact]
        public void ReadItemFindsAnIdInOtherCaseAndNullForAnUnknownOne()
        {
            WithServer(Innovator.ScalcMD5("<password>"), () =>
            {
                // The lowercase id still finds B2, so the id match ignores case; no item has the
                // id C4, so that lookup gives null.
                Assert.Equal("B2", InnovatorPartEntityService.ReadItem("b2").Id);
                Assert.Null(InnovatorPartEntityService.ReadItem("C4"));
            });
        }

        [Fact]
        public void ReadListEndsInSecurityExceptionWhenTheLoginIsRefused()
        {
            // The refused login must surface as a SecurityException that names the user, and the
            // server's Fault text carries that name.
            var refused = Assert.Throws<SecurityException>(() => WithServer(Innovator.ScalcMD5("other"), () => InnovatorPartEntityService.ReadList()));
            Assert.Contains("admin", refused.Message);
        }
    }
}
