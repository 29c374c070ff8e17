/*
 * Forwards OpenGL calls for program parameters, raster position, pixel readback, rectangles,
 * replacement codes, secondary colour, filters and shader setup from static GlApi methods to
 * fields of GlFunctionDelegates. Each method hands its arguments on unchanged in a single call,
 * and only RenderMode returns a value. Overloads that differ by array element type or by IntPtr go
 * to separate delegate fields suffixed Short, Int, Float, Double or Ptr, so the argument type
 * chosen at the call site decides which binding runs. No state is kept here. What persists lives
 * in those fields and in the current GL context, so GL's ordering applies, such as ReadBuffer
 * before ReadPixels.
 */
using System;
using Support;

namespace Graphics3D.OpenGL
{
    public partial class GlApi
    {
        #region auto generated

        /// <summary>
        /// Sets one four-component local parameter of the program bound to target. rfparams must
        /// address four consecutive floats, read in x, y, z, w order, and is passed on as a raw
        /// address with no length check.
        /// </summary>
        public static void ProgramLocalParameter4fvARB(int target, int index, IntPtr rfparams)
        {
            GlFunctionDelegates.pglProgramLocalParameter4fvARB(target, index, rfparams);
        }

        /// <summary>
        /// name holds the parameter name as bytes and len says how many of them count, so a
        /// five-letter name passes a five-element array and len 5. The four doubles become the x,
        /// y, z, w value of that name in program id.
        /// </summary>
        public static void ProgramNamedParameter4dNV(int id, int len, byte[] name, double x, double y, double z, double w)
        {
            GlFunctionDelegates.pglProgramNamedParameter4dNV(id, len, name, x, y, z, w);
        }

        /// <summary>
        /// Same call with the name at an unmanaged address, routed to the Ptr delegate. The caller
        /// owns that memory and must keep len bytes readable there for the duration of the call.
        /// </summary>
        public static void ProgramNamedParameter4dNV(int id, int len, IntPtr name, double x, double y, double z, double w)
        {
            GlFunctionDelegates.pglProgramNamedParameter4dNVPtr(id, len, name, x, y, z, w);
        }

        /// <summary>
        /// v must hold at least four doubles, x, y, z, w in order. The wrapper passes the array
        /// through without checking its length.
        /// </summary>
        public static void ProgramNamedParameter4dvNV(int id, int len, byte[] name, double[] v)
        {
            GlFunctionDelegates.pglProgramNamedParameter4dvNV(id, len, name, v);
        }

        /// <summary>
        /// Pointer form of the vector overload. Both name and v are raw addresses, with v pointing
        /// at four doubles.
        /// </summary>
        public static void ProgramNamedParameter4dvNV(int id, int len, IntPtr name, IntPtr v)
        {
            GlFunctionDelegates.pglProgramNamedParameter4dvNVPtr(id, len, name, v);
        }

        /// <summary>
        /// Single-precision counterpart of the double overload above, with the same name and len
        /// pairing. It goes to its own float delegate rather than being widened to the double one.
        /// </summary>
        public static void ProgramNamedParameter4fNV(int id, int len, byte[] name, float x, float y, float z, float w)
        {
            GlFunctionDelegates.pglProgramNamedParameter4fNV(id, len, name, x, y, z, w);
        }

        public static void ProgramNamedParameter4fNV(int id, int len, IntPtr name, float x, float y, float z, float w)
        {
            GlFunctionDelegates.pglProgramNamedParameter4fNVPtr(id, len, name, x, y, z, w);
        }

        public static void ProgramNamedParameter4fvNV(int id, int len, byte[] name, float[] v)
        {
            GlFunctionDelegates.pglProgramNamedParameter4fvNV(id, len, name, v);
        }

        public static void ProgramNamedParameter4fvNV(int id, int len, IntPtr name, IntPtr v)
        {
            GlFunctionDelegates.pglProgramNamedParameter4fvNVPtr(id, len, name, v);
        }

        /// <summary>
        /// Sets parameter number index of target to (x, y, z, w). Unlike the named forms, it
        /// addresses the parameter by position, and the doubles are passed on without narrowing to
        /// float.
        /// </summary>
        public static void ProgramParameter4dNV(int target, int index, double x, double y, double z, double w)
        {
            GlFunctionDelegates.pglProgramParameter4dNV(target, index, x, y, z, w);
        }

        /// <summary>
        /// v must hold four doubles. This array form and the IntPtr form below reach different
        /// delegate fields.
        /// </summary>
        public static void ProgramParameter4dvNV(int target, int index, double[] v)
        {
            GlFunctionDelegates.pglProgramParameter4dvNV(target, index, v);
        }

        public static void ProgramParameter4dvNV(int target, int index, IntPtr v)
        {
            GlFunctionDelegates.pglProgramParameter4dvNVPtr(target, index, v);
        }

        public static void ProgramParameter4fNV(int target, int index, float x, float y, float z, float w)
        {
            GlFunctionDelegates.pglProgramParameter4fNV(target, index, x, y, z, w);
        }

        public static void ProgramParameter4fvNV(int target, int index, float[] v)
        {
            GlFunctionDelegates.pglProgramParameter4fvNV(target, index, v);
        }

        public static void ProgramParameter4fvNV(int target, int index, IntPtr v)
        {
            GlFunctionDelegates.pglProgramParameter4fvNVPtr(target, index, v);
        }

        /// <summary>
        /// Loads count consecutive four-component parameters starting at index, so v must hold 4 ×
        /// count doubles. With index 10 and count 3, v needs 12 values and fills parameters 10, 11
        /// and 12 in that order.
        /// </summary>
        public static void ProgramParameters4dvNV(int target, int index, int count, double[] v)
        {
            GlFunctionDelegates.pglProgramParameters4dvNV(target, index, count, v);
        }

        public static void ProgramParameters4dvNV(int target, int index, int count, IntPtr v)
        {
            GlFunctionDelegates.pglProgramParameters4dvNVPtr(target, index, count, v);
        }

        /// <summary>
        /// Float version of the batch load above, with the same 4 × count sizing: count 2 reads
        /// eight floats.
        /// </summary>
        public static void ProgramParameters4fvNV(int target, int index, int count, float[] v)
        {
            GlFunctionDelegates.pglProgramParameters4fvNV(target, index, count, v);
        }

        public static void ProgramParameters4fvNV(int target, int index, int count, IntPtr v)
        {
            GlFunctionDelegates.pglProgramParameters4fvNVPtr(target, index, count, v);
        }

