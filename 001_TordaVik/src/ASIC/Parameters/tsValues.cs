namespace TordaVik.ASIC.Parameters
{
    /// <summary>
    /// One choice offered by a parameter dialog: the label shown and the value it stands for (a
    /// bit number in a bit list, the value sent in a combo list).
    /// </summary>
    public struct tsValues
    {
        /// <summary>
        /// Label shown to the user
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Bit number or value sent to the ASIC
        /// </summary>
        public uint Value { get; }

        public tsValues(string pName, uint pValue)
        {
            Name = pName;
            Value = pValue;
        }
    }
}
