using DO.Workflows;
using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace DO.ETL
{
    /// <summary>
    /// Holds the pieces of one parsed citation as plain strings; every field stays null until
    /// something assigns it.
    /// </summary>
    public class Citation
    {
        public string Journal { get; set; }
        public string PubDate { get; set; }
        public string Authors { get; set; }
        public string BookTitleOrMeetingName { get; set; }
        public string Title { get; set; }
        public string Volume { get; set; }
        public string Issue { get; set; }
        public string Pages { get; set; }
    }



    /// <summary>
    /// Citation bibliography parser.
    /// </summary>
    [DataContract]
    public class CitationParserInstruction : InstructionBase
    {
        /// <summary>
        /// Create a new <see cref="CitationParserInstruction"/> object.
        /// </summary>
        public CitationParserInstruction() : base(Guid.Empty, Guid.Empty)
        {
            // Empty strings rather than nulls keep Serialize from throwing when nothing has been
            // configured.
            ConnName = string.Empty;
            SQL = string.Empty;
            KeyField = string.Empty;
            CitationField = string.Empty;
            OutputTable = string.Empty;
            SrcKeyField = string.Empty;
            PubTimeField = string.Empty;
            TitleField = string.Empty;
            BookTitleMeetingField = string.Empty;
            AuthorsField = string.Empty;
            JournalNameField = string.Empty;
            VolumeField = string.Empty;
            IssueField = string.Empty;
            PageField = string.Empty;
            // DecisionTree is the default parsing method, matching the component's default
            // instruction.
            Algorithm = CitationParserAlgorithm.DecisionTree;
        }

        /// <summary>
        /// Create a new <see cref="CitationParserInstruction"/> object.
        /// </summary>
        public CitationParserInstruction(Guid componentID, Guid jobTicketID, string connName, string sql, string keyField, string citeTextField, string outputTable, string srcKeyField, string pubTimeField, string titleField, string bookTitleMeeting, string authorsField, string journalField, string volField, string issueField, string pageField, CitationParserAlgorithm algorithm) : base(componentID, jobTicketID)
        {
            // Arguments are stored as given; a null passed here makes Serialize throw later.
            ConnName = connName;
            SQL = sql;
            KeyField = keyField;
            CitationField = citeTextField;
            OutputTable = outputTable;
            SrcKeyField = srcKeyField;
            PubTimeField = pubTimeField;
            TitleField = titleField;
            BookTitleMeetingField = bookTitleMeeting;
            AuthorsField = authorsField;
            JournalNameField = journalField;
            VolumeField = volField;
            IssueField = issueField;
            PageField = pageField;
            Algorithm = algorithm;
        }

        /// <summary>
        /// Connection name.
        /// </summary>
        [DataMember]
        public string ConnName { get; set; }

        /// <summary>
        /// SQL for retrieving source data.
        /// </summary>
        [DataMember]
        public string SQL { get; set; }

        /// <summary>
        /// Name of key field.
        /// </summary>
        [DataMember]
        public string KeyField { get; set; }

        /// <summary>
        /// Name of citation field.
        /// </summary>
        [DataMember]
        public string CitationField { get; set; }

        /// <summary>
        /// Name of output table.
        /// </summary>
        [DataMember]
        public string OutputTable { get; set; }

        /// <summary>
        /// Name of source key field.
        /// </summary>
        [DataMember]
        public string SrcKeyField { get; set; }

        /// <summary>
        /// Name of Publication datetime field.
        /// </summary>
        [DataMember]
        public string PubTimeField { get; set; }

        /// <summary>
        /// Name of Title field.
        /// </summary>
        [DataMember]
        public string TitleField { get; set; }
        
        /// <summary>
        /// Name of Booktitle field.
        /// </summary>
        [DataMember]
        public string BookTitleMeetingField { get; set; }

        /// <summary>
        /// Name of Authors field.
        /// </summary>
        [DataMember]
        public string AuthorsField { get; set; }

        /// <summary>
        /// Name of Journal title field.
        /// </summary>
        [DataMember]
        public string JournalNameField { get; set; }

        /// <summary>
        /// Name of Volume field.
        /// </summary>
        [DataMember]
        public string VolumeField { get; set; }

        /// <summary>
        /// Name of Issue field.
        /// </summary>
        [DataMember]
        public string IssueField { get; set; }

        /// <summary>
        /// Name of Page field.
        /// </summary>
        [DataMember]
        public string PageField { get; set; }

        /// <summary>
        /// Name of algorithm to use for parsing.
        /// </summary>
        [DataMember]
        public CitationParserAlgorithm Algorithm { get; set; }

        /// <summary>
        /// Serialize into XML data
        /// </summary>
        /// <returns>XML data</returns>
        public override XElement Serialize()
        {
            // 1. create the <Instruction> node
            XElement xe = base.Serialize();

            // 2. populate values
            xe.Add(new XAttribute("ConnName", ConnName));
            // XAttribute rejects a null value, so any property set to null makes Serialize throw;
            // the constructors use string.Empty rather than null for that reason.
            xe.Add(new XAttribute("SQL", SQL));
            xe.Add(new XAttribute("KeyField", KeyField));
            xe.Add(new XAttribute("CitationField", CitationField));
            xe.Add(new XAttribute("OutputTable", OutputTable));
            xe.Add(new XAttribute("SrcKeyField", SrcKeyField));
            xe.Add(new XAttribute("PubTimeField", PubTimeField));
            xe.Add(new XAttribute("TitleField", TitleField));
            xe.Add(new XAttribute("BookTitleMeetingField", BookTitleMeetingField));
            xe.Add(new XAttribute("AuthorsField", AuthorsField));
            xe.Add(new XAttribute("JournalNameField", JournalNameField));
            xe.Add(new XAttribute("VolumeField", VolumeField));
            xe.Add(new XAttribute("IssueField", IssueField));
            xe.Add(new XAttribute("PageField", PageField));
            // The enum is stored by member name, not number, so reordering members keeps old XML
            // readable but renaming them does not.
            xe.Add(new XAttribute("Algorithm", Algorithm.ToString()));

            // 3. return final results
            return xe;
        }

        /// <summary>
        /// Instantiate from a piece of XML.
        /// </summary>
        /// <param name="xe">XML data.</param>
        /// <returns>A new object instance.</returns>
        public override InstructionBase Instantiate(XElement xe)
        {
            // Relies on the base Instantiate creating a CitationParserInstruction; any other
            // InstructionBase makes this cast throw.
            CitationParserInstruction ins = (CitationParserInstruction) base.Instantiate(xe);
            // Every attribute must be present: a missing one gives a null XAttribute and reading
            // Value throws, so XML saved before a field was added cannot be loaded.
            ins.ConnName = xe.Attribute("ConnName").Value;
            ins.SQL = xe.Attribute("SQL").Value;
            ins.KeyField = xe.Attribute("KeyField").Value;
            ins.CitationField = xe.Attribute("CitationField").Value;
            ins.OutputTable = xe.Attribute("OutputTable").Value;
            ins.SrcKeyField = xe.Attribute("SrcKeyField").Value;
            ins.PubTimeField = xe.Attribute("PubTimeField").Value;
            ins.TitleField = xe.Attribute("TitleField").Value;
            ins.BookTitleMeetingField = xe.Attribute("BookTitleMeetingField").Value;
            ins.AuthorsField = xe.Attribute("AuthorsField").Value;
            ins.JournalNameField = xe.Attribute("JournalNameField").Value;
            ins.VolumeField = xe.Attribute("VolumeField").Value;
            ins.IssueField = xe.Attribute("IssueField").Value;
            ins.PageField = xe.Attribute("PageField").Value;
            // Enum.Parse is case-sensitive and throws on an unknown name, so renaming a
            // CitationParserAlgorithm member breaks loading of XML saved with the old name.
            ins.Algorithm = (CitationParserAlgorithm) Enum.Parse(typeof(CitationParserAlgorithm), xe.Attribute("Algorithm").Value);
            return ins;
        }
    }
}
