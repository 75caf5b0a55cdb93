/*
 * Lets XmlSerializer write and read a generic dictionary through IXmlSerializable. WriteXml emits
 * one item element per entry and hands the content of its key and value elements to a per-type
 * XmlSerializer. ReadXml walks the same shape back and adds each pair. The calling serializer
 * writes the enclosing element, so WriteXml writes only the items.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Solrovan.Serialization
{
    /// <summary>
    /// Dictionary that XmlSerializer can write and read:
    /// &lt;Dictionary&gt;&lt;item&gt;&lt;key&gt;…&lt;/key&gt;&lt;value&gt;…&lt;/value&gt;&lt;/item&gt;…&lt;/Dictionary&gt;.
    /// Keys and values are written by their own serializers, so each value element is named after
    /// its type.
    /// </summary>
    [XmlRoot("Dictionary")]
    public class SerDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public SerDictionary()
            : base()
        {
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the whole element the reader stands on, whatever its name.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // For an empty element such as <Dictionary/>, Read moves past it and nothing more may
            // be consumed; otherwise Read steps into its content.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
                return;
            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                // Add throws on a key that appears twice in the XML.
                this.Add(key, value);
                reader.ReadEndElement();
                reader.MoveToContent();
            }
            // Consumes the end tag of the enclosing element, leaving the reader after it as
            // IXmlSerializable requires.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps the serializers from adding
            // xsi and xsd declarations to each key and value.
            ns.Add(string.Empty, string.Empty);
            foreach (KeyValuePair<TKey, TValue> item in this)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, item.Key, ns);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, item.Value, ns);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
