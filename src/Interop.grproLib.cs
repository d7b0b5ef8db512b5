/*
 * Gives .NET code a typed view of a native COM picture object through the runtime's COM interop.
 * The interface is imported by its GUID, and each member calls into the native object rather than
 * running managed code. Callers load image data from a byte buffer, a field name or a file path,
 * read the picture's size, and draw it onto a device context. The enums below pick the alignment,
 * sizing and transparency used when drawing.
 */
namespace grproLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID binds the interface to the native one. Because it is dual, calls
    /// can go through the vtable in declaration order or through IDispatch by DispId, so member
    /// order and DispIds must both match the type library.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("17807BD9-44BC-4550-B104-C2A074786BFF")]
    public interface IGRPicture
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        short Type
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int Width
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Height
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The getter and setter share DispId 4 because COM treats them as one property with a get
        /// and a put accessor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        stdole.IPicture OlePicture
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The device context handle goes across as a 32-bit int through the OLE_HANDLE alias, and
        /// each enum goes across as its integer value, so Center is sent as 1 and Stretch as 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Render([In] [ComAliasName("stdole.OLE_HANDLE")] int hdc, [In] int Left, [In] int Top, [In] int Width, [In] int Height, [In] [ComAliasName("grproLib.GRPictureAlignment")] GRPictureAlignment PictureAlignment, [In] [ComAliasName("grproLib.GRPictureSizeMode")] GRPictureSizeMode PictureSizeMode, [In] uint BackColor, [In] bool FillBack, [In] [ComAliasName("grproLib.GRPictureTransparentMode")] GRPictureTransparentMode Transparent);
        
        /// <summary>
        /// The ref byte parameter passes the address of a single byte, so pass the first element of
        /// an array, for example ref buffer[0] with ByteCount set to buffer.Length. An empty array
        /// has no element 0 and throws before the call is made.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFromMemory([In] ref byte pData, [In] int ByteCount);
        
        /// <summary>
        /// The data comes back as a 32-bit handle value, not a managed array, and pBytesCount gives
        /// its length in bytes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToMemory([ComAliasName("stdole.OLE_HANDLE")] out int ppData, out int pBytesCount);
        
        /// <summary>
        /// The string is marshalled as a BSTR, and the bool result reports whether the load
        /// succeeded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LoadFromField([In] [MarshalAs(UnmanagedType.BStr)] string DataField);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string PathFile);
    }
    
    /// <summary>Values of this project's own, not the type library's.</summary>
    public enum GRPictureAlignment
    {
        TopLeft = 0,
        Center = 1,
    }
    
    public enum GRPictureSizeMode
    {
        Clip = 0,
        Stretch = 1,
    }
    
    /// <summary>
    /// A C# enum accepts any int, so a value without a name here can still be cast and passed to
    /// Render.
    /// </summary>
    public enum GRPictureTransparentMode
    {
        None = 0,
    }
}
