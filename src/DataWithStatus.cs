/*
 * Bundles a value with a status of caller-chosen types; printing shows only the value, and the
 * hash mixes both.
 */
namespace AnalyzerInterface
{
    public struct DataWithStatus<D, S>
    {
        public DataWithStatus(D d, S s)
        {
            Data = d;
            Status = s;
        }

        public D Data;

        public S Status;

        public override string ToString()
        {
            if (Data == null)
            {
                return string.Empty;
            }
            return Data.ToString();
        }

        public override int GetHashCode()
        {
            // A null part contributes 0, so the hash is the XOR of the two.
            return (Data == null ? 0 : Data.GetHashCode()) ^ (Status == null ? 0 : Status.GetHashCode());
        }

    }
}
