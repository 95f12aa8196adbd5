using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Galrorex.Utils.Serializers
{
	/// <summary>
	/// Helpers for serialization mostly likely you want the <see cref="ToXml(object)"/> and the <see cref="FromXml(string)"/> methods
	/// </summary>
	public static class DataContractSerializerHelpers
	{
		/// <summary>
		/// serialize type T into string
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="serializerType"></param>
		/// <param name="knownTypes"></param>
		public static string Serialize(object obj, Type serializerType, IEnumerable<Type> knownTypes)
		{
			var ser = new DataContractSerializer(serializerType, knownTypes);
			using (var textWriter = new StringWriter())
			{
				var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true };
				using (var xmlwriter = XmlWriter.Create(textWriter, settings))
				{
					ser.WriteObject(xmlwriter, obj);
				}
				// Read only after the XmlWriter is disposed, so its buffered output has reached
				// the StringWriter.
				return textWriter.ToString();
			}
		}

		/// <summary>
		/// Deserializes a data value
		/// </summary>
		/// <param name="data"><see cref="String"/></param>
		/// <param name="serializerType"></param>
		/// <param name="knownTypes"></param>
		public static object Deserialize(string data, Type serializerType, IEnumerable<Type> knownTypes)
		{
			using (var textReader = new StringReader(data))
			{
				var settings = new XmlReaderSettings();
				using (var xmlReader = XmlReader.Create(textReader, settings))
				{
					var ser = new DataContractSerializer(serializerType, knownTypes);
					return ser.ReadObject(xmlReader);
				}
			}
		}

		/// <summary>
		/// Auto serialize an object with this method and deserialize with <see cref="FromXml(string)"/>
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static string ToXml(object obj)
		{
			return ToXml(obj, null);
		}

		/// <summary>
		/// Auto serialize an object with this method and deserialize with <see cref="FromXml(string)"/>
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="knownTypes"></param>
		/// <returns></returns>
		public static string ToXml(object obj, IEnumerable<Type> knownTypes)
		{
			var objType = obj.GetType();
			var ser = new DataContractSerializer(objType, knownTypes);
			using (var textWriter = new StringWriter())
			{
				var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true };
				using (var xmlWriter = XmlWriter.Create(textWriter, settings))
				{
					// The root element is written in three steps so the serType attribute lands on
					// it; the attribute must come after WriteStartObject and before any content.
					ser.WriteStartObject(xmlWriter, obj);
					// Holds the full type name plus the assembly's simple name, for example
					// "Ns.Order, Shop", which FromXml hands to Type.GetType.
					xmlWriter.WriteAttributeString("serType", objType.FullName + ", " + objType.Assembly.GetName().Name);
					ser.WriteObjectContent(xmlWriter, obj);
					ser.WriteEndObject(xmlWriter);
				}
				// Read only after the XmlWriter is disposed, so its buffered output has reached
				// the StringWriter.
				return textWriter.ToString();
			}
		}

		/// <summary>
		/// take auto serialized object serialized with <see cref="ToXml(object)"/> aand deserialize uder this method
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public static object FromXml(string data)
		{
			return FromXml(data, null);
		}

		/// <summary>
		/// take auto serialized object serialized with <see cref="ToXml(object)"/> and deserialize uder this method
		/// </summary>
		/// <param name="data"></param>
		/// <param name="knownTypes"></param>
		/// <returns></returns>
		public static object FromXml(string data, IEnumerable<Type> knownTypes)
		{
			using (var textReader = new StringReader(data))
			{
				var settings = new XmlReaderSettings();
				using (var xmlReader = XmlReader.Create(textReader, settings))
				{
					// ToXml omits the XML declaration, so the first Read lands on the root element
					// that carries serType.
					xmlReader.Read(); //skip

					var objTypeName = xmlReader.GetAttribute("serType");
					if (string.IsNullOrEmpty(objTypeName))
					{
						throw new SerializationException("Missing the 'type' argument to enable automatich deserialization");
					}

					// If the name cannot be resolved, Type.GetType returns null and the serializer
					// constructor throws.
					var ser = new DataContractSerializer(Type.GetType(objTypeName), knownTypes);
					// ReadObject starts from the root element the reader is already on.
					return ser.ReadObject(xmlReader);
				}
			}
		}
	}
}
