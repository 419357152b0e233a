using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace DO.Workflows
{
    /// <summary>
    /// Settings of one workflow step, saved to and loaded from an &lt;Instruction&gt; node.
    /// </summary>
    [DataContract]
    public abstract class InstructionBase
    {
        /// <summary>
        /// Create a new <see cref="InstructionBase"/> object.
        /// </summary>
        protected InstructionBase(Guid componentID, Guid jobTicketID)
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
        /// Create the &lt;Instruction&gt; node holding the IDs.
        /// </summary>
        /// <returns>XML data.</returns>
        public virtual XElement Serialize()
        {
            return new XElement("Instruction",
                new XAttribute("ComponentID", ComponentID),
                new XAttribute("JobTicketID", JobTicketID));
        }

        /// <summary>
        /// Create a new object of this instance's type with the IDs read from a piece of XML.
        /// </summary>
        /// <param name="xe">XML data.</param>
        /// <returns>A new object instance.</returns>
        public virtual InstructionBase Instantiate(XElement xe)
        {
            InstructionBase ins = (InstructionBase) Activator.CreateInstance(GetType());
            ins.ComponentID = Guid.Parse(xe.Attribute("ComponentID").Value);
            ins.JobTicketID = Guid.Parse(xe.Attribute("JobTicketID").Value);
            return ins;
        }
    }
}
