/*
 * Maps each member of enum E to one value of type V, kept in a fixed array, and reads and writes
 * that array as XML. The array has one slot per member of E. A member selects the slot at its
 * integer value, so members are expected to run from 0 to Length-1. WriteXml emits one element per
 * member, named after the member, and ReadXml reads those elements back by parsing each name as a
 * member. Derived classes supply Clone and may set xmlNamespaceResolver, which ReadXml passes on
 * when converting element text to V.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace Darklands.Common.Data
{
    public abstract class EnumValueArray<E,V> : IXmlSerializable, ICloneable
        where E : struct, IComparable, IFormattable, IConvertible
    {
        private V[] values;
        protected IXmlNamespaceResolver xmlNamespaceResolver;

        public abstract object Clone();
        #region Constructors & Initialization
        public EnumValueArray() {
            // Length calls Enum.GetValues on every use, but the array is sized only once, here.
            values = new V[this.Length];
        }
        #endregion

        #region Accessors
        public int Length {
            // Counts declared members, so two members sharing a value still count as two slots.
            get { return Enum.GetValues(typeof(E)).Length; }            
        }

        /// <summary>
        /// Enumerates the keys of the hashbable
        /// </summary>
        public static E[] Keys {
            get { return (E[])Enum.GetValues(typeof(E)); }
        }

        /// <summary>
        /// Gets/sets elements of the array
        /// </summary>
        /// <param name="index">the index</param>
        /// <returns></returns>
        public V this[int index] {
            get {
                return values[index];
            }
            set {
                values[index] = value;
            }
        }

        /// <summary>
        /// Gets/sets the element chosen by item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public V this[E item] {
            get {
                // A member with value 2 selects values[2]; a member whose value is at or past
                // Length throws IndexOutOfRangeException.
                return values[Convert.ToInt32(item)];
            }
            set {
                values[Convert.ToInt32(item)] = value;
            }
        }
        #endregion

        #region IXmlSerializable Members
        public System.Xml.Schema.XmlSchema GetSchema() {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader) {
            // Read moves from the wrapping element onto its first child. ReadElementContentAs then
            // consumes each child and moves to the next node, which is what advances this loop.
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement) {
                // Enum.Parse sits outside the try, so an element name that is not a member throws
                // directly, without the wrapping message.
                E key = (E)Enum.Parse(typeof(E), reader.Name);
                try {
                    this[key] = (V)reader.ReadElementContentAs(typeof(V), this.xmlNamespaceResolver);
                }
                catch (Exception ex) {
                    throw new Exception("There was a problem reading an xml element.  You may need to implement a new IXmlNamespaceResolver and " +
                        "assign it to the xmlNamespaceResolver field in you derived class.", ex);
                }
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes the stats to the specified XmlWriter
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(System.Xml.XmlWriter writer) {
            foreach (E key in Keys) {
                // For value types such as int this comparison is always true, so every member is
                // written.
                if (this[key] != null) {
                    writer.WriteStartElement(key.ToString());
                    writer.WriteValue(this[key]);
                    writer.WriteEndElement();
                }
            }
        }
        #endregion
    }
}
