using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace DO.Workflows
{
    /// <summary>
    /// Results of running one workflow step, saved to and loaded from an &lt;Output&gt; node.
    /// </summary>
    [DataContract]
    public abstract class ResultBase
    {
        /// <summary>
        /// Create a new <see cref="ResultBase"/> object.
        /// </summary>
        protected ResultBase(Guid componentID, Guid jobTicketID)
        {
            ComponentID = componentID;
            JobTicketID = jobTicketID;
        }

        /// <summary>
        /// ID of the component.
        /// </summary>
        [DataMember]
        public Guid ComponentID { get; set; }

        /// <summary>
        /// ID of the job ticket.
        /// </summary>
        [DataMember]
        public Guid JobTicketID { get; set; }

        /// <summary>
        /// Create the &lt;Output&gt; node holding the IDs.
        /// </summary>
        /// <returns>XML data.</returns>
        public virtual XElement Serialize()
        {
            return new XElement("Output",
                new XAttribute("ComponentID", ComponentID),
                new XAttribute("JobTicketID", JobTicketID));
        }

        /// <summary>
        /// Create a new object of this instance's type with the IDs read from a piece of XML.
        /// </summary>
        /// <param name="xe">XML data.</param>
        /// <returns>A new object instance.</returns>
        public virtual ResultBase Instantiate(XElement xe)
        {
            ResultBase output = (ResultBase) Activator.CreateInstance(GetType());
            output.ComponentID = Guid.Parse(xe.Attribute("ComponentID").Value);
            output.JobTicketID = Guid.Parse(xe.Attribute("JobTicketID").Value);
            return output;
        }
    }
}
