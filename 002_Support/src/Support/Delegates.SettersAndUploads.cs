/*
 * Declares delegate types only, with no fields, state or method bodies, so each type just fixes a
 * call signature: parameter types, order, by-value or ref passing, and return type. Most return
 * void; a few return byte, int or nint, and those are the only results that come back except
 * through ref parameters. Many signatures come in families that differ only in whether each data
 * argument is a typed managed array or a raw nint address, or in the element type of those arrays.
 * Several names (Alt, B, C, D, E and similar) repeat an identical signature, yet each is still its
 * own type. Nothing here imposes a call order; any sequencing lives with whoever holds instances.
 */
using System;

namespace Support
{
    /// <summary>
    /// rc is passed by ref, so anything the target writes into it shows up in the caller's variable
    /// after the call. c is a byte array and v a float array, and the signature carries no count
    /// for either, so nothing ties their lengths to each other or to rc.
    /// </summary>
    internal delegate void WriteCountedColorVertex(ref int rc, byte[] c, float[] v);
    
    /// <summary>
    /// Same shape as WriteCountedColorVertex, but c and v are raw nint addresses. The garbage
    /// collector does not track these values, so any managed memory behind them has to stay pinned
    /// (fixed or a pinned GCHandle) until the call returns.
    /// </summary>
    internal delegate void WriteCountedColorVertexPtr(ref int rc, nint c, nint v);
    
    /// <summary>
    /// In each Write*Vertex family here, the all-scalar form takes rc by value and the array and
    /// pointer forms take it by ref. A change the target makes to rc in this form is therefore lost
    /// to the caller. After rc come the normal (nx, ny, nz), then the position (x, y, z).
    /// </summary>
    internal delegate void WriteCountedNormalVertex(int rc, float nx, float ny, float nz, float x, float y, float z);
    
    /// <summary>
    /// Array form of the normal-plus-position write, with rc back to ref. Normals and positions
    /// travel in two separate arrays, n and v, not one interleaved buffer.
    /// </summary>
    internal delegate void WriteCountedNormalVertexArrays(ref int rc, float[] n, float[] v);
    
    /// <summary>
    /// Pointer form of the same write. Both addresses must stay valid for the whole call, because
    /// an nint gives the target no length or ownership information.
    /// </summary>
    internal delegate void WriteCountedNormalVertexPtrs(ref int rc, nint n, nint v);
    
    /// <summary>
    /// Takes the code by value, so the target cannot report anything back through it; GetCodeRef is
    /// the by-ref counterpart.
    /// </summary>
    internal delegate void SetCode(int code);
    
    /// <summary>
    /// Thirteen parameters: rc by value, then twelve floats in the fixed order s, t; r, g, b, a;
    /// nx, ny, nz; x, y, z. Every one of the twelve is float, so swapping two groups still compiles
    /// and only the data comes out wrong.
    /// </summary>
    internal delegate void WriteTexColorNormalVertex(int rc, float s, float t, float r, float g, float b, float a, float nx, float ny, float nz, float x, float y, float z);
    
    /// <summary>
    /// Four parallel float arrays in the order texture coordinate, color, normal, vertex. rc is by
    /// ref, so the target can update the caller's counter.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexArrays(ref int rc, float[] tc, float[] c, float[] n, float[] v);
    
    /// <summary>
    /// Same order as the array form, with each of the four buffers passed as an address the caller
    /// keeps valid during the call.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexPtrs(ref int rc, nint tc, nint c, nint n, nint v);
    
    /// <summary>
    /// rc by value followed by eight floats: two texture coordinates (s, t), three normal
    /// components, then three position components.
    /// </summary>
    internal delegate void WriteTexNormalVertex(int rc, float s, float t, float nx, float ny, float nz, float x, float y, float z);
    
    internal delegate void WriteTexNormalVertexArrays(ref int rc, float[] tc, float[] n, float[] v);
    
    internal delegate void WriteTexNormalVertexPtrs(ref int rc, nint tc, nint n, nint v);
    
    /// <summary>
    /// The smallest scalar write with a texture coordinate: rc by value, then s, t and a
    /// three-component position, five floats in all.
    /// </summary>
    internal delegate void WriteTexVertex(int rc, float s, float t, float x, float y, float z);
    
    internal delegate void WriteTexVertexArrays(ref int rc, float[] tc, float[] v);
    
    internal delegate void WriteTexVertexPtrs(ref int rc, nint tc, nint v);
    
    /// <summary>
    /// Only a position follows rc, and rc is by value, so this form cannot pass a count back.
    /// </summary>
    internal delegate void WriteVertex(int rc, float x, float y, float z);
    
    /// <summary>
    /// One float array carries the position data while rc travels by ref.
    /// </summary>
    internal delegate void WriteVertexArray(ref int rc, float[] v);
    
    internal delegate void WriteVertexPtr(ref int rc, nint v);
    
    /// <summary>
    /// The by-ref parameter lets the target read the caller's current value and replace it; a
    /// literal or property cannot be passed, only a variable with the ref keyword.
    /// </summary>
    internal delegate void GetCodeRef(ref int code);
    
    /// <summary>
    /// short by value; an int argument needs an explicit cast, since int does not convert
    /// implicitly to short.
    /// </summary>
    internal delegate void SetShortCode(short code);
    
    /// <summary>
    /// By-ref counterpart of SetShortCode, so the argument must be a short variable, not an int
    /// one.
    /// </summary>
    internal delegate void SetShortCodeRef(ref short code);
    
    /// <summary>
    /// n travels separately from programs, so the signature does not tie it to programs.Length; the
    /// call site has to keep the two consistent.
    /// </summary>
    internal delegate void DeletePrograms2(int n, int[] programs);
    
    /// <summary>
    /// With an address instead of an array, n is the only size information the target receives for
    /// the block of ints at programs.
    /// </summary>
    internal delegate void DeleteProgramsPtr(int n, nint programs);
    
    /// <summary>
    /// SelectTarget, ClearTarget, BindTarget and UnbindTarget all have the signature void(int) yet
    /// are four distinct types. A method group converts to any of them, but an instance of one
    /// cannot be assigned to a variable of another without wrapping, e.g. new
    /// BindTarget(select.Invoke).
    /// </summary>
    internal delegate void SelectTarget(int target);
    
    internal delegate void ClearTarget(int target);
    
    internal delegate void BindTarget(int target);
    
    internal delegate void UnbindTarget(int target);
    
    /// <summary>
    /// No arguments and no return value, so a caller gets no status back from this call.
    /// </summary>
    internal delegate void FlushPipeline();
    
    /// <summary>
    /// Double and float versions of the same angle-plus-axis shape (RotateAxisDouble here,
    /// RotateAxisFloat next). An integer literal converts implicitly to either, so a call like
    /// d(90, 0, 0, 1) compiles against both.
    /// </summary>
    internal delegate void RotateAxisDouble(double angle, double x, double y, double z);
    
    internal delegate void RotateAxisFloat(float angle, float x, float y, float z);
    
    /// <summary>
    /// SetFloatToggle, SetFloatToggleAlt, SetFloatFlag and SetFloatFlagAlt share the signature
    /// (float, byte) but are separate types. bool does not convert implicitly to byte, so callers
    /// holding a bool must convert it explicitly before passing invert.
    /// </summary>
    internal delegate void SetFloatToggle(float value, byte invert);
    
    internal delegate void SetFloatToggleAlt(float value, byte invert);
    
    /// <summary>
    /// Three ints in the fixed order dst, interp, swizzle. Since all are int, passing them in
    /// another order still compiles.
    /// </summary>
    internal delegate void SetDstInterpSwizzle(int dst, int interp, int swizzle);
    
    internal delegate void SetFloatFlag(float value, byte invert);
    
    internal delegate void SetFloatFlagAlt(float value, byte invert);
    
