/*
 * Extends Device with two integer configuration values, keeping Id and SerialNumber.
 */
namespace DTO
{
   public class DeviceConfig : Device
    {
       public int HAS_POS_INTEGRATION { get; set; }
       public int CLOSING_DEFAULT_CONFIG { get; set; }
    }
}
