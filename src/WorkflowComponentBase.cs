namespace DO.Workflows
{
    /// <summary>
    /// A step that the workflow host shows and holds, with its instruction and output.
    /// </summary>
    public abstract class WorkflowComponentBase
    {
        /// <summary>
        /// Name the host shows for the component.
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// What the component does.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Name of the icon resource.
        /// </summary>
        public string ComponentIconName { get; set; }

        /// <summary>
        /// Name of the image resource.
        /// </summary>
        public string ComponentImageName { get; set; }

        /// <summary>
        /// Description of instructions for the component.
        /// </summary>
        public abstract InstructionBase Instruction { get; set; }

        /// <summary>
        /// Object for holding the output results from running the component.
        /// </summary>
        public abstract ResultBase Output { get; set; }
    }
}
