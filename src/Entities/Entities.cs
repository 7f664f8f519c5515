/*
 * Defines the data objects behind the pricing screens: regions, machines, market types, price
 * units, market configurations, market load limits and per-region machine prices. Each type copies
 * its fields from another instance of its own type through Populate and builds a new instance
 * through Clone, both required by BaseEntity. Most types also check one property at a time by name
 * in ValidateData. Their Error property runs those checks in a fixed order and returns the first
 * message, or null when every check passes. MarketConfig, MarketAppLoad and MachineRegion hold
 * references to Machine, MarketType and _Region objects, and their Populate and Clone share those
 * references rather than copying them.
 */
using System;

namespace AzurePricing.Entities
{
    /// <summary>
    /// Region record with no validation of its own; it is the type CalcRESTDataContext maps to the
    /// region controller, and UCRegion edits it.
    /// </summary>
    public class Region : BaseClasses.BaseEntity
    {
        public string Name { get; set; }
        public string Desc { get; set; }

        /// <summary>
        /// Copies only when t is a Region or derives from it; a null or any other entity type
        /// leaves this instance unchanged and raises no error.
        /// </summary>
        public override void Populate(BaseClasses.BaseEntity t)
        {
            Region entity = t as Region;

            if (entity != null)
            {
                this.ID = entity.ID;
                this.Name = entity.Name;
                this.Desc = entity.Desc;
            }
        }

        /// <summary>
        /// Builds the copy field by field; every field is an int or an immutable string, so the
        /// copy shares nothing that can change.
        /// </summary>
        public override object Clone()
        {
            Region objClone = new Region();

            objClone.ID = this.ID;
            objClone.Name = this.Name;
            objClone.Desc = this.Desc;

            return objClone;
        }
    }

    /// <summary>
    /// Pairs two market types with four server tiers (component, app, web, DB), each tier being a
    /// Machine reference plus a server count.
    /// </summary>
    public class MarketConfig : BaseClasses.BaseEntity
    {
        private MarketType _primaryMarket;
        private MarketType _secondaryMarket;
        private Machine _componentServer;
        private int _noOfComponentServers;
        private Machine _appServer;
        private int _noOfAppServers;
        private Machine _webServer;
        private int _noOfWebServers;
        private Machine _dbServer;
        private int _noOfDBServers;


        /// <summary>
        /// This setter and the others below assign only when the value differs. For MarketType and
        /// Machine this is a reference comparison, because neither they nor BaseEntity overload the
        /// operator. Either way the field ends up holding value.
        /// </summary>
        public MarketType PrimaryMarket
        {
            get { return _primaryMarket; }
            set
            {
                if (value != _primaryMarket)
                    _primaryMarket = value;
            }
        }

        public MarketType SecondaryMarket
        {
            get { return _secondaryMarket; }
            set
            {
                if (value != _secondaryMarket)
                    _secondaryMarket = value;
            }
        }

        public Machine ComponentServer
        {
            get { return _componentServer; }
            set
            {
                if (value != _componentServer)
                    _componentServer = value;
            }
        }

        public int NoOfComponentServers
        {
            get { return _noOfComponentServers; }
            set
            {
                if (value != _noOfComponentServers)
                    _noOfComponentServers = value;
            }
        }

        public Machine AppServer
        {
            get { return _appServer; }
            set
            {
                if (value != _appServer)
                    _appServer = value;
            }
        }

        public int NoOfAppServers
        {
            get { return _noOfAppServers; }
            set
            {
                if (value != _noOfAppServers)
                    _noOfAppServers = value;
            }
        }

        public Machine WebServer
        {
            get { return _webServer; }
            set
            {
                if (value != _webServer)
                    _webServer = value;
            }
        }

        public int NoOfWebServers
        {
            get { return _noOfWebServers; }
            set
            {
                if (value != _noOfWebServers)
                    _noOfWebServers = value;
            }
        }

        public Machine DBServer
        {
            get { return _dbServer; }
            set
            {
                if (value != _dbServer)
                    _dbServer = value;
            }
        }

