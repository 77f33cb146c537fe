/*
 * Pairs a link name with an arbitrary tag; ToString returns the name.
 */
namespace AnalyzerInterface
{
    public class Slink
    {
        public string LinkName { get; set; }
        public object Tag { get; set; }
        public override string ToString()
        {
            return LinkName;
        }
    }
}
