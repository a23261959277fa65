// Stand-in for the TV Server's TvDatabase (the TV Server is not rebuilt): its Channel and Setting
// tables, read for real through the Gentle.Framework stand-in.
using System.Collections;
using Gentle.Framework;

namespace TvDatabase
{
    public class Channel
    {
        public string DisplayName { get; set; }
    }

    public class Setting
    {
        public string Value { get; set; }
    }

    public class TvBusinessLayer
    {
        /// <summary>The setting stored under tag, or one holding defaultValue when there is none.</summary>
        public Setting GetSetting(string tagName, string defaultValue)
        {
            SqlBuilder sb = new SqlBuilder(StatementType.Select, typeof(Setting));
            sb.AddConstraint(Operator.Equals, "tag", tagName);
            IList settings = ObjectFactory.GetCollection(typeof(Setting), sb.GetStatement(true).Execute());
            return settings.Count > 0 ? (Setting)settings[0] : new Setting { Value = defaultValue };
        }
    }
}