    /// <summary>
    /// SetPatternMode and SetPatternModeAlt are identical void(int) signatures kept as two types,
    /// so instances are not interchangeable without wrapping.
    /// </summary>
    internal delegate void SetPatternMode(int pattern);
    
    internal delegate void SetPatternModeAlt(int pattern);
    
    /// <summary>
    /// Three-component setter in double and float forms. A float argument widens implicitly to
    /// double, but a double does not narrow to float without a cast.
    /// </summary>
    internal delegate void SetVector3Double(double x, double y, double z);
    
    internal delegate void SetVector3Float(float x, float y, float z);
    
    /// <summary>
    /// Order is x, y, width, height. The rectangle is given by origin and size, not by two corner
    /// points.
    /// </summary>
    internal delegate void SetViewportRect(int x, int y, int width, int height);
    
    /// <summary>
    /// Color setters come in scalar, array and pointer forms per element type: byte here, then
    /// double, float, short and int, plus lettered copies. The scalar forms take exactly three
    /// channels; SetColorBytes4 is the four-channel byte form.
    /// </summary>
    internal delegate void SetColorBytes(byte red, byte green, byte blue);
    
    internal delegate void SetColorBytesAlt(byte red, byte green, byte blue);
    
    /// <summary>
    /// The array form hands over a byte[] whose length the target can see only if it reads Length.
    /// The signature does not require any particular size.
    /// </summary>
    internal delegate void SetByteVector(byte[] v);
    
    /// <summary>
    /// Pointer counterpart of SetByteVector: the target gets no length at all, so the caller must
    /// make sure enough bytes are readable at v.
    /// </summary>
    internal delegate void SetByteVectorPtr(nint v);
    
    /// <summary>
    /// Same signature as SetByteVector under another type; SetByteVectorPtrAlt mirrors
    /// SetByteVectorPtr the same way.
    /// </summary>
    internal delegate void SetByteVectorAlt(byte[] v);
    
    internal delegate void SetByteVectorPtrAlt(nint v);
    
    /// <summary>
    /// Double color forms, with an Alt type of identical shape. As with the byte forms, the array
    /// and pointer variants that follow take a single buffer instead of three scalars.
    /// </summary>
    internal delegate void SetColorDoubles(double red, double green, double blue);
    
    internal delegate void SetColorDoublesAlt(double red, double green, double blue);
    
    internal delegate void SetDoubleVector(double[] v);
    
    internal delegate void SetDoubleVectorPtr(nint v);
    
    internal delegate void SetDoubleVectorAlt(double[] v);
    
    internal delegate void SetDoubleVectorPtrAlt(nint v);
    
    /// <summary>
    /// Float color forms; same layout of scalar, array, pointer and Alt copies as the byte and
    /// double groups.
    /// </summary>
    internal delegate void SetColorFloats(float red, float green, float blue);
    
    internal delegate void SetColorFloatsAlt(float red, float green, float blue);
    
    internal delegate void SetFloatVector(float[] v);
    
    internal delegate void SetFloatVectorPtr(nint v);
    
    internal delegate void SetFloatVectorAlt(float[] v);
    
    internal delegate void SetFloatVectorPtrAlt(nint v);
    
    /// <summary>
    /// The short color group has only one scalar, array and pointer set here. Its lettered copies
    /// (B through E) come further down.
    /// </summary>
    internal delegate void SetColorShorts(short red, short green, short blue);
    
    internal delegate void SetShortVector(short[] v);
    
    internal delegate void SetShortVectorPtr(nint v);
    
    /// <summary>
    /// Int color forms. An int argument is passed as is, with no scaling in the signature itself.
    /// </summary>
    internal delegate void SetColorInts(int red, int green, int blue);
    
    internal delegate void SetColorIntsAlt(int red, int green, int blue);
    
    internal delegate void SetIntVector(int[] v);
    
    internal delegate void SetIntVectorPtr(nint v);
    
    internal delegate void SetIntVectorAlt(int[] v);
    
    internal delegate void SetIntVectorPtrAlt(nint v);
    
    /// <summary>
    /// SetColorShortsB, C, D and E each repeat the (short, short, short) signature of
    /// SetColorShorts as a distinct type. Their vector and pointer partners follow the same
    /// lettering.
    /// </summary>
    internal delegate void SetColorShortsB(short red, short green, short blue);
    
    internal delegate void SetColorShortsC(short red, short green, short blue);
    
    internal delegate void SetShortVectorB(short[] v);
    
    internal delegate void SetShortVectorPtrB(nint v);
    
    internal delegate void SetShortVectorC(short[] v);
    
    internal delegate void SetShortVectorPtrC(nint v);
    
    /// <summary>
    /// Lettered byte color copies: identical signatures to SetColorBytes and its vector and pointer
    /// forms, kept as separate types.
    /// </summary>
    internal delegate void SetColorBytesB(byte red, byte green, byte blue);
    
    internal delegate void SetColorBytesC(byte red, byte green, byte blue);
    
    internal delegate void SetByteVectorB(byte[] v);
    
    internal delegate void SetByteVectorPtrB(nint v);
    
    internal delegate void SetByteVectorC(byte[] v);
    
    internal delegate void SetByteVectorPtrC(nint v);
    
    /// <summary>
    /// Lettered int color copies, matching SetColorInts, SetIntVector and SetIntVectorPtr in shape.
    /// </summary>
    internal delegate void SetColorIntsB(int red, int green, int blue);
    
    internal delegate void SetColorIntsC(int red, int green, int blue);
    
    internal delegate void SetIntVectorB(int[] v);
    
    internal delegate void SetIntVectorPtrB(nint v);
    
    internal delegate void SetIntVectorC(int[] v);
    
    internal delegate void SetIntVectorPtrC(nint v);
    
    internal delegate void SetColorShortsD(short red, short green, short blue);
    
    internal delegate void SetColorShortsE(short red, short green, short blue);
    
    internal delegate void SetShortVectorD(short[] v);
    
    internal delegate void SetShortVectorPtrD(nint v);
    
    internal delegate void SetShortVectorE(short[] v);
    
    internal delegate void SetShortVectorPtrE(nint v);
    
    /// <summary>
    /// Every SetPointer* form shares the prefix size, itype, stride. The managed array's element
    /// type is fixed by the delegate while itype is a separate int, so nothing in the signature
    /// forces the two to agree.
    /// </summary>
    internal delegate void SetPointerBytes(int size, int itype, int stride, byte[] pointer);
    
    internal delegate void SetPointerShorts(int size, int itype, int stride, short[] pointer);
    
    internal delegate void SetPointerInts(int size, int itype, int stride, int[] pointer);
    
    internal delegate void SetPointerFloats(int size, int itype, int stride, float[] pointer);
    
    internal delegate void SetPointerDoubles(int size, int itype, int stride, double[] pointer);
    
    /// <summary>
    /// Raw form of the pointer family: the address is passed as nint, so any managed buffer behind
    /// it must stay pinned for as long as the target may read it. For deferred reads, that can
    /// extend past this call.
    /// </summary>
    internal delegate void SetPointerRaw(int size, int itype, int stride, nint pointer);
    
    /// <summary>
    /// The Alt block repeats all six SetPointer* signatures one to one as separate types.
    /// </summary>
    internal delegate void SetPointerBytesAlt(int size, int itype, int stride, byte[] pointer);
    
    internal delegate void SetPointerShortsAlt(int size, int itype, int stride, short[] pointer);
    
    internal delegate void SetPointerIntsAlt(int size, int itype, int stride, int[] pointer);
    
    internal delegate void SetPointerFloatsAlt(int size, int itype, int stride, float[] pointer);
    
    internal delegate void SetPointerDoublesAlt(int size, int itype, int stride, double[] pointer);
    
    internal delegate void SetPointerRawAlt(int size, int itype, int stride, nint pointer);
    
    /// <summary>
    /// pointer is passed by ref, so the target receives the location of the caller's nint variable
    /// rather than its value, and may overwrite it. ptrstride comes last and is separate from
    /// stride.
    /// </summary>
    internal delegate void SetPointerRefStride(int size, int itype, int stride, ref nint pointer, int ptrstride);
    
