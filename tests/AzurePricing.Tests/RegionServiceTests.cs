/*
 * Runs the Region data context against a live HTTP service: a class fixture starts the
 * RegionService program on the APIAddress setting, waits until it answers, and kills it once the
 * test class is done. Both tests share that one process and its in-memory list, so the IDs 1 and 2
 * that the first test expects rest on no region having been created before it.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using AzurePricing.Entities;
using AzurePricing.Utilities;
using Xunit;

namespace AzurePricing.Tests
{
    /// <summary>
    /// Starts the REST service stand-in on the APIAddress setting and stops it after the tests.
    /// </summary>
    public sealed class RegionServiceFixture : IDisposable
    {
        private readonly Process service;

        public RegionServiceFixture()
        {
            string address = ConfigurationManager.AppSettings["APIAddress"];
            // --urls makes the service listen on the APIAddress value; the log level keeps its
            // console quiet.
            service = Process.Start(new ProcessStartInfo("dotnet")
            {
                ArgumentList = { Path.Combine(AppContext.BaseDirectory, "RegionService.dll"), "--urls", address, "--Logging:LogLevel:Default=Warning" },
                UseShellExecute = false,
            });
            using var client = new HttpClient();
            for (var deadline = DateTime.UtcNow.AddSeconds(30); ; Thread.Sleep(200))
            {
                // A failure is swallowed and retried every 200 ms only while the 30-second
                // deadline lies ahead and the process is alive; otherwise the exception escapes
                // and the fixture fails.
                try
                {
                    // The route is appended directly, so APIAddress must end with a slash.
                    client.GetAsync(address + "region/all").Result.EnsureSuccessStatusCode();
                    return;
                }
                catch (Exception) when (DateTime.UtcNow < deadline && !service.HasExited)
                {
                }
            }
        }

        public void Dispose()
        {
            // Kill(true) also ends child processes, and waiting makes sure the process has exited
            // before Dispose returns.
            service.Kill(true);
            service.WaitForExit();
        }
    }

    public class RegionServiceTests : IClassFixture<RegionServiceFixture>
    {
        private readonly CalcRESTDataContext<Region> dc = new CalcRESTDataContext<Region>();

        [Fact]
        public async Task RegionSetupJobsCreateListUpdateAndRemove()
        {
            // The ampersand checks that a name survives the trip, since the service reads name and
            // description from the query string.
            await dc.CreateAsync(new Region { Name = "A&B", Desc = "first region" });
            await dc.CreateAsync(new Region { Name = "West", Desc = string.Empty });

            var listed = (await dc.GetAllAsync()).OrderBy(r => r.ID).ToList();
            Assert.Equal(new[] { (1, "A&B", "first region"), (2, "West", "") }, listed.Select(r => (r.ID, r.Name, r.Desc)));

            await dc.UpdateAsync(new Region { ID = 1, Name = "East", Desc = "renamed" });
            // listed[1] is the region with ID 2, so only the renamed region 1 should remain.
            await dc.RemoveAsync(listed[1]);

            var left = await dc.GetAllAsync();
            Assert.Equal(new[] { (1, "East", "renamed") }, left.Select(r => (r.ID, r.Name, r.Desc)));
        }

        [Fact]
        public async Task UpdatingOrRemovingAnUnknownRegionThrows()
        {
            var unknown = new Region { ID = 999, Name = "None", Desc = string.Empty };

            // The service answers 404 for an ID it lacks, and both calls must surface that as
            // HttpRequestException.
            await Assert.ThrowsAsync<HttpRequestException>(() => dc.UpdateAsync(unknown));
            await Assert.ThrowsAsync<HttpRequestException>(() => dc.RemoveAsync(unknown));
        }
    }
}
