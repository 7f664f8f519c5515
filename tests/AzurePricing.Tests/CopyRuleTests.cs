/*
 * Checks how entity objects copy themselves: Clone on Region gives an independent object, Clone on
 * MarketConfig copies its numbers but keeps the same MarketType and Machine objects, and Populate
 * takes fields only from an object of its own type.
 */
using AzurePricing.Entities;
using Xunit;

namespace AzurePricing.Tests
{
    public class CopyRuleTests
    {
        [Fact]
        public void RegionCloneIsASeparateCopySoEditsLeaveTheGridRow()
        {
            var row = new Region { ID = 3, Name = "West", Desc = "first" };

            // Clone returns object, so the cast to Region is needed; the copy must carry ID, Name
            // and Desc unchanged.
            var edit = (Region)row.Clone();
            Assert.NotSame(row, edit);
            Assert.Equal((3, "West", "first"), (edit.ID, edit.Name, edit.Desc));

            // Renaming the copy must leave the original's Name as "West", so an edit can work on a
            // clone and be dropped without touching the row it came from.
            edit.Name = "East";
            Assert.Equal("West", row.Name);
        }

        [Fact]
        public void MarketConfigCloneSharesItsMarketTypesAndMachines()
        {
            var config = new MarketConfig
            {
                ID = 1, PrimaryMarket = new MarketType(), SecondaryMarket = new MarketType(),
                ComponentServer = new Machine(), NoOfComponentServers = 2, AppServer = new Machine(), NoOfAppServers = 3,
                WebServer = new Machine(), NoOfWebServers = 4, DBServer = new Machine(), NoOfDBServers = 5,
            };

            // The copy is shallow: the six market and machine references below point at the
            // original's objects, while ID and the four counts are copied by value.
            var clone = (MarketConfig)config.Clone();

            Assert.NotSame(config, clone);
            Assert.Same(config.PrimaryMarket, clone.PrimaryMarket);
            Assert.Same(config.SecondaryMarket, clone.SecondaryMarket);
            Assert.Same(config.ComponentServer, clone.ComponentServer);
            Assert.Same(config.AppServer, clone.AppServer);
            Assert.Same(config.WebServer, clone.WebServer);
            Assert.Same(config.DBServer, clone.DBServer);
            Assert.Equal((1, 2, 3, 4, 5), (clone.ID, clone.NoOfComponentServers, clone.NoOfAppServers, clone.NoOfWebServers, clone.NoOfDBServers));
        }

        [Fact]
        public void PopulateCopiesTheSameTypeAndIgnoresAnotherTypeOrNull()
        {
            var region = new Region { ID = 3, Name = "West", Desc = "first" };

            // A MarketType and null are both ignored, so 3, West, first stay in place until
            // another Region is passed.
            region.Populate(new MarketType { ID = 9, Name = "Other" });
            region.Populate(null);
            Assert.Equal((3, "West", "first"), (region.ID, region.Name, region.Desc));

            region.Populate(new Region { ID = 4, Name = "East", Desc = "second" });
            Assert.Equal((4, "East", "second"), (region.ID, region.Name, region.Desc));

            var config = new MarketConfig { ID = 1, NoOfWebServers = 2 };
            config.Populate(region);
            config.Populate(null);
            Assert.Equal((1, 2), (config.ID, config.NoOfWebServers));
        }
    }
}