    /// <summary>
    /// size travels separately from buffer, so the signature does not tie it to buffer.Length.
    /// </summary>
    internal delegate void SetIntBuffer(int size, int[] buffer);
    
    internal delegate void SetRawBuffer(int size, nint buffer);
    
    /// <summary>
    /// Two data arrays, row and column, come last and share one element type per delegate. Width
    /// and height precede format and itype, and no level or border argument appears in this family.
    /// </summary>
    internal delegate void UploadImageBytes(int target, int internalformat, int width, int height, int format, int itype, byte[] row, byte[] column);
    
    internal delegate void UploadImageShorts(int target, int internalformat, int width, int height, int format, int itype, short[] row, short[] column);
    
    internal delegate void UploadImageInts(int target, int internalformat, int width, int height, int format, int itype, int[] row, int[] column);
    
    internal delegate void UploadImageFloats(int target, int internalformat, int width, int height, int format, int itype, float[] row, float[] column);
    
    /// <summary>
    /// Raw form of the two-array upload: both row and column are addresses the caller must keep
    /// valid.
    /// </summary>
    internal delegate void UploadImageRaw(int target, int internalformat, int width, int height, int format, int itype, nint row, nint column);
    
    /// <summary>
    /// The Alt block duplicates each UploadImage* signature as a separate type.
    /// </summary>
    internal delegate void UploadImageBytesAlt(int target, int internalformat, int width, int height, int format, int itype, byte[] row, byte[] column);
    
    internal delegate void UploadImageShortsAlt(int target, int internalformat, int width, int height, int format, int itype, short[] row, short[] column);
    
    internal delegate void UploadImageIntsAlt(int target, int internalformat, int width, int height, int format, int itype, int[] row, int[] column);
    
    internal delegate void UploadImageFloatsAlt(int target, int internalformat, int width, int height, int format, int itype, float[] row, float[] column);
    
    internal delegate void UploadImageRawAlt(int target, int internalformat, int width, int height, int format, int itype, nint row, nint column);
    
    /// <summary>
    /// SetFence takes only the fence id; SetFenceCondition adds a condition int after it.
    /// </summary>
    internal delegate void SetFence(int fence);
    
    internal delegate void SetFenceCondition(int fence, int condition);
    
    /// <summary>
    /// dst then a float array whose length the signature leaves unspecified; the raw form passes
    /// the same data by address.
    /// </summary>
    internal delegate void SetBufferFloats(int dst, float[] value);
    
    internal delegate void SetBufferRaw(int dst, nint value);
    
    /// <summary>
    /// SetAddress* forms share id, itype, then a typed array or address. As with SetPointer*, itype
    /// is independent of the array's element type, and the Alt block repeats all six shapes.
    /// </summary>
    internal delegate void SetAddressBytes(int id, int itype, byte[] addr);
    
    internal delegate void SetAddressShorts(int id, int itype, short[] addr);
    
    internal delegate void SetAddressInts(int id, int itype, int[] addr);
    
    internal delegate void SetAddressFloats(int id, int itype, float[] addr);
    
    internal delegate void SetAddressDoubles(int id, int itype, double[] addr);
    
    internal delegate void SetAddressRaw(int id, int itype, nint addr);
    
    internal delegate void SetAddressBytesAlt(int id, int itype, byte[] addr);
    
    internal delegate void SetAddressShortsAlt(int id, int itype, short[] addr);
    
    internal delegate void SetAddressIntsAlt(int id, int itype, int[] addr);
    
    internal delegate void SetAddressFloatsAlt(int id, int itype, float[] addr);
    
    internal delegate void SetAddressDoublesAlt(int id, int itype, double[] addr);
    
    internal delegate void SetAddressRawAlt(int id, int itype, nint addr);
    
    /// <summary>
    /// Single int by value; its shape matches SetMode, yet the two are separate types.
    /// </summary>
    internal delegate void SetModeValue(int mode);
    
    /// <summary>
    /// ApplyOp1, ApplyOp2 and ApplyOp3 take op, res, then one, two or three argument ints.
    /// Everything is int, so the position of each value is the only thing distinguishing them.
    /// </summary>
    internal delegate void ApplyOp1(int op, int res, int arg1);
    
    internal delegate void ApplyOp2(int op, int res, int arg1, int arg2);
    
    internal delegate void ApplyOp3(int op, int res, int arg1, int arg2, int arg3);
    
    /// <summary>
    /// count is separate from textLines.Length and lengths.Length. Without an attribute saying
    /// otherwise, native marshaling of string[] uses the runtime's default string conversion for
    /// delegates.
    /// </summary>
    internal delegate void ShaderSourceStrings(int shader, int count, string[] textLines, int[] lengths);
    
    /// <summary>
    /// textLines stays a string array while lengths becomes an address. The TextPtr and Raw forms
    /// that follow swap in addresses for the text and for both.
    /// </summary>
    internal delegate void ShaderSourceLengthsPtr(int shader, int count, string[] textLines, nint lengths);
    
    internal delegate void ShaderSourceTextPtr(int shader, int count, nint textLines, int[] lengths);
    
    internal delegate void ShaderSourceRaw(int shader, int count, nint textLines, nint lengths);
    
    /// <summary>
    /// ShaderObj* repeats the four ShaderSource* signatures exactly, with the first parameter named
    /// shaderObj. They are still distinct types from the Shader* ones.
    /// </summary>
    internal delegate void ShaderObjSourceStrings(int shaderObj, int count, string[] textLines, int[] lengths);
    
    internal delegate void ShaderObjSourceLengthsPtr(int shaderObj, int count, string[] textLines, nint lengths);
    
    internal delegate void ShaderObjSourceTextPtr(int shaderObj, int count, nint textLines, int[] lengths);
    
    internal delegate void ShaderObjSourceRaw(int shaderObj, int count, nint textLines, nint lengths);
    
    /// <summary>
    /// target, then n, then a float array. n is passed independently, so the array must hold at
    /// least as many values as the target reads for n.
    /// </summary>
    internal delegate void SetPointsArray(int target, int n, float[] points);
    
    internal delegate void SetPointsRaw(int target, int n, nint points);
    
    /// <summary>
    /// Parameter setters keyed by pname, in scalar, array and pointer forms for float and int. The
    /// scalar forms pass one value; the other forms leave the count to the target.
    /// </summary>
    internal delegate void SetParamFloat(int pname, float fparam);
    
    internal delegate void SetParamFloats(int pname, float[] rfparams);
    
    internal delegate void SetParamFloatsPtr(int pname, nint rfparams);
    
    internal delegate void SetParamInt(int pname, int iparam);
    
    internal delegate void SetParamInts(int pname, int[] riparams);
    
    internal delegate void SetParamIntsPtr(int pname, nint riparams);
    
    /// <summary>
    /// Takes nothing and returns nothing.
    /// </summary>
    internal delegate void ResetState2();
    
    /// <summary>
    /// func, then iref, then mask, all int. The separate forms below add a second function, taking
    /// frontfunc and backfunc before iref and mask.
    /// </summary>
    internal delegate void SetStencilFunc(int func, int iref, int mask);
    
    internal delegate void SetStencilFuncSeparate(int frontfunc, int backfunc, int iref, int mask);
    
    /// <summary>
    /// Identical signature to SetStencilFuncSeparate but a separate type.
    /// </summary>
    internal delegate void SetStencilFuncSeparateAlt(int frontfunc, int backfunc, int iref, int mask);
    
    internal delegate void SetStencilMask(int mask);
    
    /// <summary>
    /// face comes first and mask second, the reverse of nothing else here, so the order has to be
    /// kept by hand.
    /// </summary>
    internal delegate void SetFaceMask(int face, int mask);
    