        public int NoOfDBServers
        {
            get { return _noOfDBServers; }
            set
            {
                if (value != _noOfDBServers)
                    _noOfDBServers = value;
            }
        }

        /// <summary>
        /// Machine and MarketType values are copied as references, so afterwards this object and
        /// mConfig share the same instances; changing the RAM of a shared Machine shows through
        /// both.
        /// </summary>
        public override void Populate(BaseClasses.BaseEntity t)
        {
            MarketConfig mConfig = t as MarketConfig;
            if (mConfig != null)
            {
                this.ID = mConfig.ID;
                this.PrimaryMarket = mConfig.PrimaryMarket;
                this.SecondaryMarket = mConfig.SecondaryMarket;
                this.ComponentServer = mConfig.ComponentServer;
                this.NoOfComponentServers = mConfig.NoOfComponentServers;
                this.AppServer = mConfig.AppServer;
                this.NoOfAppServers = mConfig.NoOfAppServers;
                this.WebServer = mConfig.WebServer;
                this.NoOfWebServers = mConfig.NoOfWebServers;
                this.DBServer = mConfig.DBServer;
                this.NoOfDBServers = mConfig.NoOfDBServers;
            }
        }

        /// <summary>
        /// Checks only the named property and returns its message, or null when it passes. A name
        /// that matches no case also returns null, so a misspelled name counts as valid. Machine
        /// and market fields fail only when null, and counts fail at zero or below; for example
        /// NoOfWebServers = 0 returns the web server message, while 1 passes.
        /// </summary>
        public string ValidateData(string propertyName)
        {
            switch (propertyName)
            {
                case "PrimaryMarket":
                    if (this.PrimaryMarket == null) return "Please select Primary Market";
                    break;
                case "SecondaryMarket":
                    if (this.SecondaryMarket == null) return "Please select Secondary Market";
                    break;
                case "ComponentServer":
                    if (this.ComponentServer == null) return "Please select Component Server";
                    break;
                case "NoOfComponentServers":
                    if (this.NoOfComponentServers <= 0) return "Number of Component Servers must be greater than zero";
                    break;
                case "AppServer":
                    if (this.AppServer == null) return "Please select App Server";
                    break;
                case "NoOfAppServers":
                    if (this.NoOfAppServers <= 0) return "Number of Application Servers must be greater than zero";
                    break;
                case "WebServer":
                    if (this.WebServer == null) return "Please select Web Server";
                    break;
                case "NoOfWebServers":
                    if (this.NoOfWebServers <= 0) return "Number of Web Servers must be greater than zero";
                    break;
                case "DBServer":
                    if (this.DBServer == null) return "Please select DB Server";
                    break;
                case "NoOfDBServers":
                    if (this.NoOfDBServers <= 0) return "Number of DB Servers must be greater than zero";
                    break;
            }

            return null;
        }

        /// <summary>
        /// Runs the checks in the order the fields are declared and keeps the first message. With
        /// PrimaryMarket null and NoOfDBServers 0, only the Primary Market message comes back. Once
        /// a message is set, the later IsNullOrEmpty tests are false, so no further checks run.
        /// </summary>
        public string Error
        {
            get
            {
                string error = ValidateData("PrimaryMarket");
                if (string.IsNullOrEmpty(error)) error = ValidateData("SecondaryMarket");
                if (string.IsNullOrEmpty(error)) error = ValidateData("ComponentServer");
                if (string.IsNullOrEmpty(error)) error = ValidateData("NoOfComponentServers");
                if (string.IsNullOrEmpty(error)) error = ValidateData("AppServer");
                if (string.IsNullOrEmpty(error)) error = ValidateData("NoOfAppServers");
                if (string.IsNullOrEmpty(error)) error = ValidateData("WebServer");
                if (string.IsNullOrEmpty(error)) error = ValidateData("NoOfWebServers");
                if (string.IsNullOrEmpty(error)) error = ValidateData("DBServer");
                if (string.IsNullOrEmpty(error)) error = ValidateData("NoOfDBServers");

                return error;
            }
        }

