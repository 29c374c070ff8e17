/*
 * Declares internal delegate types, each fixing one call signature that code in the assembly can
 * store in a field and invoke. They come in families keyed by element type (byte, short, int,
 * float, double), usually with a managed-array form beside an IntPtr form whose memory the caller
 * manages, plus scalar forms for short argument lists. Arguments such as target, pname, mode and
 * format are all typed int (mode is ref int in the two indirect draws), and the queries from
 * MarkerQuery to ArrayQuery return a raw byte. None carries an UnmanagedFunctionPointer attribute,
 * so platform defaults apply if one is bound to a native function pointer. The declarations share
 * no state and impose no call order.
 */
using System;
namespace Support
{
/// <summary>
/// The IntPtr form hands the callee a raw address with no length attached. The caller allocates it,
/// for example with Marshal.AllocHGlobal or a pinned GCHandle, keeps it valid until the call
/// returns, and sizes it for whatever the callee reads or writes.
/// </summary>
internal delegate void CoordinateParameterPtr(int coord, int pname, IntPtr rdparams);
/// <summary>
/// For a blittable element type such as float, the array form makes the interop marshaler pass a
/// pointer to element zero and pin the array for the call, so values the callee writes land
/// directly in the array. A null array arrives as a null pointer.
/// </summary>
internal delegate void CoordinateParameterFloats(int coord, int pname, float[] rfparams);
internal delegate void CoordinateGenPointer(int coord, int pname, IntPtr rfparams);
internal delegate void CoordinateParameterInts(int coord, int pname, int[] riparams);
internal delegate void CoordinateParameterIntPtr(int coord, int pname, IntPtr riparams);
/// <summary>
/// Nothing in these signatures ties the array element type to format or itype. Passing a byte[]
/// with an itype that describes wider components compiles, so the caller keeps the two consistent.
/// </summary>
internal delegate void ImagePixelsBytes(int target, int level, int format, int itype, byte[] pixels);
internal delegate void ImagePixelsShorts(int target, int level, int format, int itype, short[] pixels);
internal delegate void ImagePixelsInts(int target, int level, int format, int itype, int[] pixels);
internal delegate void ImagePixelsFloats(int target, int level, int format, int itype, float[] pixels);
internal delegate void ImagePixelsPointer(int target, int level, int format, int itype, IntPtr pixels);
/// <summary>
/// level sits between target and pname, so all three leading arguments are ints and swapping them
/// still compiles.
/// </summary>
internal delegate void LevelParameterFloats(int target, int level, int pname, float[] rfparams);
internal delegate void LevelParameterFloatPtr(int target, int level, int pname, IntPtr rfparams);
internal delegate void LevelParameterInts(int target, int level, int pname, int[] riparams);
internal delegate void LevelParameterIntPtr(int target, int level, int pname, IntPtr riparams);
/// <summary>
/// TargetParamFloats2, TargetLevelFloats and TargetFloatVector have exactly this shape. Because
/// they are distinct delegate types, an instance of one cannot be assigned to a variable of
/// another, even though one method group converts to any of them. The type chosen for a field must
/// therefore match the type used where it is read.
/// </summary>
internal delegate void TargetParameterFloats2(int target, int pname, float[] rfparams);
internal delegate void TargetParameterFloatPtr(int target, int pname, IntPtr rfparams);
internal delegate void TargetParameterInts2(int target, int pname, int[] riparams);
internal delegate void TargetParameterIntPtr(int target, int pname, IntPtr riparams);
/// <summary>
/// address is a plain int argument passed by value; only riparams carries memory to the callee.
/// </summary>
internal delegate void AddressParameterInts(int target, int address, int pname, int[] riparams);
internal delegate void AddressParameterIntPtr(int target, int address, int pname, IntPtr riparams);
/// <summary>
/// The program and programObj families differ only in their parameter names. Being separate types,
/// each can hold a different target method.
/// </summary>
internal delegate void ProgramUniformFloats(int program, int location, float[] rfparams);
internal delegate void ProgramUniformFloatPtr(int program, int location, IntPtr rfparams);
internal delegate void ProgramObjUniformFloats(int programObj, int location, float[] rfparams);
internal delegate void ProgramObjUniformFloatPtr(int programObj, int location, IntPtr rfparams);
internal delegate void ProgramUniformInts(int program, int location, int[] riparams);
internal delegate void ProgramUniformIntPtr(int program, int location, IntPtr riparams);
internal delegate void ProgramObjUniformInts(int programObj, int location, int[] riparams);
internal delegate void ProgramObjUniformIntPtr(int programObj, int location, IntPtr riparams);
/// <summary>
/// The marshaler converts name to a native copy that exists only for the duration of the call. The
/// int result is returned to the caller unconverted.
/// </summary>
internal delegate int ProgramNameLookup(int program, string name);
internal delegate int ProgramObjNameLookup(int programObj, string name);
internal delegate void IdParameterFloats(int id, int pname, float[] rfparams);
internal delegate void IdParameterFloatPtr(int id, int pname, IntPtr rfparams);
internal delegate void IdParameterInts(int id, int pname, int[] riparams);
internal delegate void IdParameterIntPtr(int id, int pname, IntPtr riparams);
/// <summary>
/// IdValueBlobPtr, IdValuePointer and IdValueHandle below share one IntPtr signature, but as
/// separate types they are not interchangeable once assigned.
/// </summary>
internal delegate void IdValueBlob(int id, int value, byte[] data);
internal delegate void IdValueBlobPtr(int id, int value, IntPtr data);
internal delegate void IdValueFloats(int id, int value, float[] data);
internal delegate void IdValuePointer(int id, int value, IntPtr data);
internal delegate void IdValueInts(int id, int value, int[] data);
internal delegate void IdValueHandle(int id, int value, IntPtr data);
/// <summary>
/// The ref IntPtr passes the address of the caller's IntPtr variable, so the callee can read it and
/// write a pointer back. After the call, the variable may hold an unmanaged address that the
/// garbage collector does not track.
/// </summary>
internal delegate void IdValueRefPointer(int id, int value, ref IntPtr data);
/// <summary>
/// The index-keyed groups repeat the array/IntPtr pairing for float, int and double.
/// IndexParameterDoubles, IndexRangeDoubles and IndexSpanDoubles have identical signatures.
/// </summary>
internal delegate void IndexParameterFloats(int index, int pname, float[] rfparams);
internal delegate void IndexParameterFloatPtr(int index, int pname, IntPtr rfparams);
internal delegate void IndexParameterInts(int index, int pname, int[] riparams);
internal delegate void IndexParameterIntPtr(int index, int pname, IntPtr riparams);
internal delegate void IndexParameterDoubles(int index, int pname, double[] rdparams);
internal delegate void IndexParameterDoublePtr(int index, int pname, IntPtr rdparams);
internal delegate void IndexRangeDoubles(int index, int pname, double[] rdparams);
internal delegate void IndexRangeDoublePtr(int index, int pname, IntPtr rdparams);
internal delegate void IndexSpanDoubles(int index, int pname, double[] rdparams);
internal delegate void IndexSpanDoublePtr(int index, int pname, IntPtr rdparams);
internal delegate void IndexMaskFloats(int index, int pname, float[] rfparams);
internal delegate void IndexMaskFloatPtr(int index, int pname, IntPtr rfparams);
internal delegate void IndexStateFloats(int index, int pname, float[] rfparams);
internal delegate void IndexStatePtr(int index, int pname, IntPtr rfparams);
internal delegate void IndexLevelFloats(int index, int pname, float[] rfparams);
internal delegate void IndexLevelFloatPtr(int index, int pname, IntPtr rfparams);
internal delegate void IndexLevelInts(int index, int pname, int[] riparams);
internal delegate void IndexLevelIntPtr(int index, int pname, IntPtr riparams);
internal delegate void IndexOffsetInts(int index, int pname, int[] riparams);
internal delegate void IndexOffsetIntPtr(int index, int pname, IntPtr riparams);
internal delegate void IndexCountInts(int index, int pname, int[] riparams);
internal delegate void IndexCountIntPtr(int index, int pname, IntPtr riparams);
/// <summary>
/// IndexPointerRef, IndexBufferRef and IndexHandleRef share this shape and return a pointer through
/// the last argument rather than as a return value. The compiler accepts only a writable variable
/// there, so a property or a readonly field outside a constructor is rejected.
/// </summary>
internal delegate void IndexPointerRef(int index, int pname, ref IntPtr pointer);
internal delegate void IndexBufferRef(int index, int pname, ref IntPtr pointer);
internal delegate void IndexHandleRef(int index, int pname, ref IntPtr pointer);
/// <summary>
/// These single values are passed by value. An int must be narrowed by the caller before it fits
/// the byte or short forms; for example, unchecked((byte)300) is 44 because only the low eight bits
/// survive.
/// </summary>
internal delegate void ScaleByte(byte factor);
internal delegate void ScaleDouble(double factor);
internal delegate void ScaleFloat(float factor);
internal delegate void ScaleInt(int factor);
internal delegate void ScaleShort(short factor);
internal delegate void FactorByte(byte factor);
internal delegate void FactorInt(int factor);
internal delegate void FactorShort(short factor);
/// <summary>
/// TargetMode and TargetStateMode have the same two-int shape; FaceMode and FaceCullMode below
/// repeat it under other names.
/// </summary>
internal delegate void TargetMode(int target, int mode);
internal delegate void TargetStateMode(int target, int mode);
/// <summary>
/// The last parameter is one byte passed by value, the same shape as TargetWidthFormatFlag, so
/// nothing is written back through it.
/// </summary>
internal delegate void TargetWidthFormatBytes(int target, int width, int internalformat, byte sink);
internal delegate void TargetWidthFormatFlag(int target, int width, int internalformat, byte sink);
/// <summary>
/// rvparams is pinned for the call, so a callee that writes results fills the caller's byte[]
/// directly; the array must already have room for them.
/// </summary>
internal delegate void PnameBytes(int pname, byte[] rvparams);
internal delegate void PnamePtr(int pname, IntPtr rvparams);
internal delegate void TargetParamFloat(int target, int pname, float fparam);
internal delegate void TargetParamFloats2(int target, int pname, float[] rfparams);
internal delegate void TargetParamFloatPtr(int target, int pname, IntPtr rfparams);
internal delegate void TargetParamInt(int target, int pname, int iparam);
internal delegate void TargetParamInts2(int target, int pname, int[] riparams);
internal delegate void TargetParamIntPtr(int target, int pname, IntPtr riparams);
/// <summary>
/// Each element type gets scalar, array and pointer forms. ConstantPtr, ConstantPointer and
/// ConstantHandle share the IntPtr shape, as do ValuePointer and ValueHandle further down.
/// </summary>
internal delegate void ConstantDouble(double c);
internal delegate void ConstantDoubles(double[] c);
internal delegate void ConstantPtr(IntPtr c);
internal delegate void ConstantFloat(float c);
internal delegate void FuncReferenceFloat(int func, float fref);
internal delegate void ConstantFloats(float[] c);
internal delegate void ConstantPointer(IntPtr c);
internal delegate void ConstantInt(int c);
internal delegate void ConstantInts(int[] c);
internal delegate void ConstantHandle(IntPtr c);
internal delegate void MaskInt(int mask);
internal delegate void FaceMode(int face, int mode);
/// <summary>
/// For the array overloads the marshaler pins the array only while this call runs. If the callee
/// keeps the address for later use, the managed array can move or be collected afterwards, whereas
/// memory the caller allocates or pins itself stays valid for as long as the caller keeps it.
/// </summary>
internal delegate void VertexPointerBytes(int itype, int stride, byte[] pointer);
internal delegate void VertexPointerShorts(int itype, int stride, short[] pointer);
internal delegate void VertexPointerInts(int itype, int stride, int[] pointer);
internal delegate void VertexPointerFloats(int itype, int stride, float[] pointer);
internal delegate void VertexPointerDoubles(int itype, int stride, double[] pointer);
internal delegate void VertexPointerPtr(int itype, int stride, IntPtr pointer);
/// <summary>
/// count is a separate int from the array length; the marshaler does not compare the two.
/// </summary>
internal delegate void VertexArrayBytes(int itype, int stride, int count, byte[] pointer);
internal delegate void VertexArrayShorts(int itype, int stride, int count, short[] pointer);
internal delegate void VertexArrayInts(int itype, int stride, int count, int[] pointer);
internal delegate void VertexArrayFloats(int itype, int stride, int count, float[] pointer);
internal delegate void VertexArrayDoubles(int itype, int stride, int count, double[] pointer);
internal delegate void VertexArrayPtr(int itype, int stride, int count, IntPtr pointer);
/// <summary>
/// This shape pairs a ref IntPtr, which goes through the caller's variable, with a pinned array,
/// and both addresses reach the callee in the same call.
/// </summary>
internal delegate void VertexStrideBytes(int itype, int stride, ref IntPtr pointer, byte[] ptrstride);
internal delegate void VertexStrideShorts(int itype, int stride, ref IntPtr pointer, short[] ptrstride);
internal delegate void VertexStrideInts(int itype, int stride, ref IntPtr pointer, int[] ptrstride);
internal delegate void VertexStrideFloats(int itype, int stride, ref IntPtr pointer, float[] ptrstride);
internal delegate void VertexStrideDoubles(int itype, int stride, ref IntPtr pointer, double[] ptrstride);
internal delegate void VertexStridePtr(int itype, int stride, ref IntPtr pointer, IntPtr ptrstride);
internal delegate void ShortConstant(short c);
internal delegate void ShortConstants(short[] c);
internal delegate void ValuePointer(IntPtr c);
internal delegate void ByteConstant(byte c);
internal delegate void ByteConstants(byte[] c);
internal delegate void ValueHandle(IntPtr c);
/// <summary>
/// Takes and returns nothing; Reset, ResetState, BeginScene, EndScene, SwapBuffers, Commit and
/// Restart have the same empty shape.
/// </summary>
internal delegate void Flush2();
/// <summary>
/// The three ints are positional and compile in any order, so res, src and num must be passed in
/// this order.
/// </summary>
internal delegate void CopyRange(int res, int src, int num);
/// <summary>
/// The marshaler passes buffer without its length, so the callee relies on size alone to know how
/// far it may go.
/// </summary>
internal delegate void SizeIntsBuffer(int size, int[] buffer);
internal delegate void SizeBufferPtr(int size, IntPtr buffer);
/// <summary>
/// Unlike the VertexPointer shapes, format comes first here in place of itype, although both are
/// plain ints.
/// </summary>
internal delegate void FormatStrideBytes(int format, int stride, byte[] pointer);
internal delegate void FormatStrideFloats(int format, int stride, float[] pointer);
internal delegate void FormatStridePtr(int format, int stride, IntPtr pointer);
/// <summary>
/// Each query from here to ArrayQuery returns one raw byte rather than bool. A default bool return
/// would be marshaled as a four-byte value, while byte reaches the caller unchanged and leaves its
/// interpretation to the caller.
/// </summary>
internal delegate byte MarkerQuery(int marker);
internal delegate byte BufferQuery(int buffer);
internal delegate byte BufferStatusQuery(int buffer);
internal delegate byte CapabilityQuery(int cap);
internal delegate byte FenceQuery(int fence);
internal delegate byte FenceStatusQuery(int fence);
internal delegate byte FramebufferQuery(int framebuffer);
internal delegate byte ListQuery(int list);
internal delegate byte BufferMapQuery(int buffer);
internal delegate byte IdQuery(int id);
internal delegate byte ProgramQuery(int program);
internal delegate byte ProgramStatusQuery(int program);
internal delegate byte IdStatusQuery(int id);
internal delegate byte IdCheckQuery(int id);
internal delegate byte IdValidQuery(int id);
internal delegate byte RenderbufferQuery(int renderbuffer);
internal delegate byte ShaderQuery(int shader);
internal delegate byte TextureQuery(int texture);
internal delegate byte TextureResidentQuery(int texture);
/// <summary>
/// This is the only query with two arguments, with id before cap; both are ints, so the compiler
/// cannot catch a swap.
/// </summary>
internal delegate byte IdCapabilityQuery(int id, int cap);
internal delegate byte ArrayQuery(int array);
internal delegate void PnameIntSetter(int pname, int iparam);
/// <summary>
/// Provides scalar, array and pointer setters for float and int under one light/pname pair. The
/// array forms pass however many elements the array holds, since no count argument goes with them.
/// </summary>
internal delegate void LightParamFloat(int light, int pname, float fparam);
internal delegate void LightParamFloats(int light, int pname, float[] rfparams);
internal delegate void LightParamPtr(int light, int pname, IntPtr rfparams);
internal delegate void LightParamInt(int light, int pname, int iparam);
internal delegate void LightParamInts(int light, int pname, int[] riparams);
internal delegate void LightParamIntPtr(int light, int pname, IntPtr riparams);
/// <summary>
/// PnameFloatParam, PnameFloatValue, PnameFloatSetting, PnameFloatOption, PnameFloatMode,
/// PnameFloatLimit, PnameFloatScale and PnameFloatBias repeat this (int, float) signature, making
/// nine distinct types with one shape.
/// </summary>
internal delegate void PnameFloat(int pname, float fparam);
internal delegate void PnameFloats(int pname, float[] rfparams);
internal delegate void PnamePtrValue(int pname, IntPtr rfparams);
internal delegate void PnameInt(int pname, int iparam);
internal delegate void PnameInts(int pname, int[] riparams);
internal delegate void PnameIntPtr(int pname, IntPtr riparams);
/// <summary>
/// pattern is a ushort, so it holds exactly 16 bits and the compiler rejects negative or larger
/// constants. A pattern kept in an int needs a cast, and unchecked((ushort)0x1FFFF) keeps only the
/// low 16 bits, 0xFFFF.
/// </summary>
internal delegate void StipplePattern(int factor, ushort pattern);
internal delegate void LineWidth(float width);
internal delegate void ProgramBind(int program);
internal delegate void ProgramObjBind(int programObj);
internal delegate void IndexBaseBind(int ibase);
/// <summary>
/// This is the same scalar/array/pointer layout as the light setters, keyed by list instead of
/// light.
/// </summary>
internal delegate void ListParamFloat(int list, int pname, float fparam);
internal delegate void ListParamFloats(int list, int pname, float[] rfparams);
internal delegate void ListParamFloatPtr(int list, int pname, IntPtr rfparams);
internal delegate void ListParamInt(int list, int pname, int iparam);
internal delegate void ListParamInts(int list, int pname, int[] riparams);
internal delegate void ListParamIntPtr(int list, int pname, IntPtr riparams);
internal delegate void Reset();
internal delegate void MaskBits(int mask);
/// <summary>
/// The matrix forms take the whole matrix as one array or one address with no length or layout
/// argument. The element count and order therefore come from the bound function, not from the
/// signature, and several later matrix delegates share this exact shape.
/// </summary>
internal delegate void MatrixDoubles(double[] m);
internal delegate void MatrixDoublePtr(IntPtr m);
internal delegate void MatrixFloats(float[] m);
internal delegate void MatrixFloatPtr(IntPtr m);
/// <summary>
/// uint lets values up to 4294967295 pass without a cast. An int must be converted first, and
/// unchecked((uint)-1) gives 4294967295.
/// </summary>
internal delegate void NameUnsigned(uint name);
/// <summary>
/// The program text arrives as raw bytes with an explicit len, and the marshaler adds no terminator
/// to a byte[]. len must therefore describe the bytes the caller encoded, for example the Length of
/// the array from an Encoding.GetBytes call.
/// </summary>
internal delegate void ProgramStringBytes(int target, int id, int len, byte[] program);
internal delegate void ProgramStringPtr(int target, int id, int len, IntPtr program);
internal delegate void MultMatrixDoubles(double[] m);
internal delegate void MultMatrixDoublePtr(IntPtr m);
internal delegate void LoadMatrixDoubles(double[] m);
internal delegate void LoadMatrixDoublePtr(IntPtr m);
internal delegate void LoadMatrixFloats(float[] m);
internal delegate void LoadMatrixFloatPtr(IntPtr m);
internal delegate void MultMatrixFloats(float[] m);
internal delegate void MultMatrixFloatPtr(IntPtr m);
internal delegate void RangeDraw(int first, int count);
internal delegate void OpcodeCall(int opcode);
/// <summary>
/// u1 and u2 take the same precision as points in each overload. stride and order are plain ints
/// that the signature never checks against points.Length.
/// </summary>
internal delegate void EvalCoordsDoubles(int target, double u1, double u2, int stride, int order, double[] points);
internal delegate void EvalCoordsDoublePtr(int target, double u1, double u2, int stride, int order, IntPtr points);
internal delegate void EvalCoordsFloats(int target, float u1, float u2, int stride, int order, float[] points);
internal delegate void EvalCoordsFloatPtr(int target, float u1, float u2, int stride, int order, IntPtr points);
/// <summary>
/// The argument order is u1, u2, ustride, uorder, then v1, v2, vstride, vorder. Swapping a stride
/// with an order compiles because both are int.
/// </summary>
internal delegate void EvalMeshDoubles(int target, double u1, double u2, int ustride, int uorder, double v1, double v2, int vstride, int vorder, double[] points);
internal delegate void EvalMeshDoublePtr(int target, double u1, double u2, int ustride, int uorder, double v1, double v2, int vstride, int vorder, IntPtr points);
internal delegate void EvalMeshFloats(int target, float u1, float u2, int ustride, int uorder, float v1, float v2, int vstride, int vorder, float[] points);
internal delegate void EvalMeshFloatPtr(int target, float u1, float u2, int ustride, int uorder, float v1, float v2, int vstride, int vorder, IntPtr points);
/// <summary>
/// Returns an unmanaged address without a length, and IntPtr.Zero comes back unconverted. Reading
/// through it needs Marshal.Copy or unsafe code, with the size known from elsewhere.
/// </summary>
internal delegate IntPtr MapResultPtr(int target, int access);
internal delegate IntPtr MapResultPtrAlt(int target, int access);
/// <summary>
/// packed is one byte passed by value. Here ustride and vstride come before uorder and vorder,
/// unlike EvalMesh, which puts each stride next to its own order.
/// </summary>
internal delegate void PatchBytes(int target, int index, int itype, int ustride, int vstride, int uorder, int vorder, byte packed, byte[] points);
internal delegate void PatchFloats(int target, int index, int itype, int ustride, int vstride, int uorder, int vorder, byte packed, float[] points);
internal delegate void PatchPtr(int target, int index, int itype, int ustride, int vstride, int uorder, int vorder, byte packed, IntPtr points);
/// <summary>
/// un and vn are grid counts given as ints, while the range endpoints follow the double or float
/// choice of each overload.
/// </summary>
internal delegate void MapGridDoubles(int un, double u1, double u2);
internal delegate void MapGridFloats(int un, float u1, float u2);
internal delegate void MapGrid2Doubles(int un, double u1, double u2, int vn, double v1, double v2);
internal delegate void MapGrid2Floats(int un, float u1, float u2, int vn, float v1, float v2);
/// <summary>
/// The returned IntPtr is a plain address value that the garbage collector does not track.
/// </summary>
internal delegate IntPtr BufferAddress(int buffer);
internal delegate void TargetLevelFloats(int target, int pname, float[] rfparams);
internal delegate void TargetLevelFloatPtr(int target, int pname, IntPtr rfparams);
internal delegate void TargetLevelInts(int target, int pname, int[] riparams);
internal delegate void TargetLevelIntPtr(int target, int pname, IntPtr riparams);
/// <summary>
/// This is the same scalar/array/pointer layout again, keyed by face.
/// </summary>
internal delegate void FaceParamFloat(int face, int pname, float param);
internal delegate void FaceParamFloats(int face, int pname, float[] rfparams);
internal delegate void FaceParamFloatPtr(int face, int pname, IntPtr rfparams);
internal delegate void FaceParamInt(int face, int pname, int iparam);
internal delegate void FaceParamInts(int face, int pname, int[] riparams);
internal delegate void FaceParamIntPtr(int face, int pname, IntPtr riparams);
/// <summary>
/// Unlike VertexPointer, size comes first, so three ints precede the data and all three compile in
/// any order.
/// </summary>
internal delegate void ArrayPointerInts(int size, int itype, int stride, int[] pointer);
internal delegate void ArrayPointerPtr(int size, int itype, int stride, IntPtr pointer);
/// <summary>
/// Indices come as byte, short or int arrays, each with a matching IntPtr form. size is passed
/// separately from the array length.
/// </summary>
internal delegate void ElementIndicesBytes(int size, byte[] indices);
internal delegate void ElementIndicesPtr(int size, IntPtr indices);
internal delegate void ElementIndicesInts(int size, int[] indices);
internal delegate void ElementIndicesIntPtr(int size, IntPtr indices);
internal delegate void ElementIndicesShorts(int size, short[] indices);
internal delegate void ElementIndicesShortPtr(int size, IntPtr indices);
internal delegate void ShadeMode(int mode);
/// <summary>
/// sink is a single byte value, the same shape as TargetFormatState.
/// </summary>
internal delegate void TargetFormatFlag(int target, int internalformat, byte sink);
internal delegate void TargetFormatState(int target, int internalformat, byte sink);
/// <summary>
/// first and count are ref int, so each passes the address of one int variable rather than its
/// value. To hand over several entries, a caller passes an array element such as ref firsts[0],
/// which supplies that element's address for the call. MultiDrawRanges and MultiDrawSpans share
/// this shape.
/// </summary>
internal delegate void MultiDrawArrays2(int mode, ref int first, ref int count, int primcount);
internal delegate void MultiDrawRanges(int mode, ref int first, ref int count, int primcount);
internal delegate void MultiDrawSpans(int mode, ref int first, ref int count, int primcount);
/// <summary>
/// indices is the address of one IntPtr, so several index pointers are passed as ref ptrs[0]. Each
/// IntPtr in that array is itself an unmanaged address that the caller keeps valid.
/// </summary>
internal delegate void MultiDrawElements(int mode, ref int count, int itype, ref IntPtr indices, int primcount);
internal delegate void MultiDrawElementsRanges(int mode, ref int count, int itype, ref IntPtr indices, int primcount);
/// <summary>
/// start and end are passed by value ahead of the two ref int arguments, and no itype is passed.
/// </summary>
internal delegate void RangeMultiDrawElements(int mode, int start, int end, ref int first, ref int count, int primcount);
/// <summary>
/// Here mode is also passed by address, and modestride follows primcount. The arrays-based form,
/// MultiDrawArrays2, passes mode by value.
/// </summary>
internal delegate void IndirectMultiDraw(ref int mode, ref int first, ref int count, int primcount, int modestride);
internal delegate void IndirectMultiDrawElements(ref int mode, ref int count, int itype, ref IntPtr indices, int primcount, int modestride);
/// <summary>
/// The Coordinate and Coord2 to Coord4 groups give one delegate per component count and element
/// type, in scalar, array and pointer forms. Many come in pairs with identical signatures, such as
/// CoordinateDouble and CoordinateScalarDouble, and these remain distinct types.
/// </summary>
internal delegate void CoordinateDouble(int target, double s);
internal delegate void CoordinateScalarDouble(int target, double s);
internal delegate void CoordinateDoubles(int target, double[] v);
internal delegate void CoordinateDoublePtr(int target, IntPtr v);
internal delegate void CoordinateDoubleVector(int target, double[] v);
internal delegate void CoordinateDoubleHandle(int target, IntPtr v);
internal delegate void CoordinateFloat(int target, float s);
internal delegate void CoordinateScalarFloat(int target, float s);
internal delegate void CoordinateFloats(int target, float[] v);
internal delegate void CoordinateFloatPtr(int target, IntPtr v);
internal delegate void CoordinateFloatVector(int target, float[] v);
internal delegate void CoordinateFloatHandle(int target, IntPtr v);
/// <summary>
/// short components hold -32768 to 32767. An int needs an explicit cast, and
/// unchecked((short)40000) becomes -25536.
/// </summary>
internal delegate void CoordinateShort(int target, short s);
internal delegate void CoordinateShorts(int target, short[] v);
internal delegate void CoordinateShortPtr(int target, IntPtr v);
internal delegate void CoordinateInt(int target, int s);
internal delegate void CoordinateScalarInt(int target, int s);
internal delegate void CoordinateInts(int target, int[] v);
internal delegate void CoordinateIntPtr(int target, IntPtr v);
internal delegate void CoordinateIntVector(int target, int[] v);
internal delegate void CoordinateIntHandle(int target, IntPtr v);
internal delegate void CoordinateShortValue(int target, short s);
internal delegate void CoordinateShortValueAlt(int target, short s);
internal delegate void CoordinateShortVector(int target, short[] v);
internal delegate void CoordinateShortVectorPtr(int target, IntPtr v);
internal delegate void CoordinateShortVectorAlt(int target, short[] v);
internal delegate void CoordinateShortVectorPtrAlt(int target, IntPtr v);
/// <summary>
/// Components go in s, t order. The vector forms take one array with no length argument, so the
/// array must hold at least the components the callee reads.
/// </summary>
internal delegate void Coord2Double(int target, double s, double t);
internal delegate void Coord2DoubleAlt(int target, double s, double t);
internal delegate void Coord2DoubleVector(int target, double[] v);
internal delegate void Coord2DoublePtr(int target, IntPtr v);
internal delegate void Coord2DoubleVectorAlt(int target, double[] v);
internal delegate void Coord2DoublePtrAlt(int target, IntPtr v);
internal delegate void Coord2Float(int target, float s, float t);
internal delegate void Coord2FloatAlt(int target, float s, float t);
internal delegate void Coord2FloatVector(int target, float[] v);
internal delegate void Coord2FloatPtr(int target, IntPtr v);
internal delegate void Coord2FloatVectorAlt(int target, float[] v);
internal delegate void Coord2FloatPtrAlt(int target, IntPtr v);
/// <summary>
/// Coord2ShortVariant and Coord2ShortVariant2 below repeat this signature, making three types with
/// one shape.
/// </summary>
internal delegate void Coord2Short(int target, short s, short t);
internal delegate void Coord2ShortVector(int target, short[] v);
internal delegate void Coord2ShortPtr(int target, IntPtr v);
internal delegate void Coord2Int(int target, int s, int t);
internal delegate void Coord2IntAlt(int target, int s, int t);
internal delegate void Coord2IntVector(int target, int[] v);
internal delegate void Coord2IntPtr(int target, IntPtr v);
internal delegate void Coord2IntVectorAlt(int target, int[] v);
internal delegate void Coord2IntPtrAlt(int target, IntPtr v);
internal delegate void Coord2ShortVariant(int target, short s, short t);
internal delegate void Coord2ShortVariant2(int target, short s, short t);
internal delegate void Coord2ShortVectorVariant(int target, short[] v);
internal delegate void Coord2ShortPtrVariant(int target, IntPtr v);
internal delegate void Coord2ShortVectorVariant2(int target, short[] v);
internal delegate void Coord2ShortPtrVariant2(int target, IntPtr v);
/// <summary>
/// Three components go in s, t, r order, and the Variant delegates repeat each signature under a
/// second type.
/// </summary>
internal delegate void Coord3Double(int target, double s, double t, double r);
internal delegate void Coord3DoubleVariant(int target, double s, double t, double r);
internal delegate void Coord3DoubleVector(int target, double[] v);
internal delegate void Coord3DoublePtr(int target, IntPtr v);
internal delegate void Coord3DoubleVectorVariant(int target, double[] v);
internal delegate void Coord3DoublePtrVariant(int target, IntPtr v);
internal delegate void Coord3Float(int target, float s, float t, float r);
internal delegate void Coord3FloatVariant(int target, float s, float t, float r);
internal delegate void Coord3FloatVector(int target, float[] v);
internal delegate void Coord3FloatPtr(int target, IntPtr v);
internal delegate void Coord3FloatVectorVariant(int target, float[] v);
internal delegate void Coord3FloatPtrVariant(int target, IntPtr v);
internal delegate void Coord3Short(int target, short s, short t, short r);
internal delegate void Coord3ShortVector(int target, short[] v);
internal delegate void Coord3ShortPtr(int target, IntPtr v);
internal delegate void Coord3Int(int target, int s, int t, int r);
internal delegate void Coord3IntVariant(int target, int s, int t, int r);
internal delegate void Coord3IntVector(int target, int[] v);
internal delegate void Coord3IntPtr(int target, IntPtr v);
internal delegate void Coord3IntVectorVariant(int target, int[] v);
internal delegate void Coord3IntPtrVariant(int target, IntPtr v);
internal delegate void Coord3ShortVariant(int target, short s, short t, short r);
internal delegate void Coord3ShortVariant2(int target, short s, short t, short r);
internal delegate void Coord3ShortVectorV(int target, short[] v);
internal delegate void Coord3ShortPtrV(int target, IntPtr v);
internal delegate void Coord3ShortVectorV2(int target, short[] v);
internal delegate void Coord3ShortPtrV2(int target, IntPtr v);
/// <summary>
/// Four components go in s, t, r, q order, and all are the same type, so a reordering compiles
/// unnoticed.
/// </summary>
internal delegate void Coord4Double(int target, double s, double t, double r, double q);
internal delegate void Coord4DoubleVariant(int target, double s, double t, double r, double q);
internal delegate void Coord4DoubleVector(int target, double[] v);
internal delegate void Coord4DoublePtr(int target, IntPtr v);
internal delegate void Coord4DoubleVectorVariant(int target, double[] v);
internal delegate void Coord4DoublePtrVariant(int target, IntPtr v);
internal delegate void Coord4Float(int target, float s, float t, float r, float q);
internal delegate void Coord4FloatVariant(int target, float s, float t, float r, float q);
internal delegate void Coord4FloatVector(int target, float[] v);
internal delegate void Coord4FloatPtr(int target, IntPtr v);
internal delegate void Coord4FloatVectorVariant(int target, float[] v);
internal delegate void Coord4FloatPtrVariant(int target, IntPtr v);
internal delegate void Coord4Short(int target, short s, short t, short r, short q);
internal delegate void Coord4ShortVector(int target, short[] v);
internal delegate void Coord4ShortPtr(int target, IntPtr v);
internal delegate void Coord4Int(int target, int s, int t, int r, int q);
internal delegate void Coord4IntVariant(int target, int s, int t, int r, int q);
internal delegate void Coord4IntVector(int target, int[] v);
internal delegate void Coord4IntPtr(int target, IntPtr v);
internal delegate void Coord4IntVectorVariant(int target, int[] v);
internal delegate void Coord4IntPtrVariant(int target, IntPtr v);
internal delegate void Coord4ShortVariant(int target, short s, short t, short r, short q);
internal delegate void Coord4ShortVariant2(int target, short s, short t, short r, short q);
internal delegate void Coord4ShortVector2(int target, short[] v);
internal delegate void Coord4ShortPtr2(int target, IntPtr v);
internal delegate void Coord4ShortVectorVariant(int target, short[] v);
internal delegate void Coord4ShortPtrVariant(int target, IntPtr v);
/// <summary>
/// These share the single-array or single-address shape of the other matrix delegates and carry no
/// flag or size argument, so the delegate type alone distinguishes them.
/// </summary>
internal delegate void MatrixDoublesTransposed(double[] m);
internal delegate void MatrixDoublePtrTransposed(IntPtr m);
internal delegate void MatrixFloatsTransposed(float[] m);
internal delegate void MatrixFloatPtrTransposed(IntPtr m);
internal delegate void MatrixDoublesTransposedVariant(double[] m);
internal delegate void MatrixDoublePtrTransposedVariant(IntPtr m);
internal delegate void MatrixDoublesColumn(double[] m);
internal delegate void MatrixDoublePtrColumn(IntPtr m);
internal delegate void MatrixFloatsColumn(float[] m);
internal delegate void MatrixFloatPtrColumn(IntPtr m);
internal delegate void MatrixFloatsColumnVariant(float[] m);
internal delegate void MatrixFloatPtrColumnVariant(IntPtr m);
/// <summary>
/// list is unsigned while mode stays int, so passing two ints compiles only with a cast on the
/// first.
/// </summary>
internal delegate void ListModeUnsigned(uint list, int mode);
/// <summary>
/// The int result is returned as produced, and pointer is pinned only while the call runs.
/// </summary>
internal delegate int BufferAllocBytes(int size, byte[] pointer, int usage);
internal delegate int BufferAllocPtr(int size, IntPtr pointer, int usage);
/// <summary>
/// Three components go in nx, ny, nz order. The byte form takes each as 0 to 255, while the vector
/// forms take one array or address without a length.
/// </summary>
internal delegate void NormalBytes(byte nx, byte ny, byte nz);
internal delegate void NormalBytesVector(byte[] v);
internal delegate void NormalPtr(IntPtr v);
internal delegate void NormalDouble(double nx, double ny, double nz);
internal delegate void NormalDoubleVector(double[] v);
internal delegate void NormalDoublePtr(IntPtr v);
internal delegate void NormalFloat(float nx, float ny, float nz);
internal delegate void NormalFloatVector(float[] v);
internal delegate void NormalFloatPtr(IntPtr v);
/// <summary>
/// The three normal components come before the three position components. All six are float, so
/// swapping the groups compiles.
/// </summary>
internal delegate void NormalAndVertexFloat(float nx, float ny, float nz, float x, float y, float z);
/// <summary>
/// n and v are two arrays pinned separately for the call, and nothing ties their lengths together.
/// </summary>
internal delegate void NormalVertexFloatArrays(float[] n, float[] v);
internal delegate void NormalVertexPtrs(IntPtr n, IntPtr v);
/// <summary>
/// The caller's Vector3f is passed by reference, so any change the callee makes is visible in the
/// caller's variable after the call. The struct's own field layout decides what the callee sees.
/// </summary>
internal delegate void NormalVector3fRef(ref Fenrivia.Graphics3D.Base.Vector3f v);
internal delegate void NormalShort(short nx, short ny, short nz);
internal delegate void NormalShortVector(short[] v);
internal delegate void NormalShortPtr(IntPtr v);
internal delegate void NormalInt(int nx, int ny, int nz);
internal delegate void NormalIntVector(int[] v);
internal delegate void NormalIntPtr(IntPtr v);
internal delegate void NormalShortVariant(short nx, short ny, short nz);
internal delegate void NormalShortVectorVariant(short[] v);
internal delegate void NormalShortPtrVariant(IntPtr v);
/// <summary>
/// These mirror the VertexPointer and VertexArray shapes exactly, as separate types.
/// </summary>
internal delegate void TexturePointerBytes(int itype, int stride, byte[] pointer);
internal delegate void TexturePointerShorts(int itype, int stride, short[] pointer);
internal delegate void TexturePointerInts(int itype, int stride, int[] pointer);
internal delegate void TexturePointerFloats(int itype, int stride, float[] pointer);
internal delegate void TexturePointerDoubles(int itype, int stride, double[] pointer);
internal delegate void TexturePointerPtr(int itype, int stride, IntPtr pointer);
internal delegate void TexturePointerCountBytes(int itype, int stride, int count, byte[] pointer);
internal delegate void TexturePointerCountShorts(int itype, int stride, int count, short[] pointer);
internal delegate void TexturePointerCountInts(int itype, int stride, int count, int[] pointer);
internal delegate void TexturePointerCountFloats(int itype, int stride, int count, float[] pointer);
internal delegate void TexturePointerCountDoubles(int itype, int stride, int count, double[] pointer);
internal delegate void TexturePointerCountPtr(int itype, int stride, int count, IntPtr pointer);
/// <summary>
/// pointer passes through the caller's IntPtr variable, while ptrstride is a plain int.
/// </summary>
internal delegate void InterleavedPointerStride(int itype, int stride, ref IntPtr pointer, int ptrstride);
internal delegate void InterleavedPointerRef(int itype, ref IntPtr pointer);
/// <summary>
/// The stream index comes first, then the same component layouts as the Normal delegates.
/// </summary>
internal delegate void StreamNormalBytes(int stream, byte nx, byte ny, byte nz);
internal delegate void StreamCoordsBytes(int stream, byte[] coords);
internal delegate void StreamCoordsPtr(int stream, IntPtr coords);
internal delegate void StreamNormalDouble(int stream, double nx, double ny, double nz);
internal delegate void StreamCoordsDoubles(int stream, double[] coords);
internal delegate void StreamCoordsDoublePtr(int stream, IntPtr coords);
internal delegate void StreamNormalFloat(int stream, float nx, float ny, float nz);
internal delegate void StreamCoordsFloats(int stream, float[] coords);
internal delegate void StreamCoordsFloatPtr(int stream, IntPtr coords);
internal delegate void StreamNormalInt(int stream, int nx, int ny, int nz);
internal delegate void StreamCoordsInts(int stream, int[] coords);
internal delegate void StreamCoordsIntPtr(int stream, IntPtr coords);
internal delegate void StreamNormalShort(int stream, short nx, short ny, short nz);
internal delegate void StreamCoordsShorts(int stream, short[] coords);
internal delegate void StreamCoordsShortPtr(int stream, IntPtr coords);
/// <summary>
/// The six doubles go in left, right, bottom, top, zNear, zFar order. Any swap compiles because all
/// are double.
/// </summary>
internal delegate void OrthographicProjectionDouble(double left, double right, double bottom, double top, double zNear, double zFar);
/// <summary>
/// dst, coord and swizzle are three positional ints.
/// </summary>
internal delegate void SwizzleCoordinate(int dst, int coord, int swizzle);
internal delegate void TokenFloat(float token);
/// <summary>
/// length travels beside the array, and the marshaler does not derive it from pointer.Length.
/// </summary>
internal delegate void StringDataBytes(int target, int length, byte[] pointer);
internal delegate void StringDataPtr(int target, int length, IntPtr pointer);
/// <summary>
/// mapsize is given separately from the values array, which is pinned only for the call.
/// </summary>
internal delegate void PixelMapFloats(int map, int mapsize, float[] values);
internal delegate void PixelMapFloatPtr(int map, int mapsize, IntPtr values);
internal delegate void PixelMapInts(int map, int mapsize, int[] values);
internal delegate void PixelMapIntPtr(int map, int mapsize, IntPtr values);
internal delegate void PixelMapShorts(int map, int mapsize, short[] values);
internal delegate void PixelMapShortPtr(int map, int mapsize, IntPtr values);
internal delegate void PnameFloatParam(int pname, float param);
internal delegate void PnameIntParam(int pname, int param);
internal delegate void PnameFloatValue(int pname, float fparam);
internal delegate void PnameFloatVector(int pname, float[] rfparams);
internal delegate void PnameFloatPtr(int pname, IntPtr rfparams);
internal delegate void PnameIntValue(int pname, int iparam);
internal delegate void PnameIntVector(int pname, int[] riparams);
internal delegate void PnameIntPtr2(int pname, IntPtr riparams);
internal delegate void ModeSelect(int mode);
internal delegate void PnameFloatSetting(int pname, float param);
internal delegate void PnameIntSetting(int pname, int param);
/// <summary>
/// TargetFloatParam, TargetIntParam and their array and pointer forms repeat the shapes of
/// TargetParamFloat through TargetParamIntPtr under other type names.
/// </summary>
internal delegate void TargetFloatParam(int target, int pname, float fparam);
internal delegate void TargetFloatVector(int target, int pname, float[] rfparams);
internal delegate void TargetFloatPtr(int target, int pname, IntPtr rfparams);
internal delegate void TargetIntParam(int target, int pname, int iparam);
internal delegate void TargetIntVector(int target, int pname, int[] riparams);
internal delegate void TargetIntPtr(int target, int pname, IntPtr riparams);
/// <summary>
/// xfactor comes before yfactor, and both are float.
/// </summary>
internal delegate void FactorPair(float xfactor, float yfactor);
internal delegate void PnameFloatOption(int pname, float fparam);
internal delegate void PnameIntOption(int pname, int iparam);
internal delegate void PnameFloatMode(int pname, float fparam);
internal delegate void PnameFloatLimit(int pname, float fparam);
internal delegate void PnameFloatScale(int pname, float fparam);
internal delegate void PnameFloatBias(int pname, float fparam);
/// <summary>
/// PnameFloats, PnameFloatVector, PnameFloatArray2, PnameFloatArrayAlt, PnameFloatArrayC and
/// PnameFloatArrayD all take (int, float[]).
/// </summary>
internal delegate void PnameFloatArray2(int pname, float[] rfparams);
internal delegate void PnameFloatArrayPtr(int pname, IntPtr rfparams);
internal delegate void PnameFloatArrayAlt(int pname, float[] rfparams);
internal delegate void PnameFloatArrayPtrAlt(int pname, IntPtr rfparams);
internal delegate void PnameFloatArrayC(int pname, float[] rfparams);
internal delegate void PnameFloatArrayPtrC(int pname, IntPtr rfparams);
internal delegate void PnameFloatArrayD(int pname, float[] rfparams);
internal delegate void PnameFloatArrayPtrD(int pname, IntPtr rfparams);
/// <summary>
/// PnameIntFlag and PnameIntToggle share the (int, int) shape of PnameInt, PnameIntParam,
/// PnameIntValue, PnameIntSetting and PnameIntOption.
/// </summary>
internal delegate void PnameIntFlag(int pname, int iparam);
internal delegate void PnameIntToggle(int pname, int iparam);
internal delegate void PnameIntArray2(int pname, int[] riparams);
internal delegate void PnameIntArrayPtr(int pname, IntPtr riparams);
internal delegate void PnameIntArrayAlt(int pname, int[] riparams);
internal delegate void PnameIntArrayPtrAlt(int pname, IntPtr riparams);
internal delegate void PointSize(float size);
/// <summary>
/// Returns an int and can also write through markerp, so one call yields two results. The
/// variable's value before the call reaches the callee as well, and MarkerAllocateAlt has the same
/// shape.
/// </summary>
internal delegate int MarkerAllocate(ref int markerp);
internal delegate int MarkerAllocateAlt(ref int marker_p);
internal delegate void FaceCullMode(int face, int mode);
/// <summary>
/// PolygonOffsetUnits and PolygonOffsetBias both take two floats; the factor comes first in each.
/// </summary>
internal delegate void PolygonOffsetUnits(float factor, float units);
internal delegate void PolygonOffsetBias(float factor, float bias);
/// <summary>
/// mask is a byte[] pinned for the call, and its IntPtr counterpart is MaskPtr.
/// </summary>
internal delegate void MaskBytes2(byte[] mask);
internal delegate void MaskPtr(IntPtr mask);
internal delegate void ResetState();
internal delegate void BeginScene();
internal delegate void EndScene();
internal delegate void SwapBuffers();
internal delegate void IndexSelect(int index);
internal delegate void Commit();
/// <summary>
/// textures and priorities are two parallel arrays pinned separately. Nothing in the signature ties
/// their lengths to each other or to the leading count.
/// </summary>
internal delegate void ResidencyIntFloats(int n, int[] textures, float[] priorities);
internal delegate void ResidencyPtrs(int n, IntPtr textures, IntPtr priorities);
internal delegate void ResidencyIntFloatsAlt(int n, int[] textures, float[] priorities);
internal delegate void ResidencyPtrsAlt(int n, IntPtr textures, IntPtr priorities);
/// <summary>
/// target and index come first, followed by x, y, z, w. The Alt delegates repeat each signature as
/// separate types.
/// </summary>
internal delegate void VertexAttribDouble4(int target, int index, double x, double y, double z, double w);
internal delegate void VertexAttribDoubles4(int target, int index, double[] rdparams);
internal delegate void VertexAttribDoublePtr4(int target, int index, IntPtr rdparams);
internal delegate void VertexAttribFloat4(int target, int index, float x, float y, float z, float w);
internal delegate void VertexAttribFloats4(int target, int index, float[] rfparams);
internal delegate void VertexAttribFloatPtr4(int target, int index, IntPtr rfparams);
internal delegate void VertexAttribDouble4Alt(int target, int index, double x, double y, double z, double w);
internal delegate void VertexAttribDoubles4Alt(int target, int index, double[] rdparams);
internal delegate void VertexAttribDoublePtr4Alt(int target, int index, IntPtr rdparams);
internal delegate void VertexAttribFloat4Alt(int target, int index, float x, float y, float z, float w);
internal delegate void VertexAttribFloats4Alt(int target, int index, float[] rfparams);
internal delegate void VertexAttribFloatPtr4Alt(int target, int index, IntPtr rfparams);
/// <summary>
/// name arrives as bytes with an explicit len rather than as a string, so the caller encodes it and
/// no terminator is added. The four values follow in x, y, z, w order.
/// </summary>
internal delegate void ProgramParamBytes4Double(int id, int len, byte[] name, double x, double y, double z, double w);
internal delegate void ProgramParamPtr4Double(int id, int len, IntPtr name, double x, double y, double z, double w);
internal delegate void ProgramParamBytesDoubles(int id, int len, byte[] name, double[] v);
/// <summary>
/// Both name and v are raw addresses, so the caller owns and sizes both blocks.
/// </summary>
internal delegate void ProgramParamPtrs(int id, int len, IntPtr name, IntPtr v);
internal delegate void ProgramParamBytesFloat4(int id, int len, byte[] name, float x, float y, float z, float w);
internal delegate void ProgramParamPtrFloat4(int id, int len, IntPtr name, float x, float y, float z, float w);
internal delegate void ProgramParamBytesFloats(int id, int len, byte[] name, float[] v);
internal delegate void ProgramParamPtrFloats(int id, int len, IntPtr name, IntPtr v);
internal delegate void ProgramAttribDouble4(int target, int index, double x, double y, double z, double w);
internal delegate void ProgramAttribDoubles(int target, int index, double[] v);
internal delegate void ProgramAttribDoublePtr(int target, int index, IntPtr v);
internal delegate void ProgramAttribFloat4(int target, int index, float x, float y, float z, float w);
internal delegate void ProgramAttribFloats(int target, int index, float[] v);
internal delegate void ProgramAttribFloatPtr(int target, int index, IntPtr v);
/// <summary>
/// count is a separate int that the marshaler does not compare with v.Length.
/// </summary>
internal delegate void ProgramAttribDoublesArray(int target, int index, int count, double[] v);
internal delegate void ProgramAttribDoublePtrArray(int target, int index, int count, IntPtr v);
internal delegate void ProgramAttribFloatsArray(int target, int index, int count, float[] v);
internal delegate void ProgramAttribFloatPtrArray(int target, int index, int count, IntPtr v);
/// <summary>
/// Unlike ProgramStringBytes, the text is a string that the marshaler converts to a native copy for
/// the call. len is passed through as given, separate from that conversion.
/// </summary>
internal delegate void ProgramSourceText(int target, int format, int len, string rvstring);
/// <summary>
/// BarrierMask, ClearMask, MaskInt and MaskBits all take one int, so several bits are combined by
/// the caller with | before the call.
/// </summary>
internal delegate void BarrierMask(int mask);
internal delegate void ClearMask(int mask);
internal delegate void Restart();
internal delegate void NameSelect(int name);
/// <summary>
/// The Position delegates give scalar, array and pointer forms for two, three and four components
/// in x, y, z, w order, one group per element type.
/// </summary>
internal delegate void Position2Double(double x, double y);
internal delegate void Position2Doubles(double[] v);
internal delegate void Position2DoublePtr(IntPtr v);
internal delegate void Position2Float(float x, float y);
internal delegate void Position2Floats(float[] v);
internal delegate void Position2FloatPtr(IntPtr v);
internal delegate void Position2Int(int x, int y);
internal delegate void Position2Ints(int[] v);
internal delegate void Position2IntPtr(IntPtr v);
internal delegate void Position2Short(short x, short y);
internal delegate void Position2Shorts(short[] v);
internal delegate void Position2ShortPtr(IntPtr v);
internal delegate void Position3Double(double x, double y, double z);
internal delegate void Position3Doubles(double[] v);
internal delegate void Position3DoublePtr(IntPtr v);
internal delegate void Position3Float(float x, float y, float z);
internal delegate void Position3Floats(float[] v);
internal delegate void Position3FloatPtr(IntPtr v);
internal delegate void Position3Int(int x, int y, int z);
internal delegate void Position3Ints(int[] v);
internal delegate void Position3IntPtr(IntPtr v);
internal delegate void Position3Short(short x, short y, short z);
internal delegate void Position3Shorts(short[] v);
internal delegate void Position3ShortPtr(IntPtr v);
internal delegate void Position4Double(double x, double y, double z, double w);
internal delegate void Position4Doubles(double[] v);
internal delegate void Position4DoublePtr(IntPtr v);
internal delegate void Position4Float(float x, float y, float z, float w);
internal delegate void Position4Floats(float[] v);
internal delegate void Position4FloatPtr(IntPtr v);
internal delegate void Position4Int(int x, int y, int z, int w);
internal delegate void Position4Ints(int[] v);
internal delegate void Position4IntPtr(IntPtr v);
internal delegate void Position4Short(short x, short y, short z, short w);
internal delegate void Position4Shorts(short[] v);
internal delegate void Position4ShortPtr(IntPtr v);
internal delegate void RenderMode2(int mode);
internal delegate void MarkerInsert(int marker);
/// <summary>
/// The callee writes pixel data into pixels, and a pinned array receives it directly, so it must
/// already be large enough. If each pixel takes four bytes, width 4 and height 2 need 4*2*4 = 32
/// bytes.
/// </summary>
internal delegate void ReadPixelsBytes(int x, int y, int width, int height, int format, int itype, byte[] pixels);
internal delegate void ReadPixelsShorts(int x, int y, int width, int height, int format, int itype, short[] pixels);
internal delegate void ReadPixelsInts(int x, int y, int width, int height, int format, int itype, int[] pixels);
internal delegate void ReadPixelsFloats(int x, int y, int width, int height, int format, int itype, float[] pixels);
internal delegate void ReadPixelsPtr(int x, int y, int width, int height, int format, int itype, IntPtr pixels);
/// <summary>
/// The first corner is x1, y1 and the opposite corner is x2, y2. The vector forms take the two
/// corners as two separate arrays.
/// </summary>
internal delegate void RectDouble(double x1, double y1, double x2, double y2);
internal delegate void RectDoubleVectors(double[] v1, double[] v2);
internal delegate void RectDoublePtrs(IntPtr v1, IntPtr v2);
internal delegate void RectFloat(float x1, float y1, float x2, float y2);
internal delegate void RectFloatVectors(float[] v1, float[] v2);
internal delegate void RectFloatPtrs(IntPtr v1, IntPtr v2);
internal delegate void RectInt(int x1, int y1, int x2, int y2);
internal delegate void RectIntVectors(int[] v1, int[] v2);
internal delegate void RectIntPtrs(IntPtr v1, IntPtr v2);
internal delegate void RectShort(short x1, short y1, short x2, short y2);
internal delegate void RectShortVectors(short[] v1, short[] v2);
internal delegate void RectShortPtrs(IntPtr v1, IntPtr v2);
/// <summary>
/// equation is one array or address with no length argument.
/// </summary>
internal delegate void ClipPlaneDoubles2(double[] equation);
internal delegate void ClipPlanePtr(IntPtr equation);
/// <summary>
/// The arguments go target, internalformat, width, height, all int, so a swapped width and height
/// compiles.
/// </summary>
internal delegate void RenderbufferAllocate(int target, int internalformat, int width, int height);
/// <summary>
/// Unlike the byte-returning queries, this one returns a full int.
/// </summary>
internal delegate int RenderModeQuery(int mode);
internal delegate void VertexPointerRef(int itype, int stride, ref IntPtr pointer);
/// <summary>
/// The code can be passed as one byte by value, as a pinned byte[], or as a raw address.
/// </summary>
internal delegate void CallByte(byte code);
internal delegate void CallBytes(byte[] code);
internal delegate void CallPtr(IntPtr code);
/// <summary>
/// rc is passed by value ahead of three color floats and three position floats.
/// </summary>
internal delegate void ReplacementColorVertex(int rc, float r, float g, float b, float x, float y, float z);
/// <summary>
/// Here rc is passed by address, so the callee can read or write the caller's int while the two
/// arrays are pinned for the call.
/// </summary>
internal delegate void ReplacementColorVertexArrays(ref int rc, float[] c, float[] v);
internal delegate void ReplacementColorVertexPtrs(ref int rc, IntPtr c, IntPtr v);
/// <summary>
/// Eleven positional arguments follow rc: four color, three normal and three position floats. A
/// group in the wrong place compiles silently.
/// </summary>
internal delegate void ReplacementColorNormalVertex(int rc, float r, float g, float b, float a, float nx, float ny, float nz, float x, float y, float z);
internal delegate void ReplacementColorNormalVertexArrays(ref int rc, float[] c, float[] n, float[] v);
internal delegate void ReplacementColorNormalVertexPtrs(ref int rc, IntPtr c, IntPtr n, IntPtr v);
/// <summary>
/// The color components are bytes, 0 to 255 each, while the position stays float. Passing float
/// color values therefore fails to compile without casts.
/// </summary>
internal delegate void ReplacementColorBytesVertex(int rc, byte r, byte g, byte b, byte a, float x, float y, float z);
}
