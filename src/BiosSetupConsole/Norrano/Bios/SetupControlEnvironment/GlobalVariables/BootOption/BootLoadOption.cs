namespace Norrano.Bios.SetupControlEnvironment.GlobalVariables.BootOption
{
    /// <summary>
    /// One boot load option: GroupNumber is its Boot#### number, SequenceNumber its place in the
    /// boot order (0 first).
    /// </summary>
    public class BootLoadOption
    {
        public string Type { get; set; }

        public int SequenceNumber { get; set; }

        public int GroupNumber { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Lists without an item template show the description.
        /// </summary>
        public override string ToString()
        {
            return this.Description;
        }
    }
}
