// Stand-in for Microsoft.Practices.Unity.Configuration (the configuration package of the old
// Unity, which no registry serves for Unity 5). It reads
// <unity><container><register type="..." mapTo="..."/></container></unity> with
// assembly-qualified type names and registers each pair on the Unity 5 container it is given.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        private readonly List<KeyValuePair<string, string>> registrations = new List<KeyValuePair<string, string>>();

        protected override void DeserializeSection(XmlReader reader)
        {
            XElement section = XElement.Load(reader);
            foreach (XElement register in section.Descendants().Where(e => e.Name.LocalName == "register"))
            {
                registrations.Add(new KeyValuePair<string, string>((string)register.Attribute("type"), (string)register.Attribute("mapTo")));
            }
        }

        public void Configure(IUnityContainer container)
        {
            foreach (KeyValuePair<string, string> registration in registrations)
            {
                container.RegisterType(Type.GetType(registration.Key, true), Type.GetType(registration.Value, true));
            }
        }
    }
}
