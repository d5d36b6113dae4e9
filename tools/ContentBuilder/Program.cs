using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace WagonAdventure.ContentBuilder
{
    /// <summary>
    /// Writes blank placeholder content for the game: reads the asset table (Content.tsv) and
    /// writes every asset into the given Content folder.
    /// Usage: ContentBuilder &lt;Content.tsv&gt; &lt;output Content folder&gt;
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: ContentBuilder <Content.tsv> <output Content folder>");
                return 2;
            }

            try
            {
                string outputFolder = args[1];
                List<string> cues = new List<string>();
                int count = 0;

                foreach (string line in File.ReadAllLines(args[0]))
                {
                    if (line.Trim().Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }

                    string[] fields = line.Split('\t');
                    string name = fields[0].Trim();
                    string path = Path.Combine(outputFolder, name.Replace('/', Path.DirectorySeparatorChar));

                    if (name.StartsWith("Graphics/"))
                    {
                        int width = ParseSize(fields, 1, name);
                        int height = ParseSize(fields, 2, name);
                        string fill = fields.Length > 3 ? fields[3].Trim() : "";
                        Xnb.WriteTexture(path + ".xnb", width, height, Pixels(name, width, height, fill));
                    }
                    else if (name.StartsWith("Sounds/"))
                    {
                        Xnb.WriteSilentSound(path + ".xnb");
                    }
                    else if (name.StartsWith("FX/"))
                    {
                        Xnb.WritePassThroughEffect(path + ".xnb");
                    }
                    else if (name.StartsWith("Music/"))
                    {
                        cues.Add(name.Substring("Music/".Length));
                    }
                    else
                    {
                        throw new InvalidDataException("Unknown kind of asset: " + name);
                    }
                    ++count;
                }

                if (cues.Count > 0)
                {
                    Xact.WriteMusicBanks(Path.Combine(outputFolder, "Music"), cues);
                }

                Console.WriteLine("ContentBuilder: wrote " + count + " placeholder assets to " + outputFolder);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("ContentBuilder: error: " + ex.Message);
                return 1;
            }
        }

        private static int ParseSize(string[] fields, int index, string name)
        {
            int size;
            if (fields.Length <= index || !int.TryParse(fields[index].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out size) || size <= 0)
            {
                throw new InvalidDataException("No width and height for " + name);
            }
            return size;
        }

        /// <summary>
        /// RGBA bytes, row by row. "white" and "clear" fill the whole texture; "glyphs" makes the
        /// 5x6 cells of the font white and the 1px gaps between them transparent; anything else
        /// fills it with one opaque colour picked from the asset's name.
        /// </summary>
        private static byte[] Pixels(string name, int width, int height, string fill)
        {
            byte[] colour;
            if (fill == "white" || fill == "glyphs")
            {
                colour = new byte[] { 255, 255, 255, 255 };
            }
            else if (fill == "clear")
            {
                colour = new byte[] { 0, 0, 0, 0 };
            }
            else if (fill == "")
            {
                colour = ColourOf(name);
            }
            else
            {
                throw new InvalidDataException("Unknown fill '" + fill + "' for " + name);
            }

            byte[] pixels = new byte[width * height * 4];
            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    bool gap = fill == "glyphs" && (x % 6 == 5 || y % 7 == 6);
                    if (!gap)
                    {
                        Array.Copy(colour, 0, pixels, (y * width + x) * 4, 4);
                    }
                }
            }
            return pixels;
        }

        /// <summary>
        /// A mid-bright opaque colour from a stable hash of the name, so each sprite keeps its
        /// colour from build to build and neighbouring sprites can be told apart.
        /// </summary>
        private static byte[] ColourOf(string name)
        {
            uint hash = 2166136261;
            foreach (char c in name)
            {
                hash = (hash ^ c) * 16777619;
            }
            return new byte[] { (byte)(64 + (hash & 127)), (byte)(64 + ((hash >> 8) & 127)), (byte)(64 + ((hash >> 16) & 127)), 255 };
        }
    }
}
