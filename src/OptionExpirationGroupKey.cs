/*
 * Builds a key from an instrument's expiration date, contract size, deliverable, expiration style
 * and expiry type. Equals and GetHashCode both use all five fields, so matching keys collapse to
 * one dictionary entry. CompareTo orders keys by the same fields in the same sequence.
 */
using System;

namespace AnalyzerInterface
{
    public class OptionExpirationGroupKey : IComparable
    {
        public System.DateTime Expiration;
        public Int32 ContractSize;
        public string Deliverable;
        public ExpirationStyle ExpirStyle;
        public ExpiryType ExpirType;

        public OptionExpirationGroupKey(IInstrument o)
        {
            Expiration = o.Expiration.Value;
            ContractSize = o.ContractSize.Value;
            Deliverable = o.Deliverable.Value;
            ExpirStyle = o.ExpirStyle.Value;
            ExpirType = o.ExpirType.Value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is OptionExpirationGroupKey))
                return false;

            OptionExpirationGroupKey key = (OptionExpirationGroupKey)obj;
            return Expiration == key.Expiration &&
                   ContractSize == key.ContractSize &&
                   Deliverable == key.Deliverable &&
                   ExpirStyle == key.ExpirStyle &&
                   ExpirType == key.ExpirType;
        }

        /// <summary>
        /// Fields act as successive tie-breakers: with equal expirations, contract sizes 10 and 100
        /// decide, and the 10 key sorts first. A non-key argument, null included, gives -1.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            if (!(obj is OptionExpirationGroupKey))
                return -1;

            OptionExpirationGroupKey o = (OptionExpirationGroupKey)obj;
            Int32 res = this.Expiration.CompareTo(o.Expiration);
            if (res != 0)
                return res;
            res = this.ContractSize.CompareTo(o.ContractSize);
            if (res != 0)
                return res;
            res = this.Deliverable.CompareTo(o.Deliverable);
            if (res != 0)
                return res;
            res = this.ExpirStyle.CompareTo(o.ExpirStyle);
            if (res != 0)
                return res;
            res = this.ExpirType.CompareTo(o.ExpirType);
            if (res != 0)
                return res;

            return 0;
        }


        /// <summary>
        /// XOR of the five hashes that Equals compares keeps equal keys hashing alike; as the
        /// fields are public and mutable, a stored key must not be changed.
        /// </summary>
        public override int GetHashCode()
        {
            return Expiration.GetHashCode() ^
                   ContractSize.GetHashCode() ^
                    Deliverable.GetHashCode() ^
                   ExpirStyle.GetHashCode() ^
                   ExpirType.GetHashCode()
                    ;
        }
    }
}
