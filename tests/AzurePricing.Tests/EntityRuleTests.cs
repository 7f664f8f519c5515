/*
 * Pins down the validation messages of the entity classes: each Error property reports one message
 * at a time, from the first rule that fails in a fixed order, and null once every rule passes. The
 * tests fill in fields one by one so each step exposes the next rule. A shared helper runs the
 * same name and description limits against _Region, MarketType and PriceUnit.
 */
using System;
using AzurePricing.Entities;
using Xunit;

namespace AzurePricing.Tests
{
    public class EntityRuleTests
    {
        [Fact]
        public void MarketConfigReportsTheFirstFailingFieldInScreenOrder()
        {
            // A new MarketConfig has nothing selected, so the primary market, first in the order,
            // fails first.
            var config = new MarketConfig();
            Assert.Equal("Please select Primary Market", config.Error);
            config.PrimaryMarket = new MarketType();
            Assert.Equal("Please select Secondary Market", config.Error);
            config.SecondaryMarket = new MarketType();
            Assert.Equal("Please select Component Server", config.Error);
            config.ComponentServer = new Machine();
            Assert.Equal("Number of Component Servers must be greater than zero", config.Error);
            // A negative count fails with the same message as zero, so the check is for a value
            // above zero, not only for an unset field.
            config.NoOfComponentServers = -1;
            Assert.Equal("Number of Component Servers must be greater than zero", config.Error);
            config.NoOfComponentServers = 1;
            Assert.Equal("Please select App Server", config.Error);
            config.AppServer = new Machine();
            Assert.Equal("Number of Application Servers must be greater than zero", config.Error);
            config.NoOfAppServers = 1;
            Assert.Equal("Please select Web Server", config.Error);
            config.WebServer = new Machine();
            Assert.Equal("Number of Web Servers must be greater than zero", config.Error);
            config.NoOfWebServers = 1;
            Assert.Equal("Please select DB Server", config.Error);
            config.DBServer = new Machine();
            Assert.Equal("Number of DB Servers must be greater than zero", config.Error);
            config.NoOfDBServers = 1;
            // With all four machines chosen and every count at 1, no rule fails and Error is null.
            Assert.Null(config.Error);
        }

        [Fact]
        public void MarketAppLoadAndMachineRegionNeedTheirChoicesAndPositiveNumbers()
        {
            var load = new MarketAppLoad();
            Assert.Equal("Please select Market Type", load.Error);
            load.MarketType = new MarketType();
            Assert.Equal("Maximum Number of Contracts must be greater than zero", load.Error);
            load.MaxNoOfContracts = 1;
            Assert.Equal("Maximum Number of Concurrent Users must be greater than zero", load.Error);
            load.MaxNoOfConcurrentUsers = 1;
            Assert.Null(load.Error);

            var price = new MachineRegion();
            Assert.Equal("Please select Region", price.Error);
            // MachineRegion takes a _Region here, not the Region type the copy tests use.
            price.Region = new _Region();
            Assert.Equal("Please select Machine", price.Error);
            price.Machine = new Machine();
            Assert.Equal("Price must be greater than zero", price.Error);
            // A price of 0.01 already passes; only zero failed above.
            price.Price = 0.01m;
            Assert.Null(price.Error);
        }

        [Fact]
        public void MachineNeedsANameOfAtMost100AndPositiveSizes()
        {
            var machine = new Machine();
            Assert.Equal("Please enter a Machine Name", machine.Error);
            // 101 characters fails and 100 passes below, so a name of exactly 100 characters is
            // accepted.
            machine.Name = new string('m', 101);
            Assert.Equal("Machine Name must be less than 100 characters", machine.Error);
            machine.Name = new string('m', 100);
            Assert.Equal("No of vCPUs must be greater than zero", machine.Error);
            // Each size is set to 1 in turn to move past one rule at a time: vCPUs, RAM, temporary
            // storage, then hard disk.
            machine.NoOfvCPUs = 1;
            Assert.Equal("RAM must be greater than zero", machine.Error);
            machine.RAM = 1;
            Assert.Equal("Temporary Storage must be greater than zero", machine.Error);
            machine.TemporaryStorage = 1;
            Assert.Equal("Hard Disk must be greater than zero", machine.Error);
            machine.HardDiskSSD = 1;
            Assert.Null(machine.Error);
        }

        [Fact]
        public void NamedEntitiesNeedANameOfAtMost100AndADescriptionOfAtMost500()
        {
            var region = new _Region();
            AssertNameAndDescriptionRules("Region", v => region.Name = v, v => region.Desc = v, () => region.Error);
            // _Region's description is checked under the key "Description", not under its property name.
            Assert.Equal("Description must be less than 500 characters", region.ValidateData("Description"));
            // Desc still holds 501 characters from the helper here, so the "Description" key
            // reports it while the property name finds no rule.
            Assert.Null(region.ValidateData("Desc"));

            var market = new MarketType();
            AssertNameAndDescriptionRules("Market Type", v => market.Name = v, v => market.Description = v, () => market.Error);
            var unit = new PriceUnit();
            AssertNameAndDescriptionRules("Price Unit", v => unit.Name = v, v => unit.Description = v, () => unit.Error);
        }

        /// <summary>
        /// kind is the word spliced into the messages, such as "Market Type"; the setters and the
        /// error reader let one sequence run against three unrelated classes.
        /// </summary>
        private static void AssertNameAndDescriptionRules(string kind, Action<string> setName, Action<string> setDescription, Func<string> error)
        {
            Assert.Equal("Please enter a " + kind + " Name", error());
            setName(new string('n', 101));
            Assert.Equal(kind + " Name must be less than 100 characters", error());
            setName(new string('n', 100));
            // An empty description passes, so a description is optional while a name is required.
            setDescription(string.Empty);
            Assert.Null(error());
            // 500 characters passes and 501 fails, so a description of exactly 500 characters is
            // accepted.
            setDescription(new string('d', 500));
            Assert.Null(error());
            setDescription(new string('d', 501));
            Assert.Equal("Description must be less than 500 characters", error());
        }
    }
}