    /// <summary>
    /// Three ints in the order fail, zfail, zpass. The separate forms prepend face and rename them
    /// sfail, dpfail, dppass.
    /// </summary>
    internal delegate void SetStencilOp(int fail, int zfail, int zpass);
    
    internal delegate void SetStencilOpSeparate(int face, int sfail, int dpfail, int dppass);
    
    internal delegate void SetStencilOpSeparateAlt(int face, int sfail, int dpfail, int dppass);
    
    internal delegate void SetMarker(int marker);
    
    /// <summary>
    /// The caller supplies both the byte buffer and len. Nothing in the signature ties len to
    /// rvstring.Length, so they must agree at the call site.
    /// </summary>
    internal delegate void GetStringBytes(int len, byte[] rvstring);
    
    internal delegate void GetStringRaw(int len, nint rvstring);
    
    /// <summary>
    /// All six parameters are by value, so although four are named outX to outW, the target cannot
    /// pass values back through them.
    /// </summary>
    internal delegate void GetProgramOutput(int res, int iin, int outX, int outY, int outZ, int outW);
    
    /// <summary>
    /// No arguments, no result.
    /// </summary>
    internal delegate void EndFrame();
    
    /// <summary>
    /// Each translate element type (byte, double, float, int, short) comes as a three-scalar form,
    /// a vector array form and a pointer form. Scalars run tx, ty, tz.
    /// </summary>
    internal delegate void SetTranslateBytes(byte tx, byte ty, byte tz);
    
    internal delegate void SetTranslateBytesVec(byte[] v);
    
    internal delegate void SetTranslateBytesPtr(nint v);
    
    internal delegate void SetTranslateDoubles(double tx, double ty, double tz);
    
    internal delegate void SetTranslateDoublesVec(double[] v);
    
    internal delegate void SetTranslateDoublesPtr(nint v);
    
    internal delegate void SetTranslateFloats(float tx, float ty, float tz);
    
    internal delegate void SetTranslateFloatsVec(float[] v);
    
    internal delegate void SetTranslateFloatsPtr(nint v);
    
    internal delegate void SetTranslateInts(int tx, int ty, int tz);
    
    internal delegate void SetTranslateIntsVec(int[] v);
    
    internal delegate void SetTranslateIntsPtr(nint v);
    
    internal delegate void SetTranslateShorts(short tx, short ty, short tz);
    
    internal delegate void SetTranslateShortsVec(short[] v);
    
    internal delegate void SetTranslateShortsPtr(nint v);
    
    /// <summary>
    /// These strided forms take itype and stride but no size, unlike SetPointer* and the B versions
    /// further down.
    /// </summary>
    internal delegate void SetStridedPointerBytes(int itype, int stride, byte[] pointer);
    
    internal delegate void SetStridedPointerShorts(int itype, int stride, short[] pointer);
    
    internal delegate void SetStridedPointerInts(int itype, int stride, int[] pointer);
    
    internal delegate void SetStridedPointerFloats(int itype, int stride, float[] pointer);
    
    internal delegate void SetStridedPointerDoubles(int itype, int stride, double[] pointer);
    
    internal delegate void SetStridedPointerRaw(int itype, int stride, nint pointer);
    
    /// <summary>
    /// A single int mask by value.
    /// </summary>
    internal delegate void SetMaskInt(int mask);
    
    /// <summary>
    /// The result is a byte, not a bool; callers compare the raw value, since C# does not convert
    /// byte to bool implicitly.
    /// </summary>
    internal delegate byte IsFenceDone(int fence);
    
    internal delegate byte TestFence(int fence);
    
    /// <summary>
    /// Two ints, iobject then name, and a byte result, like the fence queries above.
    /// </summary>
    internal delegate byte TestName(int iobject, int name);
    
    /// <summary>
    /// pname-keyed setters with B and C suffixes: an array and raw form for floats, then for ints.
    /// SetParamRawB and SetParamRawC both take nint and differ only in parameter name, yet are
    /// separate types.
    /// </summary>
    internal delegate void SetParamFloatsB(int pname, float[] rfparam);
    
    internal delegate void SetParamRawB(int pname, nint rfparam);
    
    internal delegate void SetParamIntsB(int pname, int[] riparam);
    
    internal delegate void SetParamRawC(int pname, nint riparam);
    
    /// <summary>
    /// Single-value setters per element type, each with a one-element-style array form and a
    /// pointer form. The short group appears twice, with the second lettered B.
    /// </summary>
    internal delegate void SetScalarDouble(double s);
    
    internal delegate void SetScalarDoubleVec(double[] v);
    
    internal delegate void SetScalarDoublePtr(nint v);
    
    internal delegate void SetScalarFloat(float s);
    
    internal delegate void SetScalarFloatVec(float[] v);
    
    internal delegate void SetScalarFloatPtr(nint v);
    
    internal delegate void SetScalarShort(short s);
    
    internal delegate void SetScalarShortVec(short[] v);
    
    internal delegate void SetScalarShortPtr(nint v);
    
    internal delegate void SetScalarInt(int s);
    
    internal delegate void SetScalarIntVec(int[] v);
    
    internal delegate void SetScalarIntPtr(nint v);
    
    internal delegate void SetScalarShortB(short s);
    
    internal delegate void SetScalarShortVecB(short[] v);
    
    internal delegate void SetScalarShortPtrB(nint v);
    
    /// <summary>
    /// Two-component texture coordinate in double, with array and pointer forms; SetTexCoord2Float
    /// is the float scalar form.
    /// </summary>
    internal delegate void SetTexCoord2Double(double s, double t);
    
    internal delegate void SetTexCoord2DoubleVec(double[] v);
    
    internal delegate void SetTexCoord2DoublePtr(nint v);
    
    internal delegate void SetTexCoord2Float(float s, float t);
    
    /// <summary>
    /// Eight floats in the order s, t; r, g, b; x, y, z. Color here has three channels, with no
    /// alpha.
    /// </summary>
    internal delegate void WriteTexColorVertex8f(float s, float t, float r, float g, float b, float x, float y, float z);
    
    /// <summary>
    /// Three parallel buffers: texture coordinate, color, vertex. Unlike the Write* forms above,
    /// there is no rc counter in this group.
    /// </summary>
    internal delegate void WriteTexColorVertexArrays(float[] tc, float[] c, float[] v);
    
    internal delegate void WriteTexColorVertexPtrs(nint tc, nint c, nint v);
    
    /// <summary>
    /// Twelve floats: s, t; r, g, b, a; nx, ny, nz; x, y, z. Same order as
    /// WriteTexColorNormalVertex but without rc.
    /// </summary>
    internal delegate void WriteTexColorNormalVertex12fB(float s, float t, float r, float g, float b, float a, float nx, float ny, float nz, float x, float y, float z);
    
    /// <summary>
    /// Sixteen array and pointer mixes exist for (tc, c, n, v): this all-array form plus MixA to
    /// MixO. They count in binary with tc as the high bit and pointer = 1, and letters start at A =
    /// 1. Example: tc pointer, c array, n pointer, v array gives 1010 = 10, the tenth letter, J.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexArraysB(float[] tc, float[] c, float[] n, float[] v);
    
    /// <summary>
    /// Binary 0001: only v is an address.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexMixA(float[] tc, float[] c, float[] n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixB(float[] tc, float[] c, nint n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixC(float[] tc, float[] c, nint n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixD(float[] tc, nint c, float[] n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixE(float[] tc, nint c, float[] n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixF(float[] tc, nint c, nint n, float[] v);
    
    /// <summary>
    /// Binary 0111: tc stays an array, and the other three are addresses.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexMixG(float[] tc, nint c, nint n, nint v);
    
    /// <summary>
    /// Binary 1000: only tc is an address.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexMixH(nint tc, float[] c, float[] n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixI(nint tc, float[] c, float[] n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixJ(nint tc, float[] c, nint n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixK(nint tc, float[] c, nint n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixL(nint tc, nint c, float[] n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixM(nint tc, nint c, float[] n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixN(nint tc, nint c, nint n, float[] v);
    
