/*
 * Round-trips a structure and an Int32 list through AdvancedValueSerializer and
 * AdvancedValueDeserializer inside one ApiValueCollection. Sample and Int32List are small
 * user-defined types. Before DeserializeValues runs, the test registers factories for the
 * structure name "Sample" and for lists of Int32. The assertions then check that both the declared
 * types and the values read back from the collection match what went in.
 */
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
using NUnit.Framework;

namespace BrimeTor.Orc.CSharp.Tests
{
	[TestFixture]
	public class SerializationTests
	{
		private class Sample : StructureBase
		{
			public Sample() : base("Sample")
			{
				// Items are addressed by the ids 1 and 2, which the Number and Text properties
				// below read and write.
				InitItem(1, DataType.Int32, 0, false);
				InitItem(2, DataType.String, null, true);
			}

			public int Number { get { return (int)GetItem(1); } set { SetItem(1, value); } }
			public string Text { get { return (string)GetItem(2); } set { SetItem(2, value); } }
		}

		private class Int32List : IListWrapper
		{
			private List<int> items = new List<int>();
			public void AddItem(object item) { items.Add((int)item); }
			public IList GetItems() { return items; }
			public void ResetItems() { items = null; }
			public int Count { get { return items.Count; } }
			public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		}

		[Test]
		public void StructureAndListSurviveSerializationRoundTrip()
		{
			// The structure type is identified by the name "Sample", the same name given to the
			// base constructor and to RegisterStructureConstructor.
			var sampleType = new DataTypeDefinition(DataType.StructurePrimaryId, "Sample");
			var listType = new DataTypeDefinition(DataType.ListPrimaryId, DataType.Int32);
			var list = new Int32List();
			list.AddItem(3);
			list.AddItem(-7);
			var values = new ApiValueCollection();
			values.AddValue(sampleType, new Sample { Number = 42, Text = "tem" });
			values.AddValue(listType, list);

			new AdvancedValueSerializer().SerializeValues(values);
			var deserializer = new AdvancedValueDeserializer();
			deserializer.RegisterStructureConstructor("Sample", () => new Sample());
			deserializer.RegisterListConstructor(DataType.Int32, () => new Int32List());
			// Deserialization works in place: the values are read back from the same collection
			// afterwards.
			deserializer.DeserializeValues(values);

			Assert.That(values.GetDataType(0), Is.EqualTo(sampleType));
			var sample = (Sample)values.GetValue(0);
			Assert.That(sample.Number, Is.EqualTo(42));
			Assert.That(sample.Text, Is.EqualTo("tem"));
			Assert.That(values.GetDataType(1), Is.EqualTo(listType));
			// The list keeps both items in their original order, including the negative one.
			Assert.That(((Int32List)values.GetValue(1)).GetItems(), Is.EqualTo(new[] { 3, -7 }));
		}
	}
}
