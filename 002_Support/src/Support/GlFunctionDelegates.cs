/*
 * Holds four static native handles and a large catalogue of delegate types. The delegates'
 * signatures take primitive numbers, managed arrays, strings, raw IntPtr addresses or ref
 * arguments. The code declares the types and fields but creates no delegate instances and never
 * writes to the handles, so what is here is shape rather than behaviour. Many signatures come in
 * families: a scalar form, a managed-array form and an IntPtr form of one call, so callers can
 * choose between arrays the marshaler pins and memory they manage themselves. Several names share
 * an identical signature, yet the language treats each as a separate type that does not convert to
 * the others.
 */
using System;

namespace Support
{
    internal partial class GlFunctionDelegates
    {
        #region Variables

        /// <summary>
        /// Private static handles, shared by all code that uses the class rather than held per
        /// instance. Each starts as IntPtr.Zero, which is also the value an IntPtr field gets
        /// without an initialiser. Nothing here reads or writes them, and nothing here synchronises
        /// access to them, so code that sets them from several threads must do its own locking.
        /// </summary>
        static IntPtr nativeHandleA = IntPtr.Zero;
        static IntPtr nativeHandleB = IntPtr.Zero;
        static IntPtr nativeHandleC = IntPtr.Zero;

        /// <summary>
        /// Unlike the three above, this handle is public, but the enclosing class is internal, so
        /// it is reachable only from inside the same assembly or from assemblies granted access to
        /// its internals. It also begins as IntPtr.Zero until some code assigns it.
        /// </summary>
        public static IntPtr NativeHandleD = IntPtr.Zero;
        #endregion

        #region EXT

