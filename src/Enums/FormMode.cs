/*
 * Tells the base control whether Save creates or updates a record.
 */
namespace AzurePricing.Enums
{
    public enum FormMode
    {
        New,
        Edit
    }
}
