using DO.Workflows;
using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace DO.ETL
{
    /// <summary>
    /// Output from running a CitationParserComponent.
    /// </summary>
    [DataContract]
    public class CitationParserOutput : ResultBase
    {
        /// <summary>
        /// Create a new <see cref="CitationParserOutput"/> object.
        /// </summary>
        public CitationParserOutput() : base(Guid.Empty, Guid.Empty)
        {
            // Zero counts match a step that has not run yet.
            TotalRecords = 0;
            TotalCitations = 0;
        }


        /// <summary>
        /// Create a new <see cref="CitationParserOutput"/> object.
        /// </summary>
        public CitationParserOutput(Guid componentID, Guid jobTicketID, int totalRecords, int totalCitations) : base(componentID, jobTicketID)
        {
            TotalRecords = totalRecords;
            TotalCitations = totalCitations;
        }

        /// <summary>
        /// Total number of records.
        /// </summary>
        [DataMember]
        public int TotalRecords { get; set; }

        /// <summary>
        /// Total number of citations.
        /// </summary>
        [DataMember]
        public int TotalCitations { get; set; }

        /// <summary>
        /// Serialize into a piece of XML.
        /// </summary>
        /// <returns>XML data.</returns>
        public override XElement Serialize()
        {
            // 1. create the <Output> node
            XElement xe = base.Serialize();

            // 2. populate values
            xe.Add(new XAttribute("TotalRecords", TotalRecords.ToString()));
            // Counts are written with the current culture's ToString while Instantiate reads them
            // with int.Parse, so both ends should use the same culture.
            xe.Add(new XAttribute("TotalCitations", TotalCitations.ToString()));

            // 3. return final results
            return xe;
        }

        /// <summary>
        /// Instantiate from a piece of XML.
        /// </summary>
        /// <param name="xe">XML data.</param>
        /// <returns>A new object instance.</returns>
        public override ResultBase Instantiate(XElement xe)
        {
            // The base call must create this type for the cast to succeed; if it returns another
            // ResultBase subclass the cast throws InvalidCastException.
            CitationParserOutput output = (CitationParserOutput) base.Instantiate(xe);
            // Both attributes are required: a missing one makes Attribute return null and Value
            // throws, and a non-integer or out-of-range value makes int.Parse throw.
            output.TotalRecords = int.Parse(xe.Attribute("TotalRecords").Value);
            output.TotalCitations = int.Parse(xe.Attribute("TotalCitations").Value);
            return output;
        }
    }
}
