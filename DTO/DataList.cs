/*
 * Bundles users, groups, the device configuration and the verification settings into one
 * container.
 */
using System.Collections.Generic;

namespace DTO
{
   public class DataList
    {

       public List<User> Users { get; set; }
       public List<Group> Groups { get; set; }
       public DeviceConfig DeviceConfigurations { get; set; }
       public int VerificationMode { get; set; }
       public bool ValidatePunchesByPassword { get; set; }

       /// <summary>
       /// Both lists start empty so callers can add to them at once, while DeviceConfigurations
       /// stays null until it is set.
       /// </summary>
       public DataList()
       {
           Users = new List<User>();
           Groups = new List<Group>();
       }
    }
}
