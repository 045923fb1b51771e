// Stand-in for the outside library's configuration element bases: named elements, collections of
// them looked up by name, and collections whose entries name their own configuration data class.
namespace Microsoft.Practices.EnterpriseLibrary.Common
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Xml;

    /// <summary>
    /// A configuration element keyed by its name.
    /// </summary>
    public class NamedConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
        }

        internal void Deserialize(XmlReader reader)
        {
            DeserializeElement(reader, false);
        }
    }

    /// <summary>
    /// The &lt;add name="..."/&gt; elements of a collection, in file order.
    /// </summary>
    public class NamedElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
        where T : NamedConfigurationElement, new()
    {
        /// <summary>
        /// Gets the element with the given name, or null when there is none.
        /// </summary>
        public T Get(string name)
        {
            return (T)BaseGet(name);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }

        public new IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return (T)BaseGet(i);
            }
        }
    }

    /// <summary>
    /// A collection whose &lt;add&gt; elements name, in one attribute, the class that holds them.
    /// </summary>
    public class PolymorphicElementCollection<T> : NamedElementCollection<T>
        where T : NamedConfigurationElement, new()
    {
        private readonly string typeAttribute;

        public PolymorphicElementCollection(string typeAttribute)
        {
            this.typeAttribute = typeAttribute;
        }

        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            string typeName = reader.GetAttribute(typeAttribute);
            if (elementName != "add" || typeName == null)
            {
                return base.OnDeserializeUnrecognizedElement(elementName, reader);
            }

            T element = (T)Activator.CreateInstance(Type.GetType(typeName, true));
            element.Deserialize(reader);
            BaseAdd(element);
            return true;
        }
    }
}