        /// <summary>
        /// The program text arrives as a string with len given separately. The wrapper does not
        /// derive len from rvstring, so the caller keeps them in step: a 120-character program
        /// passes 120. format selects how GL parses the text.
        /// </summary>
        public static void ProgramStringARB(int target, int format, int len, string rvstring)
        {
            GlFunctionDelegates.pglProgramStringARB(target, format, len, rvstring);
        }

        /// <summary>
        /// Saves the server attribute groups chosen by the bitwise-OR mask on GL's attribute stack.
        /// Each push has to be matched by GL's pop in the same context, or the stack grows until GL
        /// reports an overflow.
        /// </summary>
        public static void PushAttrib(int mask)
        {
            GlFunctionDelegates.pglPushAttrib(mask);
        }

        /// <summary>
        /// Client-side counterpart of PushAttrib. The mask selects client state, such as vertex
        /// array and pixel store settings, which lives on a stack separate from the server
        /// attributes.
        /// </summary>
        public static void PushClientAttrib(int mask)
        {
            GlFunctionDelegates.pglPushClientAttrib(mask);
        }

        /// <summary>
        /// Duplicates the top of the matrix stack chosen by the active matrix mode. Later Rotate
        /// and Scale calls then change only the copy until it is popped.
        /// </summary>
        public static void PushMatrix()
        {
            GlFunctionDelegates.pglPushMatrix();
        }

        /// <summary>
        /// Pushes name onto the selection name stack. It only shapes hit records while RenderMode
        /// has put GL in select mode, and SelectBuffer must be set before that mode is entered.
        /// </summary>
        public static void PushName(int name)
        {
            GlFunctionDelegates.pglPushName(name);
        }

        /// <summary>
        /// Sets the raster position used by later pixel drawing, transformed by the current
        /// modelview and projection. Two-component forms leave z at 0 and w at 1, so RasterPos2d(5,
        /// 7) acts as RasterPos4d(5, 7, 0, 1).
        /// </summary>
        public static void RasterPos2d(double x, double y)
        {
            GlFunctionDelegates.pglRasterPos2d(x, y);
        }

        /// <summary>
        /// v must hold two doubles, x then y. The array and IntPtr forms go to separate delegate
        /// fields, the latter suffixed Ptr.
        /// </summary>
        public static void RasterPos2dv(double[] v)
        {
            GlFunctionDelegates.pglRasterPos2dv(v);
        }

        public static void RasterPos2dv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos2dvPtr(v);
        }

        public static void RasterPos2f(float x, float y)
        {
            GlFunctionDelegates.pglRasterPos2f(x, y);
        }

        public static void RasterPos2fv(float[] v)
        {
            GlFunctionDelegates.pglRasterPos2fv(v);
        }