    /// <summary>
    /// Binary 1111: all four buffers are addresses, the same shape as the Ptrs forms minus rc.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexMixO(nint tc, nint c, nint n, nint v);
    
    /// <summary>
    /// Nine parameters: s and t as floats, then four byte channels r, g, b, a, then x, y, z as
    /// floats. An int color value needs explicit casts to byte.
    /// </summary>
    internal delegate void WriteTexColorBytesVertex9f(float s, float t, byte r, byte g, byte b, byte a, float x, float y, float z);
    
    /// <summary>
    /// Eight mixes cover (tc, c, v): this all-array form and MixA to MixG, counted in binary with
    /// tc high and pointer = 1. Example: tc array, c pointer, v pointer is 011 = 3, so MixC. c is a
    /// byte[] whenever it is an array.
    /// </summary>
    internal delegate void WriteTexColorBytesVertexArrays(float[] tc, byte[] c, float[] v);
    
    internal delegate void WriteTexColorBytesVertexMixA(float[] tc, byte[] c, nint v);
    
    internal delegate void WriteTexColorBytesVertexMixB(float[] tc, nint c, float[] v);
    
    internal delegate void WriteTexColorBytesVertexMixC(float[] tc, nint c, nint v);
    
    /// <summary>
    /// Binary 100: tc is an address while the byte colors and the vertices are arrays.
    /// </summary>
    internal delegate void WriteTexColorBytesVertexMixD(nint tc, byte[] c, float[] v);
    
    internal delegate void WriteTexColorBytesVertexMixE(nint tc, byte[] c, nint v);
    
    internal delegate void WriteTexColorBytesVertexMixF(nint tc, nint c, float[] v);
    
    internal delegate void WriteTexColorBytesVertexMixG(nint tc, nint c, nint v);
    
    /// <summary>
    /// Eight floats: s, t; nx, ny, nz; x, y, z, with no rc.
    /// </summary>
    internal delegate void WriteTexNormalVertex8fB(float s, float t, float nx, float ny, float nz, float x, float y, float z);
    
    /// <summary>
    /// Same eight-way lettering as the tex-color-bytes mixes, over (tc, n, v). Example: MixE is
    /// 101, so tc and v are addresses and n an array.
    /// </summary>
    internal delegate void WriteTexNormalVertexArraysB(float[] tc, float[] n, float[] v);
    
    internal delegate void WriteTexNormalVertexMixA(float[] tc, float[] n, nint v);
    
    internal delegate void WriteTexNormalVertexMixB(float[] tc, nint n, float[] v);
    
    internal delegate void WriteTexNormalVertexMixC(float[] tc, nint n, nint v);
    
    internal delegate void WriteTexNormalVertexMixD(nint tc, float[] n, float[] v);
    
    internal delegate void WriteTexNormalVertexMixE(nint tc, float[] n, nint v);
    
    internal delegate void WriteTexNormalVertexMixF(nint tc, nint n, float[] v);
    
    internal delegate void WriteTexNormalVertexMixG(nint tc, nint n, nint v);
    
    /// <summary>
    /// A plain float array for the vertex; the next two forms take the same data as a Vector2f
    /// value or as an address.
    /// </summary>
    internal delegate void SetVertexArray(float[] v);
    
    /// <summary>
    /// The only parameter here whose type comes from outside System. It is fully qualified because
    /// the file imports nothing else.
    /// </summary>
    internal delegate void SetVertex2fStruct(Fenrivia.Graphics3D.Base.Vector2f v);
    
    internal delegate void SetVertexPtr(nint v);
    
    /// <summary>
    /// Five floats: s, t, x, y, z.
    /// </summary>
    internal delegate void WriteTexVertex5fB(float s, float t, float x, float y, float z);
    
    /// <summary>
    /// Two-buffer mixes (tc, v): MixA is array and pointer, MixB pointer and array, MixC both
    /// pointers.
    /// </summary>
    internal delegate void WriteTexVertexArraysB(float[] tc, float[] v);
    
    internal delegate void WriteTexVertexMixA(float[] tc, nint v);
    
    internal delegate void WriteTexVertexMixB(nint tc, float[] v);
    
    internal delegate void WriteTexVertexMixC(nint tc, nint v);
    
    /// <summary>
    /// Two-component texture coordinates for short and int, each with array and pointer forms. The
    /// short group is repeated with B types.
    /// </summary>
    internal delegate void SetTexCoordShorts(short s, short t);
    
    internal delegate void SetTexCoordShortVec(short[] v);
    
    internal delegate void SetTexCoordShortPtr(nint v);
    
    internal delegate void SetTexCoordInts(int s, int t);
    
    internal delegate void SetTexCoordIntVec(int[] v);
    
    internal delegate void SetTexCoordIntPtr(nint v);
    
    internal delegate void SetTexCoordShortsB(short s, short t);
    
    internal delegate void SetTexCoordShortVecB(short[] v);
    
    internal delegate void SetTexCoordShortPtrB(nint v);
    
    /// <summary>
    /// Three-component (s, t, r) texture coordinates, in the same per-type scalar, array and
    /// pointer layout as the two-component group.
    /// </summary>
    internal delegate void SetTexCoord3Double(double s, double t, double r);
    
    internal delegate void SetTexCoord3DoubleVec(double[] v);
    
    internal delegate void SetTexCoord3DoublePtr(nint v);
    
    internal delegate void SetTexCoord3Float(float s, float t, float r);
    
    internal delegate void SetTexCoord3FloatVec(float[] v);
    
    internal delegate void SetTexCoord3FloatPtr(nint v);
    
    internal delegate void SetTexCoord3Shorts(short s, short t, short r);
    
    internal delegate void SetTexCoord3ShortVec(short[] v);
    
    internal delegate void SetTexCoord3ShortPtr(nint v);
    
    internal delegate void SetTexCoord3Ints(int s, int t, int r);
    
    internal delegate void SetTexCoord3IntVec(int[] v);
    
    internal delegate void SetTexCoord3IntPtr(nint v);
    
    internal delegate void SetTexCoord3ShortsB(short s, short t, short r);
    
    internal delegate void SetTexCoord3ShortVecB(short[] v);
    
    internal delegate void SetTexCoord3ShortPtrB(nint v);
    
    /// <summary>
    /// Four-component (s, t, r, q) texture coordinates start here with double; SetTexCoord4Float is
    /// the float scalar form.
    /// </summary>
    internal delegate void SetTexCoord4Double(double s, double t, double r, double q);
    
    internal delegate void SetTexCoord4DoubleVec(double[] v);
    
    internal delegate void SetTexCoord4DoublePtr(nint v);
    
    internal delegate void SetTexCoord4Float(float s, float t, float r, float q);
    
    /// <summary>
    /// Fifteen floats in order: s, t, p, q; r, g, b, a; nx, ny, nz; x, y, z, w. Texture and
    /// position each have four components here, against two and three in the 12-float form.
    /// </summary>
    internal delegate void WriteTexColorNormalVertex15f(float s, float t, float p, float q, float r, float g, float b, float a, float nx, float ny, float nz, float x, float y, float z, float w);
    
    /// <summary>
    /// Second sixteen-way mix over (tc, c, n, v), lettered on from the first set: P = 0001 through
    /// AD = 1111. Example: tc pointer, c array, n pointer, v array is 1010 = 10, the tenth from P,
    /// so MixY.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexArraysC(float[] tc, float[] c, float[] n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixP(float[] tc, float[] c, float[] n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixQ(float[] tc, float[] c, nint n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixR(float[] tc, float[] c, nint n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixS(float[] tc, nint c, float[] n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixT(float[] tc, nint c, float[] n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixU(float[] tc, nint c, nint n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixV(float[] tc, nint c, nint n, nint v);
    
