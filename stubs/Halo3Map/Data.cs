// Stand-in for the data types of the library that reads the game's map files (see Map.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Halo3Map.Data
{
    /// <summary>
    /// The base of the tag classes (the "CS plugins"). Each public field is one value of the tag,
    /// stored in the map file as a "name = value" line.
    /// </summary>
    public abstract class H3Tag
    {
        public abstract string TagType { get; }
        public abstract string Version { get; }
        public abstract string Author { get; }
        public global::Halo3Map.Map.Map Map { get; set; }
        public int Ident { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Writes the tag's fields, as they are now, into the map file in place of its old ones.
        /// </summary>
        public void Write(global::Halo3Map.Map.MapFile writer)
        {
            List<string> lines = new List<string> { "tag " + TagType + " " + Ident + " " + Name };
            WriteFields(this, "", lines);
            writer.WriteTag(Ident, lines);
        }

        internal static H3Tag Create(string tagType)
        {
            foreach (Type type in typeof(H3Tag).Assembly.GetTypes())
            {
                if (!type.IsSubclassOf(typeof(H3Tag)))
                    continue;
                H3Tag tag = (H3Tag)Activator.CreateInstance(type);
                if (tag.TagType == tagType)
                    return tag;
            }
            throw new FormatException("No tag class has the type " + tagType);
        }

        private static bool IsReflexive(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(H3Reflexive<>);
        }

        /// <summary>
        /// Sets the public fields of target from the values whose keys are prefix + field name. A
        /// reflexive's value is its chunk count, and chunk i's keys start with "name[i].".
        /// </summary>
        internal static void ReadFields(object target, string prefix, Dictionary<string, string> values)
        {
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                string key = prefix + field.Name, text;
                if (IsReflexive(field.FieldType))
                {
                    IList list = (IList)Activator.CreateInstance(field.FieldType);
                    int count = values.TryGetValue(key, out text) ? int.Parse(text) : 0;
                    for (int i = 0; i < count; i++)
                    {
                        object chunk = Activator.CreateInstance(field.FieldType.GetGenericArguments()[0]);
                        ReadFields(chunk, key + "[" + i + "].", values);
                        list.Add(chunk);
                    }
                    field.SetValue(target, list);
                }
                else if (values.TryGetValue(key, out text))
                    field.SetValue(target, Parse(field.FieldType, text, field.GetValue(target)));
            }
        }

        private static object Parse(Type type, string text, object current)
        {
            if (type == typeof(string))
                return text;
            if (type == typeof(char[]))
                return text.ToCharArray();
            if (type == typeof(char))
                return text.Length > 0 ? text[0] : '\0';
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(StringID))
                return new StringID(int.Parse(text));
            if (type == typeof(TagReference))
                return new TagReference(int.Parse(text));
            if (current is Bitmask)
            {
                FieldInfo value = type.GetField("value");
                value.SetValue(current, Convert.ChangeType(text, value.FieldType, CultureInfo.InvariantCulture));
                return current;
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static void WriteFields(object source, string prefix, List<string> lines)
        {
            foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                string key = prefix + field.Name;
                object value = field.GetValue(source);
                if (IsReflexive(field.FieldType))
                {
                    IList list = (IList)value;
                    lines.Add(key + " = " + list.Count);
                    for (int i = 0; i < list.Count; i++)
                        WriteFields(list[i], key + "[" + i + "].", lines);
                }
                else
                    lines.Add(key + " = " + Format(value));
            }
        }

        private static string Format(object value)
        {
            if (value is char[])
                return new string((char[])value);
            if (value is StringID)
                return ((StringID)value).Index.ToString();
            if (value is TagReference)
                return ((TagReference)value).Ident.ToString();
            if (value is Bitmask)
                return Format(value.GetType().GetField("value").GetValue(value));
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A tag's list of chunks. The chunks are objects, so setting a field of list[i] changes the
    /// chunk in the list.
    /// </summary>
    public class H3Reflexive<T> : List<T> where T : class
    {
    }

    /// <summary>
    /// An index into the map's string table.
    /// </summary>
    public struct StringID
    {
        public int Index;

        public StringID(int index)
        {
            Index = index;
        }
    }

    /// <summary>
    /// A reference to the tag whose ident is Ident.
    /// </summary>
    public struct TagReference
    {
        public int Ident;

        public TagReference(int ident)
        {
            Ident = ident;
        }
    }

    /// <summary>
    /// A set of flags: Flags has one entry a bit of the value, Options the names the tag class
    /// gives them.
    /// </summary>
    public interface Bitmask
    {
        bool[] Flags { get; }
        string[] Options { get; }
    }

    public struct Bitmask8 : Bitmask
    {
        public byte value;
        private readonly string[] options;

        public Bitmask8(params string[] options)
        {
            value = 0;
            this.options = options;
        }

        public bool[] Flags { get { return Bits.Of(value, 8); } }
        public string[] Options { get { return options; } }
    }

    public struct Bitmask16 : Bitmask
    {
        public short value;
        private readonly string[] options;

        public Bitmask16(params string[] options)
        {
            value = 0;
            this.options = options;
        }

        public bool[] Flags { get { return Bits.Of(value, 16); } }
        public string[] Options { get { return options; } }
    }

    public struct Bitmask32 : Bitmask
    {
        public int value;
        private readonly string[] options;

        public Bitmask32(params string[] options)
        {
            value = 0;
            this.options = options;
        }

        public bool[] Flags { get { return Bits.Of(value, 32); } }
        public string[] Options { get { return options; } }
    }

    internal static class Bits
    {
        public static bool[] Of(long value, int width)
        {
            bool[] flags = new bool[width];
            for (int i = 0; i < width; i++)
                flags[i] = (value >> i & 1) != 0;
            return flags;
        }
    }
}
