/*
 * Keeps named string settings in an ordered list and reads and writes them as "name|value" lines.
 * Typed getters and setters convert through strings. load parses text or an array of lines, adding
 * new names and updating existing ones. Set always stores the value. Both raise SettingChanged.
 * GetData writes the same line format that load reads, so saveTo followed by loadFrom restores the
 * items. Lookups are case-sensitive linear name matches, and a missing name gives "", 0, false, an
 * empty list or a default DateTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TaldaVan
{
    public class Settings
    {
        public List<SettingsItem> Items = new List<SettingsItem>();

        public delegate void SettingChangedHandler(object sender, SettingsEventArgs e);
        public event SettingChangedHandler SettingChanged;

        public void loadFrom(string path)
        {
            if (File.Exists(path))
            {
                Console.WriteLine("Loading settings from \"{0}\"", path);
                load(File.ReadAllText(path));
            }
            else
            {
                Console.WriteLine("Settings not loaded!");
            }
        }

        public void load(string data)
        {
            // Text without any line break is one entry. Otherwise, splitting on both '\r' and '\n'
            // with RemoveEmptyEntries leaves no empty entries from "\r\n" endings, so "a|1\r\nb"
            // gives "a|1" and "b".
            string[] lines = new string[] { data };
            if (data.Contains("\n") || data.Contains("\r"))
                lines = data.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            load(lines);
        }

        public void load(params string[] data)
        {
            foreach (var a in data)
            {
                bool exists = false;
                foreach (SettingsItem b in Items)
                {
                    // The name is the text before the first '|'. Only the first matching item is
                    // updated, so load never adds a second item for a known name.
                    if (b.name == a.Split('|')[0])
                    {
                        exists = true;
                        // An existing name raises SettingChanged only when its value actually
                        // differs; a bare name is the flag value "true", as below.
                        string value = a.Contains("|") ? a.Split(new char[] { '|' }, 2)[1] : "true";
                        if (b.value != value)
                        {
                            b.value = value;
                            if (SettingChanged != null)
                                SettingChanged(this, new SettingsEventArgs(b.name, b.value));
                        }
                        break;
                    }
                }

                if (!exists)
                {
                    // An entry with an empty name, such as "" or "|x", is dropped without an
                    // event.
                    if (a.Split('|')[0] != "")
                    {
                        if (a.Contains("|"))
                        {
                            // Splitting with a count of 2 keeps later pipes in the value:
                            // "list|a|b|" stores name "list" with value "a|b|", which
                            // GetStringArray later reads as a and b.
                            Items.Add(new SettingsItem(a.Split('|')[0], a.Split(new char[] { '|' }, 2)[1]));
                            if (SettingChanged != null)
                                SettingChanged(this, new SettingsEventArgs(a.Split('|')[0], a.Split(new char[] { '|' }, 2)[1]));
                        }
                        else
                        {
                            Items.Add(new SettingsItem(a, "true"));
                            if (SettingChanged != null)
                                SettingChanged(this, new SettingsEventArgs(a, "true"));
                        }
                    }
                }
            }
        }

        public string GetData()
        {
            string data = "";
            foreach (var a in Items)
            {
                // Each item becomes "name|value\r\n". Because load splits at the first '|' and at
                // line breaks, a name containing '|' or either part containing a line break does
                // not come back the same.
                data = data + a.name + "|" + a.value + "\r\n";
            }
            return data;
        }

        public void saveTo(string path)
        {
            File.WriteAllText(path, GetData());
        }

        // all gets
        public string GetString(string name)
        {
            foreach (SettingsItem item in Items)
                if (item.name == name)
                    return item.value;
            return "";
        }
        public int GetInt(string name)
        {
            foreach (SettingsItem item in Items)
                if (item.name == name)
                {
                    int o;
                    // When TryParse fails, o is 0, so a stored "abc" reads as 0, the same as a
                    // missing name.
                    int.TryParse(item.value, out o);
                    return o;
                }
            return 0;
        }

        public bool GetBool(string name)
        {
            foreach (SettingsItem item in Items)
                if (item.name == name)
                    if (item.value.ToLower() == "true")
                        return true;
                    else
                        return false;
            return false;
        }

        public List<string> GetStringArray(string name)
        {
            foreach (SettingsItem item in Items)
                if (item.name == name)
                    return new List<string>(item.value.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries));
            return new List<string>();
        }

        public DateTime GetDateTime(string name)
        {
            // Set(DateTime) and DateTime.Parse both use the current culture's format. Text that
            // Parse rejects is caught and ends in the default DateTime.
            try
            {
                foreach (SettingsItem item in Items)
                    if (item.name == name)
                        return DateTime.Parse(item.value);
            }
            catch
            {

            }
            return new DateTime();
        }

        // Exists
        public bool Exists(string name)
        {
            bool exists = false;
            foreach (SettingsItem item in Items)
                if (item.name == name)
                    exists = true;

            return exists;
        }

        // Sets
        public void Set(string name, string value)
        {
            bool isNew = true;

            // Unlike load, every item with this name is overwritten, and SettingChanged fires even
            // when the value is the same.
            foreach (SettingsItem item in Items)
                if (item.name == name)
                {
                    item.value = value;
                    isNew = false;
                }

            if (isNew)
                Items.Add(new SettingsItem(name, value));

            if (SettingChanged != null)
                SettingChanged(this, new SettingsEventArgs(name, value));
        }
        public void Set(string name, int value)
        {
            Set(name, value.ToString());
        }

        public void Set(string name, bool value)
        {
            Set(name, value.ToString());
        }

        public void Set(string name, IEnumerable<string> value)
        {
            string tmp = "";
            // Every element gets a trailing '|', so ["a","b"] is stored as "a|b|" and an empty
            // sequence as "".
            foreach (string str in value)
                tmp += str + "|";
            Set(name, tmp);
        }

        public void Set(string name, DateTime value)
        {
            Set(name, value.ToString());
        }

        public void Remove(string name)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].name == name)
                    Items.RemoveAt(i);
            }
        }

        public void Clear()
        {
            Items.Clear();
        }
    }

    public class SettingsItem
    {
        public string name, value;
        public SettingsItem(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
    }

    public class SettingsEventArgs : EventArgs
    {
        public string Name, Value;
        public SettingsEventArgs(string Name, string Value)
        {
            this.Name = Name;
            this.Value = Value;
        }
    }
}