    /// <summary>
    /// Binary 1000 in this set: only tc is an address.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexMixW(nint tc, float[] c, float[] n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixX(nint tc, float[] c, float[] n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixY(nint tc, float[] c, nint n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixZ(nint tc, float[] c, nint n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixAA(nint tc, nint c, float[] n, float[] v);
    
    internal delegate void WriteTexColorNormalVertexMixAB(nint tc, nint c, float[] n, nint v);
    
    internal delegate void WriteTexColorNormalVertexMixAC(nint tc, nint c, nint n, float[] v);
    
    /// <summary>
    /// Binary 1111: all four buffers are addresses.
    /// </summary>
    internal delegate void WriteTexColorNormalVertexMixAD(nint tc, nint c, nint n, nint v);
    
    /// <summary>
    /// Array and pointer vertex forms that match SetVertexArray and SetVertexPtr in shape but are
    /// separate types.
    /// </summary>
    internal delegate void SetVertexFloatArray(float[] v);
    
    internal delegate void SetVertexPtrB(nint v);
    
    /// <summary>
    /// Eight floats: four texture components s, t, p, q, then four position components x, y, z, w.
    /// </summary>
    internal delegate void SetTexCoord4Float8f(float s, float t, float p, float q, float x, float y, float z, float w);
    
    /// <summary>
    /// Two-buffer mixes again, lettered D to F: D is array and pointer, E pointer and array, F both
    /// pointers.
    /// </summary>
    internal delegate void WriteTexVertexArraysC(float[] tc, float[] v);
    
    internal delegate void WriteTexVertexMixD(float[] tc, nint v);
    
    internal delegate void WriteTexVertexMixE(nint tc, float[] v);
    
    internal delegate void WriteTexVertexMixF(nint tc, nint v);
    
    /// <summary>
    /// Four-component short and int texture coordinates, with B copies of the short group.
    /// </summary>
    internal delegate void SetTexCoord4Shorts(short s, short t, short r, short q);
    
    internal delegate void SetTexCoord4ShortVec(short[] v);
    
    internal delegate void SetTexCoord4ShortPtr(nint v);
    
    internal delegate void SetTexCoord4Ints(int s, int t, int r, int q);
    
    internal delegate void SetTexCoord4IntVec(int[] v);
    
    internal delegate void SetTexCoord4IntPtr(nint v);
    
    internal delegate void SetTexCoord4ShortsB(short s, short t, short r, short q);
    
    internal delegate void SetTexCoord4ShortVecB(short[] v);
    
    internal delegate void SetTexCoord4ShortPtrB(nint v);
    
    /// <summary>
    /// Strided pointer forms that, unlike SetStridedPointer* above, take size before itype and
    /// stride. They match SetPointer* in shape but are separate types.
    /// </summary>
    internal delegate void SetStridedPointerBytesB(int size, int itype, int stride, byte[] pointer);
    
    internal delegate void SetStridedPointerShortsB(int size, int itype, int stride, short[] pointer);
    
    internal delegate void SetStridedPointerIntsB(int size, int itype, int stride, int[] pointer);
    
    internal delegate void SetStridedPointerFloatsB(int size, int itype, int stride, float[] pointer);
    
    internal delegate void SetStridedPointerDoublesB(int size, int itype, int stride, double[] pointer);
    
    internal delegate void SetStridedPointerRawB(int size, int itype, int stride, nint pointer);
    
    /// <summary>
    /// count sits between stride and the data. The array's length is not checked against it by the
    /// signature.
    /// </summary>
    internal delegate void SetCountedPointerBytes(int size, int itype, int stride, int count, byte[] pointer);
    
    internal delegate void SetCountedPointerShorts(int size, int itype, int stride, int count, short[] pointer);
    
    internal delegate void SetCountedPointerInts(int size, int itype, int stride, int count, int[] pointer);
    
    internal delegate void SetCountedPointerFloats(int size, int itype, int stride, int count, float[] pointer);
    
    internal delegate void SetCountedPointerDoubles(int size, int itype, int stride, int count, double[] pointer);
    
    internal delegate void SetCountedPointerRaw(int size, int itype, int stride, int count, nint pointer);
    
    internal delegate void SetPointerRefStrideB(int size, int itype, int stride, ref nint pointer, int ptrstride);
    
    /// <summary>
    /// Only size, itype and a by-ref nint, with no stride. The target receives the caller's
    /// variable's location and can overwrite the address.
    /// </summary>
    internal delegate void SetPointerRefNoStride(int size, int itype, ref nint pointer);
    
    /// <summary>
    /// target and pname select what is set, followed by one value, an array or an address. Float
    /// and int versions each come in all three forms.
    /// </summary>
    internal delegate void SetTexParamFloat(int target, int pname, float param);
    
    internal delegate void SetTexParamFloats(int target, int pname, float[] rfparams);
    
    internal delegate void SetTexParamFloatsPtr(int target, int pname, nint rfparams);
    
    internal delegate void SetTexParamInt(int target, int pname, int iparam);
    
    internal delegate void SetTexParamInts(int target, int pname, int[] riparams);
    
    internal delegate void SetTexParamIntsPtr(int target, int pname, nint riparams);
    
    /// <summary>
    /// n is passed separately from the weights array, so the caller must keep it within
    /// weights.Length.
    /// </summary>
    internal delegate void SetConvolutionWeights(int target, int filter, int n, float[] weights);
    
    internal delegate void SetConvolutionWeightsPtr(int target, int filter, int n, nint weights);
    
    /// <summary>
    /// coord and pname, then one value, an array or an address, for double, float and int.
    /// </summary>
    internal delegate void SetCoordParamDouble(int coord, int pname, double dparam);
    
    internal delegate void SetCoordParamDoubles(int coord, int pname, double[] rdparams);
    
    internal delegate void SetCoordParamDoublesPtr(int coord, int pname, nint rdparams);
    
    internal delegate void SetCoordParamFloat(int coord, int pname, float fparam);
    
    internal delegate void SetCoordParamFloats(int coord, int pname, float[] rfparams);
    
    internal delegate void SetCoordParamFloatsPtr(int coord, int pname, nint rfparams);
    
    internal delegate void SetCoordParamInt(int coord, int pname, int iparam);
    
    internal delegate void SetCoordParamInts(int coord, int pname, int[] riparams);
    
    internal delegate void SetCoordParamIntsPtr(int coord, int pname, nint riparams);
    
    /// <summary>
    /// In this family the dimension list is shorter by one than the number in the name. 2D carries
    /// only width; 3D adds height, 4D depth and 5D size4d. Each form places level before
    /// internalformat and border just before format.
    /// </summary>
    internal delegate void UploadImage2DBytes(int target, int level, int internalformat, int width, int border, int format, int itype, byte[] pixels);
    
    internal delegate void UploadImage2DShorts(int target, int level, int internalformat, int width, int border, int format, int itype, short[] pixels);
    
    internal delegate void UploadImage2DInts(int target, int level, int internalformat, int width, int border, int format, int itype, int[] pixels);
    
    internal delegate void UploadImage2DFloats(int target, int level, int internalformat, int width, int border, int format, int itype, float[] pixels);
    
    /// <summary>
    /// Raw form: pixels is an address the caller keeps valid, and it carries no size of its own.
    /// </summary>
    internal delegate void UploadImage2DRaw(int target, int level, int internalformat, int width, int border, int format, int itype, nint pixels);
    
    /// <summary>
    /// width and height, then border, format, itype and the pixel buffer.
    /// </summary>
    internal delegate void UploadImage3DBytes(int target, int level, int internalformat, int width, int height, int border, int format, int itype, byte[] pixels);
    
    internal delegate void UploadImage3DShorts(int target, int level, int internalformat, int width, int height, int border, int format, int itype, short[] pixels);
    
    internal delegate void UploadImage3DInts(int target, int level, int internalformat, int width, int height, int border, int format, int itype, int[] pixels);
    
    internal delegate void UploadImage3DFloats(int target, int level, int internalformat, int width, int height, int border, int format, int itype, float[] pixels);
    
