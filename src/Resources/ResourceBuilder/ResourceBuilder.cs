using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

/// <summary>
/// Writes the embedded resources the program looks up as blank placeholders (the first commit
/// holds no art): one .resources file a base name, from the list in resources.txt.
/// Usage: ResourceBuilder list-file output-folder
/// </summary>
static class ResourceBuilder
{
    static int Main(string[] args)
    {
        Dictionary<string, ResourceWriter> writers = new Dictionary<string, ResourceWriter>();
        foreach (string line in File.ReadAllLines(args[0]))
        {
            string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 3 || parts[0].StartsWith("#"))
            {
                continue;
            }
            ResourceWriter writer;
            if (!writers.TryGetValue(parts[0], out writer))
            {
                writer = new ResourceWriter(Path.Combine(args[1], parts[0] + ".resources"));
                writers.Add(parts[0], writer);
            }
            writer.AddResource(parts[1], CreateValue(parts));
        }
        foreach (ResourceWriter writer in writers.Values)
        {
            writer.Close();
        }
        return 0;
    }

    static object CreateValue(string[] parts)
    {
        switch (parts[2])
        {
            case "bitmap":
                return new Bitmap(16, 16, PixelFormat.Format32bppArgb);
            case "indexed":
                // 8-bit indexed with a full grey palette, for code that edits palette entries.
                Bitmap indexed = new Bitmap(16, 16, PixelFormat.Format8bppIndexed);
                ColorPalette palette = indexed.Palette;
                for (int i = 0; i < palette.Entries.Length; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                indexed.Palette = palette;
                return indexed;
            case "icon":
                return Icon.FromHandle(new Bitmap(16, 16).GetHicon());
            case "images":
                ImageList list = new ImageList();
                Image[] images = new Image[int.Parse(parts[3])];
                for (int i = 0; i < images.Length; i++)
                {
                    images[i] = new Bitmap(16, 16);
                    list.Images.Add(images[i]);
                }
                ImageListStreamer stream = list.ImageStream;
                // Mono's streamer made from a list keeps neither its images nor their size for
                // serializing: both are handed to it.
                FieldInfo imagesField = typeof(ImageListStreamer).GetField("images", BindingFlags.NonPublic | BindingFlags.Instance);
                if (imagesField != null)
                {
                    imagesField.SetValue(stream, images);
                    typeof(ImageListStreamer).GetField("image_size", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(stream, list.ImageSize);
                }
                return stream;
            case "pointf":
                return new PointF(float.Parse(parts[3]), float.Parse(parts[4]));
            default:
                throw new ArgumentException("unknown kind " + parts[2]);
        }
    }
}
