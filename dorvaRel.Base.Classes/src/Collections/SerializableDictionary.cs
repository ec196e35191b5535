/*
 * Makes a generic Dictionary round-trip through XmlSerializer by implementing IXmlSerializable.
 * WriteXml emits one item element per entry, holding a key element and a value element, each
 * filled by an XmlSerializer for TKey or TValue. ReadXml consumes the same shape and adds the
 * entries to this instance. The enclosing element is written by the caller, but ReadXml reads past
 * its start and end tags itself.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace dorvaRel.Base.Classes.Collections
{
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return (null);
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            bool wasEmpty = reader.IsEmptyElement;
            // Steps into the wrapper element; for a self-closing one such as <dictionary/> this
            // already moves past it, so returning leaves the dictionary unchanged.
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                // Add rather than the indexer, so a key repeated in the XML throws
                // ArgumentException, while entries read before it stay in the dictionary.
                this.Add(key, value);
                reader.ReadEndElement();
                // Skips whitespace between items so the loop test sees either the next item or the
                // wrapper's end tag.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
    }

    [Serializable]
    public class SerializableKeyValuePair
    {
        public String Key { get; set; }

        public String Value { get; set; }
    }
}
