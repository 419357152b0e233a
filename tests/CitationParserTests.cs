/*
 * Checks with xUnit that the citation parser component starts with set names, an embedded icon and
 * default settings, and that it refuses instruction or output objects of other types. It also
 * checks that its instruction and output survive a trip through their own XML form and through
 * DataContractSerializer. Helpers build a fully filled instruction and compare two objects
 * property by property, and the XML tests also pin which exception each kind of malformed input
 * raises.
 */
using DO.ETL;
using DO.Workflows;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Xunit;

namespace DO.ETL.Tests
{
    public class CitationParserTests
    {
        /// <summary>
        /// A bare InstructionBase subtype, used only to show that the component's Instruction
        /// setter throws InvalidCastException for any type but its own.
        /// </summary>
        private class OtherInstruction : InstructionBase
        {
            public OtherInstruction() : base(Guid.Empty, Guid.Empty) { }
        }

        private class OtherOutput : ResultBase
        {
            public OtherOutput() : base(Guid.Empty, Guid.Empty) { }
        }

        /// <summary>
        /// Gives every string setting a distinct value and picks MarkovChain rather than the
        /// DecisionTree default, so a round trip that drops or swaps a field or falls back to the
        /// default fails the comparison.
        /// </summary>
        private static CitationParserInstruction NewInstruction()
        {
            return new CitationParserInstruction(Guid.NewGuid(), Guid.NewGuid(),
                "conn", "select * from refs", "id", "cite", "parsed", "src_id", "pub_time", "title",
                "book_title", "authors", "journal", "volume", "issue", "pages", CitationParserAlgorithm.MarkovChain);
        }

        /// <summary>
        /// Checks the exact runtime type first, so Instantiate must return the concrete subtype,
        /// then compares every public property read through reflection.
        /// </summary>
        private static void AssertSameProperties(object expected, object actual)
        {
            Assert.IsType(expected.GetType(), actual);
            foreach (var property in expected.GetType().GetProperties())
            {
                Assert.Equal(property.GetValue(expected), property.GetValue(actual));
            }
        }

        [Fact]
        public void NewComponentPresentsItselfWithDefaultsReadyToSave()
        {
            var component = new CitationParserComponent();
            Assert.Equal("Citation parser", component.ComponentName);
            Assert.Equal("Extract title, author, journal, etc from citation text", component.Description);
            using (var icon = typeof(CitationParserComponent).Assembly.GetManifestResourceStream(component.ComponentIconName))
            {
                Assert.NotNull(icon);
            }

            XElement instruction = component.Instruction.Serialize();
            Assert.Equal("Instruction", instruction.Name.LocalName);
            Assert.Equal("DecisionTree", (string) instruction.Attribute("Algorithm"));
            Assert.Equal(string.Empty, (string) instruction.Attribute("ConnName"));
            XElement output = component.Output.Serialize();
            Assert.Equal("Output", output.Name.LocalName);
            Assert.Equal("0", (string) output.Attribute("TotalRecords"));
            Assert.Equal("0", (string) output.Attribute("TotalCitations"));

            Assert.Throws<InvalidCastException>(() => component.Instruction = new OtherInstruction());
            Assert.Throws<InvalidCastException>(() => component.Output = new OtherOutput());
        }

        [Fact]
        public void InstructionRoundTripsThroughXml()
        {
            var component = new CitationParserComponent();
            component.Instruction = NewInstruction();
            XElement xe = component.Instruction.Serialize();
            Assert.Equal("MarkovChain", (string) xe.Attribute("Algorithm"));
            AssertSameProperties(component.Instruction, component.Instruction.Instantiate(xe));

            // Works on a copy so xe stays whole for the algorithm check below; a missing PageField
            // attribute is expected to end in NullReferenceException.
            XElement missing = new XElement(xe);
            missing.Attribute("PageField").Remove();
            Assert.Throws<NullReferenceException>(() => component.Instruction.Instantiate(missing));
            // An algorithm name that is not one of the enum's names, here NeuralNet, is expected
            // to make Instantiate throw ArgumentException.
            xe.SetAttributeValue("Algorithm", "NeuralNet");
            Assert.Throws<ArgumentException>(() => component.Instruction.Instantiate(xe));
        }

        [Fact]
        public void OutputRoundTripsThroughXml()
        {
            var component = new CitationParserComponent();
            component.Output = new CitationParserOutput(Guid.NewGuid(), Guid.NewGuid(), 12, 34);
            XElement xe = component.Output.Serialize();
            AssertSameProperties(component.Output, component.Output.Instantiate(xe));

            // The totals are read back as numbers, so a non-numeric value such as "many" is
            // expected to raise FormatException.
            xe.SetAttributeValue("TotalCitations", "many");
            Assert.Throws<FormatException>(() => component.Output.Instantiate(xe));
        }

        [Fact]
        public void InstructionAndOutputRoundTripThroughDataContractSerializer()
        {
            object[] values = { NewInstruction(), new CitationParserOutput(Guid.NewGuid(), Guid.NewGuid(), 12, 34) };
            foreach (object value in values)
            {
                var serializer = new DataContractSerializer(value.GetType());
                using (var stream = new MemoryStream())
                {
                    serializer.WriteObject(stream, value);
                    // Rewinds the stream after writing, since ReadObject reads from the current
                    // position, which would otherwise be the end.
                    stream.Position = 0;
                    AssertSameProperties(value, serializer.ReadObject(stream));
                }
            }
        }
    }
}