    internal delegate void UploadImage3DRaw(int target, int level, int internalformat, int width, int height, int border, int format, int itype, nint pixels);
    
    /// <summary>
    /// width, height, depth, then border: ten parameters in all.
    /// </summary>
    internal delegate void UploadImage4DBytes(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, byte[] pixels);
    
    internal delegate void UploadImage4DShorts(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, short[] pixels);
    
    internal delegate void UploadImage4DInts(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, int[] pixels);
    
    internal delegate void UploadImage4DFloats(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, float[] pixels);
    
    internal delegate void UploadImage4DRaw(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, nint pixels);
    
    /// <summary>
    /// The Alt block repeats the five 4D upload signatures exactly.
    /// </summary>
    internal delegate void UploadImage4DBytesAlt(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, byte[] pixels);
    
    internal delegate void UploadImage4DShortsAlt(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, short[] pixels);
    
    internal delegate void UploadImage4DIntsAlt(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, int[] pixels);
    
    internal delegate void UploadImage4DFloatsAlt(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, float[] pixels);
    
    internal delegate void UploadImage4DRawAlt(int target, int level, int internalformat, int width, int height, int depth, int border, int format, int itype, nint pixels);
    
    /// <summary>
    /// Eleven parameters: the 4D list with size4d inserted after depth, before border.
    /// </summary>
    internal delegate void UploadImage5DBytes(int target, int level, int internalformat, int width, int height, int depth, int size4d, int border, int format, int itype, byte[] pixels);
    
    internal delegate void UploadImage5DShorts(int target, int level, int internalformat, int width, int height, int depth, int size4d, int border, int format, int itype, short[] pixels);
    
    internal delegate void UploadImage5DInts(int target, int level, int internalformat, int width, int height, int depth, int size4d, int border, int format, int itype, int[] pixels);
    
    internal delegate void UploadImage5DFloats(int target, int level, int internalformat, int width, int height, int depth, int size4d, int border, int format, int itype, float[] pixels);
    
    internal delegate void UploadImage5DRaw(int target, int level, int internalformat, int width, int height, int depth, int size4d, int border, int format, int itype, nint pixels);
    
    /// <summary>
    /// B copies of the target and pname setters, identical in shape to SetTexParam*.
    /// </summary>
    internal delegate void SetTexParamFloatB(int target, int pname, float param);
    
    internal delegate void SetTexParamFloatsB(int target, int pname, float[] rfparams);
    
    internal delegate void SetTexParamFloatsPtrB(int target, int pname, nint rfparams);
    
    internal delegate void SetTexParamIntB(int target, int pname, int iparam);
    
    internal delegate void SetTexParamIntsB(int target, int pname, int[] riparams);
    
    internal delegate void SetTexParamIntsPtrB(int target, int pname, nint riparams);
    
    /// <summary>
    /// Sub-image uploads take one offset per dimension, then the matching sizes, then format, itype
    /// and data. There is no internalformat or border. The 1D form has xoffset and width only.
    /// </summary>
    internal delegate void UploadSubImage1DBytes(int target, int level, int xoffset, int width, int format, int itype, byte[] pixels);
    
    internal delegate void UploadSubImage1DShorts(int target, int level, int xoffset, int width, int format, int itype, short[] pixels);
    
    internal delegate void UploadSubImage1DInts(int target, int level, int xoffset, int width, int format, int itype, int[] pixels);
    
    internal delegate void UploadSubImage1DFloats(int target, int level, int xoffset, int width, int format, int itype, float[] pixels);
    
    internal delegate void UploadSubImage1DRaw(int target, int level, int xoffset, int width, int format, int itype, nint pixels);
    
    /// <summary>
    /// Alt copies of the 1D sub-image signatures.
    /// </summary>
    internal delegate void UploadSubImage1DBytesAlt(int target, int level, int xoffset, int width, int format, int itype, byte[] pixels);
    
    internal delegate void UploadSubImage1DShortsAlt(int target, int level, int xoffset, int width, int format, int itype, short[] pixels);
    
    internal delegate void UploadSubImage1DIntsAlt(int target, int level, int xoffset, int width, int format, int itype, int[] pixels);
    
    internal delegate void UploadSubImage1DFloatsAlt(int target, int level, int xoffset, int width, int format, int itype, float[] pixels);
    
    internal delegate void UploadSubImage1DRawAlt(int target, int level, int xoffset, int width, int format, int itype, nint pixels);
    
    /// <summary>
    /// 2D sub-image: xoffset, yoffset, width, height.
    /// </summary>
    internal delegate void UploadSubImage2DBytes(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, byte[] pixels);
    
    internal delegate void UploadSubImage2DShorts(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, short[] pixels);
    
    internal delegate void UploadSubImage2DInts(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, int[] pixels);
    
    internal delegate void UploadSubImage2DFloats(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, float[] pixels);
    
    internal delegate void UploadSubImage2DRaw(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, nint pixels);
    
    internal delegate void UploadSubImage2DBytesAlt(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, byte[] pixels);
    
    internal delegate void UploadSubImage2DShortsAlt(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, short[] pixels);
    
    internal delegate void UploadSubImage2DIntsAlt(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, int[] pixels);
    
    internal delegate void UploadSubImage2DFloatsAlt(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, float[] pixels);
    
    internal delegate void UploadSubImage2DRawAlt(int target, int level, int xoffset, int yoffset, int width, int height, int format, int itype, nint pixels);
    
    /// <summary>
    /// 3D sub-image: three offsets, then width, height, depth.
    /// </summary>
    internal delegate void UploadSubImage3DBytes(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, byte[] pixels);
    
    internal delegate void UploadSubImage3DShorts(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, short[] pixels);
    
    internal delegate void UploadSubImage3DInts(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, int[] pixels);
    
    internal delegate void UploadSubImage3DFloats(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, float[] pixels);
    
    internal delegate void UploadSubImage3DRaw(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, nint pixels);
    
    internal delegate void UploadSubImage3DBytesAlt(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, byte[] pixels);
    
    internal delegate void UploadSubImage3DShortsAlt(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, short[] pixels);
    
    internal delegate void UploadSubImage3DIntsAlt(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, int[] pixels);
    
    internal delegate void UploadSubImage3DFloatsAlt(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, float[] pixels);
    
    internal delegate void UploadSubImage3DRawAlt(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int itype, nint pixels);
    
    /// <summary>
    /// Thirteen parameters: four offsets (x, y, z, w), then four sizes (width, height, depth,
    /// size4d), then format, itype and data.
    /// </summary>
    internal delegate void UploadSubImage4DBytes(int target, int level, int xoffset, int yoffset, int zoffset, int woffset, int width, int height, int depth, int size4d, int format, int itype, byte[] pixels);
    
    internal delegate void UploadSubImage4DShorts(int target, int level, int xoffset, int yoffset, int zoffset, int woffset, int width, int height, int depth, int size4d, int format, int itype, short[] pixels);
    
    internal delegate void UploadSubImage4DInts(int target, int level, int xoffset, int yoffset, int zoffset, int woffset, int width, int height, int depth, int size4d, int format, int itype, int[] pixels);
    
    internal delegate void UploadSubImage4DFloats(int target, int level, int xoffset, int yoffset, int zoffset, int woffset, int width, int height, int depth, int size4d, int format, int itype, float[] pixels);
    
    internal delegate void UploadSubImage4DRaw(int target, int level, int xoffset, int yoffset, int zoffset, int woffset, int width, int height, int depth, int size4d, int format, int itype, nint pixels);
    
    /// <summary>
    /// Four byte channels including alpha, unlike the three-channel byte color setters.
    /// </summary>
    internal delegate void SetColorBytes4(byte red, byte green, byte blue, byte alpha);
    
    internal delegate void SetPname(int pname);
    
    /// <summary>
    /// Two ints in the order face, mode.
    /// </summary>
    internal delegate void SetFaceMode(int face, int mode);
    
