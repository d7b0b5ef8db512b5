/*
 * Drive the Picture type through its IGRPicture contract and check the results against a 12x10 red
 * image built in memory. One test pins the interface GUID, member order and DispIds. The others
 * load from a file, a named field or memory, save, render and share the OLE picture. Device
 * contexts and saved buffers are passed as integer handles registered in Handles.
 */
namespace grproLib.Tests;

using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

public class PictureTests
{
    /// <summary>A red 12x10 picture as PNG bytes.</summary>
    static readonly byte[] png = Draw();

    [Fact]
    public void ContractKeepsGuidMemberOrderAndDispIds()
    {
        // MetadataToken order follows declaration order, so the accessor methods come first,
        // followed by the properties, which carry the same DispIds.
        var members = typeof(IGRPicture).GetMembers().OrderBy(m => m.MetadataToken)
            .Select(m => m.Name + " " + m.GetCustomAttribute<DispIdAttribute>().Value);
        Assert.Equal("17807bd9-44bc-4550-b104-c2a074786bff,get_Type 1,get_Width 2,get_Height 3,get_OlePicture 4,set_OlePicture 4,Render 10,"
            + "LoadFromMemory 11,SaveToMemory 12,LoadFromField 13,LoadFromFile 14,Type 1,Width 2,Height 3,OlePicture 4",
            typeof(IGRPicture).GUID + "," + string.Join(",", members));
    }

    [Fact]
    public void LoadsAndTellsWhatItIs()
    {
        var path = Path.GetTempFileName();
        File.WriteAllBytes(path, png);
        IGRPicture picture = new Picture { Fields = { ["Photo"] = png } };
        Assert.True(picture.LoadFromFile(path));
        // Deleting the file makes the next LoadFromFile on the same path fail.
        File.Delete(path);
        Assert.Equal(new[] { 1, 12, 10 }, new[] { picture.Type, picture.Width, picture.Height });
        // Both loads must fail: an absent file and an absent field each give false.
        Assert.False(picture.LoadFromFile(path) || picture.LoadFromField("Unknown"));
        Assert.True(picture.LoadFromField("Photo"));
    }

    [Fact]
    public void SavedBytesLoadBack()
    {
        Load(png).SaveToMemory(out var handle, out var count);
        Assert.Equal(12, Load(((byte[])Handles.Get(handle)).Take(count).ToArray()).Width);
    }

    [Fact]
    public void RendersCentredOnTheBackColourAndStretched()
    {
        var canvas = new Bitmap(40, 40);
        var hdc = Handles.Add(Graphics.FromImage(canvas));
        // The red fill 0xFF0000 is blue as an OLE colour; the 12x10 image is offset by (14,15),
        // covering x 14 to 25 and y 15 to 24.
        Load(png).Render(hdc, 0, 0, 40, 40, GRPictureAlignment.Center, GRPictureSizeMode.Clip, 0xFF0000, true, GRPictureTransparentMode.None);
        Load(png).Render(hdc, 0, 0, 13, 13, GRPictureAlignment.TopLeft, GRPictureSizeMode.Stretch, 0, false, GRPictureTransparentMode.None);
        // The stretched copy covers 0 to 12, so pixel 12 is red and 13 is blue; 15 and 24 fall
        // inside the centred image, and 25 lies just below it and is blue.
        var blue = new[] { 12, 13, 15, 24, 25 }.Select(at => canvas.GetPixel(at, at).B);
        Assert.Equal("0 255 0 0 255", string.Join(" ", blue));
    }

    [Fact]
    public void SettingTheOlePictureReplacesThePicture()
    {
        IGRPicture a = Load(png), b = new Picture();
        b.OlePicture = a.OlePicture;
        a.SaveToMemory(out var aHandle, out _);
        b.SaveToMemory(out var bHandle, out _);
        // Both saves yield the same bytes, because b now holds a's picture.
        Assert.Equal(Handles.Get(aHandle), Handles.Get(bHandle));
    }

    /// <summary>
    /// The first element is passed by reference, so an empty array throws here.
    /// </summary>
    static IGRPicture Load(byte[] data)
    {
        IGRPicture picture = new Picture();
        picture.LoadFromMemory(ref data[0], data.Length);
        return picture;
    }

    static byte[] Draw()
    {
        var bitmap = new Bitmap(12, 10);
        Graphics.FromImage(bitmap).Clear(Color.Red);
        return (byte[])new ImageConverter().ConvertTo(bitmap, typeof(byte[]));
    }
}
