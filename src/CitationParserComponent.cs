/*
 * Holds the settings and the results for a citation-parsing workflow step, but does no parsing
 * here. The constructor fills both slots with default objects, with empty GUIDs, empty strings,
 * zero counts and DecisionTree, so the getters have something to return before a workflow assigns
 * its own.
 */
using DO.Workflows;
using System;

namespace DO.ETL
{
    /// <summary>
    /// CitationParserInstruction stores this value by member name and reads it back with
    /// Enum.Parse, so renaming a member breaks saved XML.
    /// </summary>
    public enum CitationParserAlgorithm
    {
        DecisionTree,
        MarkovChain
    }

    /// <summary>
    /// Citation bibliography parser.
    /// </summary>
    public class CitationParserComponent : WorkflowComponentBase
    {

        /// <summary>
        /// Create a new <see cref="CitationParserComponent"/> object.
        /// </summary>
        public CitationParserComponent()
        {
            ComponentName = "Citation parser";
            Description = "Extract title, author, journal, etc from citation text";
            ComponentIconName = "Journal2.png";
            ComponentImageName = "Journal2.png";
            _Instruction = new CitationParserInstruction(
                Guid.Empty, Guid.Empty,
                string.Empty, string.Empty,
                string.Empty, string.Empty,
                string.Empty, string.Empty,
                string.Empty, string.Empty,
                string.Empty, string.Empty,
                string.Empty, string.Empty,
                string.Empty, string.Empty, CitationParserAlgorithm.DecisionTree
            );
            _Output = new CitationParserOutput(Guid.Empty, Guid.Empty, 0, 0);
        }

        /// <summary>
        /// Description of instructions for the component.
        /// </summary>
        public override InstructionBase Instruction
        {
            get
            {
                return _Instruction;
            }
            set
            {
                // The cast throws InvalidCastException for any other InstructionBase subtype.
                _Instruction = (CitationParserInstruction) value;
            }
        }
        private CitationParserInstruction _Instruction;

        /// <summary>
        /// Object for holding the output results from running the component.
        /// </summary>
        public override ResultBase Output
        {
            get
            {
                return _Output;
            }
            set
            {
                // The same cast rule applies: only CitationParserOutput or null is accepted.
                _Output = (CitationParserOutput) value;
            }
        }
        private CitationParserOutput _Output;
    }
}
