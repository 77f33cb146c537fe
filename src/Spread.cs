/*
 * Models a named spread as a list of legs, each pairing an instrument with an integer ratio. A
 * spread also has a side, a description and an id that stays -1 until assigned. The copy
 * constructor rebuilds each leg as a new Leg object. Legs returns the live list, so callers add
 * and remove legs through it.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace AnalyzerInterface
{
    public class Spread : ISpread
    {
        #region public class data members

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description { get; set; }

        public Side Side { get; set; }

        #endregion public class data members

        private List<ISpreadLeg> legs;
        private int uid = -1;
        private string name;

        public Spread()
        {
            legs = new List<ISpreadLeg>();
        }

        public Spread(int id)
            : this()
        {
            uid = id;
        }

        public Spread(string name)
            : this()
        {
            Name = name;
        }

        /// <summary>
        /// Copies the id, name, side and legs, but not Description. Each leg becomes a plain Leg
        /// with the same instrument and ratio, so derived leg types and their extra values are not
        /// kept.
        /// </summary>
        public Spread(ISpread other)
            : this()
        {
            uid = other.SpreadID;
            Name = other.Name;
            Side = other.Side;

            foreach (ISpreadLeg leg in other.Legs) legs.Add(new Leg(leg));
        }

        public int SpreadID
        {
            get { return uid; }
            set { uid = value; }
        }

        public List<ISpreadLeg> Legs
        {
            get { return legs; }
        }

        #region Leg

        public class Leg : ISpreadLeg
        {
            private IInstrument row;
            private int ratio;
            private int id = -1;

            /// <summary>
            /// Takes only the instrument and ratio, so Id starts at -1 again. Unlike the other
            /// constructor, it does not check for a null instrument.
            /// </summary>
            public Leg(ISpreadLeg other)
            {
                row = other.DataRow;
                ratio = other.Ratio;
            }

            public Leg(IInstrument instr, int Ratio)
            {
                if (instr == null)
                    throw new ArgumentNullException();

                row = instr;
                ratio = Ratio;
            }

            public int Id
            {
                get { return id; }
                set { id = value; }
            }

            public IInstrument DataRow
            {
                get { return row; }
            }

            public int Ratio
            {
                get { return ratio; }
                set { ratio = value; }
            }
        }

        #endregion
    }
}