        public static void RasterPos2fv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos2fvPtr(v);
        }

        /// <summary>
        /// Integer coordinates are converted by GL, so RasterPos2i(3, 4) gives the same position as
        /// RasterPos2f(3f, 4f).
        /// </summary>
        public static void RasterPos2i(int x, int y)
        {
            GlFunctionDelegates.pglRasterPos2i(x, y);
        }

        public static void RasterPos2iv(int[] v)
        {
            GlFunctionDelegates.pglRasterPos2iv(v);
        }

        public static void RasterPos2iv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos2ivPtr(v);
        }

        /// <summary>
        /// short coordinates span -32768 to 32767, so larger positions need the int, float or
        /// double forms.
        /// </summary>
        public static void RasterPos2s(short x, short y)
        {
            GlFunctionDelegates.pglRasterPos2s(x, y);
        }

        public static void RasterPos2sv(short[] v)
        {
            GlFunctionDelegates.pglRasterPos2sv(v);
        }

        public static void RasterPos2sv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos2svPtr(v);
        }

        /// <summary>
        /// Three-component forms supply z explicitly and leave w at 1.
        /// </summary>
        public static void RasterPos3d(double x, double y, double z)
        {
            GlFunctionDelegates.pglRasterPos3d(x, y, z);
        }

        public static void RasterPos3dv(double[] v)
        {
            GlFunctionDelegates.pglRasterPos3dv(v);
        }

        public static void RasterPos3dv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos3dvPtr(v);
        }

        public static void RasterPos3f(float x, float y, float z)
        {
            GlFunctionDelegates.pglRasterPos3f(x, y, z);
        }

        public static void RasterPos3fv(float[] v)
        {
            GlFunctionDelegates.pglRasterPos3fv(v);
        }

        public static void RasterPos3fv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos3fvPtr(v);
        }

        public static void RasterPos3i(int x, int y, int z)
        {
            GlFunctionDelegates.pglRasterPos3i(x, y, z);
        }

        public static void RasterPos3iv(int[] v)
        {
            GlFunctionDelegates.pglRasterPos3iv(v);
        }

        public static void RasterPos3iv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos3ivPtr(v);
        }

        public static void RasterPos3s(short x, short y, short z)
        {
            GlFunctionDelegates.pglRasterPos3s(x, y, z);
        }

        public static void RasterPos3sv(short[] v)
        {
            GlFunctionDelegates.pglRasterPos3sv(v);
        }

        public static void RasterPos3sv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos3svPtr(v);
        }

        /// <summary>
        /// GL divides clip coordinates by w, so RasterPos4f(2, 4, 0, 2) lands where RasterPos3f(1,
        /// 2, 0) does under any matrices, since both clip vectors differ only by a factor of 2.
        /// </summary>
        public static void RasterPos4d(double x, double y, double z, double w)
        {
            GlFunctionDelegates.pglRasterPos4d(x, y, z, w);
        }

        public static void RasterPos4dv(double[] v)
        {
            GlFunctionDelegates.pglRasterPos4dv(v);
        }

        public static void RasterPos4dv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos4dvPtr(v);
        }

        public static void RasterPos4f(float x, float y, float z, float w)
        {
            GlFunctionDelegates.pglRasterPos4f(x, y, z, w);
        }

        public static void RasterPos4fv(float[] v)
        {
            GlFunctionDelegates.pglRasterPos4fv(v);
        }

        public static void RasterPos4fv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos4fvPtr(v);
        }

        public static void RasterPos4i(int x, int y, int z, int w)
        {
            GlFunctionDelegates.pglRasterPos4i(x, y, z, w);
        }

        public static void RasterPos4iv(int[] v)
        {
            GlFunctionDelegates.pglRasterPos4iv(v);
        }

        public static void RasterPos4iv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos4ivPtr(v);
        }

        public static void RasterPos4s(short x, short y, short z, short w)
        {
            GlFunctionDelegates.pglRasterPos4s(x, y, z, w);
        }

        /// <summary>
        /// v must hold four shorts, read as x, y, z, w.
        /// </summary>
        public static void RasterPos4sv(short[] v)
        {
            GlFunctionDelegates.pglRasterPos4sv(v);
        }

        public static void RasterPos4sv(IntPtr v)
        {
            GlFunctionDelegates.pglRasterPos4svPtr(v);
        }

        /// <summary>
        /// Selects the colour buffer that later ReadPixels calls read from. It applies to the
        /// current context and stays in force until it is changed.
        /// </summary>
        public static void ReadBuffer(int mode)
        {
            GlFunctionDelegates.pglReadBuffer(mode);
        }

        public static void ReadInstrumentsSGIX(int marker)
        {
            GlFunctionDelegates.pglReadInstrumentsSGIX(marker);
        }

        /// <summary>
        /// Copies a width × height block whose lower-left corner is (x, y) into pixels. format and
        /// itype decide the bytes per pixel, so a 4 × 2 RGBA read of unsigned bytes needs 4 × 2 × 4
        /// = 32 bytes. The wrapper does not check the array length.
        /// </summary>
        public static void ReadPixels(int x, int y, int width, int height, int format, int itype, byte[] pixels)
        {
            GlFunctionDelegates.pglReadPixels(x, y, width, height, format, itype, pixels);
        }

        /// <summary>
        /// The element type of pixels only chooses the delegate, here the Short one. GL still lays
        /// out the data by itype, so itype should name a 16-bit type to fill the array element for
        /// element.
        /// </summary>
        public static void ReadPixels(int x, int y, int width, int height, int format, int itype, short[] pixels)
        {
            GlFunctionDelegates.pglReadPixelsShort(x, y, width, height, format, itype, pixels);
        }

        public static void ReadPixels(int x, int y, int width, int height, int format, int itype, int[] pixels)
        {
            GlFunctionDelegates.pglReadPixelsInt(x, y, width, height, format, itype, pixels);
        }

        /// <summary>
        /// Float destination, meant for a float itype. A 4 × 2 RGBA read then needs 32 floats
        /// rather than 32 bytes.
        /// </summary>
        public static void ReadPixels(int x, int y, int width, int height, int format, int itype, float[] pixels)
        {
            GlFunctionDelegates.pglReadPixelsFloat(x, y, width, height, format, itype, pixels);
        }

        /// <summary>
        /// Pointer destination for memory the caller manages. While a pixel pack buffer is bound,
        /// GL treats the value as a byte offset into that buffer rather than as an address.
        /// </summary>
        public static void ReadPixels(int x, int y, int width, int height, int format, int itype, IntPtr pixels)
        {
            GlFunctionDelegates.pglReadPixelsPtr(x, y, width, height, format, itype, pixels);
        }

        /// <summary>
        /// Draws an axis-aligned rectangle in the z = 0 plane with opposite corners (x1, y1) and
        /// (x2, y2). Rectd(0, 0, 2, 1) covers 2 × 1 units.
        /// </summary>
        public static void Rectd(double x1, double y1, double x2, double y2)
        {
            GlFunctionDelegates.pglRectd(x1, y1, x2, y2);
        }

        /// <summary>
        /// v1 and v2 each hold two doubles, the opposite corners. When x1 &lt; x2 and y1 &lt; y2,
        /// GL emits the corners counter-clockwise; swapping only the x values makes them clockwise.
        /// </summary>
        public static void Rectdv(double[] v1, double[] v2)
        {
            GlFunctionDelegates.pglRectdv(v1, v2);
        }

        public static void Rectdv(IntPtr v1, IntPtr v2)
        {
            GlFunctionDelegates.pglRectdvPtr(v1, v2);
        }

        public static void Rectf(float x1, float y1, float x2, float y2)
        {
            GlFunctionDelegates.pglRectf(x1, y1, x2, y2);
        }

        public static void Rectfv(float[] v1, float[] v2)
        {
            GlFunctionDelegates.pglRectfv(v1, v2);
        }

        public static void Rectfv(IntPtr v1, IntPtr v2)
        {
            GlFunctionDelegates.pglRectfvPtr(v1, v2);
        }

        /// <summary>
        /// Integer corners, as in Recti(0, 0, 10, 5), are converted by GL just like the float
        /// forms.
        /// </summary>
        public static void Recti(int x1, int y1, int x2, int y2)
        {
            GlFunctionDelegates.pglRecti(x1, y1, x2, y2);
        }

        public static void Rectiv(int[] v1, int[] v2)
        {
            GlFunctionDelegates.pglRectiv(v1, v2);
        }

        public static void Rectiv(IntPtr v1, IntPtr v2)
        {
            GlFunctionDelegates.pglRectivPtr(v1, v2);
        }

        /// <summary>
        /// short corners limit each coordinate to -32768 to 32767.
        /// </summary>
        public static void Rects(short x1, short y1, short x2, short y2)
        {
            GlFunctionDelegates.pglRects(x1, y1, x2, y2);
        }

        public static void Rectsv(short[] v1, short[] v2)
        {
            GlFunctionDelegates.pglRectsv(v1, v2);
        }

        public static void Rectsv(IntPtr v1, IntPtr v2)
        {
            GlFunctionDelegates.pglRectsvPtr(v1, v2);
        }

        /// <summary>
        /// equation supplies the plane coefficients as doubles. The array and IntPtr overloads
        /// reach different delegates.
        /// </summary>
        public static void ReferencePlaneSGIX(double[] equation)
        {
            GlFunctionDelegates.pglReferencePlaneSGIX(equation);
        }

        public static void ReferencePlaneSGIX(IntPtr equation)
        {
            GlFunctionDelegates.pglReferencePlaneSGIXPtr(equation);
        }

        /// <summary>
        /// Allocates storage for the renderbuffer bound to target, with the given internal format
        /// and size. Calling it again on the same renderbuffer replaces the earlier storage.
        /// </summary>
        public static void RenderbufferStorageEXT(int target, int internalformat, int width, int height)
        {
            GlFunctionDelegates.pglRenderbufferStorageEXT(target, internalformat, width, height);
        }

        /// <summary>
        /// Returns the native result unchanged. In GL, leaving select or feedback mode yields the
        /// count of hit records or feedback values written, a negative value if the buffer
        /// overflowed, and 0 if the previous mode was render.
        /// </summary>
        public static int RenderMode(int mode)
        {
            return GlFunctionDelegates.pglRenderMode(mode);
        }

        /// <summary>
        /// pointer is passed by reference, so the delegate receives the caller's IntPtr variable
        /// itself, matching a pointer-to-pointer argument. A stride of 0 means the codes are
        /// tightly packed.
        /// </summary>
        public static void ReplacementCodePointerSUN(int itype, int stride, ref IntPtr pointer)
        {
            GlFunctionDelegates.pglReplacementCodePointerSUN(itype, stride, ref pointer);
        }

        /// <summary>
        /// Sets a single replacement code from one byte, 0 to 255. The ui and us forms below carry
        /// wider codes.
        /// </summary>
        public static void ReplacementCodeubSUN(byte code)
        {
            GlFunctionDelegates.pglReplacementCodeubSUN(code);
        }

        public static void ReplacementCodeubvSUN(byte[] code)
        {
            GlFunctionDelegates.pglReplacementCodeubvSUN(code);
        }

        public static void ReplacementCodeubvSUN(IntPtr code)
        {
            GlFunctionDelegates.pglReplacementCodeubvSUNPtr(code);
        }

        /// <summary>
        /// Sends replacement code rc, colour (r, g, b) and position (x, y, z) in one call, so that
        /// vertex is emitted with that colour and code.
        /// </summary>
        public static void ReplacementCodeuiColor3fVertex3fSUN(int rc, float r, float g, float b, float x, float y, float z)
        {
            GlFunctionDelegates.pglReplacementCodeuiColor3fVertex3fSUN(rc, r, g, b, x, y, z);
        }

        /// <summary>
        /// rc is passed by reference, so the delegate gets the address of the caller's single int.
        /// c and v must each hold three floats.
        /// </summary>
        public static void ReplacementCodeuiColor3fVertex3fvSUN(ref int rc, float[] c, float[] v)
        {
            GlFunctionDelegates.pglReplacementCodeuiColor3fVertex3fvSUN(ref rc, c, v);
        }

        public static void ReplacementCodeuiColor3fVertex3fvSUN(ref int rc, IntPtr c, IntPtr v)
        {
            GlFunctionDelegates.pglReplacementCodeuiColor3fVertex3fvSUNPtr(ref rc, c, v);
        }

        /// <summary>
        /// Arguments run code, four colour values, three normal values, then three position values.
        /// Every argument after rc is a float, so a wrong order swaps attributes without any type
        /// error.
        /// </summary>
        public static void ReplacementCodeuiColor4fNormal3fVertex3fSUN(int rc, float r, float g, float b, float a, float nx, float ny, float nz, float x, float y, float z)
        {
            GlFunctionDelegates.pglReplacementCodeuiColor4fNormal3fVertex3fSUN(rc, r, g, b, a, nx, ny, nz, x, y, z);
        }

        /// <summary>
        /// c needs four floats, n three and v three, matching the Color4f, Normal3f and Vertex3f
        /// parts of the name.
        /// </summary>
        public static void ReplacementCodeuiColor4fNormal3fVertex3fvSUN(ref int rc, float[] c, float[] n, float[] v)
        {
            GlFunctionDelegates.pglReplacementCodeuiColor4fNormal3fVertex3fvSUN(ref rc, c, n, v);
        }

        public static void ReplacementCodeuiColor4fNormal3fVertex3fvSUN(ref int rc, IntPtr c, IntPtr n, IntPtr v)
        {
            GlFunctionDelegates.pglReplacementCodeuiColor4fNormal3fVertex3fvSUNPtr(ref rc, c, n, v);
        }

        /// <summary>
        /// Here the colour is four bytes, 0 to 255 per channel, while the position stays float.
        /// </summary>
        public static void ReplacementCodeuiColor4ubVertex3fSUN(int rc, byte r, byte g, byte b, byte a, float x, float y, float z)
        {
            GlFunctionDelegates.pglReplacementCodeuiColor4ubVertex3fSUN(rc, r, g, b, a, x, y, z);
        }

        /// <summary>
        /// c must hold four bytes and v three floats.
        /// </summary>
        public static void ReplacementCodeuiColor4ubVertex3fvSUN(ref int rc, byte[] c, float[] v)
        {
            GlFunctionDelegates.pglReplacementCodeuiColor4ubVertex3fvSUN(ref rc, c, v);
        }

        public static void ReplacementCodeuiColor4ubVertex3fvSUN(ref int rc, IntPtr c, IntPtr v)
        {
            GlFunctionDelegates.pglReplacementCodeuiColor4ubVertex3fvSUNPtr(ref rc, c, v);
        }

        public static void ReplacementCodeuiNormal3fVertex3fSUN(int rc, float nx, float ny, float nz, float x, float y, float z)
        {
            GlFunctionDelegates.pglReplacementCodeuiNormal3fVertex3fSUN(rc, nx, ny, nz, x, y, z);
        }

        /// <summary>
        /// n and v each need three floats, the normal and then the position.
        /// </summary>
        public static void ReplacementCodeuiNormal3fVertex3fvSUN(ref int rc, float[] n, float[] v)
        {
            GlFunctionDelegates.pglReplacementCodeuiNormal3fVertex3fvSUN(ref rc, n, v);
        }

        public static void ReplacementCodeuiNormal3fVertex3fvSUN(ref int rc, IntPtr n, IntPtr v)
        {
            GlFunctionDelegates.pglReplacementCodeuiNormal3fVertex3fvSUNPtr(ref rc, n, v);
        }

        /// <summary>
        /// The C# parameter is signed, so a code above int.MaxValue is written in its signed form;
        /// for example, unchecked((int)0xFFFFFFFF) is -1.
        /// </summary>
        public static void ReplacementCodeuiSUN(int code)
        {
            GlFunctionDelegates.pglReplacementCodeuiSUN(code);
        }

        /// <summary>
        /// This fused form takes thirteen arguments: the code, texture coordinate (s, t), four
        /// colour values, three normal values and three position values. Every argument after rc is
        /// a float.
        /// </summary>
        public static void ReplacementCodeuiTexCoord2fColor4fNormal3fVertex3fSUN(int rc, float s, float t, float r, float g, float b, float a, float nx, float ny, float nz, float x, float y, float z)
        {
            GlFunctionDelegates.pglReplacementCodeuiTexCoord2fColor4fNormal3fVertex3fSUN(rc, s, t, r, g, b, a, nx, ny, nz, x, y, z);
        }

        /// <summary>
        /// tc needs two floats, c four, n three and v three. All four arrays are forwarded as they
        /// are.
        /// </summary>
        public static void ReplacementCodeuiTexCoord2fColor4fNormal3fVertex3fvSUN(ref int rc, float[] tc, float[] c, float[] n, float[] v)
        {
            GlFunctionDelegates.pglReplacementCodeuiTexCoord2fColor4fNormal3fVertex3fvSUN(ref rc, tc, c, n, v);
        }

        public static void ReplacementCodeuiTexCoord2fColor4fNormal3fVertex3fvSUN(ref int rc, IntPtr tc, IntPtr c, IntPtr n, IntPtr v)
        {
            GlFunctionDelegates.pglReplacementCodeuiTexCoord2fColor4fNormal3fVertex3fvSUNPtr(ref rc, tc, c, n, v);
        }

        public static void ReplacementCodeuiTexCoord2fNormal3fVertex3fSUN(int rc, float s, float t, float nx, float ny, float nz, float x, float y, float z)
        {
            GlFunctionDelegates.pglReplacementCodeuiTexCoord2fNormal3fVertex3fSUN(rc, s, t, nx, ny, nz, x, y, z);
        }

        public static void ReplacementCodeuiTexCoord2fNormal3fVertex3fvSUN(ref int rc, float[] tc, float[] n, float[] v)
        {
            GlFunctionDelegates.pglReplacementCodeuiTexCoord2fNormal3fVertex3fvSUN(ref rc, tc, n, v);
        }

        public static void ReplacementCodeuiTexCoord2fNormal3fVertex3fvSUN(ref int rc, IntPtr tc, IntPtr n, IntPtr v)
        {
            GlFunctionDelegates.pglReplacementCodeuiTexCoord2fNormal3fVertex3fvSUNPtr(ref rc, tc, n, v);
        }

        /// <summary>
        /// Texture coordinate (s, t) plus position, with no colour or normal.
        /// </summary>
        public static void ReplacementCodeuiTexCoord2fVertex3fSUN(int rc, float s, float t, float x, float y, float z)
        {
            GlFunctionDelegates.pglReplacementCodeuiTexCoord2fVertex3fSUN(rc, s, t, x, y, z);
        }

        public static void ReplacementCodeuiTexCoord2fVertex3fvSUN(ref int rc, float[] tc, float[] v)
        {
            GlFunctionDelegates.pglReplacementCodeuiTexCoord2fVertex3fvSUN(ref rc, tc, v);
        }

        public static void ReplacementCodeuiTexCoord2fVertex3fvSUN(ref int rc, IntPtr tc, IntPtr v)
        {
            GlFunctionDelegates.pglReplacementCodeuiTexCoord2fVertex3fvSUNPtr(ref rc, tc, v);
        }

        /// <summary>
        /// The plainest fused form, carrying only the code and a position.
        /// </summary>
        public static void ReplacementCodeuiVertex3fSUN(int rc, float x, float y, float z)
        {
            GlFunctionDelegates.pglReplacementCodeuiVertex3fSUN(rc, x, y, z);
        }

        public static void ReplacementCodeuiVertex3fvSUN(ref int rc, float[] v)
        {
            GlFunctionDelegates.pglReplacementCodeuiVertex3fvSUN(ref rc, v);
        }

        public static void ReplacementCodeuiVertex3fvSUN(ref int rc, IntPtr v)
        {
            GlFunctionDelegates.pglReplacementCodeuiVertex3fvSUNPtr(ref rc, v);
        }

        /// <summary>
        /// Passes one code by reference, so only the single int behind code is supplied, not an
        /// array of codes.
        /// </summary>
        public static void ReplacementCodeuivSUN(ref int code)
        {
            GlFunctionDelegates.pglReplacementCodeuivSUN(ref code);
        }

        /// <summary>
        /// A 16-bit code travels in a C# short, so values above 32767 are written in signed form:
        /// 40000 becomes -25536.
        /// </summary>
        public static void ReplacementCodeusSUN(short code)
        {
            GlFunctionDelegates.pglReplacementCodeusSUN(code);
        }

        /// <summary>
        /// As with ReplacementCodeuivSUN, the address of the caller's one short is what gets
        /// passed.
        /// </summary>
        public static void ReplacementCodeusvSUN(ref short code)
        {
            GlFunctionDelegates.pglReplacementCodeusvSUN(ref code);
        }

        /// <summary>
        /// Asks GL to make resident the n programs whose ids are in programs. n must not exceed the
        /// array length, and the wrapper does not check this.
        /// </summary>
        public static void RequestResidentProgramsNV(int n, int[] programs)
        {
            GlFunctionDelegates.pglRequestResidentProgramsNV(n, programs);
        }

        public static void RequestResidentProgramsNV(int n, IntPtr programs)
        {
            GlFunctionDelegates.pglRequestResidentProgramsNVPtr(n, programs);
        }

        /// <summary>
        /// Resets the counters of target's histogram to zero. The EXT form below goes to its own
        /// delegate instead of sharing this one.
        /// </summary>
        public static void ResetHistogram(int target)
        {
            GlFunctionDelegates.pglResetHistogram(target);
        }

        public static void ResetHistogramEXT(int target)
        {
            GlFunctionDelegates.pglResetHistogramEXT(target);
        }

        /// <summary>
        /// Resets target's stored minimum and maximum to their initial values. ResetMinmaxEXT
        /// likewise uses a separate delegate.
        /// </summary>
        public static void ResetMinmax(int target)
        {
            GlFunctionDelegates.pglResetMinmax(target);
        }

        public static void ResetMinmaxEXT(int target)
        {
            GlFunctionDelegates.pglResetMinmaxEXT(target);
        }

        public static void ResizeBuffersMESA()
        {
            GlFunctionDelegates.pglResizeBuffersMESA();
        }

        /// <summary>
        /// Multiplies the current matrix by a rotation of angle degrees about the axis (x, y, z).
        /// Rotated(90, 0, 0, 1) turns (1, 0, 0) into (0, 1, 0), and GL normalises a non-unit axis.
        /// </summary>
        public static void Rotated(double angle, double x, double y, double z)
        {
            GlFunctionDelegates.pglRotated(angle, x, y, z);
        }

        /// <summary>
        /// The rotation right-multiplies the current matrix, so the most recent call acts first on
        /// vertices. Calling Scalef and then Rotatef rotates a vertex before scaling it.
        /// </summary>
        public static void Rotatef(float angle, float x, float y, float z)
        {
            GlFunctionDelegates.pglRotatef(angle, x, y, z);
        }

        /// <summary>
        /// value is the coverage fraction, clamped by GL to 0 to 1. invert is a byte used as a GL
        /// boolean, 0 for false and 1 for true, so SampleCoverage(0.25f, 1) inverts a
        /// quarter-coverage mask.
        /// </summary>
        public static void SampleCoverage(float value, byte invert)
        {
            GlFunctionDelegates.pglSampleCoverage(value, invert);
        }

        /// <summary>
        /// The ARB, EXT and SGIS forms each forward to their own delegate field, and none of them
        /// falls back to another.
        /// </summary>
        public static void SampleCoverageARB(float value, byte invert)
        {
            GlFunctionDelegates.pglSampleCoverageARB(value, invert);
        }

        /// <summary>
        /// dst, interp and swizzle are enum values passed through unchanged.
        /// </summary>
        public static void SampleMapATI(int dst, int interp, int swizzle)
        {
            GlFunctionDelegates.pglSampleMapATI(dst, interp, swizzle);
        }

        public static void SampleMaskEXT(float value, byte invert)
        {
            GlFunctionDelegates.pglSampleMaskEXT(value, invert);
        }

        public static void SampleMaskSGIS(float value, byte invert)
        {
            GlFunctionDelegates.pglSampleMaskSGIS(value, invert);
        }

        public static void SamplePatternEXT(int pattern)
        {
            GlFunctionDelegates.pglSamplePatternEXT(pattern);
        }

        public static void SamplePatternSGIS(int pattern)
        {
            GlFunctionDelegates.pglSamplePatternSGIS(pattern);
        }

        /// <summary>
        /// Scales the current matrix by (x, y, z). Scaled(2, 2, 2) doubles distances from the
        /// origin, and a zero factor flattens that axis.
        /// </summary>
        public static void Scaled(double x, double y, double z)
        {
            GlFunctionDelegates.pglScaled(x, y, z);
        }

        public static void Scalef(float x, float y, float z)
        {
            GlFunctionDelegates.pglScalef(x, y, z);
        }

        /// <summary>
        /// Sets the scissor box from its lower-left corner (x, y): Scissor(10, 20, 100, 50) keeps x
        /// 10 to 109 and y 20 to 69. It clips only while scissor testing is enabled, and a negative
        /// width or height is a GL error.
        /// </summary>
        public static void Scissor(int x, int y, int width, int height)
        {
            GlFunctionDelegates.pglScissor(x, y, width, height);
        }

        /// <summary>
        /// The parameters are C# bytes, 0 to 255, whose eight bits carry GL's signed component, so
        /// -1 is written as 255.
        /// </summary>
        public static void SecondaryColor3b(byte red, byte green, byte blue)
        {
            GlFunctionDelegates.pglSecondaryColor3b(red, green, blue);
        }

        /// <summary>
        /// Each core form and its EXT pair forward to separate delegate fields, so only the variant
        /// the caller names is reached.
        /// </summary>
        public static void SecondaryColor3bEXT(byte red, byte green, byte blue)
        {
            GlFunctionDelegates.pglSecondaryColor3bEXT(red, green, blue);
        }

        /// <summary>
        /// v must hold three components. The array overload and the IntPtr overload, routed to the
        /// Ptr delegate, are otherwise the same call.
        /// </summary>
        public static void SecondaryColor3bv(byte[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3bv(v);
        }

        public static void SecondaryColor3bv(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3bvPtr(v);
        }

        public static void SecondaryColor3bvEXT(byte[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3bvEXT(v);
        }

        public static void SecondaryColor3bvEXT(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3bvEXTPtr(v);
        }

        public static void SecondaryColor3d(double red, double green, double blue)
        {
            GlFunctionDelegates.pglSecondaryColor3d(red, green, blue);
        }

        public static void SecondaryColor3dEXT(double red, double green, double blue)
        {
            GlFunctionDelegates.pglSecondaryColor3dEXT(red, green, blue);
        }

        public static void SecondaryColor3dv(double[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3dv(v);
        }

        public static void SecondaryColor3dv(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3dvPtr(v);
        }

        public static void SecondaryColor3dvEXT(double[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3dvEXT(v);
        }

        public static void SecondaryColor3dvEXT(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3dvEXTPtr(v);
        }

        public static void SecondaryColor3f(float red, float green, float blue)
        {
            GlFunctionDelegates.pglSecondaryColor3f(red, green, blue);
        }

        public static void SecondaryColor3fEXT(float red, float green, float blue)
        {
            GlFunctionDelegates.pglSecondaryColor3fEXT(red, green, blue);
        }

        public static void SecondaryColor3fv(float[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3fv(v);
        }

        public static void SecondaryColor3fv(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3fvPtr(v);
        }

        public static void SecondaryColor3fvEXT(float[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3fvEXT(v);
        }

        public static void SecondaryColor3fvEXT(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3fvEXTPtr(v);
        }

        /// <summary>
        /// Each short holds the bit pattern of a half-precision float, not an integer, so 1.0 is
        /// passed as 0x3C00 (15360) and 0.5 as 0x3800 (14336).
        /// </summary>
        public static void SecondaryColor3hNV(short red, short green, short blue)
        {
            GlFunctionDelegates.pglSecondaryColor3hNV(red, green, blue);
        }

        public static void SecondaryColor3hvNV(short[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3hvNV(v);
        }

        public static void SecondaryColor3hvNV(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3hvNVPtr(v);
        }

        /// <summary>
        /// Signed int components map linearly to GL's colour range, so int.MaxValue is full
        /// intensity and 0 is none.
        /// </summary>
        public static void SecondaryColor3i(int red, int green, int blue)
        {
            GlFunctionDelegates.pglSecondaryColor3i(red, green, blue);
        }

        public static void SecondaryColor3iEXT(int red, int green, int blue)
        {
            GlFunctionDelegates.pglSecondaryColor3iEXT(red, green, blue);
        }

        public static void SecondaryColor3iv(int[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3iv(v);
        }

        public static void SecondaryColor3iv(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3ivPtr(v);
        }

        public static void SecondaryColor3ivEXT(int[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3ivEXT(v);
        }

        public static void SecondaryColor3ivEXT(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3ivEXTPtr(v);
        }

        public static void SecondaryColor3s(short red, short green, short blue)
        {
            GlFunctionDelegates.pglSecondaryColor3s(red, green, blue);
        }

        public static void SecondaryColor3sEXT(short red, short green, short blue)
        {
            GlFunctionDelegates.pglSecondaryColor3sEXT(red, green, blue);
        }

        public static void SecondaryColor3sv(short[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3sv(v);
        }

        public static void SecondaryColor3sv(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3svPtr(v);
        }

        public static void SecondaryColor3svEXT(short[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3svEXT(v);
        }

        public static void SecondaryColor3svEXT(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3svEXTPtr(v);
        }

        /// <summary>
        /// Unsigned byte components map 255 to full intensity, so (255, 128, 0) is roughly (1.0,
        /// 0.5, 0.0).
        /// </summary>
        public static void SecondaryColor3ub(byte red, byte green, byte blue)
        {
            GlFunctionDelegates.pglSecondaryColor3ub(red, green, blue);
        }

        public static void SecondaryColor3ubEXT(byte red, byte green, byte blue)
        {
            GlFunctionDelegates.pglSecondaryColor3ubEXT(red, green, blue);
        }

        public static void SecondaryColor3ubv(byte[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3ubv(v);
        }

        public static void SecondaryColor3ubv(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3ubvPtr(v);
        }

        public static void SecondaryColor3ubvEXT(byte[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3ubvEXT(v);
        }

        public static void SecondaryColor3ubvEXT(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3ubvEXTPtr(v);
        }

        /// <summary>
        /// The unsigned components arrive as C# int, so values above int.MaxValue are written in
        /// signed form: full intensity, 0xFFFFFFFF, becomes -1.
        /// </summary>
        public static void SecondaryColor3ui(int red, int green, int blue)
        {
            GlFunctionDelegates.pglSecondaryColor3ui(red, green, blue);
        }

        public static void SecondaryColor3uiEXT(int red, int green, int blue)
        {
            GlFunctionDelegates.pglSecondaryColor3uiEXT(red, green, blue);
        }

        public static void SecondaryColor3uiv(int[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3uiv(v);
        }

        public static void SecondaryColor3uiv(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3uivPtr(v);
        }

        public static void SecondaryColor3uivEXT(int[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3uivEXT(v);
        }

        public static void SecondaryColor3uivEXT(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3uivEXTPtr(v);
        }

        /// <summary>
        /// Unsigned short components travel in C# short, so full intensity 65535 is written as -1
        /// and 40000 as -25536.
        /// </summary>
        public static void SecondaryColor3us(short red, short green, short blue)
        {
            GlFunctionDelegates.pglSecondaryColor3us(red, green, blue);
        }

        public static void SecondaryColor3usEXT(short red, short green, short blue)
        {
            GlFunctionDelegates.pglSecondaryColor3usEXT(red, green, blue);
        }

        public static void SecondaryColor3usv(short[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3usv(v);
        }

        public static void SecondaryColor3usv(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3usvPtr(v);
        }

        public static void SecondaryColor3usvEXT(short[] v)
        {
            GlFunctionDelegates.pglSecondaryColor3usvEXT(v);
        }

        public static void SecondaryColor3usvEXT(IntPtr v)
        {
            GlFunctionDelegates.pglSecondaryColor3usvEXTPtr(v);
        }

        /// <summary>
        /// Defines the secondary colour array: size components per element of type itype, each
        /// element stride bytes apart, with 0 meaning tightly packed. GL keeps the address and
        /// reads from it at draw time, so the data must stay valid and in place until drawing is
        /// done.
        /// </summary>
        public static void SecondaryColorPointer(int size, int itype, int stride, byte[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointer(size, itype, stride, pointer);
        }

        public static void SecondaryColorPointer(int size, int itype, int stride, short[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerShort(size, itype, stride, pointer);
        }

        public static void SecondaryColorPointer(int size, int itype, int stride, int[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerInt(size, itype, stride, pointer);
        }

        public static void SecondaryColorPointer(int size, int itype, int stride, float[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerFloat(size, itype, stride, pointer);
        }

        /// <summary>
        /// The array element type chooses the delegate, here Double. itype must still describe that
        /// same element type for GL to read the data correctly.
        /// </summary>
        public static void SecondaryColorPointer(int size, int itype, int stride, double[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerDouble(size, itype, stride, pointer);
        }

        /// <summary>
        /// Pointer form. While an array buffer is bound, GL treats pointer as a byte offset into
        /// that buffer.
        /// </summary>
        public static void SecondaryColorPointer(int size, int itype, int stride, IntPtr pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerPtr(size, itype, stride, pointer);
        }

        /// <summary>
        /// The EXT family mirrors the core overloads one for one, each on its own delegate.
        /// </summary>
        public static void SecondaryColorPointerEXT(int size, int itype, int stride, byte[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerEXT(size, itype, stride, pointer);
        }

        public static void SecondaryColorPointerEXT(int size, int itype, int stride, short[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerEXTShort(size, itype, stride, pointer);
        }

        public static void SecondaryColorPointerEXT(int size, int itype, int stride, int[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerEXTInt(size, itype, stride, pointer);
        }

        public static void SecondaryColorPointerEXT(int size, int itype, int stride, float[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerEXTFloat(size, itype, stride, pointer);
        }

        public static void SecondaryColorPointerEXT(int size, int itype, int stride, double[] pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerEXTDouble(size, itype, stride, pointer);
        }

        public static void SecondaryColorPointerEXT(int size, int itype, int stride, IntPtr pointer)
        {
            GlFunctionDelegates.pglSecondaryColorPointerEXTPtr(size, itype, stride, pointer);
        }

        /// <summary>
        /// pointer is passed by reference, so the delegate receives the caller's IntPtr variable.
        /// ptrstride is forwarded unchanged alongside stride.
        /// </summary>
        public static void SecondaryColorPointerListIBM(int size, int itype, int stride, ref IntPtr pointer, int ptrstride)
        {
            GlFunctionDelegates.pglSecondaryColorPointerListIBM(size, itype, stride, ref pointer, ptrstride);
        }

        /// <summary>
        /// Sets the buffer that select mode fills with hit records, with size counted in ints. It
        /// must be set before RenderMode enters select mode, and GL writes into it until the later
        /// RenderMode call, so the buffer must stay valid and unmoved until then.
        /// </summary>
        public static void SelectBuffer(int size, int[] buffer)
        {
            GlFunctionDelegates.pglSelectBuffer(size, buffer);
        }

        public static void SelectBuffer(int size, IntPtr buffer)
        {
            GlFunctionDelegates.pglSelectBufferPtr(size, buffer);
        }

        /// <summary>
        /// Defines a separable 2D convolution filter from a row of width elements and a column of
        /// height elements. A 5 × 3 RGB filter of bytes needs 15 bytes in row and 9 in column.
        /// </summary>
        public static void SeparableFilter2D(int target, int internalformat, int width, int height, int format, int itype, byte[] row, byte[] column)
        {
            GlFunctionDelegates.pglSeparableFilter2D(target, internalformat, width, height, format, itype, row, column);
        }

        public static void SeparableFilter2D(int target, int internalformat, int width, int height, int format, int itype, short[] row, short[] column)
        {
            GlFunctionDelegates.pglSeparableFilter2DShort(target, internalformat, width, height, format, itype, row, column);
        }

        public static void SeparableFilter2D(int target, int internalformat, int width, int height, int format, int itype, int[] row, int[] column)
        {
            GlFunctionDelegates.pglSeparableFilter2DInt(target, internalformat, width, height, format, itype, row, column);
        }

        public static void SeparableFilter2D(int target, int internalformat, int width, int height, int format, int itype, float[] row, float[] column)
        {
            GlFunctionDelegates.pglSeparableFilter2DFloat(target, internalformat, width, height, format, itype, row, column);
        }

        /// <summary>
        /// Pointer form of the filter, with both row and column routed to the Ptr delegate.
        /// </summary>
        public static void SeparableFilter2D(int target, int internalformat, int width, int height, int format, int itype, IntPtr row, IntPtr column)
        {
            GlFunctionDelegates.pglSeparableFilter2DPtr(target, internalformat, width, height, format, itype, row, column);
        }

        /// <summary>
        /// EXT counterpart with the same sizing, routed to its own delegate for each element type.
        /// </summary>
        public static void SeparableFilter2DEXT(int target, int internalformat, int width, int height, int format, int itype, byte[] row, byte[] column)
        {
            GlFunctionDelegates.pglSeparableFilter2DEXT(target, internalformat, width, height, format, itype, row, column);
        }

        public static void SeparableFilter2DEXT(int target, int internalformat, int width, int height, int format, int itype, short[] row, short[] column)
        {
            GlFunctionDelegates.pglSeparableFilter2DEXTShort(target, internalformat, width, height, format, itype, row, column);
        }

        public static void SeparableFilter2DEXT(int target, int internalformat, int width, int height, int format, int itype, int[] row, int[] column)
        {
            GlFunctionDelegates.pglSeparableFilter2DEXTInt(target, internalformat, width, height, format, itype, row, column);
        }

        public static void SeparableFilter2DEXT(int target, int internalformat, int width, int height, int format, int itype, float[] row, float[] column)
        {
            GlFunctionDelegates.pglSeparableFilter2DEXTFloat(target, internalformat, width, height, format, itype, row, column);
        }

        public static void SeparableFilter2DEXT(int target, int internalformat, int width, int height, int format, int itype, IntPtr row, IntPtr column)
        {
            GlFunctionDelegates.pglSeparableFilter2DEXTPtr(target, internalformat, width, height, format, itype, row, column);
        }

        /// <summary>
        /// fence is an id passed through unchanged. The APPLE form takes no condition, whereas
        /// SetFenceNV below also forwards one.
        /// </summary>
        public static void SetFenceAPPLE(int fence)
        {
            GlFunctionDelegates.pglSetFenceAPPLE(fence);
        }

        public static void SetFenceNV(int fence, int condition)
        {
            GlFunctionDelegates.pglSetFenceNV(fence, condition);
        }

        /// <summary>
        /// value supplies the four components of constant dst, and the wrapper passes the array as
        /// is.
        /// </summary>
        public static void SetFragmentShaderConstantATI(int dst, float[] value)
        {
            GlFunctionDelegates.pglSetFragmentShaderConstantATI(dst, value);
        }

        public static void SetFragmentShaderConstantATI(int dst, IntPtr value)
        {
            GlFunctionDelegates.pglSetFragmentShaderConstantATIPtr(dst, value);
        }

        /// <summary>
        /// itype tells GL how to read addr, while the array element type only picks the delegate
        /// (byte, Short, Int, Float, Double or Ptr). The two should agree.
        /// </summary>
        public static void SetInvariantEXT(int id, int itype, byte[] addr)
        {
            GlFunctionDelegates.pglSetInvariantEXT(id, itype, addr);
        }

        public static void SetInvariantEXT(int id, int itype, short[] addr)
        {
            GlFunctionDelegates.pglSetInvariantEXTShort(id, itype, addr);
        }

        public static void SetInvariantEXT(int id, int itype, int[] addr)
        {
            GlFunctionDelegates.pglSetInvariantEXTInt(id, itype, addr);
        }

        public static void SetInvariantEXT(int id, int itype, float[] addr)
        {
            GlFunctionDelegates.pglSetInvariantEXTFloat(id, itype, addr);
        }

        public static void SetInvariantEXT(int id, int itype, double[] addr)
        {
            GlFunctionDelegates.pglSetInvariantEXTDouble(id, itype, addr);
        }

        public static void SetInvariantEXT(int id, int itype, IntPtr addr)
        {
            GlFunctionDelegates.pglSetInvariantEXTPtr(id, itype, addr);
        }

        /// <summary>
        /// Same overload scheme as SetInvariantEXT, applied to a local constant.
        /// </summary>
        public static void SetLocalConstantEXT(int id, int itype, byte[] addr)
        {
            GlFunctionDelegates.pglSetLocalConstantEXT(id, itype, addr);
        }

        public static void SetLocalConstantEXT(int id, int itype, short[] addr)
        {
            GlFunctionDelegates.pglSetLocalConstantEXTShort(id, itype, addr);
        }

        public static void SetLocalConstantEXT(int id, int itype, int[] addr)
        {
            GlFunctionDelegates.pglSetLocalConstantEXTInt(id, itype, addr);
        }

        public static void SetLocalConstantEXT(int id, int itype, float[] addr)
        {
            GlFunctionDelegates.pglSetLocalConstantEXTFloat(id, itype, addr);
        }

        public static void SetLocalConstantEXT(int id, int itype, double[] addr)
        {
            GlFunctionDelegates.pglSetLocalConstantEXTDouble(id, itype, addr);
        }

        public static void SetLocalConstantEXT(int id, int itype, IntPtr addr)
        {
            GlFunctionDelegates.pglSetLocalConstantEXTPtr(id, itype, addr);
        }

        /// <summary>
        /// mode chooses flat or smooth shading, which stays in GL state until the next call.
        /// </summary>
        public static void ShadeModel(int mode)
        {
            GlFunctionDelegates.pglShadeModel(mode);
        }

        /// <summary>
        /// op is applied to arg1 and the result written to res. The 2 and 3 forms add further
        /// operands in order.
        /// </summary>
        public static void ShaderOp1EXT(int op, int res, int arg1)
        {
            GlFunctionDelegates.pglShaderOp1EXT(op, res, arg1);
        }

        public static void ShaderOp2EXT(int op, int res, int arg1, int arg2)
        {
            GlFunctionDelegates.pglShaderOp2EXT(op, res, arg1, arg2);
        }

        public static void ShaderOp3EXT(int op, int res, int arg1, int arg2, int arg3)
        {
            GlFunctionDelegates.pglShaderOp3EXT(op, res, arg1, arg2, arg3);
        }

        /// <summary>
        /// Replaces the source of shader with count strings. lengths gives each string's length,
        /// and a negative entry means null-terminated, so lengths {-1, 12} reads the first string
        /// to its terminator and 12 characters of the second.
        /// </summary>
        public static void ShaderSource(int shader, int count, string[] textLines, int[] lengths)
        {
            GlFunctionDelegates.pglShaderSource(shader, count, textLines, lengths);
        }

        /// <summary>
        /// IntPtr form of lengths. Passing IntPtr.Zero tells GL that every string is
        /// null-terminated.
        /// </summary>
        public static void ShaderSource(int shader, int count, string[] textLines, IntPtr lengths)
        {
            GlFunctionDelegates.pglShaderSourcePtr(shader, count, textLines, lengths);
        }

        #endregion
    }
}
