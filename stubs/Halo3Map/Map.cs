// Stand-in for the library that reads the game's map files. It reads and writes a small text map
// of its own layout (see README.md), not the game's files.
using System;
using System.Collections.Generic;
using System.IO;
using Halo3Map.Data;

namespace Halo3Map.Map
{
    /// <summary>
    /// A map opened from a file: its tags and the string table that StringIDs index.
    /// </summary>
    public class Map
    {
        public List<H3Tag> Tags = new List<H3Tag>();
        public List<string> Strings = new List<string>();
        public MapIO IO;

        public Map(string path)
        {
            IO = new MapIO { Out = new MapFile(path) };
            List<Dictionary<string, string>> values = new List<Dictionary<string, string>>();
            foreach (string line in File.ReadAllLines(path))
            {
                int equals = line.IndexOf(" = ");
                if (line.StartsWith("string "))
                    Strings.Add(line.Substring(7));
                else if (line.StartsWith("tag "))
                {
                    string[] words = line.Split(new[] { ' ' }, 4);
                    H3Tag tag = H3Tag.Create(words[1]);
                    tag.Map = this;
                    tag.Ident = int.Parse(words[2]);
                    tag.Name = words[3];
                    Tags.Add(tag);
                    values.Add(new Dictionary<string, string>());
                }
                else if (equals > 0 && !line.StartsWith("#"))
                    values[values.Count - 1][line.Substring(0, equals).Trim()] = line.Substring(equals + 3);
            }
            for (int i = 0; i < Tags.Count; i++)
                H3Tag.ReadFields(Tags[i], "", values[i]);
        }
    }

    public class MapIO
    {
        public MapFile Out;
    }

    /// <summary>
    /// The map file on disk, which H3Tag.Write writes a tag into.
    /// </summary>
    public class MapFile
    {
        public readonly string Path;

        public MapFile(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Replaces the lines of the tag with this ident, from its "tag" line up to the next one.
        /// </summary>
        public void WriteTag(int ident, List<string> lines)
        {
            List<string> file = new List<string>(File.ReadAllLines(Path));
            int start = file.FindIndex(line => TagIdent(line) == ident);
            int end = file.FindIndex(start + 1, line => TagIdent(line) != null);
            if (end < 0)
                end = file.Count;
            // Blank and comment lines before the next tag stay where they are.
            while (end - 1 > start && (file[end - 1].Trim() == "" || file[end - 1].StartsWith("#")))
                end--;
            file.RemoveRange(start, end - start);
            file.InsertRange(start, lines);
            File.WriteAllLines(Path, file);
        }

        private static int? TagIdent(string line)
        {
            if (!line.StartsWith("tag "))
                return null;
            return int.Parse(line.Split(' ')[2]);
        }
    }
}
