// Example.exe PICTURE [OUT.png] runs each job of IGRPicture once on PICTURE.
using System;
using System.Drawing;
using grproLib;

// Type, Width and Height below come from whatever picture was last loaded successfully, so the
// one-line load check guards every later use of it.
IGRPicture picture = new Picture(), copy = new Picture(), third = new Picture();
var path = args.Length > 0 ? args[0] : "PICTURE";
if (!picture.LoadFromFile(path))
{
    Console.WriteLine(path + ": not loaded");
    return 1;
}
Console.WriteLine("type {0}, {1}x{2}", picture.Type, picture.Width, picture.Height);
picture.SaveToMemory(out var handle, out var count);
var data = new byte[count];
// SaveToMemory returns a handle, not the bytes, so the bytes are fetched through Handles and
// copied before the copy loads them.
Array.Copy((byte[])Handles.Get(handle), data, count);
// Passing the first element by reference hands over the whole array, so a zero count would throw
// here on data[0].
copy.LoadFromMemory(ref data[0], count);
Console.WriteLine("saved {0} bytes, loaded {1}x{2}", count, copy.Width, copy.Height);
IGRPicture field = new Picture { Fields = { ["Photo"] = data } };
// Only names present in Fields load, so Unknown is expected to report false.
Console.WriteLine("field Photo {0}, Unknown {1}", field.LoadFromField("Photo"), field.LoadFromField("Unknown"));
third.OlePicture = picture.OlePicture;
Console.WriteLine("OLE picture to a third: {0}x{1}", third.Width, third.Height);
// With Center and Clip the picture keeps its own size and is shifted 20 pixels each way, leaving a
// 20-pixel border filled with the OLE colour 0xC08040 (red 0x40, green 0x80, blue 0xC0).
var canvas = new Bitmap(third.Width + 40, third.Height + 40);
third.Render(Handles.Add(Graphics.FromImage(canvas)), 0, 0, canvas.Width, canvas.Height, GRPictureAlignment.Center, GRPictureSizeMode.Clip, 0xC08040, true, GRPictureTransparentMode.None);
canvas.Save(args.Length > 1 ? args[1] : "render.png");
return 0;