        /// <summary>
        /// Shallow copy: the counts are copied by value, but the four Machine and two MarketType
        /// references stay shared with the original.
        /// </summary>
        public override object Clone()
        {
            MarketConfig objClone = new MarketConfig();

            objClone.ID = this.ID;
            objClone.PrimaryMarket = this.PrimaryMarket;
            objClone.SecondaryMarket = this.SecondaryMarket;
            objClone.ComponentServer = this.ComponentServer;
            objClone.NoOfComponentServers = this.NoOfComponentServers;
            objClone.AppServer = this.AppServer;
            objClone.NoOfAppServers = this.NoOfAppServers;
            objClone.WebServer = this.WebServer;
            objClone.NoOfWebServers = this.NoOfWebServers;
            objClone.DBServer = this.DBServer;
            objClone.NoOfDBServers = this.NoOfDBServers;

            return objClone;
        }
    }

    /// <summary>
    /// Load limits for one market type: the maximum number of contracts and the maximum number of
    /// concurrent users.
    /// </summary>
    public class MarketAppLoad : BaseClasses.BaseEntity
    {
        private MarketType _marketType;
        private int _maxNoOfContracts;
        private int _maxNoOfConcurrentUsers;

        public MarketType MarketType
        {
            get { return _marketType; }
            set
            {
                if (value != _marketType)
                    _marketType = value;
            }
        }

        public int MaxNoOfContracts
        {
            get { return _maxNoOfContracts; }
            set
            {
                if (value != _maxNoOfContracts)
                    _maxNoOfContracts = value;
            }
        }

        public int MaxNoOfConcurrentUsers
        {
            get { return _maxNoOfConcurrentUsers; }
            set
            {
                if (value != _maxNoOfConcurrentUsers)
                    _maxNoOfConcurrentUsers = value;
            }
        }

        /// <summary>
        /// Same rule as the other Populate methods: a null or a non-MarketAppLoad argument changes
        /// nothing, and the MarketType reference is shared, not copied.
        /// </summary>
        public override void Populate(BaseClasses.BaseEntity t)
        {
            MarketAppLoad appLoad = t as MarketAppLoad;

            if (appLoad != null)
            {
                this.ID = appLoad.ID;
                this.MarketType = appLoad.MarketType;
                this.MaxNoOfContracts = appLoad.MaxNoOfContracts;
                this.MaxNoOfConcurrentUsers = appLoad.MaxNoOfConcurrentUsers;
            }
        }

        /// <summary>
        /// MarketType must be set and both limits must be at least 1; for example MaxNoOfContracts
        /// = -5 fails. Any other property name returns null.
        /// </summary>
        public string ValidateData(string propertyName)
        {
            switch (propertyName)
            {
                case "MarketType":
                    if (this.MarketType == null) return "Please select Market Type";
                    break;
                case "MaxNoOfContracts":
                    if (this.MaxNoOfContracts <= 0) return "Maximum Number of Contracts must be greater than zero";
                    break;
                case "MaxNoOfConcurrentUsers":
                    if (this.MaxNoOfConcurrentUsers <= 0) return "Maximum Number of Concurrent Users must be greater than zero";
                    break;
            }

            return null;
        }

        /// <summary>
        /// Checks the market type first, then contracts, then users, and returns only the first
        /// failure.
        /// </summary>
        public string Error
        {
            get
            {
                string error = ValidateData("MarketType");
                if (string.IsNullOrEmpty(error)) error = ValidateData("MaxNoOfContracts");
                if (string.IsNullOrEmpty(error)) error = ValidateData("MaxNoOfConcurrentUsers");

                return error;
            }
        }

