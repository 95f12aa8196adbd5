/*
 * xUnit tests that a Drawing whose Shape field holds a Circle comes back intact from both
 * DataContractSerializerHelpers round trips, ToXml/FromXml and Serialize/Deserialize, and that
 * FromXml rejects what Serialize writes.
 */
using System;
using System.Runtime.Serialization;
using Galrorex.Utils.Serializers;
using Xunit;

namespace Galrorex.Tests
{
	[DataContract]
	public class Shape
	{
		[DataMember]
		public string Name;
	}

	[DataContract]
	public class Circle : Shape
	{
		[DataMember]
		public double Radius;
	}

	[DataContract]
	public class Drawing
	{
		[DataMember]
		public Shape Shape;
	}

	public class SerializerTests
	{
		/// <summary>
		/// Circle must be listed because Drawing.Shape is declared as the base Shape, and a
		/// DataContract serializer only accepts derived types it is told about.
		/// </summary>
		private static readonly Type[] KnownTypes = { typeof(Circle) };

		private static void AssertCircle(object read)
		{
			// Checks the outer type and that the derived Circle, not just a Shape, came back with
			// both fields.
			var circle = Assert.IsType<Circle>(Assert.IsType<Drawing>(read).Shape);
			Assert.Equal("wheel", circle.Name);
			Assert.Equal(2.5, circle.Radius);
		}

		private static Drawing NewDrawing()
		{
			return new Drawing { Shape = new Circle { Name = "wheel", Radius = 2.5 } };
		}

		[Fact]
		public void ToXmlThenFromXmlGivesBackTheGraph()
		{
			AssertCircle(DataContractSerializerHelpers.FromXml(DataContractSerializerHelpers.ToXml(NewDrawing(), KnownTypes), KnownTypes));
		}

		[Fact]
		public void SerializeThenDeserializeGivesBackTheGraph()
		{
			string xml = DataContractSerializerHelpers.Serialize(NewDrawing(), typeof(Drawing), KnownTypes);
			AssertCircle(DataContractSerializerHelpers.Deserialize(xml, typeof(Drawing), KnownTypes));
		}

		[Fact]
		public void FromXmlWithoutSerTypeThrows()
		{
			string xml = DataContractSerializerHelpers.Serialize(NewDrawing(), typeof(Drawing), KnownTypes);
			// Serialize is given the root type explicitly, and FromXml is expected to reject its
			// output with SerializationException.
			Assert.Throws<SerializationException>(() => DataContractSerializerHelpers.FromXml(xml, KnownTypes));
		}
	}
}
