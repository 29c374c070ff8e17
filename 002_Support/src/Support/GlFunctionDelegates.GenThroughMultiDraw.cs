/*
 * Declares delegate types whose parameter lists match native OpenGL entry points, from name
 * generation and state queries through index, light, matrix, map, material and multi-draw calls,
 * so that a function pointer obtained at run time can be invoked from managed code. Most entry
 * points appear in several shapes that differ only in how data crosses the boundary: a managed
 * array, a ref to a single value, or an IntPtr to memory the caller manages. The types hold no
 * state and run no code of their own; an instance simply calls the native function it is bound to,
 * and that function acts on the OpenGL context current on the calling thread. Types with identical
 * parameter lists remain distinct types, so an instance of one cannot be assigned where the other
 * is expected without creating a new delegate.
 */
using System;

namespace Support {
    internal partial class GlFunctionDelegates {
        /// <summary>
        /// Each delegate mirrors one native graphics-driver entry point and is bound at run time to
        /// a function pointer the driver returns. A delegate without an UnmanagedFunctionPointer
        /// attribute uses the platform default calling convention, which on 32-bit Windows is
        /// stdcall, the convention the system OpenGL library uses. Parameter order and widths must
        /// match the native prototype exactly, because a mismatch corrupts the stack or the
        /// arguments without any managed error. Names that are unsigned on the native side are
        /// declared here as int, so a name above int.MaxValue shows up as a negative number.
        /// </summary>
        public delegate void GenerateBuffersPointerAlt(int n, IntPtr buffers);
        /// <summary>
        /// target is the texture target enum value. The driver rebuilds every level below the base
        /// level of the texture currently bound to that target, so bind the texture and upload the
        /// base level before calling, or there is nothing to derive the smaller levels from.
        /// </summary>
        public delegate void GenerateMipmap(int target);
        /// <summary>
        /// fences must have at least n elements, because the driver writes one new name into each
        /// of the first n slots. For example, n of 3 fills fences[0], fences[1] and fences[2]; n of
        /// 0 writes nothing.
        /// </summary>
        public delegate void GenerateFencesArray(int n, int[] fences);
        /// <summary>
        /// The IntPtr form writes n 4-byte names into caller-owned memory, so the block must be at
        /// least 4 * n bytes (12 bytes for n of 3) and must not move during the call.
        /// </summary>
        public delegate void GenerateFencesPointer(int n, IntPtr fences);
        /// <summary>
        /// Same parameter list as GenerateFencesArray. Because the two are different delegate
        /// types, an instance of one cannot be stored in a variable of the other; each must be
        /// created separately.
        /// </summary>
        public delegate void GenerateFencesArrayAlt(int n, int[] fences);
        /// <summary>
        /// Pointer counterpart of GenerateFencesArrayAlt, with the same 4 * n byte requirement on
        /// the memory behind fences.
        /// </summary>
        public delegate void GenerateFencesPointerAlt(int n, IntPtr fences);
        /// <summary>
        /// The returned int is the first of range consecutive names. A range of zero yields no
        /// usable name.
        /// </summary>
        public delegate int GenerateFragmentShaders(int range);
        /// <summary>
        /// framebuffers needs n elements. In OpenGL a generated framebuffer name only reserves the
        /// name; the object itself comes into existence the first time the name is bound.
        /// </summary>
        public delegate void GenerateFramebuffersArray(int n, int[] framebuffers);
        /// <summary>
        /// The memory behind framebuffers receives n 4-byte names, for example 8 bytes for n of 2.
        /// </summary>
        public delegate void GenerateFramebuffersPointer(int n, IntPtr framebuffers);
        /// <summary>
        /// This returns the first of range consecutive list names, so a range of 3 returning 10
        /// reserves lists 10, 11 and 12. A return of 0 means no lists were reserved, either because
        /// range was zero or because no contiguous block was free.
        /// </summary>
        public delegate uint GenerateLists(int range);
        /// <summary>
        /// ids needs room for n names. A name generated here becomes a query object only once a
        /// query is begun on it.
        /// </summary>
        public delegate void GenerateOcclusionQueriesArray(int n, int[] ids);
        public delegate void GenerateOcclusionQueriesPointer(int n, IntPtr ids);
        /// <summary>
        /// programs needs n elements; a returned 0 is never a valid generated name, so zero in a
        /// slot after the call means nothing was written there.
        /// </summary>
        public delegate void GenerateProgramsArray(int n, int[] programs);
        public delegate void GenerateProgramsPointer(int n, IntPtr programs);
        /// <summary>
        /// Same parameter list as GenerateProgramsArray but a separate delegate type.
        /// </summary>
        public delegate void GenerateProgramsArrayAlt(int n, int[] programs);
        public delegate void GenerateProgramsPointerAlt(int n, IntPtr programs);
        /// <summary>
        /// ids needs n elements. The names are meant for a later begin and end query pair; each
        /// must be ended before its result can be read with the query object getters further down.
        /// </summary>
        public delegate void GenerateQueriesArray(int n, int[] ids);
        public delegate void GenerateQueriesPointer(int n, IntPtr ids);
        public delegate void GenerateQueriesArrayAlt(int n, int[] ids);
        public delegate void GenerateQueriesPointerAlt(int n, IntPtr ids);
        /// <summary>
        /// renderbuffers needs n elements. As with framebuffers, the storage for a renderbuffer is
        /// allocated by a separate storage call after binding, not by this one.
        /// </summary>
        public delegate void GenerateRenderbuffersArray(int n, int[] renderbuffers);
        public delegate void GenerateRenderbuffersPointer(int n, IntPtr renderbuffers);
        /// <summary>
        /// The four ints are passed in exactly this order: datatype, storagetype, range,
        /// components. Swapping any two compiles without complaint but hands the driver wrong
        /// values.
        /// </summary>
        public delegate int GenerateSymbols(int datatype, int storagetype, int range, int components);
        /// <summary>
        /// textures needs n elements. For example, n of 4 fills textures[0] to textures[3] with
        /// four distinct names, none of which is 0.
        /// </summary>
        public delegate void GenerateTexturesArray(int n, int[] textures);
        /// <summary>
        /// ref passes the address of a single uint, so only one name slot is provided to the
        /// driver. The call fills that slot when n is 1.
        /// </summary>
        public delegate void GenerateTexturesRef(int n, ref uint textures);
        /// <summary>
        /// The IntPtr form needs 4 * n bytes of fixed memory behind textures, for example 16 bytes
        /// for n of 4.
        /// </summary>
        public delegate void GenerateTexturesPointer(int n, IntPtr textures);
        public delegate void GenerateTexturesArrayAlt(int n, int[] textures);
        public delegate void GenerateTexturesPointerAlt(int n, IntPtr textures);
        /// <summary>
        /// arrays needs n elements. Vertex array objects are container objects that OpenGL does not
        /// share between contexts, so a name generated here is usable only in the context that was
        /// current at the time.
        /// </summary>
        public delegate void GenerateVertexArraysArray(int n, int[] arrays);
        public delegate void GenerateVertexArraysPointer(int n, IntPtr arrays);
        /// <summary>
        /// Same contract as GenerateFragmentShaders: the result is the first of range consecutive
        /// names.
        /// </summary>
        public delegate int GenerateVertexShaders(int range);
        /// <summary>
        /// name must have a capacity of at least bufSize characters, since the driver writes up to
        /// bufSize characters including the terminator, for example bufSize 256 with new
        /// StringBuilder(256). length receives the count written without the terminator, size the
        /// array length of the attribute, and ritype its type enum. index runs from 0 to the active
        /// attribute count minus one.
        /// </summary>
        public delegate void GetActiveAttrib(int program, int index, int bufSize, ref int length, ref int size, ref int ritype, System.Text.StringBuilder name);
        public delegate void GetActiveAttribObject(int programObj, int index, int maxLength, ref int length, ref int size, ref int ritype, System.Text.StringBuilder name);
        /// <summary>
        /// Same buffer rules as GetActiveAttrib. For a uniform declared as an array, size receives
        /// the element count, for example 4 for a vec3 array of four entries.
        /// </summary>
        public delegate void GetActiveUniform(int program, int index, int bufSize, ref int length, ref int size, ref int ritype, System.Text.StringBuilder name);
        public delegate void GetActiveUniformObject(int programObj, int index, int maxLength, ref int length, ref int size, ref int ritype, System.Text.StringBuilder name);
        public delegate void GetArrayObjectFloats(int array, int pname, float[] rfparams);
        public delegate void GetArrayObjectFloatsPointer(int array, int pname, IntPtr rfparams);
        public delegate void GetArrayObjectInts(int array, int pname, int[] riparams);
        public delegate void GetArrayObjectIntsPointer(int array, int pname, IntPtr riparams);
        /// <summary>
        /// obj is passed as the address of a single int, so only one slot lies behind it; maxCount
        /// of 1 matches that. count receives how many handles were actually written, which is 0
        /// when nothing is attached.
        /// </summary>
        public delegate void GetAttachedObjects(int containerObj, int maxCount, ref int count, ref int obj);
        /// <summary>
        /// Same shape as GetAttachedObjects: with ref int obj there is room for exactly one name,
        /// so maxCount should stay at 1 and count reports whether a shader was returned.
        /// </summary>
        public delegate void GetAttachedShaders(int program, int maxCount, ref int count, ref int obj);
        /// <summary>
        /// A return of -1 means the name is not an active attribute of the linked program. Check
        /// for it before using the value as an index.
        /// </summary>
        public delegate int GetAttribLocation(int program, string name);
        /// <summary>
        /// Same -1 rule as GetAttribLocation. The name string is passed as a zero-terminated string
        /// and must match the attribute's name in the shader exactly.
        /// </summary>
        public delegate int GetAttribLocationObject(int programObj, string name);
        /// <summary>
        /// Each element receives one native boolean: 0 means false and any other value means true.
        /// The array must hold every value the queried pname returns.
        /// </summary>
        public delegate void GetBooleansArray(int pname, byte[] rbparams);
        /// <summary>
        /// The memory behind rbparams receives one byte per value, so a query returning four
        /// booleans needs 4 bytes.
        /// </summary>
        public delegate void GetBooleansPointer(int pname, IntPtr rbparams);
        /// <summary>
        /// The query applies to the buffer bound to target, not to a buffer name. For example,
        /// asking for the size writes the byte size of that buffer into riparams[0].
        /// </summary>
        public delegate void GetBufferParameterInts(int target, int pname, int[] riparams);
        public delegate void GetBufferParameterIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void GetBufferParameterIntsAlt(int target, int pname, int[] riparams);
        public delegate void GetBufferParameterIntsPointerAlt(int target, int pname, IntPtr riparams);
        /// <summary>
        /// rvparams receives the address of the bound buffer's mapping, or IntPtr.Zero when that
        /// buffer is not mapped.
        /// </summary>
        public delegate void GetBufferPointer(int target, int pname, ref IntPtr rvparams);
        public delegate void GetBufferPointerAlt(int target, int pname, ref IntPtr rvparams);
        /// <summary>
        /// offset and size are byte counts into the bound buffer's store. data must have at least
        /// size bytes, because the driver writes exactly that many.
        /// </summary>
        public delegate void GetBufferSubDataBytes(int target, int offset, int size, byte[] data);
        /// <summary>
        /// The memory behind data must hold at least size bytes, and offset plus size must lie
        /// within the buffer's store.
        /// </summary>
        public delegate void GetBufferSubDataPointer(int target, int offset, int size, IntPtr data);
        public delegate void GetBufferSubDataBytesAlt(int target, int offset, int size, byte[] data);
        public delegate void GetBufferSubDataPointerAlt(int target, int offset, int size, IntPtr data);
        /// <summary>
        /// The driver writes the four coefficients of the plane equation, so equation needs at
        /// least 4 doubles.
        /// </summary>
        public delegate void GetClipPlaneArray(int plane, double[] equation);
        public delegate void GetClipPlanePointer(int plane, IntPtr equation);
        /// <summary>
        /// table must hold every entry of the colour table in the requested format and type. For
        /// example, 256 entries read as RGBA unsigned bytes need 256 * 4 = 1024 bytes.
        /// </summary>
        public delegate void GetColorTableBytes(int target, int format, int itype, byte[] table);
        public delegate void GetColorTableShorts(int target, int format, int itype, short[] table);
        public delegate void GetColorTableInts(int target, int format, int itype, int[] table);
        public delegate void GetColorTableFloats(int target, int format, int itype, float[] table);
        public delegate void GetColorTablePointer(int target, int format, int itype, IntPtr table);
        public delegate void GetColorTableBytesAlt(int target, int format, int itype, byte[] data);
        public delegate void GetColorTableShortsAlt(int target, int format, int itype, short[] data);
        public delegate void GetColorTableIntsAlt(int target, int format, int itype, int[] data);
        public delegate void GetColorTableFloatsAlt(int target, int format, int itype, float[] data);
        public delegate void GetColorTablePointerAlt(int target, int format, int itype, IntPtr data);
        /// <summary>
        /// The number of floats written depends on pname: a scale or bias query writes 4 values,
        /// one per colour component, so rfparams needs at least 4 elements.
        /// </summary>
        public delegate void GetColorTableParameterFloats(int target, int pname, float[] rfparams);
        public delegate void GetColorTableParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void GetColorTableParameterFloatsAlt(int target, int pname, float[] rfparams);
        public delegate void GetColorTableParameterFloatsPointerAlt(int target, int pname, IntPtr rfparams);
        public delegate void GetColorTableParameterFloatsSecond(int target, int pname, float[] rfparams);
        public delegate void GetColorTableParameterFloatsPointerSecond(int target, int pname, IntPtr rfparams);
        public delegate void GetColorTableParameterInts(int target, int pname, int[] riparams);
        public delegate void GetColorTableParameterIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void GetColorTableParameterIntsAlt(int target, int pname, int[] riparams);
        public delegate void GetColorTableParameterIntsPointerAlt(int target, int pname, IntPtr riparams);
        public delegate void GetColorTableParameterIntsSecond(int target, int pname, int[] riparams);
        public delegate void GetColorTableParameterIntsPointerSecond(int target, int pname, IntPtr riparams);
        public delegate void GetColorTableBytesSecond(int target, int format, int itype, byte[] table);
        public delegate void GetColorTableShortsSecond(int target, int format, int itype, short[] table);
        public delegate void GetColorTableIntsSecond(int target, int format, int itype, int[] table);
        public delegate void GetColorTableFloatsSecond(int target, int format, int itype, float[] table);
        public delegate void GetColorTablePointerSecond(int target, int format, int itype, IntPtr table);
        /// <summary>
        /// stage, portion, variable and pname are all enum values passed through unchanged, in that
        /// order; the number of values written depends on pname.
        /// </summary>
        public delegate void GetCombinerInputParameterFloats(int stage, int portion, int variable, int pname, float[] rfparams);
        public delegate void GetCombinerInputParameterFloatsPointer(int stage, int portion, int variable, int pname, IntPtr rfparams);
        public delegate void GetCombinerInputParameterInts(int stage, int portion, int variable, int pname, int[] riparams);
        public delegate void GetCombinerInputParameterIntsPointer(int stage, int portion, int variable, int pname, IntPtr riparams);
        public delegate void GetCombinerOutputParameterFloats(int stage, int portion, int pname, float[] rfparams);
        public delegate void GetCombinerOutputParameterFloatsPointer(int stage, int portion, int pname, IntPtr rfparams);
        public delegate void GetCombinerOutputParameterInts(int stage, int portion, int pname, int[] riparams);
        public delegate void GetCombinerOutputParameterIntsPointer(int stage, int portion, int pname, IntPtr riparams);
        public delegate void GetCombinerStageParameterFloats(int stage, int pname, float[] rfparams);
        public delegate void GetCombinerStageParameterFloatsPointer(int stage, int pname, IntPtr rfparams);
        /// <summary>
        /// The driver writes the whole compressed level. Size img from the texture level's
        /// compressed-size query first, or the write runs past the array.
        /// </summary>
        public delegate void GetCompressedTexImageBytes(int target, int level, byte[] img);
        public delegate void GetCompressedTexImagePointer(int target, int level, IntPtr img);
        public delegate void GetCompressedTexImageBytesAlt(int target, int level, byte[] img);
        public delegate void GetCompressedTexImagePointerAlt(int target, int level, IntPtr img);
        /// <summary>
        /// image must hold the whole filter in the requested format and type. For example, a 3 by 3
        /// filter read as RGBA floats needs 3 * 3 * 4 = 36 floats.
        /// </summary>
        public delegate void GetConvolutionFilterBytes(int target, int format, int itype, byte[] image);
        public delegate void GetConvolutionFilterShorts(int target, int format, int itype, short[] image);
        public delegate void GetConvolutionFilterInts(int target, int format, int itype, int[] image);
        public delegate void GetConvolutionFilterFloats(int target, int format, int itype, float[] image);
        public delegate void GetConvolutionFilterPointer(int target, int format, int itype, IntPtr image);
        public delegate void GetConvolutionFilterBytesAlt(int target, int format, int itype, byte[] image);
        public delegate void GetConvolutionFilterShortsAlt(int target, int format, int itype, short[] image);
        public delegate void GetConvolutionFilterIntsAlt(int target, int format, int itype, int[] image);
        public delegate void GetConvolutionFilterFloatsAlt(int target, int format, int itype, float[] image);
        public delegate void GetConvolutionFilterPointerAlt(int target, int format, int itype, IntPtr image);
        /// <summary>
        /// rfparams needs as many elements as pname returns, for example 4 for a border colour and
        /// 2 for the filter size.
        /// </summary>
        public delegate void GetConvolutionParameterFloats(int target, int pname, float[] rfparams);
        public delegate void GetConvolutionParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void GetConvolutionParameterFloatsAlt(int target, int pname, float[] rfparams);
        public delegate void GetConvolutionParameterFloatsPointerAlt(int target, int pname, IntPtr rfparams);
        public delegate void GetConvolutionParameterInts(int target, int pname, int[] riparams);
        public delegate void GetConvolutionParameterIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void GetConvolutionParameterIntsAlt(int target, int pname, int[] riparams);
        public delegate void GetConvolutionParameterIntsPointerAlt(int target, int pname, IntPtr riparams);
        public delegate void GetDetailTexFuncArray(int target, float[] points);
        public delegate void GetDetailTexFuncPointer(int target, IntPtr points);
        /// <summary>
        /// Doubles counterpart of GetFloatsArray. A matrix query such as the modelview matrix
        /// writes 16 values in column-major order, so rdparams needs 16 elements.
        /// </summary>
        public delegate void GetDoublesArray(int pname, double[] rdparams);
        public delegate void GetDoublesPointer(int pname, IntPtr rdparams);
        /// <summary>
        /// This reads and clears one recorded error flag per call. A loop until it returns zero
        /// drains every pending error.
        /// </summary>
        public delegate int GetErrorCode();
        public delegate void GetFenceInts(int fence, int pname, int[] riparams);
        public delegate void GetFenceIntsPointer(int fence, int pname, IntPtr riparams);
        public delegate void GetFinalCombinerInputParameterFloats(int variable, int pname, float[] rfparams);
        public delegate void GetFinalCombinerInputParameterFloatsPointer(int variable, int pname, IntPtr rfparams);
        public delegate void GetFinalCombinerInputParameterInts(int variable, int pname, int[] riparams);
        public delegate void GetFinalCombinerInputParameterIntsPointer(int variable, int pname, IntPtr riparams);
        /// <summary>
        /// Get queries write a count of values that depends on pname, for example 4 for a colour
        /// and 16 for a matrix. The array must be at least that long.
        /// </summary>
        public delegate void GetFloatsArray(int pname, float[] rfparams);
        public delegate void GetFloatsPointer(int pname, IntPtr rfparams);
        public delegate void GetFogFuncArray(float[] points);
        public delegate void GetFogFuncPointer(IntPtr points);
        public delegate void GetFragmentLightFloats(int light, int pname, float[] rfparams);
        public delegate void GetFragmentLightFloatsPointer(int light, int pname, IntPtr rfparams);
        public delegate void GetFragmentLightInts(int light, int pname, int[] riparams);
        public delegate void GetFragmentLightIntsPointer(int light, int pname, IntPtr riparams);
        public delegate void GetFragmentMaterialFloats(int face, int pname, float[] rfparams);
        public delegate void GetFragmentMaterialFloatsPointer(int face, int pname, IntPtr rfparams);
        public delegate void GetFragmentMaterialInts(int face, int pname, int[] riparams);
        public delegate void GetFragmentMaterialIntsPointer(int face, int pname, IntPtr riparams);
        public delegate void GetFramebufferAttachmentParameterInts(int target, int attachment, int pname, int[] riparams);
        public delegate void GetFramebufferAttachmentParameterIntsPointer(int target, int attachment, int pname, IntPtr riparams);
        /// <summary>
        /// pname selects which object handle is asked for; the result is the handle the driver
        /// reports, and 0 means no object of that kind is in use.
        /// </summary>
        public delegate int GetHandle(int pname);
        /// <summary>
        /// reset and the other byte-typed flags in this class carry a native boolean. They are
        /// declared as byte and not bool because the default marshalling of bool is a 4-byte value,
        /// which would not match the 1-byte native argument.
        /// </summary>
        public delegate void GetHistogramBytesDelegate(int target, byte reset, int format, int itype, byte[] values);
        /// <summary>
        /// values must hold one entry per bin for every component of format. For example, 256 bins
        /// read as RGBA shorts need 256 * 4 = 1024 shorts.
        /// </summary>
        public delegate void GetHistogramShortsDelegate(int target, byte reset, int format, int itype, short[] values);
        public delegate void GetHistogramIntsDelegate(int target, byte reset, int format, int itype, int[] values);
        public delegate void GetHistogramFloatsDelegate(int target, byte reset, int format, int itype, float[] values);
        public delegate void GetHistogramPointer(int target, byte reset, int format, int itype, IntPtr values);
        public delegate void GetHistogramBytesAlt(int target, byte reset, int format, int itype, byte[] values);
        public delegate void GetHistogramShortsAlt(int target, byte reset, int format, int itype, short[] values);
        public delegate void GetHistogramIntsAlt(int target, byte reset, int format, int itype, int[] values);
        public delegate void GetHistogramFloatsAlt(int target, byte reset, int format, int itype, float[] values);
        public delegate void GetHistogramPointerAlt(int target, byte reset, int format, int itype, IntPtr values);
        public delegate void GetHistogramParameterFloats(int target, int pname, float[] rfparams);
        public delegate void GetHistogramParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void GetHistogramParameterFloatsAlt(int target, int pname, float[] rfparams);
        public delegate void GetHistogramParameterFloatsPointerAlt(int target, int pname, IntPtr rfparams);
        public delegate void GetHistogramParameterInts(int target, int pname, int[] riparams);
        public delegate void GetHistogramParameterIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void GetHistogramParameterIntsAlt(int target, int pname, int[] riparams);
        public delegate void GetHistogramParameterIntsPointerAlt(int target, int pname, IntPtr riparams);
        public delegate void GetImageTransformParameterFloats(int target, int pname, float[] rfparams);
        public delegate void GetImageTransformParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void GetImageTransformParameterInts(int target, int pname, int[] riparams);
        public delegate void GetImageTransformParameterIntsPointer(int target, int pname, IntPtr riparams);
        /// <summary>
        /// infoLog needs a capacity of at least maxLength. length receives the characters written
        /// without the terminator, so 0 means the log was empty.
        /// </summary>
        public delegate void GetInfoLog(int obj, int maxLength, ref int length, System.Text.StringBuilder infoLog);
        public delegate int GetInstrumentsValue();
        /// <summary>
        /// rfparams rules from GetFloatsArray apply here too; for example, a viewport query writes
        /// x, y, width and height, so riparams needs 4 elements.
        /// </summary>
        public delegate void GetIntegersArray(int pname, int[] riparams);
        public delegate void GetIntegersPointer(int pname, IntPtr riparams);
        public delegate void GetInvariantBytes(int id, int value, byte[] data);
        public delegate void GetInvariantBytesPointer(int id, int value, IntPtr data);
        public delegate void GetInvariantFloats(int id, int value, float[] data);
        public delegate void GetInvariantFloatsPointer(int id, int value, IntPtr data);
        public delegate void GetInvariantInts(int id, int value, int[] data);
        public delegate void GetInvariantIntsPointer(int id, int value, IntPtr data);
        /// <summary>
        /// The count written depends on pname: a position or colour query writes 4 values, a spot
        /// cutoff 1, so 4 elements always suffice for those two.
        /// </summary>
        public delegate void GetLightFloats(int light, int pname, float[] rfparams);
        public delegate void GetLightFloatsPointer(int light, int pname, IntPtr rfparams);
        public delegate void GetLightInts(int light, int pname, int[] riparams);
        public delegate void GetLightIntsPointer(int light, int pname, IntPtr riparams);
        public delegate void GetListParameterFloats(int list, int pname, float[] rfparams);
        public delegate void GetListParameterFloatsPointer(int list, int pname, IntPtr rfparams);
        public delegate void GetListParameterInts(int list, int pname, int[] riparams);
        public delegate void GetListParameterIntsPointer(int list, int pname, IntPtr riparams);
        public delegate void GetLocalConstantBytes(int id, int value, byte[] data);
        public delegate void GetLocalConstantBytesPointer(int id, int value, IntPtr data);
        public delegate void GetLocalConstantFloats(int id, int value, float[] data);
        public delegate void GetLocalConstantFloatsPointer(int id, int value, IntPtr data);
        public delegate void GetLocalConstantInts(int id, int value, int[] data);
        public delegate void GetLocalConstantIntsPointer(int id, int value, IntPtr data);
        public delegate void GetMapAttribParameterFloats(int target, int index, int pname, float[] rfparams);
        public delegate void GetMapAttribParameterFloatsPointer(int target, int index, int pname, IntPtr rfparams);
        public delegate void GetMapAttribParameterInts(int target, int index, int pname, int[] riparams);
        public delegate void GetMapAttribParameterIntsPointer(int target, int index, int pname, IntPtr riparams);
        /// <summary>
        /// packed is a native boolean passed as one byte.
        /// </summary>
        public delegate void GetMapControlPointsBytes(int target, int index, int itype, int ustride, int vstride, byte packed, byte[] points);
        public delegate void GetMapControlPointsPointer(int target, int index, int itype, int ustride, int vstride, byte packed, IntPtr points);
        /// <summary>
        /// query picks coefficients, order or domain. For a coefficients query v must hold order
        /// times dimension values, for example 4 * 3 = 12 for a cubic 3D curve map.
        /// </summary>
        public delegate void GetMapDoubles(int target, int query, double[] v);
        public delegate void GetMapDoublesPointer(int target, int query, IntPtr v);
        public delegate void GetMapFloats(int target, int query, float[] v);
        public delegate void GetMapFloatsPointer(int target, int query, IntPtr v);
        public delegate void GetMapInts(int target, int query, int[] v);
        public delegate void GetMapIntsPointer(int target, int query, IntPtr v);
        public delegate void GetMapParameterFloats(int target, int pname, float[] rfparams);
        public delegate void GetMapParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void GetMapParameterInts(int target, int pname, int[] riparams);
        public delegate void GetMapParameterIntsPointer(int target, int pname, IntPtr riparams);
        /// <summary>
        /// face must name a single side, front or back, because one set of values is returned; a
        /// colour query writes 4 values.
        /// </summary>
        public delegate void GetMaterialFloats(int face, int pname, float[] rfparams);
        public delegate void GetMaterialFloatsPointer(int face, int pname, IntPtr rfparams);
        public delegate void GetMaterialInts(int face, int pname, int[] riparams);
        public delegate void GetMaterialIntsPointer(int face, int pname, IntPtr riparams);
        /// <summary>
        /// Minmax results are a pair, minimum then maximum, for each component of format, so RGBA
        /// bytes need 2 * 4 = 8 bytes in values.
        /// </summary>
        public delegate void GetMinmaxBytesDelegate(int target, byte reset, int format, int itype, byte[] values);
        public delegate void GetMinmaxShortsDelegate(int target, byte reset, int format, int itype, short[] values);
        public delegate void GetMinmaxIntsDelegate(int target, byte reset, int format, int itype, int[] values);
        public delegate void GetMinmaxFloatsDelegate(int target, byte reset, int format, int itype, float[] values);
        public delegate void GetMinmaxPointer(int target, byte reset, int format, int itype, IntPtr values);
        public delegate void GetMinmaxBytesAlt(int target, byte reset, int format, int itype, byte[] values);
        public delegate void GetMinmaxShortsAlt(int target, byte reset, int format, int itype, short[] values);
        public delegate void GetMinmaxIntsAlt(int target, byte reset, int format, int itype, int[] values);
        public delegate void GetMinmaxFloatsAlt(int target, byte reset, int format, int itype, float[] values);
        public delegate void GetMinmaxPointerAlt(int target, byte reset, int format, int itype, IntPtr values);
        public delegate void GetMinmaxParameterFloats(int target, int pname, float[] rfparams);
        public delegate void GetMinmaxParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void GetMinmaxParameterFloatsAlt(int target, int pname, float[] rfparams);
        public delegate void GetMinmaxParameterFloatsPointerAlt(int target, int pname, IntPtr rfparams);
        public delegate void GetMinmaxParameterInts(int target, int pname, int[] riparams);
        public delegate void GetMinmaxParameterIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void GetMinmaxParameterIntsAlt(int target, int pname, int[] riparams);
        public delegate void GetMinmaxParameterIntsPointerAlt(int target, int pname, IntPtr riparams);
        public delegate void GetObjectBufferFloats(int buffer, int pname, float[] rfparams);
        public delegate void GetObjectBufferFloatsPointer(int buffer, int pname, IntPtr rfparams);
        public delegate void GetObjectBufferInts(int buffer, int pname, int[] riparams);
        public delegate void GetObjectBufferIntsPointer(int buffer, int pname, IntPtr riparams);
        /// <summary>
        /// The count written depends on pname; a status query such as compile or link status writes
        /// one int, nonzero for success.
        /// </summary>
        public delegate void GetObjectParameterFloats(int obj, int pname, float[] rfparams);
        public delegate void GetObjectParameterFloatsPointer(int obj, int pname, IntPtr rfparams);
        public delegate void GetObjectParameterInts(int obj, int pname, int[] riparams);
        public delegate void GetObjectParameterIntsPointer(int obj, int pname, IntPtr riparams);
        /// <summary>
        /// riparams receives the query result or its availability depending on pname; asking for
        /// the result before it is available makes the driver wait for it.
        /// </summary>
        public delegate void GetOcclusionQueryInts(int id, int pname, int[] riparams);
        public delegate void GetOcclusionQueryIntsPointer(int id, int pname, IntPtr riparams);
        public delegate void GetOcclusionQueryIntsAlt(int id, int pname, int[] riparams);
        public delegate void GetOcclusionQueryIntsPointerAlt(int id, int pname, IntPtr riparams);
        /// <summary>
        /// values must hold as many entries as the map has, so read the map's size with the
        /// corresponding state query first.
        /// </summary>
        public delegate void GetPixelMapFloats(int map, float[] values);
        public delegate void GetPixelMapFloatsPointer(int map, IntPtr values);
        public delegate void GetPixelMapInts(int map, int[] values);
        public delegate void GetPixelMapIntsPointer(int map, IntPtr values);
        public delegate void GetPixelMapShorts(int map, short[] values);
        public delegate void GetPixelMapShortsPointer(int map, IntPtr values);
        public delegate void GetPixelParameterFloats(int pname, float[] rfparams);
        public delegate void GetPixelParameterFloatsPointer(int pname, IntPtr rfparams);
        public delegate void GetPixelParameterInts(int pname, int[] riparams);
        public delegate void GetPixelParameterIntsPointer(int pname, IntPtr riparams);
        /// <summary>
        /// The pointer written into rvparams refers to memory the caller registered earlier. The
        /// call does not allocate or copy anything.
        /// </summary>
        public delegate void GetPointerRef(int pname, ref IntPtr rvparams);
        public delegate void GetPointerRefAlt(int pname, ref IntPtr rvparams);
        /// <summary>
        /// The stipple is 32 by 32 bits, so mask needs 32 * 32 / 8 = 128 bytes.
        /// </summary>
        public delegate void GetPolygonStippleArray(byte[] mask);
        public delegate void GetPolygonStipplePointer(IntPtr mask);
        /// <summary>
        /// Each index holds one four-component parameter, so rdparams needs 4 doubles.
        /// </summary>
        public delegate void GetProgramEnvParameterDoubles(int target, int index, double[] rdparams);
        public delegate void GetProgramEnvParameterDoublesPointer(int target, int index, IntPtr rdparams);
        public delegate void GetProgramEnvParameterFloats(int target, int index, float[] rfparams);
        public delegate void GetProgramEnvParameterFloatsPointer(int target, int index, IntPtr rfparams);
        /// <summary>
        /// Same buffer rules as GetInfoLog with bufSize as the capacity; read it after LinkProgram
        /// to see why a link failed.
        /// </summary>
        public delegate void GetProgramInfoLogDelegate(int program, int bufSize, ref int length, System.Text.StringBuilder infoLog);
        /// <summary>
        /// riparams needs as many elements as pname returns; a link status query writes one int
        /// into riparams[0], nonzero when the last link succeeded.
        /// </summary>
        public delegate void GetProgramInts(int program, int pname, int[] riparams);
        public delegate void GetProgramIntsPointer(int program, int pname, IntPtr riparams);
        public delegate void GetProgramTargetInts(int target, int pname, int[] riparams);
        public delegate void GetProgramTargetIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void GetProgramIdInts(int id, int pname, int[] riparams);
        public delegate void GetProgramIdIntsPointer(int id, int pname, IntPtr riparams);
        public delegate void GetProgramLocalParameterDoubles(int target, int index, double[] rdparams);
        public delegate void GetProgramLocalParameterDoublesPointer(int target, int index, IntPtr rdparams);
        public delegate void GetProgramLocalParameterFloats(int target, int index, float[] rfparams);
        public delegate void GetProgramLocalParameterFloatsPointer(int target, int index, IntPtr rfparams);
        public delegate void GetProgramNamedParameterDoubles(int id, int len, string name, double[] rdparams);
        public delegate void GetProgramNamedParameterDoublesPointer(int id, int len, string name, IntPtr rdparams);
        public delegate void GetProgramNamedParameterFloats(int id, int len, string name, float[] rfparams);
        public delegate void GetProgramNamedParameterFloatsPointer(int id, int len, string name, IntPtr rfparams);
        public delegate void GetProgramParameterDoubles(int target, int index, int pname, double[] rdparams);
        public delegate void GetProgramParameterDoublesPointer(int target, int index, int pname, IntPtr rdparams);
        public delegate void GetProgramParameterFloats(int target, int index, int pname, float[] rfparams);
        public delegate void GetProgramParameterFloatsPointer(int target, int index, int pname, IntPtr rfparams);
        public delegate void GetProgramStringBytes(int target, int pname, byte[] rvstring);
        public delegate void GetProgramStringPointer(int target, int pname, IntPtr rvstring);
        public delegate void GetProgramStringIdBytes(int id, int pname, byte[] program);
        public delegate void GetProgramStringIdPointer(int id, int pname, IntPtr program);
        public delegate void GetQueryInts(int target, int pname, int[] riparams);
        public delegate void GetQueryIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void GetQueryIntsAlt(int target, int pname, int[] riparams);
        public delegate void GetQueryIntsPointerAlt(int target, int pname, IntPtr riparams);
        /// <summary>
        /// Reading a result value stalls until the query has finished, while an availability query
        /// returns at once, so polling availability first avoids the wait.
        /// </summary>
        public delegate void GetQueryObjectInts(int id, int pname, int[] riparams);
        public delegate void GetQueryObjectIntsPointer(int id, int pname, IntPtr riparams);
        public delegate void GetQueryObjectIntsAlt(int id, int pname, int[] riparams);
        public delegate void GetQueryObjectIntsPointerAlt(int id, int pname, IntPtr riparams);
        public delegate void GetQueryObjectIntsSecond(int id, int pname, int[] riparams);
        public delegate void GetQueryObjectIntsPointerSecond(int id, int pname, IntPtr riparams);
        public delegate void GetQueryObjectIntsThird(int id, int pname, int[] riparams);
        public delegate void GetQueryObjectIntsPointerThird(int id, int pname, IntPtr riparams);
        public delegate void GetRenderbufferParameterInts(int target, int pname, int[] riparams);
        public delegate void GetRenderbufferParameterIntsPointer(int target, int pname, IntPtr riparams);
        /// <summary>
        /// row, column and span are three separate arrays; row must hold the filter width and
        /// column the filter height times the components of format.
        /// </summary>
        public delegate void GetSeparableFilterBytesDelegate(int target, int format, int itype, byte[] row, byte[] column, byte[] span);
        public delegate void GetSeparableFilterShortsDelegate(int target, int format, int itype, short[] row, short[] column, short[] span);
        public delegate void GetSeparableFilterIntsDelegate(int target, int format, int itype, int[] row, int[] column, int[] span);
        public delegate void GetSeparableFilterFloatsDelegate(int target, int format, int itype, float[] row, float[] column, float[] span);
        public delegate void GetSeparableFilterPointer(int target, int format, int itype, IntPtr row, IntPtr column, IntPtr span);
        public delegate void GetSeparableFilterBytesAlt(int target, int format, int itype, byte[] row, byte[] column, byte[] span);
        public delegate void GetSeparableFilterShortsAlt(int target, int format, int itype, short[] row, short[] column, short[] span);
        public delegate void GetSeparableFilterIntsAlt(int target, int format, int itype, int[] row, int[] column, int[] span);
        public delegate void GetSeparableFilterFloatsAlt(int target, int format, int itype, float[] row, float[] column, float[] span);
        public delegate void GetSeparableFilterPointerAlt(int target, int format, int itype, IntPtr row, IntPtr column, IntPtr span);
        /// <summary>
        /// Same buffer rules as GetInfoLog; after a failed compile this returns the compiler's
        /// messages.
        /// </summary>
        public delegate void GetShaderInfoLogDelegate(int shader, int bufSize, ref int length, System.Text.StringBuilder infoLog);
        /// <summary>
        /// A compile status query writes one int into riparams[0], nonzero when the last compile
        /// succeeded; a length query includes the terminator in its count.
        /// </summary>
        public delegate void GetShaderInts(int shader, int pname, int[] riparams);
        public delegate void GetShaderIntsPointer(int shader, int pname, IntPtr riparams);
        /// <summary>
        /// source needs a capacity of at least bufSize, which includes the terminator; length
        /// receives the characters written without it.
        /// </summary>
        public delegate void GetShaderSourceDelegate(int shader, int bufSize, ref int length, System.Text.StringBuilder source);
        public delegate void GetShaderSourceObject(int obj, int maxLength, ref int length, System.Text.StringBuilder source);
        public delegate void GetSharpenTexFuncArray(int target, float[] points);
        public delegate void GetSharpenTexFuncPointer(int target, IntPtr points);
        /// <summary>
        /// The returned pointer refers to a zero-terminated string owned by the driver. Read it
        /// with Marshal.PtrToStringAnsi and never free it. IntPtr.Zero comes back for an unknown
        /// name or when no context is current.
        /// </summary>
        public delegate IntPtr GetStringPointer(int name);
        public delegate void GetTexBumpParameterFloats(int pname, float[] rfparam);
        public delegate void GetTexBumpParameterFloatsPointer(int pname, IntPtr rfparam);
        public delegate void GetTexBumpParameterInts(int pname, int[] riparam);
        public delegate void GetTexBumpParameterIntsPointer(int pname, IntPtr riparam);
        /// <summary>
        /// An environment colour query writes 4 values, a mode query 1, so rfparams needs 4
        /// elements for the colour case.
        /// </summary>
        public delegate void GetTexEnvFloats(int target, int pname, float[] rfparams);
        public delegate void GetTexEnvFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void GetTexEnvInts(int target, int pname, int[] riparams);
        public delegate void GetTexEnvIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void GetTexFilterFuncArray(int target, int filter, float[] weights);
        public delegate void GetTexFilterFuncPointer(int target, int filter, IntPtr weights);
        /// <summary>
        /// An object or eye plane query writes the 4 plane coefficients, so rdparams needs 4
        /// elements.
        /// </summary>
        public delegate void GetTexGenDoubles(int coord, int pname, double[] rdparams);
        public delegate void GetTexGenDoublesPointer(int coord, int pname, IntPtr rdparams);
        public delegate void GetTexGenFloats(int coord, int pname, float[] rfparams);
        public delegate void GetTexGenFloatsPointer(int coord, int pname, IntPtr rfparams);
        public delegate void GetTexGenInts(int coord, int pname, int[] riparams);
        public delegate void GetTexGenIntsPointer(int coord, int pname, IntPtr riparams);
        /// <summary>
        /// pixels must hold the whole level in the requested format and type. For example, a 64 by
        /// 64 level read as RGBA unsigned bytes needs 64 * 64 * 4 = 16384 bytes.
        /// </summary>
        public delegate void GetTexImageBytesDelegate(int target, int level, int format, int itype, byte[] pixels);
        /// <summary>
        /// Shorts form of GetTexImageBytesDelegate: a 64 by 64 level read as RGBA unsigned shorts
        /// needs 64 * 64 * 4 = 16384 shorts, twice the bytes of the byte form.
        /// </summary>
        public delegate void GetTexImageShortsDelegate(int target, int level, int format, int itype, short[] pixels);
        public delegate void GetTexImageIntsDelegate(int target, int level, int format, int itype, int[] pixels);
        public delegate void GetTexImageFloats(int target, int level, int format, int itype, float[] pixels);
        public delegate void GetTexImagePointer(int target, int level, int format, int itype, IntPtr pixels);
        /// <summary>
        /// level selects the mipmap level; each level halves the size, so a width query on level 2
        /// of a 64-wide texture returns 16.
        /// </summary>
        public delegate void GetTexLevelParameterFloats(int target, int level, int pname, float[] rfparams);
        public delegate void GetTexLevelParameterFloatsPointer(int target, int level, int pname, IntPtr rfparams);
        public delegate void GetTexLevelParameterInts(int target, int level, int pname, int[] riparams);
        public delegate void GetTexLevelParameterIntsPointer(int target, int level, int pname, IntPtr riparams);
        /// <summary>
        /// The query applies to the texture bound to target; a border colour query writes 4 values.
        /// </summary>
        public delegate void GetTexParameterFloats(int target, int pname, float[] rfparams);
        public delegate void GetTexParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void GetTexParameterInts(int target, int pname, int[] riparams);
        public delegate void GetTexParameterIntsPointer(int target, int pname, IntPtr riparams);
        public delegate void GetTrackMatrixInts(int target, int address, int pname, int[] riparams);
        public delegate void GetTrackMatrixIntsPointer(int target, int address, int pname, IntPtr riparams);
        /// <summary>
        /// location comes from GetUniformLocation on the same program. rfparams needs as many
        /// floats as the uniform's type has components, for example 16 for a 4 by 4 matrix.
        /// </summary>
        public delegate void GetUniformFloats(int program, int location, float[] rfparams);
        public delegate void GetUniformFloatsPointer(int program, int location, IntPtr rfparams);
        public delegate void GetUniformFloatsObject(int programObj, int location, float[] rfparams);
        public delegate void GetUniformFloatsObjectPointer(int programObj, int location, IntPtr rfparams);
        /// <summary>
        /// Same rules as GetUniformFloats for integer and sampler uniforms; a sampler writes its
        /// texture unit into riparams[0].
        /// </summary>
        public delegate void GetUniformInts(int program, int location, int[] riparams);
        public delegate void GetUniformIntsPointer(int program, int location, IntPtr riparams);
        public delegate void GetUniformIntsObject(int programObj, int location, int[] riparams);
        public delegate void GetUniformIntsObjectPointer(int programObj, int location, IntPtr riparams);
        /// <summary>
        /// A return of -1 means the name is not an active uniform. Passing -1 to a uniform setter
        /// is ignored by the driver, not reported as an error.
        /// </summary>
        public delegate int GetUniformLocation(int program, string name);
        /// <summary>
        /// Same -1 rule as GetUniformLocation, for the object-style program handle.
        /// </summary>
        public delegate int GetUniformLocationObject(int programObj, string name);
        public delegate void GetVariantArrayObjectFloats(int id, int pname, float[] rfparams);
        public delegate void GetVariantArrayObjectFloatsPointer(int id, int pname, IntPtr rfparams);
        public delegate void GetVariantArrayObjectInts(int id, int pname, int[] riparams);
        public delegate void GetVariantArrayObjectIntsPointer(int id, int pname, IntPtr riparams);
        public delegate void GetVariantBytes(int id, int value, byte[] data);
        public delegate void GetVariantBytesPointer(int id, int value, IntPtr data);
        public delegate void GetVariantFloats(int id, int value, float[] data);
        public delegate void GetVariantFloatsPointer(int id, int value, IntPtr data);
        public delegate void GetVariantInts(int id, int value, int[] data);
        public delegate void GetVariantIntsPointer(int id, int value, IntPtr data);
        public delegate void GetVariantPointerRef(int id, int value, ref IntPtr data);
        public delegate void GetVertexAttribArrayObjectFloats(int index, int pname, float[] rfparams);
        public delegate void GetVertexAttribArrayObjectFloatsPointer(int index, int pname, IntPtr rfparams);
        public delegate void GetVertexAttribArrayObjectInts(int index, int pname, int[] riparams);
        public delegate void GetVertexAttribArrayObjectIntsPointer(int index, int pname, IntPtr riparams);
        /// <summary>
        /// The current attribute value has four components, so rdparams needs 4 elements for that
        /// query.
        /// </summary>
        public delegate void GetVertexAttribDoubles(int index, int pname, double[] rdparams);
        public delegate void GetVertexAttribDoublesPointer(int index, int pname, IntPtr rdparams);
        public delegate void GetVertexAttribDoublesAlt(int index, int pname, double[] rdparams);
        public delegate void GetVertexAttribDoublesPointerAlt(int index, int pname, IntPtr rdparams);
        public delegate void GetVertexAttribDoublesSecond(int index, int pname, double[] rdparams);
        public delegate void GetVertexAttribDoublesPointerSecond(int index, int pname, IntPtr rdparams);
        /// <summary>
        /// Float counterpart of GetVertexAttribDoubles, with the same four-component requirement
        /// for the current value.
        /// </summary>
        public delegate void GetVertexAttribFloats(int index, int pname, float[] rfparams);
        public delegate void GetVertexAttribFloatsPointer(int index, int pname, IntPtr rfparams);
        public delegate void GetVertexAttribFloatsAlt(int index, int pname, float[] rfparams);
        public delegate void GetVertexAttribFloatsPointerAlt(int index, int pname, IntPtr rfparams);
        public delegate void GetVertexAttribFloatsSecond(int index, int pname, float[] rfparams);
        public delegate void GetVertexAttribFloatsPointerSecond(int index, int pname, IntPtr rfparams);
        public delegate void GetVertexAttribInts(int index, int pname, int[] riparams);
        public delegate void GetVertexAttribIntsPointer(int index, int pname, IntPtr riparams);
        public delegate void GetVertexAttribIntsAlt(int index, int pname, int[] riparams);
        public delegate void GetVertexAttribIntsPointerAlt(int index, int pname, IntPtr riparams);
        public delegate void GetVertexAttribIntsSecond(int index, int pname, int[] riparams);
        public delegate void GetVertexAttribIntsPointerSecond(int index, int pname, IntPtr riparams);
        /// <summary>
        /// pointer receives the address or buffer offset recorded for attribute index; it is
        /// returned as stored and is not copied.
        /// </summary>
        public delegate void GetVertexAttribPointerRef(int index, int pname, ref IntPtr pointer);
        public delegate void GetVertexAttribPointerRefAlt(int index, int pname, ref IntPtr pointer);
        public delegate void GetVertexAttribPointerRefSecond(int index, int pname, ref IntPtr pointer);
        public delegate void GlobalAlphaFactorByte(byte factor);
        public delegate void GlobalAlphaFactorDouble(double factor);
        public delegate void GlobalAlphaFactorFloat(float factor);
        public delegate void GlobalAlphaFactorInt(int factor);
        public delegate void GlobalAlphaFactorShort(short factor);
        public delegate void GlobalAlphaFactorByteAlt(byte factor);
        public delegate void GlobalAlphaFactorIntAlt(int factor);
        public delegate void GlobalAlphaFactorShortAlt(short factor);
        /// <summary>
        /// target and mode are enum values. Hints are advisory, so the driver may ignore them and
        /// the call reports no error for that.
        /// </summary>
        public delegate void HintMode(int target, int mode);
        public delegate void HintModeAlt(int target, int mode);
        /// <summary>
        /// sink is a native boolean passed as a byte. width is the number of histogram bins.
        /// </summary>
        public delegate void HistogramSetup(int target, int width, int internalformat, byte sink);
        public delegate void HistogramSetupAlt(int target, int width, int internalformat, byte sink);
        public delegate void InterfaceBytes(int pname, byte[] rvparams);
        public delegate void InterfacePointer(int pname, IntPtr rvparams);
        public delegate void ImageTransformParameterFloat(int target, int pname, float fparam);
        public delegate void ImageTransformParameterFloats(int target, int pname, float[] rfparams);
        public delegate void ImageTransformParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void ImageTransformParameterInt(int target, int pname, int iparam);
        public delegate void ImageTransformParameterInts(int target, int pname, int[] riparams);
        public delegate void ImageTransformParameterIntsPointer(int target, int pname, IntPtr riparams);
        /// <summary>
        /// An index colour only matters in colour-index rendering; in RGBA rendering the value has
        /// no visible effect.
        /// </summary>
        public delegate void IndexDouble(double c);
        public delegate void IndexDoubleArray(double[] c);
        public delegate void IndexDoublePointer(IntPtr c);
        public delegate void IndexFloat(float c);
        public delegate void IndexFunction(int func, float fref);
        public delegate void IndexFloatArray(float[] c);
        public delegate void IndexFloatPointer(IntPtr c);
        public delegate void IndexInt(int c);
        public delegate void IndexIntArray(int[] c);
        public delegate void IndexIntPointer(IntPtr c);
        /// <summary>
        /// Each set bit of mask allows that bit of the colour index buffer to be written; 0
        /// protects every bit.
        /// </summary>
        public delegate void IndexMask(int mask);
        public delegate void IndexMaterial(int face, int mode);
        /// <summary>
        /// The driver keeps this address for later draw calls, but a managed array is only pinned
        /// for the length of the call itself. The array must therefore stay pinned by the caller
        /// until drawing is done.
        /// </summary>
        public delegate void IndexPointerBytes(int itype, int stride, byte[] pointer);
        public delegate void IndexPointerShorts(int itype, int stride, short[] pointer);
        public delegate void IndexPointerInts(int itype, int stride, int[] pointer);
        public delegate void IndexPointerFloats(int itype, int stride, float[] pointer);
        public delegate void IndexPointerDoubles(int itype, int stride, double[] pointer);
        public delegate void IndexPointerNative(int itype, int stride, IntPtr pointer);
        /// <summary>
        /// count is the number of elements in pointer that may be used, so the array must hold at
        /// least count entries at the given stride.
        /// </summary>
        public delegate void IndexPointerCountBytes(int itype, int stride, int count, byte[] pointer);
        public delegate void IndexPointerCountShorts(int itype, int stride, int count, short[] pointer);
        public delegate void IndexPointerCountInts(int itype, int stride, int count, int[] pointer);
        public delegate void IndexPointerCountFloats(int itype, int stride, int count, float[] pointer);
        public delegate void IndexPointerCountDoubles(int itype, int stride, int count, double[] pointer);
        public delegate void IndexPointerCountNative(int itype, int stride, int count, IntPtr pointer);
        /// <summary>
        /// pointer is passed by reference so the driver receives the address of a list of pointers,
        /// and ptrstride is the step between entries of that list.
        /// </summary>
        public delegate void IndexPointerListBytes(int itype, int stride, ref IntPtr pointer, byte[] ptrstride);
        public delegate void IndexPointerListShorts(int itype, int stride, ref IntPtr pointer, short[] ptrstride);
        public delegate void IndexPointerListInts(int itype, int stride, ref IntPtr pointer, int[] ptrstride);
        public delegate void IndexPointerListFloats(int itype, int stride, ref IntPtr pointer, float[] ptrstride);
        public delegate void IndexPointerListDoubles(int itype, int stride, ref IntPtr pointer, double[] ptrstride);
        public delegate void IndexPointerListNative(int itype, int stride, ref IntPtr pointer, IntPtr ptrstride);
        public delegate void IndexShort(short c);
        public delegate void IndexShortArray(short[] c);
        public delegate void IndexShortPointer(IntPtr c);
        public delegate void IndexByte(byte c);
        public delegate void IndexByteArray(byte[] c);
        public delegate void IndexBytePointer(IntPtr c);
        /// <summary>
        /// Clears the selection name stack; it must run before names are loaded or pushed, and it
        /// only has an effect in selection mode.
        /// </summary>
        public delegate void InitNames();
        /// <summary>
        /// The three ints are passed in this order: res, src, num. They are positional, so
        /// reordering them changes the meaning without any managed error.
        /// </summary>
        public delegate void InsertComponent(int res, int src, int num);
        public delegate void InstrumentsBufferArray(int size, int[] buffer);
        public delegate void InstrumentsBufferPointer(int size, IntPtr buffer);
        /// <summary>
        /// format fixes which attributes are interleaved and in what order; stride 0 means the
        /// records are tightly packed. As with IndexPointerBytes, the driver keeps the address
        /// after the call returns.
        /// </summary>
        public delegate void InterleavedArraysBytes(int format, int stride, byte[] pointer);
        public delegate void InterleavedArraysFloats(int format, int stride, float[] pointer);
        public delegate void InterleavedArraysPointer(int format, int stride, IntPtr pointer);
        /// <summary>
        /// Every Is* query returns a native boolean in one byte: 0 for false and anything else for
        /// true. Compare the result against 0, not against 1.
        /// </summary>
        public delegate byte IsAsyncMarker(int marker);
        /// <summary>
        /// In OpenGL a buffer name that was generated but never bound is not yet a buffer object,
        /// so this returns 0 for it.
        /// </summary>
        public delegate byte IsBuffer(int buffer);
        public delegate byte IsBufferAlt(int buffer);
        public delegate byte IsEnabled(int cap);
        public delegate byte IsFence(int fence);
        public delegate byte IsFenceAlt(int fence);
        public delegate byte IsFramebuffer(int framebuffer);
        public delegate byte IsList(int list);
        public delegate byte IsObjectBuffer(int buffer);
        public delegate byte IsOcclusionQuery(int id);
        public delegate byte IsProgram(int program);
        public delegate byte IsProgramAlt(int program);
        public delegate byte IsQuery(int id);
        public delegate byte IsQueryAlt(int id);
        public delegate byte IsQuerySecond(int id);
        public delegate byte IsRenderbuffer(int renderbuffer);
        public delegate byte IsShader(int shader);
        /// <summary>
        /// A texture name that was generated but never bound returns 0 here, since the object is
        /// created on its first bind.
        /// </summary>
        public delegate byte IsTexture(int texture);
        public delegate byte IsTextureAlt(int texture);
        /// <summary>
        /// Takes two arguments, the variant id and the capability, in that order; the result
        /// follows the same byte rule as the other Is queries.
        /// </summary>
        public delegate byte IsVariantEnabled(int id, int cap);
        public delegate byte IsVertexArray(int array);
        public delegate void LightEnvInt(int pname, int iparam);
        /// <summary>
        /// Only scalar parameters such as attenuation or spot cutoff fit a single float; position
        /// and colours need LightFloats.
        /// </summary>
        public delegate void LightFloat(int light, int pname, float fparam);
        /// <summary>
        /// A position has 4 values: w of 0 makes a directional light and w of 1 a positional one.
        /// The position is transformed by the modelview matrix current at the time of the call.
        /// </summary>
        public delegate void LightFloats(int light, int pname, float[] rfparams);
        public delegate void LightFloatsPointer(int light, int pname, IntPtr rfparams);
        public delegate void LightInt(int light, int pname, int iparam);
        public delegate void LightInts(int light, int pname, int[] riparams);
        public delegate void LightIntsPointer(int light, int pname, IntPtr riparams);
        /// <summary>
        /// A single float suits only scalar light model parameters; the ambient colour needs the
        /// array form with 4 values.
        /// </summary>
        public delegate void LightModelFloat(int pname, float fparam);
        public delegate void LightModelFloats(int pname, float[] rfparams);
        public delegate void LightModelFloatsPointer(int pname, IntPtr rfparams);
        public delegate void LightModelInt(int pname, int iparam);
        public delegate void LightModelInts(int pname, int[] riparams);
        public delegate void LightModelIntsPointer(int pname, IntPtr riparams);
        /// <summary>
        /// Only the 16 bits of pattern are used, one bit per pixel run. The driver clamps factor to
        /// the range 1 to 256, so each bit repeats that many pixels.
        /// </summary>
        public delegate void LineStipple(int factor, ushort pattern);
        /// <summary>
        /// width must be greater than 0; the widths a driver supports are limited, and values
        /// outside that range are clamped.
        /// </summary>
        public delegate void LineWidth(float width);
        /// <summary>
        /// Link results are not returned here; read them afterwards with GetProgramInts and the
        /// link status pname, and the log with GetProgramInfoLogDelegate.
        /// </summary>
        public delegate void LinkProgram(int program);
        public delegate void LinkProgramObject(int programObj);
        /// <summary>
        /// ibase is added to each name given to a call-lists call. For example, with a base of 1000
        /// the name 65 runs list 1065.
        /// </summary>
        public delegate void ListBase(int ibase);
        public delegate void ListParameterFloat(int list, int pname, float fparam);
        public delegate void ListParameterFloats(int list, int pname, float[] rfparams);
        public delegate void ListParameterFloatsPointer(int list, int pname, IntPtr rfparams);
        public delegate void ListParameterInt(int list, int pname, int iparam);
        public delegate void ListParameterInts(int list, int pname, int[] riparams);
        public delegate void ListParameterIntsPointer(int list, int pname, IntPtr riparams);
        /// <summary>
        /// Replaces the top of the stack chosen by the last MatrixMode call, so select the stack
        /// first.
        /// </summary>
        public delegate void LoadIdentity();
        public delegate void LoadIdentityDeformationMap(int mask);
        /// <summary>
        /// The matrix is 16 values in column-major order, so elements 12, 13 and 14 hold the
        /// translation. A shorter array is read past its end.
        /// </summary>
        public delegate void LoadMatrixDoubles(double[] m);
        public delegate void LoadMatrixDoublesPointer(IntPtr m);
        /// <summary>
        /// Float form of LoadMatrixDoubles, same layout; the pointer form needs 16 floats, which is
        /// 64 bytes.
        /// </summary>
        public delegate void LoadMatrixFloats(float[] m);
        public delegate void LoadMatrixFloatsPointer(IntPtr m);
        /// <summary>
        /// Name values are unsigned on the native side and are pushed onto the selection name
        /// stack. InitNames must run first to give the stack a slot.
        /// </summary>
        public delegate void LoadName(uint name);
        /// <summary>
        /// len is the byte length of program; the text is read as given and does not need a
        /// terminator counted in len.
        /// </summary>
        public delegate void LoadProgramBytes(int target, int id, int len, byte[] program);
        public delegate void LoadProgramPointer(int target, int id, int len, IntPtr program);
        /// <summary>
        /// These take 16 values in row-major order, the transpose of the LoadMatrix layout. This
        /// suits arrays filled row by row.
        /// </summary>
        public delegate void LoadTransposeMatrixDoubles(double[] m);
        public delegate void LoadTransposeMatrixDoublesPointer(IntPtr m);
        public delegate void LoadTransposeMatrixDoublesAlt(double[] m);
        public delegate void LoadTransposeMatrixDoublesPointerAlt(IntPtr m);
        public delegate void LoadTransposeMatrixFloats(float[] m);
        public delegate void LoadTransposeMatrixFloatsPointer(IntPtr m);
        public delegate void LoadTransposeMatrixFloatsAlt(float[] m);
        public delegate void LoadTransposeMatrixFloatsPointerAlt(IntPtr m);
        /// <summary>
        /// count elements starting at index first are locked. They must stay unchanged until the
        /// matching unlock call.
        /// </summary>
        public delegate void LockArrays(int first, int count);
        /// <summary>
        /// The chosen operation is used only while logic operations are enabled; opcode is an enum
        /// value.
        /// </summary>
        public delegate void LogicOp(int opcode);
        /// <summary>
        /// points must hold at least stride * order values. For example, a cubic curve in 3D has
        /// stride 3 and order 4, which needs 12 values.
        /// </summary>
        public delegate void Map1Doubles(int target, double u1, double u2, int stride, int order, double[] points);
        public delegate void Map1DoublesPointer(int target, double u1, double u2, int stride, int order, IntPtr points);
        /// <summary>
        /// Float form of Map1Doubles with the same stride times order requirement on points.
        /// </summary>
        public delegate void Map1Floats(int target, float u1, float u2, int stride, int order, float[] points);
        public delegate void Map1FloatsPointer(int target, float u1, float u2, int stride, int order, IntPtr points);
        /// <summary>
        /// points must cover both directions. With ustride 3, uorder 4, vstride 12 and vorder 4,
        /// the last value read is at index 3*3 + 3*12 + 2 = 47, so 48 values are needed.
        /// </summary>
        public delegate void Map2Doubles(int target, double u1, double u2, int ustride, int uorder, double v1, double v2, int vstride, int vorder, double[] points);
        public delegate void Map2DoublesPointer(int target, double u1, double u2, int ustride, int uorder, double v1, double v2, int vstride, int vorder, IntPtr points);
        /// <summary>
        /// Float form of Map2Doubles; the same index sum decides how many values points must hold.
        /// </summary>
        public delegate void Map2Floats(int target, float u1, float u2, int ustride, int uorder, float v1, float v2, int vstride, int vorder, float[] points);
        public delegate void Map2FloatsPointer(int target, float u1, float u2, int ustride, int uorder, float v1, float v2, int vstride, int vorder, IntPtr points);
        /// <summary>
        /// The returned pointer is null when mapping fails. A non-null pointer stays valid only
        /// until the buffer is unmapped, and while it is mapped the buffer must not be used for
        /// drawing.
        /// </summary>
        public delegate IntPtr MapBuffer(int target, int access);
        public delegate IntPtr MapBufferAlt(int target, int access);
        public delegate void MapControlPointsBytes(int target, int index, int itype, int ustride, int vstride, int uorder, int vorder, byte packed, byte[] points);
        public delegate void MapControlPointsFloats(int target, int index, int itype, int ustride, int vstride, int uorder, int vorder, byte packed, float[] points);
        public delegate void MapControlPointsPointer(int target, int index, int itype, int ustride, int vstride, int uorder, int vorder, byte packed, IntPtr points);
        /// <summary>
        /// un is the number of grid steps between u1 and u2. For example, 10 steps over 0 to 1
        /// gives a spacing of 0.1.
        /// </summary>
        public delegate void MapGrid1Double(int un, double u1, double u2);
        public delegate void MapGrid1Float(int un, float u1, float u2);
        /// <summary>
        /// Each direction has its own step count. For example, un 4 over 0 to 1 gives a spacing of
        /// 0.25 and vn 2 over 0 to 2 gives a spacing of 1.
        /// </summary>
        public delegate void MapGrid2Double(int un, double u1, double u2, int vn, double v1, double v2);
        public delegate void MapGrid2Float(int un, float u1, float u2, int vn, float v1, float v2);
        public delegate IntPtr MapObjectBuffer(int buffer);
        public delegate void MapParameterFloats(int target, int pname, float[] rfparams);
        public delegate void MapParameterFloatsPointer(int target, int pname, IntPtr rfparams);
        public delegate void MapParameterInts(int target, int pname, int[] riparams);
        public delegate void MapParameterIntsPointer(int target, int pname, IntPtr riparams);
        /// <summary>
        /// Only scalar parameters fit here, such as shininess, which must lie in the range 0 to
        /// 128.
        /// </summary>
        public delegate void MaterialFloat(int face, int pname, float param);
        /// <summary>
        /// Colour parameters such as ambient or diffuse take 4 values, so rfparams needs 4 elements
        /// for them.
        /// </summary>
        public delegate void MaterialFloats(int face, int pname, float[] rfparams);
        public delegate void MaterialFloatsPointer(int face, int pname, IntPtr rfparams);
        public delegate void MaterialInt(int face, int pname, int iparam);
        public delegate void MaterialInts(int face, int pname, int[] riparams);
        public delegate void MaterialIntsPointer(int face, int pname, IntPtr riparams);
        /// <summary>
        /// Like IndexPointerBytes, the driver keeps this address for later draws, so the data
        /// behind it must stay in place until those draws are done.
        /// </summary>
        public delegate void MatrixIndexPointerInts(int size, int itype, int stride, int[] pointer);
        public delegate void MatrixIndexPointerNative(int size, int itype, int stride, IntPtr pointer);
        /// <summary>
        /// size is the number of matrix indices given for the current vertex, so indices needs at
        /// least size elements.
        /// </summary>
        public delegate void MatrixIndexBytes(int size, byte[] indices);
        public delegate void MatrixIndexBytesPointer(int size, IntPtr indices);
        public delegate void MatrixIndexInts(int size, int[] indices);
        public delegate void MatrixIndexIntsPointer(int size, IntPtr indices);
        public delegate void MatrixIndexShorts(int size, short[] indices);
        public delegate void MatrixIndexShortsPointer(int size, IntPtr indices);
        /// <summary>
        /// Matrix load and multiply calls act on whichever stack this selects last, so call it
        /// before loading a matrix.
        /// </summary>
        public delegate void MatrixMode(int mode);
        /// <summary>
        /// sink is a native boolean passed as a byte; with a nonzero sink the values are recorded
        /// and not passed on down the pipeline.
        /// </summary>
        public delegate void Minmax(int target, int internalformat, byte sink);
        public delegate void MinmaxAlt(int target, int internalformat, byte sink);
        /// <summary>
        /// first and count are passed as references to their first element, and primcount says how
        /// many draws to read. The memory that follows each reference must hold primcount values.
        /// </summary>
        public delegate void MultiDrawArrays(int mode, ref int first, ref int count, int primcount);
        /// <summary>
        /// Same parameter list as MultiDrawArrays and the same primcount rule for the memory behind
        /// first and count.
        /// </summary>
        public delegate void MultiDrawArraysAlt(int mode, ref int first, ref int count, int primcount);
        /// <summary>
        /// Another delegate type with the MultiDrawArrays parameter list; a nonpositive primcount
        /// draws nothing.
        /// </summary>
        public delegate void MultiDrawArraysSecond(int mode, ref int first, ref int count, int primcount);
        /// <summary>
        /// indices refers to a list of primcount index pointers, each matched with one entry of
        /// count.
        /// </summary>
        public delegate void MultiDrawElements(int mode, ref int count, int itype, ref IntPtr indices, int primcount);
    }
}