        /// <summary>
        /// The copy shares the same MarketType instance with the original.
        /// </summary>
        public override object Clone()
        {
            MarketAppLoad objClone = new MarketAppLoad();

            objClone.ID = this.ID;
            objClone.MarketType = this.MarketType;
            objClone.MaxNoOfContracts = this.MaxNoOfContracts;
            objClone.MaxNoOfConcurrentUsers = this.MaxNoOfConcurrentUsers;

            return objClone;
        }
    }

    /// <summary>
    /// Price of one machine in one region. The region is typed as _Region, not Region, so a Region
    /// object cannot be assigned to it.
    /// </summary>
    public class MachineRegion : BaseClasses.BaseEntity
    {
        private _Region _region;
        private Machine _machine;
        private decimal _price;

        public _Region Region
        {
            get { return _region; }
            set
            {
                if (value != _region)
                    _region = value;
            }
        }

        public Machine Machine
        {
            get { return _machine; }
            set
            {
                if (value != _machine)
                    _machine = value;
            }
        }

        public decimal Price
        {
            get { return _price; }
            set
            {
                if (value != _price)
                    _price = value;
            }
        }

        public override void Populate(BaseClasses.BaseEntity t)
        {
            MachineRegion machineRegion = t as MachineRegion;

            if (machineRegion != null)
            {
                this.ID = machineRegion.ID;
                this.Region = machineRegion.Region;
                this.Machine = machineRegion.Machine;
                this.Price = machineRegion.Price;
            }
        }

        /// <summary>
        /// Price is a decimal, so any positive amount passes; 0.01 is valid, while 0 or a negative
        /// price returns the price message.
        /// </summary>
        public string ValidateData(string propertyName)
        {
            switch (propertyName)
            {
                case "Region":
                    if (this.Region == null) return "Please select Region";
                    break;
                case "Machine":
                    if (this.Machine == null) return "Please select Machine";
                    break;
                case "Price":
                    if (this.Price <= 0) return "Price must be greater than zero";
                    break;
            }

            return null;
        }

        /// <summary>
        /// Checks Region, then Machine, then Price, and returns the first failure or null.
        /// </summary>
        public string Error
        {
            get
            {
                string error = ValidateData("Region");
                if (string.IsNullOrEmpty(error)) error = ValidateData("Machine");
                if (string.IsNullOrEmpty(error)) error = ValidateData("Price");

                return error;
            }
        }

        /// <summary>
        /// Shallow copy: Region and Machine references are shared; Price is copied by value.
        /// </summary>
        public override object Clone()
        {
            MachineRegion objClone = new MachineRegion();

            objClone.ID = this.ID;
            objClone.Region = this.Region;
            objClone.Machine = this.Machine;
            objClone.Price = this.Price;

            return objClone;
        }
    }

