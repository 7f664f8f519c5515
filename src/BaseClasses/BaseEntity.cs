/*
 * Abstract base for entities: an integer ID plus required Populate (copy from another entity) and
 * Clone members.
 */
using System;

namespace AzurePricing.BaseClasses
{
    public abstract class BaseEntity : ICloneable
    {
        protected BaseEntity() { }

        public int ID { get; set; }
        public abstract void Populate(BaseEntity t);
        public abstract object Clone();
    }
}
