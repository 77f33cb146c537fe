/*
 * Maps a tag to display text through a static dictionary common to all instances, filled by the
 * two-argument constructor.
 */
using System.Collections.Generic;

namespace AnalyzerInterface
{
    public class OrderTypeTag
    {
        static readonly Dictionary<string, string> _dict = new Dictionary<string, string>();
        string _tag;

        static void TryAdd(string key, string display)
        {
            if (!_dict.ContainsKey(key))
                _dict.Add(key, display);
        }
        static public string GetDisplay(string tag)
        {
            // An unregistered tag is returned unchanged, so Display falls back to the raw tag.
            if (!_dict.ContainsKey(tag))
                return tag;
            return _dict[tag];
        }


        public OrderTypeTag(string tag)
        {
            _tag = tag;
        }

        public OrderTypeTag(string tag, string display)
        {
            _tag = tag;
            // A later display for an already registered tag is ignored, so the first one stays.
            TryAdd(tag, display);
        }

        public string Tag { get { return _tag; } }

        public string Display { get { return GetDisplay(_tag); } }

    }
}