    /// <summary>
    /// Region record with validation. It is a separate type from Region with the same fields, so
    /// passing a Region to this Populate changes nothing.
    /// </summary>
    public class _Region : BaseClasses.BaseEntity
    {
        private string _name;
        private string _desc;

        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                    _name = value;
            }
        }

        public string Desc
        {
            get { return _desc; }
            set
            {
                if (value != _desc)
                    _desc = value;
            }
        }

        public override void Populate(BaseClasses.BaseEntity t)
        {
            _Region region = t as _Region;

            if (region != null)
            {
                this.ID = region.ID;
                this.Name = region.Name;
                this.Desc = region.Desc;
            }
        }

        /// <summary>
        /// The description check is keyed as "Description" even though the property is Desc, so
        /// callers must pass that key. Name must be 1 to 100 characters: exactly 100 passes and 101
        /// fails. A null or empty Desc passes, and 501 characters fails.
        /// </summary>
        public string ValidateData(string propertyName)
        {
            switch (propertyName)
            {
                case "Name":
                    if (string.IsNullOrEmpty(this.Name)) return "Please enter a Region Name";
                    if (this.Name.Length > 100) return "Region Name must be less than 100 characters";
                    break;
                case "Description":
                    if(!string.IsNullOrEmpty(this.Desc))
                        if (this.Desc.Length > 500) return "Description must be less than 500 characters";
                    break;
            }

            return null;
        }

        /// <summary>
        /// Name is checked first, so a missing name hides any description error.
        /// </summary>
        public string Error
        {
            get
            {
                string error = ValidateData("Name");
                if (string.IsNullOrEmpty(error)) error = ValidateData("Description");

                return error;
            }
        }

        public override object Clone()
        {
            _Region objClone = new _Region();

            objClone.ID = this.ID;
            objClone.Name = this.Name;
            objClone.Desc = this.Desc;

            return objClone;
        }
    }

    /// <summary>
    /// Size of one machine: name, vCPU count, RAM, temporary storage, SSD size and the
    /// IncludeSQLEnt flag. This class does not fix the units.
    /// </summary>
    public class Machine : BaseClasses.BaseEntity
    {
        private string _name;
        private bool _includeSQLEnt;
        private int _noOfvCPUs;
        private int _ram;
        private int _temporaryStorage;
        private int _hardDiskSSD;


        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                    _name = value;
            }
        }

        public bool IncludeSQLEnt
        {
            get { return _includeSQLEnt; }
            set
            {
                if (value != _includeSQLEnt)
                    _includeSQLEnt = value;
            }

        }

        public int NoOfvCPUs
        {
            get { return _noOfvCPUs; }
            set
            {
                if (value != _noOfvCPUs)
                    _noOfvCPUs = value;
            }
        }

        public int RAM
        {
            get { return _ram; }
            set
            {
                if (value != _ram)
                    _ram = value;
            }
        }

        public int TemporaryStorage
        {
            get { return _temporaryStorage; }
            set
            {
                if (value != _temporaryStorage)
                    _temporaryStorage = value;
            }
        }

        public int HardDiskSSD
        {
            get { return _hardDiskSSD; }
            set
            {
                if (value != _hardDiskSSD)
                    _hardDiskSSD = value;
            }
        }

        public override void Populate(BaseClasses.BaseEntity t)
        {
            Machine entity = t as Machine;

            if (entity != null)
            {
                this.ID = entity.ID;
                this.Name = entity.Name;
                this.IncludeSQLEnt = entity.IncludeSQLEnt;
                this.NoOfvCPUs = entity.NoOfvCPUs;
                this.RAM = entity.RAM;
                this.TemporaryStorage = entity.TemporaryStorage;
                this.HardDiskSSD = entity.HardDiskSSD;
            }
        }

        /// <summary>
        /// IncludeSQLEnt has no case because both bool values are valid. Name follows the same 1 to
        /// 100 character rule as the other names. Every numeric field must be at least 1, so RAM =
        /// 0 fails.
        /// </summary>
        public string ValidateData(string propertyName)
        {
            switch (propertyName)
            {
                case "Name":
                    if (string.IsNullOrEmpty(this.Name)) return "Please enter a Machine Name";
                    if (this.Name.Length > 100) return "Machine Name must be less than 100 characters";
                    break;
                case "NoOfvCPUs":
                    if (this.NoOfvCPUs <= 0) return "No of vCPUs must be greater than zero";
                    break;
                case "RAM":
                    if (this.RAM <= 0) return "RAM must be greater than zero";
                    break;
                case "TemporaryStorage":
                    if (this.TemporaryStorage <= 0) return "Temporary Storage must be greater than zero";
                    break;
                case "HardDiskSSD":
                    if (this.HardDiskSSD <= 0) return "Hard Disk must be greater than zero";
                    break;
            }

            return null;
        }

        /// <summary>
        /// Checks Name, vCPUs, RAM, temporary storage and SSD size in that order, and returns the
        /// first failure.
        /// </summary>
        public string Error
        {
            get
            {
                string error = ValidateData("Name");
                if (string.IsNullOrEmpty(error)) error = ValidateData("NoOfvCPUs");
                if (string.IsNullOrEmpty(error)) error = ValidateData("RAM");
                if (string.IsNullOrEmpty(error)) error = ValidateData("TemporaryStorage");
                if (string.IsNullOrEmpty(error)) error = ValidateData("HardDiskSSD");

                return error;
            }
        }

        /// <summary>
        /// Every field is a value type or a string, so the copy is fully independent of the
        /// original.
        /// </summary>
        public override object Clone()
        {
            Machine objClone = new Machine();

            objClone.ID = this.ID;
            objClone.Name = this.Name;
            objClone.IncludeSQLEnt = this.IncludeSQLEnt;
            objClone.NoOfvCPUs = this.NoOfvCPUs;
            objClone.RAM = this.RAM;
            objClone.TemporaryStorage = this.TemporaryStorage;
            objClone.HardDiskSSD = this.HardDiskSSD;

            return objClone;
        }
    }

    /// <summary>
    /// Named market category. Its validation matches _Region and PriceUnit: a required name of at
    /// most 100 characters and an optional description of at most 500.
    /// </summary>
    public class MarketType : BaseClasses.BaseEntity
    {
        private string _name;
        private string _description;

        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                    _name = value;
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (value != _description)
                    _description = value;
            }
        }

        public override void Populate(BaseClasses.BaseEntity t)
        {
            MarketType market = t as MarketType;

            if (market != null)
            {
                this.ID = market.ID;
                this.Name = market.Name;
                this.Description = market.Description;
            }
        }

        /// <summary>
        /// The description check runs only when text is present, so null or empty passes. A Name
        /// check on a null Name returns before .Length is read.
        /// </summary>
        public string ValidateData(string propertyName)
        {
            switch (propertyName)
            {
                case "Name":
                    if (string.IsNullOrEmpty(this.Name)) return "Please enter a Market Type Name";
                    if (this.Name.Length > 100) return "Market Type Name must be less than 100 characters";
                    break;
                case "Description":
                    if (!string.IsNullOrEmpty(this.Description))
                        if (this.Description.Length > 500) return "Description must be less than 500 characters";
                    break;
            }

            return null;
        }

        public string Error
        {
            get
            {
                string error = ValidateData("Name");
                if (string.IsNullOrEmpty(error)) error = ValidateData("Description");

                return error;
            }
        }

        public override object Clone()
        {
            MarketType objClone = new MarketType();

            objClone.ID = this.ID;
            objClone.Name = this.Name;
            objClone.Description = this.Description;

            return objClone;
        }
    }

    /// <summary>
    /// Named price unit with the same name and description rules as MarketType.
    /// </summary>
    public class PriceUnit : BaseClasses.BaseEntity
    {
        private string _name;
        private string _description;

        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                    _name = value;
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (value != _description)
                    _description = value;
            }
        }

        public override void Populate(BaseClasses.BaseEntity t)
        {
            PriceUnit priceUnit = t as PriceUnit;

            if (priceUnit != null)
            {
                this.ID = priceUnit.ID;
                this.Name = priceUnit.Name;
                this.Description = priceUnit.Description;
            }
        }

        /// <summary>
        /// Name must be 1 to 100 characters. A description of 500 characters passes and 501 fails.
        /// Any other key returns null.
        /// </summary>
        public string ValidateData(string propertyName)
        {
            switch (propertyName)
            {
                case "Name":
                    if (string.IsNullOrEmpty(this.Name)) return "Please enter a Price Unit Name";
                    if (this.Name.Length > 100) return "Price Unit Name must be less than 100 characters";
                    break;
                case "Description":
                    if (!string.IsNullOrEmpty(this.Description))
                        if (this.Description.Length > 500) return "Description must be less than 500 characters";
                    break;
            }

            return null;
        }

        public string Error
        {
            get
            {
                string error = ValidateData("Name");
                if (string.IsNullOrEmpty(error)) error = ValidateData("Description");

                return error;
            }
        }

        public override object Clone()
        {
            PriceUnit objClone = new PriceUnit();

            objClone.ID = this.ID;
            objClone.Name = this.Name;
            objClone.Description = this.Description;

            return objClone;
        }
    }
}
