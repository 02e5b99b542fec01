// Stands in for the SharpConfig INI settings library: the members the app uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SharpConfig
{
    public class Configuration
    {
        readonly List<Section> sections = new List<Section>();

        public Section this[string name]
        {
            get
            {
                Section s = sections.Find(x => Same(x.Name, name));
                if (s == null)
                {
                    s = new Section(name);
                    sections.Add(s);
                }
                return s;
            }
        }

        public bool Contains(string name)
        {
            return sections.Exists(x => Same(x.Name, name));
        }

        internal static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        // Throws when the file is missing.
        public static Configuration LoadFromFile(string path)
        {
            Configuration cfg = new Configuration();
            Section section = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#' || line[0] == ';')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                    section = cfg[line.Substring(1, line.Length - 2).Trim()];
                else if (section != null && line.IndexOf('=') > 0)
                {
                    int i = line.IndexOf('=');
                    section[line.Substring(0, i).Trim()].StringValue = line.Substring(i + 1).Trim();
                }
            }
            return cfg;
        }

        public void SaveToFile(string path)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Section s in sections)
            {
                sb.AppendLine("[" + s.Name + "]");
                foreach (Setting st in s)
                    sb.AppendLine(st.Name + " = " + st.RawValue);
                sb.AppendLine();
            }
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }
    }

    public class Section : IEnumerable<Setting>
    {
        readonly List<Setting> settings = new List<Setting>();

        internal Section(string name) { Name = name; }

        public string Name { get; }

        public Setting this[string name]
        {
            get
            {
                Setting s = settings.Find(x => Configuration.Same(x.Name, name));
                if (s == null)
                {
                    s = new Setting(name);
                    settings.Add(s);
                }
                return s;
            }
        }

        public bool Contains(string name)
        {
            return settings.Exists(x => Configuration.Same(x.Name, name));
        }

        public IEnumerator<Setting> GetEnumerator() { return settings.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Setting
    {
        internal Setting(string name) { Name = name; }

        public string Name { get; }

        internal string RawValue = "";

        public string StringValue
        {
            get { return Unquote(RawValue); }
            set { RawValue = value ?? ""; }
        }

        // Throws on an empty or malformed value: callers fall back in their catch.
        public int IntValue
        {
            get { return int.Parse(StringValue, CultureInfo.InvariantCulture); }
            set { RawValue = value.ToString(CultureInfo.InvariantCulture); }
        }

        public bool BoolValue
        {
            get
            {
                switch (StringValue.Trim().ToLowerInvariant())
                {
                    case "true": case "yes": case "on": case "1": return true;
                    case "false": case "no": case "off": case "0": return false;
                }
                throw new FormatException("Not a bool: '" + StringValue + "'");
            }
            set { RawValue = value ? "True" : "False"; }
        }

        public void SetValue<T>(T[] values)
        {
            RawValue = "{" + string.Join(",", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))) + "}";
        }

        // Null when the value is not an array {a,b}.
        public T[] GetValueArray<T>()
        {
            string v = RawValue.Trim();
            if (v.Length < 2 || v[0] != '{' || v[v.Length - 1] != '}')
                return null;
            v = v.Substring(1, v.Length - 2);
            if (v.Trim().Length == 0)
                return new T[0];
            return v.Split(',').Select(e => (T)Convert.ChangeType(Unquote(e.Trim()), typeof(T), CultureInfo.InvariantCulture)).ToArray();
        }

        static string Unquote(string s)
        {
            return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
        }
    }
}
