// Stand-ins over System.Drawing for what grproLib's callers get on Windows: the system's 32-bit
// handles, its OLE picture and the report engine's picture object.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using grproLib;

public static class Handles
{
    static readonly List<object> objects = new List<object> { null };

    public static int Add(object target)
    {
        objects.Add(target);
        return objects.Count - 1;
    }

    public static object Get(int handle) => objects[handle];
}

/// <summary>
/// Every member but Type throws NotSupportedException in this stub, whereas a real OLE picture
/// returns its handle, size and attributes and can render itself to a device context.
/// </summary>
public class OlePicture : stdole.IPicture
{
    public readonly byte[] Data;
    public readonly Image Image;

    public OlePicture(byte[] data)
    {
        Image = Image.FromStream(new MemoryStream(data));
        Data = data;
    }

    public short Type => 1;

    static Exception Unsupported => new NotSupportedException();
    public int Handle => throw Unsupported;
    public int hPal { get => throw Unsupported; set => throw Unsupported; }
    public int Width => throw Unsupported;
    public int Height => throw Unsupported;
    public int CurDC => throw Unsupported;
    public int Attributes => throw Unsupported;
    public bool KeepOriginalFormat { get => throw Unsupported; set => throw Unsupported; }
    public void Render(int hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, IntPtr prcWBounds) => throw Unsupported;
    public void SelectPicture(int hdcIn, out int phdcOut, out int phbmpOut) => throw Unsupported;
    public void PictureChanged() => throw Unsupported;
    public void SaveAsFile(IntPtr pstm, bool fSaveMemCopy, out int pcbSize) => throw Unsupported;
    public void SetHdc(int hdc) => throw Unsupported;
}

public class Picture : IGRPicture
{
    /// <summary>What a report hands the engine: field names and their bytes.</summary>
    public readonly Dictionary<string, byte[]> Fields = new Dictionary<string, byte[]>();

    OlePicture picture;

    public short Type => picture?.Type ?? 0;
    public int Width => picture?.Image.Width ?? 0;
    public int Height => picture?.Image.Height ?? 0;

    public stdole.IPicture OlePicture
    {
        get => picture;
        set => picture = (OlePicture)value;
    }

    public void Render(int hdc, int Left, int Top, int Width, int Height, GRPictureAlignment PictureAlignment, GRPictureSizeMode PictureSizeMode, uint BackColor, bool FillBack, GRPictureTransparentMode Transparent)
    {
        var graphics = (Graphics)Handles.Get(hdc);
        var bounds = new Rectangle(Left, Top, Width, Height);
        if (FillBack)
            graphics.FillRectangle(new SolidBrush(ColorTranslator.FromOle((int)BackColor)), bounds);
        if (picture == null)
            return;
        if (PictureSizeMode == GRPictureSizeMode.Clip)
        {
            if (PictureAlignment == GRPictureAlignment.Center)
                bounds.Offset((Width - this.Width) / 2, (Height - this.Height) / 2);
            bounds.Size = picture.Image.Size;
        }
        graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
        graphics.DrawImage(picture.Image, bounds);
    }

    public unsafe void LoadFromMemory(ref byte pData, int ByteCount)
    {
        var data = new byte[ByteCount];
        fixed (byte* first = &pData)
            new UnmanagedMemoryStream(first, ByteCount).Read(data, 0, ByteCount);
        Load(data);
    }

    public void SaveToMemory(out int ppData, out int pBytesCount)
    {
        ppData = Handles.Add(picture.Data);
        pBytesCount = picture.Data.Length;
    }

    public bool LoadFromField(string DataField)
    {
        Fields.TryGetValue(DataField, out var data);
        return Load(data);
    }

    public bool LoadFromFile(string PathFile) => Load(File.Exists(PathFile) ? File.ReadAllBytes(PathFile) : null);

    bool Load(byte[] data)
    {
        try
        {
            picture = new OlePicture(data);
        }
        catch (ArgumentException)
        {
            picture = null;
        }
        return picture != null;
    }
}
