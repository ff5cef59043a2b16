/*
 * Identifies a device by its serial number on top of the inherited Id.
 */
namespace DTO
{
    public class Device : AbstractCommonDTO
    {
        public virtual string SerialNumber { get; set; }
    }
}