    internal delegate void SetMode(int mode);
    
    /// <summary>
    /// Four ints: target, address, matrix, transform.
    /// </summary>
    internal delegate void SetMatrixTransform(int target, int address, int matrix, int transform);
    
    internal delegate void SetVector3DoubleB(double x, double y, double z);
    
    internal delegate void SetVector3FloatB(float x, float y, float z);
    
    /// <summary>
    /// These take a single nint handle and return nothing, so no failure status comes back from
    /// them.
    /// </summary>
    internal delegate void FreeNurbsObject(nint nobj);
    
    internal delegate void FreeTessellator(nint tess);
    
    internal delegate void ResetNurbsObject(nint nobj);
    
    internal delegate void ClearNurbsObject(nint nobj);
    
    /// <summary>
    /// Each read returns an int, the only non-void result in the pixel family. data is the
    /// destination buffer chosen by element type, or an address in the raw form.
    /// </summary>
    internal delegate int ReadPixelsBytes2(int target, int components, int width, int format, int itype, byte[] data);
    
    internal delegate int ReadPixelsShorts2(int target, int components, int width, int format, int itype, short[] data);
    
    internal delegate int ReadPixelsInts2(int target, int components, int width, int format, int itype, int[] data);
    
    internal delegate int ReadPixelsFloats2(int target, int components, int width, int format, int itype, float[] data);
    
    internal delegate int ReadPixelsRaw(int target, int components, int width, int format, int itype, nint data);
    
    /// <summary>
    /// 2D variant: height follows width, and the rest matches the 1D read.
    /// </summary>
    internal delegate int ReadPixels2DBytes(int target, int components, int width, int height, int format, int itype, byte[] data);
    
    internal delegate int ReadPixels2DShorts(int target, int components, int width, int height, int format, int itype, short[] data);
    
    internal delegate int ReadPixels2DInts(int target, int components, int width, int height, int format, int itype, int[] data);
    
    internal delegate int ReadPixels2DFloats(int target, int components, int width, int height, int format, int itype, float[] data);
    
    internal delegate int ReadPixels2DRaw(int target, int components, int width, int height, int format, int itype, nint data);
    
    /// <summary>
    /// qobj is a handle, followed by two radii, a height, then slices and stacks as ints.
    /// </summary>
    internal delegate void DrawCylinder(nint qobj, double baseRadius, double topRadius, double height, int slices, int stacks);
    
    internal delegate void DeleteQuadric(nint nobj);
    
    internal delegate void SetQuadricState(nint state);
    
    internal delegate void DeleteTessellatorB(nint tess);
    
    /// <summary>
    /// Inner and outer radius as doubles, then slices and loops as ints.
    /// </summary>
    internal delegate void DrawDisk(nint qobj, double innerRadius, double outerRadius, int slices, int loops);
    
    internal delegate void DeleteNurbsB(nint nobj);
    
    internal delegate void DeleteTessellatorC(nint tess);
    
    internal delegate void DeleteNurbsC(nint nobj);
    
    internal delegate void DeleteNurbsD(nint nobj);
    
    /// <summary>
    /// The return points to a static string owned by the library: read it with
    /// Marshal.PtrToStringAnsi and never free it.
    /// </summary>
    internal delegate nint GetErrorString(int errCode);
    
    /// <summary>
    /// Same signature as GetErrorString but a distinct type, so an instance of one cannot be stored
    /// in a variable of the other without wrapping.
    /// </summary>
    internal delegate nint GetErrorStringAlt(int errCode);
    
    /// <summary>
    /// value is by ref, so the target can write the property into the caller's float variable.
    /// </summary>
    internal delegate void GetNurbsProperty(nint nobj, int property, ref float value);
    
    /// <summary>
    /// Returns an address, not a managed string. Marshal.PtrToStringAnsi on a zero address yields
    /// null rather than throwing, so callers should check before using the text.
    /// </summary>
    internal delegate nint GetStringByName(int name);
    
    /// <summary>
    /// Like GetNurbsProperty but with a double by ref for the result.
    /// </summary>
    internal delegate void GetTessProperty(nint tess, int which, ref double value);
    
    /// <summary>
    /// Eight mixes over (modelMatrix, projMatrix, viewport), counted in binary with model high and
    /// pointer = 1. This one is 000, all arrays, with viewport as int[] and both matrices as
    /// float[].
    /// </summary>
    internal delegate void UnprojectRawInts(nint nobj, float[] modelMatrix, float[] projMatrix, int[] viewport);
    
    /// <summary>
    /// Binary 001: only viewport is an address.
    /// </summary>
    internal delegate void UnprojectFloatMatrixRawView(nint nobj, float[] modelMatrix, float[] projMatrix, nint viewport);
    
    internal delegate void UnprojectRawProj(nint nobj, float[] modelMatrix, nint projMatrix, int[] viewport);
    
    internal delegate void UnprojectRawProjView(nint nobj, float[] modelMatrix, nint projMatrix, nint viewport);
    
    /// <summary>
    /// Binary 100: only modelMatrix is an address.
    /// </summary>
    internal delegate void UnprojectRawModel(nint nobj, nint modelMatrix, float[] projMatrix, int[] viewport);
    
    internal delegate void UnprojectRawModelView(nint nobj, nint modelMatrix, float[] projMatrix, nint viewport);
    
    internal delegate void UnprojectRawModelProj(nint nobj, nint modelMatrix, nint projMatrix, int[] viewport);
    
    /// <summary>
    /// Binary 111: all three are addresses.
    /// </summary>
    internal delegate void UnprojectRawAll(nint nobj, nint modelMatrix, nint projMatrix, nint viewport);
    
    /// <summary>
    /// Nine doubles in three triples: eye position, center point, up vector.
    /// </summary>
    internal delegate void LookAtDouble(double eyex, double eyey, double eyez, double centerx, double centery, double centerz, 
            double upx, double upy, double upz);
    
    /// <summary>
    /// GetContextHandle, GetContextHandleAlt and GetContextHandleB are identical parameterless
    /// signatures returning nint, kept as three types.
    /// </summary>
    internal delegate nint GetContextHandle();
    
    internal delegate nint GetContextHandleAlt();
    
    internal delegate nint GetContextHandleB();
    
    internal delegate void SetTessellatorType(nint tess, int itype);
    
    /// <summary>
    /// location then one float. The Alt form is identical in shape but a separate type.
    /// </summary>
    internal delegate void SetUniform1f(int location, float v0);
    
    internal delegate void SetUniform1fAlt(int location, float v0);
    
    /// <summary>
    /// count is separate from value.Length. The signature does not say how many floats count stands
    /// for, so the array has to cover whatever the target reads.
    /// </summary>
    internal delegate void SetUniform1fvArray(int location, int count, float[] value);
    
    internal delegate void SetUniform1fvPtr(int location, int count, nint value);
    
    internal delegate void SetUniform1fvArrayAlt(int location, int count, float[] value);
    
    internal delegate void SetUniform1fvPtrAlt(int location, int count, nint value);
    
    /// <summary>
    /// Integer counterparts of the 1f setters, with scalar, array, pointer and Alt forms.
    /// </summary>
    internal delegate void SetUniform1i(int location, int v0);
    
    internal delegate void SetUniform1iAlt(int location, int v0);
    
    internal delegate void SetUniform1ivArray(int location, int count, int[] value);
    
    internal delegate void SetUniform1ivPtr(int location, int count, nint value);
    
    internal delegate void SetUniform1ivArrayAlt(int location, int count, int[] value);
    
    internal delegate void SetUniform1ivPtrAlt(int location, int count, nint value);
    
    /// <summary>
    /// Two floats after location; the vector form that follows takes count and an array.
    /// </summary>
    internal delegate void SetUniform2f(int location, float v0, float v1);
    
    internal delegate void SetUniform2fAlt(int location, float v0, float v1);
    
    internal delegate void SetUniform2fvArray(int location, int count, float[] value);
}