        /// <summary>
        /// None of these delegate types carries an UnmanagedFunctionPointer attribute. If one is
        /// bound to a native function pointer, the platform's default calling convention and the
        /// Ansi character set apply to every call made through it. This first type passes an int
        /// and a float by value, so the callee cannot change the caller's variables.
        /// </summary>
        public delegate void SetFloatOperation(int op, float value);
        public delegate void FaceSelector(int face);
        public delegate void TextureBinder(int texture);
        public delegate void TextureDeleter(int texture);
        public delegate void ViewportRegion(int x, int y, int width, int height);
        /// <summary>
        /// The operand setups grow in steps of three. After op, dst and dstMod, each extra argument
        /// adds an arg, rep and mod triple: this six-parameter form carries one argument, the
        /// nine-parameter form two (3 + 2 × 3) and the twelve-parameter form three (3 + 3 × 3). All
        /// values are ints passed by value.
        /// </summary>
        public delegate void OperandSetupSix(int op, int dst, int dstMod, int arg1, int arg1Rep, int arg1Mod);
        public delegate void OperandSetupNine(int op, int dst, int dstMod, int arg1, int arg1Rep, int arg1Mod, int arg2, int arg2Rep, int arg2Mod);
        public delegate void OperandSetupTwelve(int op, int dst, int dstMod, int arg1, int arg1Rep, int arg1Mod, int arg2, int arg2Rep, int arg2Mod, int arg3, int arg3Rep, int arg3Mod);
        public delegate void AlphaTestFunction(int func, float fref);
        public delegate void ModeSelector(int mode);
        /// <summary>
        /// Each residency query has an array form and an IntPtr form with the same parameter order.
        /// In the array form, int[] and byte[] hold blittable elements, so the marshaler pins them
        /// and passes the address of element zero; anything the callee writes into residences shows
        /// up directly in the caller's array after the call. Only that address crosses, never the
        /// length, so if the callee touches n entries, n must not exceed either array's length.
        /// </summary>
        public delegate byte ProgramResidencyQuery(int n, int[] programs, byte[] residences);
        /// <summary>
        /// In the pointer form the caller supplies both addresses. That memory must stay valid and
        /// fixed in place for the whole call, for example through a fixed statement, GCHandle
        /// pinning or an unmanaged allocation.
        /// </summary>
        public delegate byte ProgramResidencyQueryPointer(int n, IntPtr programs, IntPtr residences);
        public delegate byte TextureResidencyQuery(int n, int[] textures, byte[] residences);
        public delegate byte TextureResidencyQueryPointer(int n, IntPtr textures, IntPtr residences);
        /// <summary>
        /// TextureResidencyQueryAlt has exactly the signature of TextureResidencyQuery above, but
        /// it is a distinct delegate type. An instance of one cannot be assigned to a variable of
        /// the other; converting takes a new delegate, such as new
        /// TextureResidencyQueryAlt(existing.Invoke).
        /// </summary>
        public delegate byte TextureResidencyQueryAlt(int n, int[] textures, byte[] residences);
        public delegate byte TextureResidencyQueryAltPointer(int n, IntPtr textures, IntPtr residences);
        public delegate void IndexSelector(int i);
        /// <summary>
        /// mode and count travel by value, while pi is passed as the address of its first byte.
        /// Nothing ties count to pi.Length, so the caller alone must ensure the array covers
        /// whatever count asks the callee to touch.
        /// </summary>
        public delegate void ModeCountByteWriter(int mode, int count, byte[] pi);
        public delegate void ModeCountPointerWriter(int mode, int count, IntPtr pi);
        public delegate void IndexActivator(int i);
        /// <summary>
        /// Takes six ints, all by value, in the fixed order array, size, itype, stride, buffer,
        /// offset. Because every parameter has the same type, the compiler cannot catch two swapped
        /// arguments, so callers must follow this order exactly.
        /// </summary>
        public delegate void VertexArrayAttribute(int array, int size, int itype, int stride, int buffer, int offset);
        public delegate void MarkerInserter(int marker);
        public delegate void ObjectAttacher(int containerObj, int obj);
        public delegate void ShaderAttacher(int program, int shader);
        public delegate void ModeEnabler(int mode);
        /// <summary>
        /// VoidActionOne, VoidActionTwo and the later numbered void actions all have the same empty
        /// signature. A lambda or method group converts to any of them, but an existing instance of
        /// one type never converts implicitly to another.
        /// </summary>
        public delegate void VoidActionOne();
        public delegate void IdBinder(int id);
        public delegate void TargetIdBinder(int target, int id);
        public delegate void TargetIdSelector(int target, int id);
        public delegate void VoidActionTwo();
        /// <summary>
        /// The string is marshaled as a fresh null-terminated copy in the default Ansi character
        /// set, for the duration of the call only. The callee reads a snapshot, and any write it
        /// makes never reaches the managed string. Characters outside that set may be replaced
        /// during the conversion. The binder that follows has the same shape under a different type
        /// name.
        /// </summary>
        public delegate void AttributeLocationBinder(int program, int index, string name);
        public delegate void ProgramAttributeBinder(int programObj, int index, string name);
        public delegate void BufferBinder(int target, int buffer);
        public delegate void BufferSelector(int target, int buffer);
        public delegate void IdDeleter(int id);
        public delegate void FramebufferBinder(int target, int framebuffer);
        /// <summary>
        /// These queries return an int computed by the callee. Their arguments go by value, so the
        /// return value is the only channel back to the caller.
        /// </summary>
        public delegate int LightParameterQuery(int light, int value);
        public delegate int FaceParameterQuery(int face, int value);
        public delegate int ValueQuery(int value);
        public delegate void TargetProgramBinder(int target, int program);
        public delegate void TargetIdQuery(int target, int id);
        public delegate void RenderbufferBinder(int target, int renderbuffer);
        public delegate int TexCoordParameterQuery(int unit, int coord, int value);
        /// <summary>
        /// This is the only binder that takes its id as uint. The same 32 bits cross as with int,
        /// but values above int.MaxValue can be written directly: 3000000000u carries the bit
        /// pattern an int parameter would need as -1294967296. TextureTargetBinder right after is
        /// the int-typed counterpart.
        /// </summary>
        public delegate void UnsignedTextureBinder(int target, uint texture);
        public delegate void TextureTargetBinder(int target, int texture);
        public delegate int UnitValueQuery(int unit, int value);
        public delegate void ArrayActivator(int array);
        public delegate void IdActivator(int id);
        /// <summary>
        /// Each element type below gets three forms of one call: three scalars by value, an array,
        /// and a raw pointer. The array and pointer forms pass only a starting address and no
        /// length, so every element the callee reads must already be there. Element sizes differ
        /// (byte 1, short 2, int and float 4, double 8 bytes), so a pointer must reference data of
        /// the width that matches the chosen family.
        /// </summary>
        public delegate void ByteVertexThree(byte bx, byte by, byte bz);
        public delegate void ByteVertexThreeArray(byte[] v);
        public delegate void ByteVertexThreePointer(IntPtr v);
        public delegate void DoubleVertexThree(double bx, double by, double bz);
        public delegate void DoubleVertexThreeArray(double[] v);
        public delegate void DoubleVertexThreePointer(IntPtr v);
        public delegate void FloatVertexThree(float bx, float by, float bz);
        public delegate void FloatVertexThreeArray(float[] v);
        public delegate void FloatVertexThreePointer(IntPtr v);
        public delegate void IntVertexThree(int bx, int by, int bz);
        public delegate void IntVertexThreeArray(int[] v);
        public delegate void IntVertexThreePointer(IntPtr v);
        public delegate void ShortVertexThree(short bx, short by, short bz);
        public delegate void ShortVertexThreeArray(short[] v);
        public delegate void ShortVertexThreePointer(IntPtr v);
        /// <summary>
        /// itype, stride and pointer set the pattern the later pointer setters repeat. A float[]
        /// passed here is pinned only while the call runs. If the callee keeps the address to use
        /// after it returns, the garbage collector may move the array in the meantime, and the
        /// IntPtr form with memory the caller pins or allocates is the one that keeps such an
        /// address valid.
        /// </summary>
        public delegate void FloatPointerSetup(int itype, int stride, float[] pointer);
        public delegate void NativePointerSetup(int itype, int stride, IntPtr pointer);
        /// <summary>
        /// Takes seven parameters: two int dimensions, four floats by value, then the byte data.
        /// The number of bytes read from bitmap depends on the callee, and nothing here checks
        /// bitmap.Length before the call.
        /// </summary>
        public delegate void BitmapDrawer(int width, int height, float xorig, float yorig, float xmove, float ymove, byte[] bitmap);
        public delegate void BitmapDrawerPointer(int width, int height, float xorig, float yorig, float xmove, float ymove, IntPtr bitmap);
        public delegate void FloatColorSetter(float red, float green, float blue, float alpha);
        public delegate void FloatColorSetterAlt(float red, float green, float blue, float alpha);
        public delegate void ModeSetterA(int mode);
        public delegate void ModeSetterB(int mode);
        /// <summary>
        /// The separate blend forms take their RGB and alpha values as distinct ints, two or four
        /// at a time. With every parameter sharing one type, a swapped pair still compiles, so
        /// argument order must match the declared names exactly.
        /// </summary>
        public delegate void BlendEquationSeparate(int modeRGB, int modeAlpha);
        public delegate void BlendEquationSeparateAlt(int modeRGB, int modeAlpha);
        public delegate void BlendFunction(int sfactor, int dfactor);
        public delegate void BlendFunctionSeparate(int sfactorRGB, int dfactorRGB, int sfactorAlpha, int dfactorAlpha);
        public delegate void BlendFunctionSeparateAlt(int sfactorRGB, int dfactorRGB, int sfactorAlpha, int dfactorAlpha);
        public delegate void BlendFunctionSeparateSecond(int sfactorRGB, int dfactorRGB, int sfactorAlpha, int dfactorAlpha);
        /// <summary>
        /// size is an int, so a single call can state at most int.MaxValue (2147483647). If size
        /// counts bytes, passing the contents of 1000 floats means size 4000 (1000 × 4) and a
        /// byte[] of at least 4000 elements, or an IntPtr to 4000 readable bytes. The Bytes
        /// variants below repeat both signatures exactly under other names.
        /// </summary>
        public delegate void BufferDataUploader(int target, int size, byte[] data, int usage);
        public delegate void BufferDataUploaderPointer(int target, int size, IntPtr data, int usage);
        public delegate void BufferDataUploaderBytes(int target, int size, byte[] data, int usage);
        public delegate void BufferDataUploaderBytesPointer(int target, int size, IntPtr data, int usage);
        /// <summary>
        /// The array form always passes data from its first element. Sending a slice of a larger
        /// array therefore means either copying the slice or using the pointer form with an address
        /// advanced into a pinned array; for example, base + 16 points at the seventeenth byte.
        /// offset and size are separate ints that the types never relate to data.Length.
        /// </summary>
        public delegate void BufferSubDataUploader(int target, int offset, int size, byte[] data);
        public delegate void BufferSubDataUploaderPointer(int target, int offset, int size, IntPtr data);
        public delegate void BufferSubDataUploaderAlt(int target, int offset, int size, byte[] data);
        public delegate void BufferSubDataUploaderAltPointer(int target, int offset, int size, IntPtr data);
        /// <summary>
        /// ListCaller takes its list as uint, as does ListRangeSetter later on. An int-typed value
        /// needs an explicit cast to reach it, and negative ints become large uints: -1 becomes
        /// 4294967295.
        /// </summary>
        public delegate void ListCaller(uint list);
        /// <summary>
        /// The six list setters send the same (n, itype, lists) call with different managed element
        /// types. Nothing in these types ties itype to the chosen array type, so the caller alone
        /// must keep the two consistent. The string form differs from the rest: the marshaler sends
        /// a converted null-terminated copy, not the string's own memory.
        /// </summary>
        public delegate void ListsByteSetter(int n, int itype, byte[] lists);
        public delegate void ListsShortSetter(int n, int itype, short[] lists);
        public delegate void ListsIntSetter(int n, int itype, int[] lists);
        public delegate void ListsFloatSetter(int n, int itype, float[] lists);
        public delegate void ListsStringSetter(int n, int itype, string lists);
        public delegate void ListsPointerSetter(int n, int itype, IntPtr lists);
        public delegate int TargetIntQuery(int target);
        public delegate void TargetClampSetter(int target, int clamp);
        public delegate void MaskSetter(int mask);
        public delegate void FloatClearColor(float red, float green, float blue, float alpha);
        public delegate void FloatClearColorAlt(float red, float green, float blue, float alpha);
        /// <summary>
        /// The clear-value setters take a double, a float and an int, each by value. A float
        /// argument widens exactly where a double is declared, but passing a double to
        /// FloatClearValue needs an explicit cast, which rounds.
        /// </summary>
        public delegate void DepthClearValue(double depth);
        public delegate void FloatClearValue(float c);
        public delegate void StencilClearValue(int s);
        public delegate void TextureResidencyActivator(int texture);
        public delegate void TextureDeleterAlt(int texture);
        public delegate void StreamSelector(int stream);
        /// <summary>
        /// The equation travels either as a double[] pinned for the call or as an IntPtr to doubles
        /// the caller manages. Each double takes 8 bytes, so a pointer covering four values needs
        /// 32 readable bytes.
        /// </summary>
        public delegate void ClipPlaneDouble(int plane, double[] equation);
        public delegate void ClipPlaneDoublePointer(int plane, IntPtr equation);
        public delegate void ByteColorSetter(byte red, byte green, byte blue);
        public delegate void ByteColorSetterArray(byte[] v);
        public delegate void ByteColorSetterPointer(IntPtr v);
        public delegate void DoubleColorSetter(double red, double green, double blue);
        public delegate void DoubleColorSetterArray(double[] v);
        public delegate void DoubleColorSetterPointer(IntPtr v);
        public delegate void FloatRgbSetter(float red, float green, float blue);
        public delegate void FloatRgbSetterArray(float[] v);
        public delegate void FloatRgbSetterPointer(IntPtr v);
        /// <summary>
        /// Mixes six float values in one call, all by value. The four delegates after it cover
        /// every way of passing the two buffers c and v as float[] or IntPtr: array/array,
        /// array/pointer, pointer/array and pointer/pointer, which is 2 × 2 = 4 forms.
        /// </summary>
        public delegate void FloatColorNormalSetter(float r, float g, float b, float x, float y, float z);
        public delegate void FloatColorVertexSetter(float[] c, float[] v);
        public delegate void FloatColorVertexSetterMixed(float[] c, IntPtr v);
        public delegate void FloatColorVertexSetterMixedB(IntPtr c, float[] v);
        public delegate void PointerColorVertexSetter(IntPtr c, IntPtr v);
        public delegate void ShortColorSetter(short red, short green, short blue);
        public delegate void ShortColorSetterArray(short[] v);
        public delegate void ShortColorSetterPointer(IntPtr v);
        public delegate void IntColorSetter(int red, int green, int blue);
        public delegate void IntColorSetterArray(int[] v);
        public delegate void IntColorSetterPointer(IntPtr v);
        public delegate void ShortColorSetterAlt(short red, short green, short blue);
        public delegate void ShortColorSetterAltArray(short[] v);
        public delegate void ShortColorSetterAltPointer(IntPtr v);
        public delegate void ByteColorSetterAlt(byte red, byte green, byte blue);
        public delegate void ByteColorSetterAltArray(byte[] v);
        public delegate void ByteColorSetterAltPointer(IntPtr v);
        public delegate void IntColorSetterAlt(int red, int green, int blue);
        public delegate void IntColorSetterAltArray(int[] v);
        public delegate void IntColorSetterAltPointer(IntPtr v);
        public delegate void ShortColorSetterSecond(short red, short green, short blue);
        public delegate void ShortColorSetterSecondArray(short[] v);
        public delegate void ShortColorSetterSecondPointer(IntPtr v);
        /// <summary>
        /// The four-component setters mirror the three-component ones with one more value. If the
        /// callee reads all four components, a byte pointer must reference 4 readable bytes and a
        /// double pointer 32 (4 × 8).
        /// </summary>
        public delegate void ByteRgbaSetter(byte red, byte green, byte blue, byte alpha);
        public delegate void ByteRgbaSetterArray(byte[] v);
        public delegate void ByteRgbaSetterPointer(IntPtr v);
        public delegate void DoubleRgbaSetter(double red, double green, double blue, double alpha);
        public delegate void DoubleRgbaSetterArray(double[] v);
        public delegate void DoubleRgbaSetterPointer(IntPtr v);
        public delegate void FloatRgbaSetter(float red, float green, float blue, float alpha);
        /// <summary>
        /// Takes ten floats by value, which the parameter names group as four colour values, three
        /// normal values and three position values (4 + 3 + 3 = 10). The next two forms carry the
        /// same three groups as arrays or as addresses.
        /// </summary>
        public delegate void FloatColorNormalVertexSetter(float r, float g, float b, float a, float nx, float ny, float nz, float x, float y, float z);
        public delegate void FloatColorNormalVertexArraySetter(float[] c, float[] n, float[] v);
        public delegate void PointerColorNormalVertexSetter(IntPtr c, IntPtr n, IntPtr v);
        public delegate void FloatVertexArraySetter(float[] v);
        public delegate void FloatVertexPointerSetter(IntPtr v);
        public delegate void ShortRgbaSetter(short red, short green, short blue, short alpha);
        public delegate void ShortRgbaSetterArray(short[] v);
        public delegate void ShortRgbaSetterPointer(IntPtr v);
        public delegate void IntRgbaSetter(int red, int green, int blue, int alpha);
        public delegate void IntRgbaSetterArray(int[] v);
        public delegate void IntRgbaSetterPointer(IntPtr v);
        public delegate void ShortRgbaSetterAlt(short red, short green, short blue, short alpha);
        public delegate void ShortRgbaSetterAltArray(short[] v);
        public delegate void ShortRgbaSetterAltPointer(IntPtr v);
        public delegate void ByteRgbaSetterAlt(byte red, byte green, byte blue, byte alpha);
        public delegate void ByteRgbaSetterAltArray(byte[] v);
        public delegate void ByteRgbaSetterAltPointer(IntPtr v);
        /// <summary>
        /// The struct is passed by reference. The callee receives a pointer to the value: the
        /// variable itself when the struct is blittable, a marshaled copy otherwise. Either way,
        /// any change the callee makes is visible in the caller's variable after the call, and the
        /// struct's field layout must match what the callee reads.
        /// </summary>
        public delegate void RgbaStructSetter(ref Fenrivia.Graphics3D.Base.RGBA v);
        /// <summary>
        /// Sends four bytes of colour and two floats of position in one call. The following four
        /// forms again cover array/array, array/pointer (byte[] c with IntPtr v), pointer/array
        /// (IntPtr c with float[] v) and pointer/pointer.
        /// </summary>
        public delegate void ByteFloatCoordSetter(byte r, byte g, byte b, byte a, float x, float y);
        public delegate void ByteFloatCoordArraySetter(byte[] c, float[] v);
        public delegate void ByteFloatCoordPointerSetter(byte[] c, IntPtr v);
        public delegate void FloatCoordBytePointerSetter(IntPtr c, float[] v);
        public delegate void PointerCoordSetter(IntPtr c, IntPtr v);
        /// <summary>
        /// Repeats the pattern above with a third float coordinate, for 4 bytes plus 3 floats = 7
        /// scalar parameters.
        /// </summary>
        public delegate void ByteFloatCoordNormalSetter(byte r, byte g, byte b, byte a, float x, float y, float z);
        public delegate void ByteFloatCoordNormalArraySetter(byte[] c, float[] v);
        public delegate void ByteFloatCoordNormalPointerSetter(byte[] c, IntPtr v);
        public delegate void FloatCoordNormalBytePointerSetter(IntPtr c, float[] v);
        public delegate void PointerCoordNormalSetter(IntPtr c, IntPtr v);
        public delegate void IntRgbaSetterSecond(int red, int green, int blue, int alpha);
        public delegate void IntRgbaSetterSecondArray(int[] v);
        public delegate void IntRgbaSetterSecondPointer(IntPtr v);
        public delegate void ShortRgbaSetterSecond(short red, short green, short blue, short alpha);
        public delegate void ShortRgbaSetterSecondArray(short[] v);
        public delegate void ShortRgbaSetterSecondPointer(IntPtr v);
        /// <summary>
        /// These combiner setups insert dstMask after dst, so each has exactly one more parameter
        /// than the matching operand setup near the top: 4 + 3 = 7, 4 + 2 × 3 = 10 and 4 + 3 × 3 =
        /// 13.
        /// </summary>
        public delegate void CombinerOperandSetupSeven(int op, int dst, int dstMask, int dstMod, int arg1, int arg1Rep, int arg1Mod);
        public delegate void CombinerOperandSetupTen(int op, int dst, int dstMask, int dstMod, int arg1, int arg1Rep, int arg1Mod, int arg2, int arg2Rep, int arg2Mod);
        public delegate void CombinerOperandSetupThirteen(int op, int dst, int dstMask, int dstMod, int arg1, int arg1Rep, int arg1Mod, int arg2, int arg2Rep, int arg2Mod, int arg3, int arg3Rep, int arg3Mod);
        public delegate void ByteRgbaSetterThird(byte red, byte green, byte blue, byte alpha);
        /// <summary>
        /// In delegates, bool parameters marshal by default as a 4-byte integer, sending 0 for
        /// false and 1 for true. The flag delegates that use byte instead, such as EdgeFlagSetter,
        /// send a single byte with whatever value the caller supplies.
        /// </summary>
        public delegate void BoolColorMaskSetter(bool red, bool green, bool blue, bool alpha);
        public delegate void FaceModeSetter(int face, int mode);
        /// <summary>
        /// Each element type gets a vertex-pointer form taking (size, itype, stride, pointer), and
        /// the counted forms below add an int count before the pointer. As with every array
        /// parameter here, the managed array is pinned only for the call. If the callee holds on to
        /// the address afterwards, the Native variants with caller-pinned or unmanaged memory keep
        /// that address valid.
        /// </summary>
        public delegate void VertexPointerBytes(int size, int itype, int stride, byte[] pointer);
        public delegate void VertexPointerShorts(int size, int itype, int stride, short[] pointer);
        public delegate void VertexPointerInts(int size, int itype, int stride, int[] pointer);
        public delegate void VertexPointerFloats(int size, int itype, int stride, float[] pointer);
        public delegate void VertexPointerDoubles(int size, int itype, int stride, double[] pointer);
        public delegate void VertexPointerNative(int size, int itype, int stride, IntPtr pointer);
        public delegate void CountedVertexPointerBytes(int size, int itype, int stride, int count, byte[] pointer);
        public delegate void CountedVertexPointerShorts(int size, int itype, int stride, int count, short[] pointer);
        public delegate void CountedVertexPointerInts(int size, int itype, int stride, int count, int[] pointer);
        public delegate void CountedVertexPointerFloats(int size, int itype, int stride, int count, float[] pointer);
        public delegate void CountedVertexPointerDoubles(int size, int itype, int stride, int count, double[] pointer);
        public delegate void CountedVertexPointerNative(int size, int itype, int stride, int count, IntPtr pointer);
        /// <summary>
        /// ref IntPtr passes the address of the caller's IntPtr variable, so the callee gets a
        /// pointer to a pointer and may replace the variable's value; ptrstride goes by value.
        /// VertexPointerRef uses the same ref-pointer pattern with only size and itype before it.
        /// </summary>
        public delegate void VertexPointerStrided(int size, int itype, int stride, ref IntPtr pointer, int ptrstride);
        public delegate void VertexPointerRef(int size, int itype, ref IntPtr pointer);
        /// <summary>
        /// The ten sub-array setters are five element-type forms written twice, once plain and once
        /// as Alt, with identical signatures. start and count are ints by value, and the data array
        /// is pinned and passed from index 0 whatever start is.
        /// </summary>
        public delegate void SubArrayBytesSetter(int target, int start, int count, int format, int itype, byte[] data);
        public delegate void SubArrayShortsSetter(int target, int start, int count, int format, int itype, short[] data);
        public delegate void SubArrayIntsSetter(int target, int start, int count, int format, int itype, int[] data);
        public delegate void SubArrayFloatsSetter(int target, int start, int count, int format, int itype, float[] data);
        public delegate void SubArrayNativeSetter(int target, int start, int count, int format, int itype, IntPtr data);
        public delegate void SubArrayBytesSetterAlt(int target, int start, int count, int format, int itype, byte[] data);
        public delegate void SubArrayShortsSetterAlt(int target, int start, int count, int format, int itype, short[] data);
        public delegate void SubArrayIntsSetterAlt(int target, int start, int count, int format, int itype, int[] data);
        public delegate void SubArrayFloatsSetterAlt(int target, int start, int count, int format, int itype, float[] data);
        public delegate void SubArrayNativeSetterAlt(int target, int start, int count, int format, int itype, IntPtr data);
        /// <summary>
        /// Five element-type forms of a colour table loader, then the same five again with one
        /// parameter renamed internalFormat. Parameter names do not change a delegate's signature,
        /// so the Alt set has the same shape and differs only as a set of types.
        /// </summary>
        public delegate void ColorTableBytes(int target, int internalformat, int width, int format, int itype, byte[] table);
        public delegate void ColorTableShorts(int target, int internalformat, int width, int format, int itype, short[] table);
        public delegate void ColorTableInts(int target, int internalformat, int width, int format, int itype, int[] table);
        public delegate void ColorTableFloats(int target, int internalformat, int width,int format, int itype, float[] table);
        public delegate void ColorTableNative(int target, int internalformat, int width, int format, int itype, IntPtr table);
        public delegate void ColorTableBytesAlt(int target, int internalFormat, int width, int format, int itype, byte[] table);
        public delegate void ColorTableShortsAlt(int target, int internalFormat, int width, int format, int itype, short[] table);
        public delegate void ColorTableIntsAlt(int target, int internalFormat, int width, int format, int itype, int[] table);
        public delegate void ColorTableFloatsAlt(int target, int internalFormat, int width, int format, int itype, float[] table);
        public delegate void ColorTableNativeAlt(int target, int internalFormat, int width, int format, int itype, IntPtr table);
        /// <summary>
        /// Parameter arrays come in float and int flavours, each with an array form and an IntPtr
        /// form. float[] and int[] are blittable, so any values the callee writes into the array
        /// are visible to the caller once the call returns.
        /// </summary>
        public delegate void TextureParameterFloats(int target, int pname, float[] rfparams);
        public delegate void TextureParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void TextureParameterFloatsAlt(int target, int pname, float[] rfparams);
        public delegate void TextureParameterFloatsAltPointer(int target, int pname, IntPtr rfparams);
        public delegate void TextureParameterInts(int target, int pname, int[] riparams);
        public delegate void TextureParameterIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void TextureParameterIntsAlt(int target, int pname, int[] riparams);
        public delegate void TextureParameterIntsAltPointer(int target, int pname, IntPtr riparams);
        public delegate void ColorSubTableBytes(int target, int internalformat, int width, int format, int itype, byte[] table);
        public delegate void ColorSubTableShorts(int target, int internalformat, int width, int format, int itype, short[] table);
        public delegate void ColorSubTableInts(int target, int internalformat, int width, int format, int itype, int[] table);
        public delegate void ColorSubTableFloats(int target, int internalformat, int width, int format, int itype, float[] table);
        public delegate void ColorSubTableNative(int target, int internalformat, int width, int format, int itype, IntPtr table);
        /// <summary>
        /// Takes six ints by value. CombinerOutputSetup after it adds three trailing byte
        /// parameters, each sent as a single byte exactly as the caller gives it.
        /// </summary>
        public delegate void CombinerInputSetup(int stage, int portion, int variable, int input, int mapping, int componentUsage); 
        public delegate void CombinerOutputSetup(int stage, int portion, int abOutput, int cdOutput, int sumOutput, int scale, int bias, byte abDotProduct, byte cdDotProduct, byte muxSum); 
        public delegate void PointParameterFloat(int pname, float fparam);
        public delegate void PointParameterFloats(int pname, float[] rfparams);
        public delegate void PointParameterFloatsPointer(int pname, IntPtr rfparams);
        public delegate void PointParameterInt(int pname, int iparam);
        public delegate void PointParameterInts(int pname, int[] riparams);
        public delegate void PointParameterIntsPointer(int pname, IntPtr riparams);
        public delegate void StageParameterFloats(int stage, int pname, float[] rfparams);
        public delegate void StageParameterFloatsPointer(int stage, int pname, IntPtr rfparams);
        public delegate void ShaderIdSetter(int shader);
        public delegate void ShaderObjectSetter(int shaderObj);
        /// <summary>
        /// imageSize is passed explicitly beside the dimensions, and nothing checks it against
        /// data.Length, so data must hold at least imageSize bytes. The 1D, 2D and 3D forms each
        /// add one int dimension (7, 8 and 9 parameters). Each appears in byte[] and IntPtr form,
        /// then again under Alt names.
        /// </summary>
        public delegate void CompressedImage1DBytes(int target, int level, int internalformat, int width, int border, int imageSize, byte[] data);
        public delegate void CompressedImage1DNative(int target, int level, int internalformat, int width, int border, int imageSize, IntPtr data);
        public delegate void CompressedImage1DBytesAlt(int target, int level, int internalformat, int width, int border, int imageSize, byte[] data);
        public delegate void CompressedImage1DNativeAlt(int target, int level, int internalformat, int width, int border, int imageSize, IntPtr data);
        public delegate void CompressedImage2DBytes(int target, int level, int internalformat, int width, int height, int border, int imageSize, byte[] data);
        public delegate void CompressedImage2DNative(int target, int level, int internalformat, int width, int height, int border, int imageSize, IntPtr data);
        public delegate void CompressedImage2DBytesAlt(int target, int level, int internalformat, int width, int height, int border, int imageSize, byte[] data);
        public delegate void CompressedImage2DNativeAlt(int target, int level, int internalformat, int width, int height, int border, int imageSize, IntPtr data);
        public delegate void CompressedImage3DBytes(int target, int level, int internalformat, int width, int height, int depth, int border, int imageSize, byte[] data);
        public delegate void CompressedImage3DNative(int target, int level, int internalformat, int width, int height, int depth, int border, int imageSize, IntPtr data);
        public delegate void CompressedImage3DBytesAlt(int target, int level, int internalformat, int width, int height, int depth, int border, int imageSize, byte[] data);
        public delegate void CompressedImage3DNativeAlt(int target, int level, int internalformat, int width, int height, int depth, int border, int imageSize, IntPtr data);
        /// <summary>
        /// The sub-image forms replace internalformat and border with offsets and a format. Each
        /// added dimension brings both an offset and a size, so 1D has 7 parameters, 2D has 9 and
        /// 3D has 11.
        /// </summary>
        public delegate void CompressedSubImage1DBytes(int target, int level, int xoffset, int width, int format, int imageSize, byte[] data);
        public delegate void CompressedSubImage1DNative(int target, int level, int xoffset, int width, int format, int imageSize, IntPtr data);
        public delegate void CompressedSubImage1DBytesAlt(int target, int level, int xoffset, int width, int format, int imageSize, byte[] data);
        public delegate void CompressedSubImage1DNativeAlt(int target, int level, int xoffset, int width, int format, int imageSize, IntPtr data);
        public delegate void CompressedSubImage2DBytes(int target, int level, int xoffset, int yoffset, int width, int height, int format, int imageSize, byte[] data);
        public delegate void CompressedSubImage2DNative(int target, int level, int xoffset, int yoffset, int width, int height, int format, int imageSize, IntPtr data);
        public delegate void CompressedSubImage2DBytesAlt(int target, int level, int xoffset, int yoffset, int width, int height, int format, int imageSize, byte[] data);
        public delegate void CompressedSubImage2DNativeAlt(int target, int level, int xoffset, int yoffset, int width, int height, int format, int imageSize, IntPtr data);
        public delegate void CompressedSubImage3DBytes(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int imageSize, byte[] data);
        public delegate void CompressedSubImage3DNative(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int imageSize, IntPtr data);
        public delegate void CompressedSubImage3DBytesAlt(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int imageSize, byte[] data);
        public delegate void CompressedSubImage3DNativeAlt(int target, int level, int xoffset, int yoffset, int zoffset, int width, int height, int depth, int format, int imageSize, IntPtr data);
        /// <summary>
        /// The colour-image loaders follow the colour tables' pattern of five element types, in 1D
        /// (six parameters) and 2D (seven, adding height) forms, each repeated under Alt names. How
        /// long the array must be depends on width, height, format and itype together, and no
        /// managed check enforces it.
        /// </summary>
        public delegate void ColorImage1DBytes(int target, int internalformat, int width, int format, int itype, byte[] image);
        public delegate void ColorImage1DShorts(int target, int internalformat, int width, int format, int itype, short[] image);
        public delegate void ColorImage1DInts(int target, int internalformat, int width, int format, int itype, int[] image);
        public delegate void ColorImage1DFloats(int target, int internalformat, int width, int format, int itype, float[] image);
        public delegate void ColorImage1DNative(int target, int internalformat, int width, int format, int itype, IntPtr image);
        public delegate void ColorImage1DBytesAlt(int target, int internalformat, int width, int format, int itype, byte[] image);
        public delegate void ColorImage1DShortsAlt(int target, int internalformat, int width, int format, int itype, short[] image);
        public delegate void ColorImage1DIntsAlt(int target, int internalformat, int width, int format, int itype, int[] image);
        public delegate void ColorImage1DFloatsAlt(int target, int internalformat, int width, int format, int itype, float[] image);
        public delegate void ColorImage1DNativeAlt(int target, int internalformat, int width, int format, int itype, IntPtr image);
        public delegate void ColorImage2DBytes(int target, int internalformat, int width, int height, int format, int itype, byte[] image);
        public delegate void ColorImage2DShorts(int target, int internalformat, int width, int height, int format, int itype, short[] image);
        public delegate void ColorImage2DInts(int target, int internalformat, int width, int height, int format, int itype, int[] image);
        public delegate void ColorImage2DFloats(int target, int internalformat, int width, int height, int format, int itype, float[] image);
        public delegate void ColorImage2DNative(int target, int internalformat, int width, int height, int format, int itype, IntPtr image);
        public delegate void ColorImage2DBytesAlt(int target, int internalformat, int width, int height, int format, int itype, byte[] image);
        public delegate void ColorImage2DShortsAlt(int target, int internalformat, int width, int height, int format, int itype, short[] image);
        public delegate void ColorImage2DIntsAlt(int target, int internalformat, int width, int height, int format, int itype, int[] image);
        public delegate void ColorImage2DFloatsAlt(int target, int internalformat, int width, int height, int format, int itype, float[] image);
        public delegate void ColorImage2DNativeAlt(int target, int internalformat, int width, int height, int format, int itype, IntPtr image);
        /// <summary>
        /// Each environment setter has a single-value form alongside array and IntPtr forms, for
        /// both float and int values. The scalar forms pass one fparams or iparams value by value,
        /// while the array forms can carry several values through one address.
        /// </summary>
        public delegate void TextureEnvFloat(int target, int pname, float fparams);
        public delegate void TextureEnvFloatAlt(int target, int pname, float fparams);
        public delegate void TextureEnvFloats(int target, int pname, float[] rfparams);
        public delegate void TextureEnvFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void TextureEnvFloatsAlt(int target, int pname, float[] rfparams);
        public delegate void TextureEnvFloatsAltPointer(int target, int pname, IntPtr rfparams);
        public delegate void TextureEnvInt(int target, int pname, int iparams);
        public delegate void TextureEnvIntAlt(int target, int pname, int iparams);
        public delegate void TextureEnvInts(int target, int pname, int[] riparams);
        public delegate void TextureEnvIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void TextureEnvIntsAlt(int target, int pname, int[] riparams);
        public delegate void TextureEnvIntsAltPointer(int target, int pname, IntPtr riparams);
        /// <summary>
        /// From here to the 3D copy forms every parameter is an int by value and no buffer is
        /// passed, so these calls move no managed memory. Negative widths and heights are
        /// representable, and the types do not reject them.
        /// </summary>
        public delegate void ReadColorRow(int target, int start, int x, int y, int width);
        public delegate void ReadColorRowAlt(int target, int start, int x, int y, int width); 
        public delegate void CopyColorRow(int target, int internalformat, int x, int y, int width);
        public delegate void CopyColorRowAlt(int target, int internalformat, int x, int y, int width);
        public delegate void CopyColorRowSecond(int target, int internalformat, int x, int y, int width);
        public delegate void CopyColorRowThird(int target, int internalformat, int x, int y, int width);
        public delegate void CopyColorImage2D(int target, int internalformat, int x, int y, int width, int height);
        public delegate void CopyColorImage2DAlt(int target, int internalformat, int x, int y, int width, int height);
        public delegate void ReadPixelsRegion(int x, int y, int width, int height, int itype); 
        public delegate void CopyTexImage1D(int target, int level, int internalFormat, int x, int y, int width, int border);
        public delegate void CopyTexImage1DAlt(int target, int level, int internalformat, int x, int y, int width, int border); 
        public delegate void CopyTexImage2D(int target, int level, int internalFormat, int x, int y, int width, int height, int border);
        public delegate void CopyTexImage2DAlt(int target, int level, int internalformat, int x, int y, int width, int height, int border); 
        public delegate void CopySubTexImage1D(int target, int level, int xoffset, int x, int y, int width);
        public delegate void CopySubTexImage1DAlt(int target, int level, int xoffset, int x, int y, int width); 
        public delegate void CopySubTexImage2D(int target, int level, int xoffset, int yoffset, int x, int y, int width, int height);
        public delegate void CopySubTexImage2DAlt(int target, int level, int xoffset, int yoffset, int x, int y, int width, int height); 
        public delegate void CopySubTexImage3D(int target, int level, int xoffset, int yoffset, int zoffset, int x, int y, int width, int height);
        public delegate void CopySubTexImage3DAlt(int target, int level, int xoffset, int yoffset, int zoffset, int x, int y, int width, int height); 
        /// <summary>
        /// These calls return an int and take zero or one int argument; the result is their only
        /// output.
        /// </summary>
        public delegate int IntResultNoArgs(); 
        public delegate int IntResultNoArgsAlt(); 
        public delegate int IntResultByType(int itype); 
        public delegate int IntResultShaderType(int shaderType);
        public delegate void ModeSetterC(int mode);
        public delegate void DoubleParameterArray(int pname, double[] rdparams);
        public delegate void DoubleParameterPointer(int pname, IntPtr rdparams);
        public delegate void FloatParameterArray(int pname, float[] rfparams);
        public delegate void FloatParameterPointer(int pname, IntPtr rfparams);
        public delegate void IndexDisabler(int index);
        /// <summary>
        /// Takes fourteen parameters: target, then four values for each of three axes (low bound,
        /// high bound, stride, order), then the points buffer, which makes 1 + 3 × 4 + 1 = 14. The
        /// double and float forms pass 8-byte and 4-byte elements respectively.
        /// </summary>
        public delegate void EvaluatorDoubleGrid(int target, double u1, double u2, int ustride, int uorder, double v1, double v2, int vstride, int vorder, double w1, double w2, int wstride, int worder, double[] points);
        public delegate void EvaluatorDoubleGridPointer(int target, double u1, double u2, int ustride, int uorder, double v1, double v2, int vstride, int vorder, double w1, double w2, int wstride, int worder, IntPtr points);
        public delegate void EvaluatorFloatGrid(int target, float u1, float u2, int ustride, int uorder, float v1, float v2, int vstride, int vorder, float w1, float w2, int wstride, int worder, float[] points);
        public delegate void EvaluatorFloatGridPointer(int target, float u1, float u2, int ustride, int uorder, float v1, float v2, int vstride, int vorder, float w1, float w2, int wstride, int worder, IntPtr points);
        public delegate void MaskSetterAlt(int mask);
        public delegate void MarkerRangeSetter(int marker, int range);
        /// <summary>
        /// In the counted id lists, n comes first and the array or pointer second. n is never
        /// checked against the array length. If the callee touches n ints, then n = 5 with an int[]
        /// of 3 reaches 8 bytes past the array's end (2 extra ints × 4 bytes).
        /// </summary>
        public delegate void BuffersIntsSetter(int n, int[] buffers);
        public delegate void BuffersPointerSetter(int n, IntPtr buffers);
        public delegate void BuffersIntsSetterAlt(int n, int[] buffers);
        public delegate void BuffersPointerSetterAlt(int n, IntPtr buffers);
        public delegate void FencesIntsSetter(int n, int[] fences);
        public delegate void FencesPointerSetter(int n, IntPtr fences);
        public delegate void FencesIntsSetterAlt(int n, int[] fences);
        public delegate void FencesPointerSetterAlt(int n, IntPtr fences);
        public delegate void IdSetterA(int id);
        public delegate void FramebuffersIntsSetter(int n, int[] framebuffers);
        public delegate void FramebuffersPointerSetter(int n, IntPtr framebuffers);
        /// <summary>
        /// Pairs a uint list with an int range; ListCaller above describes how int values convert
        /// to uint.
        /// </summary>
        public delegate void ListRangeSetter(uint list, int range);
        public delegate void ObjectSetter(int obj);
        public delegate void IdsIntsSetter(int n, int[] ids);
        public delegate void IdsPointerSetter(int n, IntPtr ids);
        public delegate void ProgramSetter(int program);
        public delegate void ProgramsIntsSetter(int n, int[] programs);
        public delegate void ProgramsPointerSetter(int n, IntPtr programs);
        public delegate void ProgramsIntsSetterAlt(int n, int[] programs);
        public delegate void ProgramsPointerSetterAlt(int n, IntPtr programs);
        public delegate void IdsIntsSetterAlt(int n, int[] ids);
        public delegate void IdsPointerSetterAlt(int n, IntPtr ids);
        public delegate void IdsIntsSetterSecond(int n, int[] ids);
        public delegate void IdsPointerSetterSecond(int n, IntPtr ids);
        public delegate void RenderbuffersIntsSetter(int n, int[] renderbuffers);
        public delegate void RenderbuffersPointerSetter(int n, IntPtr renderbuffers);
        public delegate void ShaderSetter(int shader);
        public delegate void TexturesIntsSetter(int n, int[] textures); 
        public delegate void TexturesPointerSetter(int n, IntPtr textures); 
        public delegate void TexturesIntsSetterAlt(int n, int[] textures); 
        public delegate void TexturesPointerSetterAlt(int n, IntPtr textures); 
        public delegate void ArraysIntsSetter(int n, int[] arrays);
        public delegate void ArraysPointerSetter(int n, IntPtr arrays);
        public delegate void IdSetterB(int id);
        /// <summary>
        /// Both depth-range forms take two doubles by value. A float argument converts implicitly
        /// and exactly, and order matters because both parameters share one type.
        /// </summary>
        public delegate void DepthRangeDouble(double zmin, double zmax);
        public delegate void DepthFunction(int func); 
        /// <summary>
        /// Takes a bool, so the default 4-byte marshaling described for BoolColorMaskSetter applies
        /// here as well.
        /// </summary>
        public delegate void DepthMaskSetter(bool flag);
        public delegate void DepthRangeDoubleAlt(double zNear, double zFar);
        public delegate void ObjectAttachment(int containerObj, int attachedObj);
        public delegate void ShaderAttachment(int program, int shader);
        public delegate void PointsFloatsSetter(int target, int n, float[] points);
        public delegate void PointsPointerSetter(int target, int n, IntPtr points);
        /// <summary>
        /// The enablers here, and the disablers from CapabilityDisabler on, each take one int and
        /// return nothing, so none of them reports anything back to the caller.
        /// </summary>
        public delegate void CapabilityEnabler(int cap);
        public delegate void ArrayEnabler(int array);
        public delegate void IdEnabler(int id);
        public delegate void IndexEnabler(int index);
        public delegate void IndexDisablerAlt(int index); 
        /// <summary>
        /// first and count are ints, so one call can state at most int.MaxValue. ModeRangeDraw,
        /// ModeRangeDrawAlt and ModeFirstCountDraw share the same (mode, first, count) shape.
        /// </summary>
        public delegate void ModeRangeDraw(int mode, int first, int count);
        public delegate void ModeRangeDrawAlt(int mode, int first, int count);
        public delegate void ModeCaller(int mode);
        public delegate void BufsIntsSetter(int n, int[] bufs);
        public delegate void BufsPointerSetter(int n, IntPtr bufs);
        public delegate void BufsIntsSetterAlt(int n, int[] bufs);
        public delegate void BufsPointerSetterAlt(int n, IntPtr bufs);
        public delegate void BufsIntsSetterSecond(int n, int[] bufs);
        public delegate void BufsPointerSetterSecond(int n, IntPtr bufs);
        public delegate void ModeFirstCountDraw(int mode, int first, int count);
        public delegate void ModeCountDraw(int mode, int count);
        /// <summary>
        /// Indices arrive as byte[], short[], int[] or IntPtr, and the managed array type is
        /// independent of itype, so the caller must keep the two consistent. If count counts
        /// elements, count 6 with a short[] needs at least 6 elements, or 12 bytes.
        /// </summary>
        public delegate void ElementsBytesDraw(int mode, int count, int itype, byte[] indices);
        public delegate void ElementsShortsDraw(int mode, int count, int itype, short[] indices);
        public delegate void ElementsIntsDraw(int mode, int count, int itype, int[] indices);
        public delegate void ElementsPointerDraw(int mode, int count, int itype, IntPtr indices);
        public delegate void ModeWidthRangeDraw(int mode, int first, int count, int width);
        /// <summary>
        /// Pixel transfers take width, height, format and itype. A 64 × 32 region at four bytes per
        /// pixel spans 64 × 32 × 4 = 8192 bytes, so a byte[] for it must be at least that long.
        /// </summary>
        public delegate void PixelsBytesSetter(int width, int height, int format, int itype, byte[] pixels);
        public delegate void PixelsShortsSetter(int width, int height, int format, int itype, short[] pixels);
        public delegate void PixelsIntsSetter(int width, int height, int format, int itype, int[] pixels);
        public delegate void PixelsFloatsSetter(int width, int height, int format, int itype, float[] pixels);
        public delegate void PixelsPointerSetter(int width, int height, int format, int itype, IntPtr pixels);
        /// <summary>
        /// The range draws add start and end before the count. The twelve array and pointer forms
        /// that follow are three identical sets of four (plain, Alt and Second) that differ only as
        /// types.
        /// </summary>
        public delegate void RangeElementsFirstCountDraw(int mode, int start, int end, int first, int count);
        public delegate void RangeElementsCountDraw(int mode, int start, int end, int count);
        public delegate void RangeElementsBytesDraw(int mode, int start, int end, int count, int itype, byte[] indices);
        public delegate void RangeElementsShortsDraw(int mode, int start, int end, int count, int itype, short[] indices);
        public delegate void RangeElementsIntsDraw(int mode, int start, int end, int count, int itype, int[] indices);
        public delegate void RangeElementsPointerDraw(int mode, int start, int end, int count, int itype, IntPtr indices);
        public delegate void RangeElementsBytesDrawAlt(int mode, int start, int end, int count, int itype, byte[] indices);
        public delegate void RangeElementsShortsDrawAlt(int mode, int start, int end, int count, int itype, short[] indices);
        public delegate void RangeElementsIntsDrawAlt(int mode, int start, int end, int count, int itype, int[] indices);
        public delegate void RangeElementsPointerDrawAlt(int mode, int start, int end, int count, int itype, IntPtr indices);
        public delegate void RangeElementsBytesDrawSecond(int mode, int start, int end, int count, int itype, byte[] indices);
        public delegate void RangeElementsShortsDrawSecond(int mode, int start, int end, int count, int itype, short[] indices);
        public delegate void RangeElementsIntsDrawSecond(int mode, int start, int end, int count, int itype, int[] indices);
        public delegate void RangeElementsPointerDrawSecond(int mode, int start, int end, int count, int itype, IntPtr indices);
        /// <summary>
        /// Sends its flag as one byte, unlike the bool delegates, which send four.
        /// </summary>
        public delegate void EdgeFlagSetter(byte flag);
        /// <summary>
        /// The stride-based pointer setters come in plain, counted (count before the pointer) and
        /// ref forms. In PointerStrideRef the ref IntPtr lets the callee read or replace the
        /// caller's pointer variable.
        /// </summary>
        public delegate void PointerStrideBytes(int stride, byte[] pointer);
        public delegate void PointerStrideNative(int stride, IntPtr pointer);
        public delegate void CountedPointerStrideBytes(int stride, int count, byte[] pointer);
        public delegate void CountedPointerStrideNative(int stride, int count, IntPtr pointer);
        public delegate void PointerStrideRef(int stride, ref IntPtr pointer, int ptrstride);
        public delegate void EdgeFlagArraySetter(byte[] flag);
        public delegate void EdgeFlagPointerSetter(IntPtr flag);
        /// <summary>
        /// Type-and-pointer pairs, repeated under Alt names; both forms pass a raw address with no
        /// length.
        /// </summary>
        public delegate void TypePointerBytes(int itype, byte[] pointer);
        public delegate void TypePointerNative(int itype, IntPtr pointer);
        public delegate void TypePointerBytesAlt(int itype, byte[] pointer);
        public delegate void TypePointerNativeAlt(int itype, IntPtr pointer);
        public delegate void CapabilityDisabler(int cap);
        public delegate void ArrayDisabler(int array);
        public delegate void IdDisabler(int id);
        public delegate void IndexDisablerSecond(int index); 
        public delegate void IndexDisablerThird(int index);
        /// <summary>
        /// Continues the numbered series of empty signatures; each is its own type, so instances do
        /// not convert between them.
        /// </summary>
        public delegate void VoidActionThree();
        public delegate void VoidActionFour();
        public delegate void VoidActionFive();
        public delegate void VoidActionSix();
        public delegate void TargetSetterA(int target);
        public delegate void TargetSetterB(int target); 
        public delegate void VoidActionSeven();
        /// <summary>
        /// Coordinate setters for one and two values, each in double and float flavours with
        /// scalar, array and pointer forms. The pair array form takes one array where its scalar
        /// form takes two values, so the array needs two elements to carry both.
        /// </summary>
        public delegate void DoubleCoordSetter(double u);
        public delegate void DoubleCoordArraySetter(double[] u);
        public delegate void DoubleCoordPointerSetter(IntPtr u);
        public delegate void FloatCoordSetter(float u);
        public delegate void FloatCoordArraySetter(float[] u);
        public delegate void FloatCoordPointerSetter(IntPtr u);
        public delegate void DoubleCoordPairSetter(double u, double v);
        public delegate void DoubleCoordPairArraySetter(double[] u);
        public delegate void DoubleCoordPairPointerSetter(IntPtr u);
        public delegate void FloatCoordPairSetter(float u, float v);
        public delegate void FloatCoordPairArraySetter(float[] u);
        public delegate void FloatCoordPairPointerSetter(IntPtr u); 
        public delegate void TargetModeSetter(int target, int mode);
        public delegate void ModeIntervalSetter(int mode, int i1, int i2);
        public delegate void ModeGridSetter(int mode, int i1, int i2, int j1, int j2);
        public delegate void IndexSetter(int i);
        public delegate void IndexPairSetter(int i, int j);
        /// <summary>
        /// Takes a target and an id by value, followed by a float array or a pointer; only the
        /// buffer crosses by address.
        /// </summary>
        public delegate void TargetIdFloatsSetter(int target, int id, float[] rfparams);
        public delegate void TargetIdPointerSetter(int target, int id, IntPtr rfparams);
        public delegate void ResultSourceCountSetter(int res, int src, int num);
        /// <summary>
        /// If the callee retains this buffer's address and fills it after returning, a float[] is
        /// no longer pinned by then, so only the pointer form with memory the caller pins or
        /// allocates keeps that address valid.
        /// </summary>
        public delegate void FeedbackBufferFloats(int size, int itype, float[] buffer);
        public delegate void FeedbackBufferPointer(int size, int itype, IntPtr buffer);
        public delegate void VariableMappingSetter(int variable, int input, int mapping, int componentUsage);
        public delegate void VoidActionTwelve();
        /// <summary>
        /// ref int gives the callee the address of the caller's variable, so it can both read and
        /// update that value, separately from the int it returns. Callers must pass an assignable
        /// variable, not a literal.
        /// </summary>
        public delegate int MarkerQuery(ref int markerp);
        public delegate void FenceSetterA(int fence); 
        public delegate void FenceSetterB(int fence); 
        public delegate void ObjectNameSetter(int iobject, int name); 
        public delegate void VoidActionEight(); 
        public delegate void VoidActionNine(); 
        public delegate void TargetSetterC(int target); 
        public delegate void VoidActionTen();
        /// <summary>
        /// Takes a length followed by bytes, as an array or a pointer; length is an int, and
        /// nothing links it to pointer.Length.
        /// </summary>
        public delegate void LengthBytesSetter(int length, byte[] pointer);
        public delegate void LengthPointerSetter(int length, IntPtr pointer);
        public delegate void VoidActionEleven();
        /// <summary>
        /// Coordinate setters in double, float and then short element types, with the double and
        /// float forms each repeated under an Alt name. The short forms send 2-byte values, so a
        /// short pointer must reference data of that width.
        /// </summary>
        public delegate void DoubleCoordScalar(double coord);
        public delegate void DoubleCoordScalarAlt(double coord);
        public delegate void DoubleCoordArray(double[] coord);
        public delegate void DoubleCoordPointer(IntPtr coord);
        public delegate void DoubleCoordArrayAlt(double[] coord);
        public delegate void DoubleCoordPointerAlt(IntPtr coord);
        public delegate void FloatCoordScalar(float coord);
        public delegate void FloatCoordScalarAlt(float coord);
        public delegate void FloatCoordArray(float[] coord);
        public delegate void FloatCoordPointer(IntPtr coord);
        public delegate void FloatCoordArrayAlt(float[] coord);
        public delegate void FloatCoordPointerAlt(IntPtr coord);
        public delegate void ShortFogSetter(short fog);
        public delegate void ShortFogArraySetter(short[] fog);
        public delegate void ShortFogPointerSetter(IntPtr fog);
        public delegate void FloatPointerSetter(int itype, int stride, float[] pointer);
        public delegate void DoublePointerSetter(int itype, int stride, double[] pointer);
        public delegate void NativePointerSetter(int itype, int stride, IntPtr pointer);
        public delegate void FloatPointerSetterAlt(int itype, int stride, float[] pointer); 
        public delegate void DoublePointerSetterAlt(int itype, int stride, double[] pointer); 
        public delegate void NativePointerSetterAlt(int itype, int stride, IntPtr pointer); 
        /// <summary>
        /// Applies the ref-pointer pattern after itype and stride: the callee gets the address of
        /// the caller's IntPtr variable, plus ptrstride by value.
        /// </summary>
        public delegate void StridedPointerSetter(int itype, int stride, ref IntPtr pointer, int ptrstride);
        /// <summary>
        /// The generic parameter setters follow a (pname, value) pattern: either a single float or
        /// int by value, or several values through an array or pointer.
        /// </summary>
        public delegate void ScalarParameterFloat(int pname, float fparam);
        public delegate void PointsCountFloats(int n, float[] points);
        public delegate void PointsCountPointer(int n, IntPtr points);
        public delegate void ParameterFloats(int pname, float[] rfparams);
        public delegate void ParameterFloatsPointer(int pname, IntPtr rfparams);
        public delegate void ParameterInt(int pname, int iparam);
        public delegate void ParameterInts(int pname, int[] riparams);
        public delegate void ParameterIntsPointer(int pname, IntPtr riparams); 
        /// <summary>
        /// The light and face parameter setters put a light or face id in front of the (pname,
        /// value) pattern. Each family has float and int versions in scalar, array and pointer
        /// forms, which makes 2 × 3 = 6 delegates per family.
        /// </summary>
        public delegate void FaceModeSetterAlt(int face, int mode);
        public delegate void LightParameterFloat(int light, int pname, float fparam);
        public delegate void LightParameterFloats(int light, int pname, float[] rfparams);
        public delegate void LightParameterFloatsPointer(int light, int pname, IntPtr rfparams);
        public delegate void LightParameterInt(int light, int pname, int iparam);
        public delegate void LightParameterInts(int light, int pname, int[] riparams);
        public delegate void LightParameterIntsPointer(int light, int pname, IntPtr riparams);
        public delegate void ParameterFloatAlt(int pname, float fparam);
        public delegate void ParameterFloatsAlt(int pname, float[] rfparams);
        public delegate void ParameterFloatsAltPointer(int pname, IntPtr rfparams);
        public delegate void ParameterIntAlt(int pname, int iparam);
        public delegate void ParameterIntsAlt(int pname, int[] riparams);
        public delegate void ParameterIntsAltPointer(int pname, IntPtr riparams);
        public delegate void FaceParameterFloat(int face, int pname, float fparam);
        public delegate void FaceParameterFloats(int face, int pname, float[] rfparams);
        public delegate void FaceParameterFloatsPointer(int face, int pname, IntPtr rfparams);
        public delegate void FaceParameterInt(int face, int pname, int iparam);
        public delegate void FaceParameterInts(int face, int pname, int[] riparams);
        public delegate void FaceParameterIntsPointer(int face, int pname, IntPtr riparams); 
        /// <summary>
        /// The renderbuffer attachment takes four ints, the texture attachments five (adding level)
        /// and the 3D form six (adding zoffset), all by value.
        /// </summary>
        public delegate void RenderbufferAttachment(int target, int attachment, int renderbuffertarget, int renderbuffer);
        public delegate void TextureAttachment(int target, int attachment, int textarget, int texture, int level); 
        public delegate void TextureAttachmentAlt(int target, int attachment, int textarget, int texture, int level);
        public delegate void TextureAttachment3D(int target, int attachment, int textarget, int texture, int level, int zoffset);
        public delegate void FactorSetter(int factor); 
        public delegate void BufferSetterA(int buffer);
        public delegate void ModeSetterD(int mode); 
        /// <summary>
        /// Takes six doubles by value in the order left, right, bottom, top, zNear, zFar. All share
        /// one type, so the compiler cannot detect swapped arguments.
        /// </summary>
        public delegate void OrthoProjection(double left, double right, double bottom, double top, double zNear, double zFar);
        public delegate int RangeQuery(int range);
        /// <summary>
        /// The delete forms repeat the n-plus-buffer pattern; if the callee acts on n entries, n
        /// must not exceed buffers.Length.
        /// </summary>
        public delegate void BuffersDeleteInts(int n, int[] buffers);
        public delegate void BuffersDeletePointer(int n, IntPtr buffers);
        public delegate void BuffersDeleteIntsAlt(int n, int[] buffers);

        #endregion
    }
}
