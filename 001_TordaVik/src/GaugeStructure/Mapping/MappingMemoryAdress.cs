/*
 * Groups a start and end block number with two text values.
 */
namespace TordaVik.GaugeStructure.Mapping
{
    public struct MappingMemoryAdress
    {
        public uint StartBlockNumber;
        public uint EndBlockNumber;
        public string Beep1Str;
        public string Beep2Str;
    }
}
