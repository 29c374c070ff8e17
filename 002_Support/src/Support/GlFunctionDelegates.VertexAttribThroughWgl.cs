/*
 * Declares delegate types whose signatures and default marshaling fit native OpenGL and WGL entry
 * points: vertex attributes, client-array pointers, window positions, and WGL context,
 * pixel-format, pbuffer, gamma, font and swap-synchronization calls. The types hold no state and
 * define no methods. A raw function address, such as the one the by-name lookup shape further down
 * returns, becomes callable once it is wrapped with Marshal.GetDelegateForFunctionPointer under
 * the matching type. None carries UnmanagedFunctionPointer, so each uses the platform-default
 * calling convention, which is stdcall on 32-bit Windows, as OpenGL and WGL use there. Many
 * array-taking shapes are followed by an IntPtr twin with the same parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace Support
{
	partial class GlFunctionDelegates
	{
        /// <summary>
        /// An array parameter is passed as the address of its first element, with no length. The
        /// array must therefore hold at least as many elements as the native side reads, for
        /// example at least four when it reads a four-component vector.
        /// </summary>
        public delegate void IndexShortArrayCallback001(int index, short[] v);
        /// <summary>
        /// The IntPtr twin takes any address the caller supplies, such as memory from
        /// Marshal.AllocHGlobal or a pinned GCHandle. That memory must stay allocated and unmoved
        /// for the whole call. IntPtr.Zero goes through as a null pointer.
        /// </summary>
        public delegate void IndexPointerCallback002(int index, IntPtr v);
        public delegate void IndexByteArrayCallback003(int index, byte[] v);
        public delegate void IndexPointerCallback004(int index, IntPtr v);
        public delegate void IndexByteArrayCallback005(int index, byte[] v);
        public delegate void IndexPointerCallback006(int index, IntPtr v);
        /// <summary>
        /// Scalar forms pass every component by value in x, y, z, w order, so no pinning or buffer
        /// lifetime is involved. These three share one signature but are separate types. C# never
        /// converts between delegate types even when their signatures match, so a value of one must
        /// be rewrapped, e.g. new IndexDoubleQuadCallback009(existing.Invoke).
        /// </summary>
        public delegate void IndexDoubleQuadCallback007(int index, double x, double y, double z, double w);
        public delegate void IndexDoubleQuadCallback008(int index, double x, double y, double z, double w);
        public delegate void IndexDoubleQuadCallback009(int index, double x, double y, double z, double w);
        public delegate void IndexDoubleArrayCallback010(int index, double[] v);
        public delegate void IndexPointerCallback011(int index, IntPtr v);
        public delegate void IndexDoubleArrayCallback012(int index, double[] v);
        public delegate void IndexPointerCallback013(int index, IntPtr v);
        public delegate void IndexDoubleArrayCallback014(int index, double[] v);
        public delegate void IndexPointerCallback015(int index, IntPtr v);
        /// <summary>
        /// The delegate type must match the native prototype exactly. A float group wrapped around
        /// a double entry point would pass 4-byte values where 8-byte ones are expected, so pick
        /// the group by element width, not by convenience.
        /// </summary>
        public delegate void IndexFloatQuadCallback016(int index, float x, float y, float z, float w);
        public delegate void IndexFloatQuadCallback017(int index, float x, float y, float z, float w);
        public delegate void IndexFloatQuadCallback018(int index, float x, float y, float z, float w);
        public delegate void IndexFloatArrayCallback019(int index, float[] v);
        public delegate void IndexPointerCallback020(int index, IntPtr v);
        public delegate void IndexFloatArrayCallback021(int index, float[] v);
        public delegate void IndexPointerCallback022(int index, IntPtr v);
        public delegate void IndexFloatArrayCallback023(int index, float[] v);
        public delegate void IndexPointerCallback024(int index, IntPtr v);
        public delegate void IndexShortQuadCallback025(int index, short x, short y, short z, short w);
        public delegate void IndexShortArrayCallback026(int index, short[] v);
        public delegate void IndexPointerCallback027(int index, IntPtr v);
        /// <summary>
        /// The int, short and byte array groups differ only in element width: a four-component
        /// vector takes 16, 8 or 4 bytes respectively. The native side steps through memory by the
        /// width its prototype declares, so the element type chosen here must be the one the entry
        /// point expects.
        /// </summary>
        public delegate void IndexIntArrayCallback028(int index, int[] v);
        public delegate void IndexPointerCallback029(int index, IntPtr v);
        public delegate void IndexIntArrayCallback030(int index, int[] v);
        public delegate void IndexPointerCallback031(int index, IntPtr v);
        public delegate void IndexByteArrayCallback032(int index, byte[] v);
        public delegate void IndexPointerCallback033(int index, IntPtr v);
        public delegate void IndexByteArrayCallback034(int index, byte[] v);
        public delegate void IndexPointerCallback035(int index, IntPtr v);
        public delegate void IndexIntArrayCallback036(int index, int[] v);
        public delegate void IndexPointerCallback037(int index, IntPtr v);
        public delegate void IndexIntArrayCallback038(int index, int[] v);
        public delegate void IndexPointerCallback039(int index, IntPtr v);
        public delegate void IndexShortArrayCallback040(int index, short[] v);
        public delegate void IndexPointerCallback041(int index, IntPtr v);
        public delegate void IndexShortArrayCallback042(int index, short[] v);
        public delegate void IndexPointerCallback043(int index, IntPtr v);
        /// <summary>
        /// C# byte is unsigned, 0 to 255, so where the native side expects unsigned bytes the
        /// values pass unchanged. This differs from the short groups, where an unsigned native
        /// value above 32767 shows up as negative in C#.
        /// </summary>
        public delegate void IndexByteQuadCallback044(int index, byte x, byte y, byte z, byte w);
        public delegate void IndexByteQuadCallback045(int index, byte x, byte y, byte z, byte w);
        public delegate void IndexByteArrayCallback046(int index, byte[] v);
        public delegate void IndexPointerCallback047(int index, IntPtr v);
        public delegate void IndexByteArrayCallback048(int index, byte[] v);
        public delegate void IndexPointerCallback049(int index, IntPtr v);
        public delegate void IndexIntArrayCallback050(int index, int[] v);
        public delegate void IndexPointerCallback051(int index, IntPtr v);
        public delegate void IndexIntArrayCallback052(int index, int[] v);
        public delegate void IndexPointerCallback053(int index, IntPtr v);
        public delegate void IndexShortArrayCallback054(int index, short[] v);
        public delegate void IndexPointerCallback055(int index, IntPtr v);
        public delegate void IndexShortArrayCallback056(int index, short[] v);
        public delegate void IndexPointerCallback057(int index, IntPtr v);
        public delegate void IndexShortQuadCallback058(int index, short x, short y, short z, short w);
        public delegate void IndexShortQuadCallback059(int index, short x, short y, short z, short w);
        public delegate void IndexShortQuadCallback060(int index, short x, short y, short z, short w);
        public delegate void IndexShortArrayCallback061(int index, short[] v);
        public delegate void IndexPointerCallback062(int index, IntPtr v);
        public delegate void IndexShortArrayCallback063(int index, short[] v);
        public delegate void IndexPointerCallback064(int index, IntPtr v);
        public delegate void IndexShortArrayCallback065(int index, short[] v);
        public delegate void IndexPointerCallback066(int index, IntPtr v);
        public delegate void IndexByteQuadCallback067(int index, byte x, byte y, byte z, byte w);
        public delegate void IndexByteArrayCallback068(int index, byte[] v);
        public delegate void IndexPointerCallback069(int index, IntPtr v);
        public delegate void IndexByteArrayCallback070(int index, byte[] v);
        public delegate void IndexPointerCallback071(int index, IntPtr v);
        public delegate void IndexByteArrayCallback072(int index, byte[] v);
        public delegate void IndexPointerCallback073(int index, IntPtr v);
        public delegate void IndexIntArrayCallback074(int index, int[] v);
        public delegate void IndexPointerCallback075(int index, IntPtr v);
        public delegate void IndexIntArrayCallback076(int index, int[] v);
        public delegate void IndexPointerCallback077(int index, IntPtr v);
        public delegate void IndexShortArrayCallback078(int index, short[] v);
        public delegate void IndexPointerCallback079(int index, IntPtr v);
        public delegate void IndexShortArrayCallback080(int index, short[] v);
        public delegate void IndexPointerCallback081(int index, IntPtr v);
        /// <summary>
        /// This shape takes a buffer and a byte offset as plain ints instead of a data pointer, so
        /// nothing is pinned or marshaled beyond the values. normalized is a one-byte flag: pass 0
        /// for false and 1 for true.
        /// </summary>
        public delegate void SetVertexAttribBufferCallback082(int index, int size, int itype, byte normalized, int stride, int buffer, int offset);
        /// <summary>
        /// Array form of the six-argument layout. size is components per vertex, itype is the
        /// element type code, and stride is the byte distance between consecutive vertices, with 0
        /// meaning tightly packed. Example: three position floats interleaved with two texture
        /// floats per vertex give a stride of (3 + 2) × 4 = 20 bytes.
        /// </summary>
        public delegate void SetVertexAttribByteArrayCallback083(int index, int size, int itype, byte normalized, int stride, byte[] pointer);
        public delegate void SetVertexAttribShortArrayCallback084(int index, int size, int itype, byte normalized, int stride, short[] pointer);
        public delegate void SetVertexAttribIntArrayCallback085(int index, int size, int itype, byte normalized, int stride, int[] pointer);
        public delegate void SetVertexAttribFloatArrayCallback086(int index, int size, int itype, byte normalized, int stride, float[] pointer);
        public delegate void SetVertexAttribDoubleArrayCallback087(int index, int size, int itype, byte normalized, int stride, double[] pointer);
        /// <summary>
        /// Under OpenGL's client-array rules, a pointer given in this layout is stored and read
        /// later, at draw time. Memory behind this IntPtr must stay allocated and unmoved until
        /// drawing that uses it has finished, not merely during the call. With a buffer bound, the
        /// same argument is read as a byte offset into the buffer, e.g. new IntPtr(12) for data
        /// starting 12 bytes in.
        /// </summary>
        public delegate void SetVertexAttribPointerCallback088(int index, int size, int itype, byte normalized, int stride, IntPtr pointer);
        /// <summary>
        /// This second set repeats the six shapes of the set above. They are still distinct types,
        /// so a delegate of the first set can't be stored where one of this set is expected.
        /// </summary>
        public delegate void SetVertexAttribByteArrayCallback089(int index, int size, int itype, byte normalized, int stride, byte[] pointer);
        public delegate void SetVertexAttribShortArrayCallback090(int index, int size, int itype, byte normalized, int stride, short[] pointer);
        public delegate void SetVertexAttribIntArrayCallback091(int index, int size, int itype, byte normalized, int stride, int[] pointer);
        public delegate void SetVertexAttribFloatArrayCallback092(int index, int size, int itype, byte normalized, int stride, float[] pointer);
        public delegate void SetVertexAttribDoubleArrayCallback093(int index, int size, int itype, byte normalized, int stride, double[] pointer);
        public delegate void SetVertexAttribPointerCallback094(int index, int size, int itype, byte normalized, int stride, IntPtr pointer);
        /// <summary>
        /// This set drops the normalized flag: five arguments, with the pointer last. The array
        /// form always passes element 0's address, so data that starts part-way into a managed
        /// array has to go through the IntPtr form, e.g. Marshal.UnsafeAddrOfPinnedArrayElement on
        /// a pinned array.
        /// </summary>
        public delegate void SetVertexAttribFormatByteArrayCallback095(int index, int fsize, int itype, int stride, byte[] pointer);
        public delegate void SetVertexAttribFormatShortArrayCallback096(int index, int fsize, int itype, int stride, short[] pointer);
        public delegate void SetVertexAttribFormatIntArrayCallback097(int index, int fsize, int itype, int stride, int[] pointer);
        public delegate void SetVertexAttribFormatFloatArrayCallback098(int index, int fsize, int itype, int stride, float[] pointer);
        public delegate void SetVertexAttribFormatDoubleArrayCallback099(int index, int fsize, int itype, int stride, double[] pointer);
        public delegate void SetVertexAttribFormatPointerCallback100(int index, int fsize, int itype, int stride, IntPtr pointer);
        /// <summary>
        /// In the multi-attribute form this shape matches, count vectors are read from v into
        /// consecutive attribute slots starting at index. With four components per vector, index 2
        /// and count 3 fill slots 2, 3 and 4 from the first 12 values of v, so v.Length must be at
        /// least 12.
        /// </summary>
        public delegate void SetIndexedDoubleArrayCallback101(int index, int count, double[] v);
        public delegate void SetIndexedPointerCallback102(int index, int count, IntPtr v);
        public delegate void SetIndexedFloatArrayCallback103(int index, int count, float[] v);
        public delegate void SetIndexedPointerCallback104(int index, int count, IntPtr v);
        /// <summary>
        /// The count parameter is called n in some of these shapes and count in others. Both are
        /// passed the same way, by value as a 32-bit int.
        /// </summary>
        public delegate void SetIndexedShortArrayCallback105(int index, int n, short[] v);
        public delegate void SetIndexedPointerCallback106(int index, int n, IntPtr v);
        public delegate void SetIndexedShortArrayCallback107(int index, int count, short[] v);
        public delegate void SetIndexedPointerCallback108(int index, int count, IntPtr v);
        public delegate void SetIndexedDoubleArrayCallback109(int index, int count, double[] v);
        public delegate void SetIndexedPointerCallback110(int index, int count, IntPtr v);
        public delegate void SetIndexedFloatArrayCallback111(int index, int count, float[] v);
        public delegate void SetIndexedPointerCallback112(int index, int count, IntPtr v);
        public delegate void SetIndexedShortArrayCallback113(int index, int n, short[] v);
        public delegate void SetIndexedPointerCallback114(int index, int n, IntPtr v);
        public delegate void SetIndexedShortArrayCallback115(int index, int count, short[] v);
        public delegate void SetIndexedPointerCallback116(int index, int count, IntPtr v);
        public delegate void SetIndexedDoubleArrayCallback117(int index, int count, double[] v);
        public delegate void SetIndexedPointerCallback118(int index, int count, IntPtr v);
        public delegate void SetIndexedFloatArrayCallback119(int index, int count, float[] v);
        public delegate void SetIndexedPointerCallback120(int index, int count, IntPtr v);
        public delegate void SetIndexedShortArrayCallback121(int index, int n, short[] v);
        public delegate void SetIndexedPointerCallback122(int index, int n, IntPtr v);
        public delegate void SetIndexedShortArrayCallback123(int index, int count, short[] v);
        public delegate void SetIndexedPointerCallback124(int index, int count, IntPtr v);
        public delegate void SetIndexedDoubleArrayCallback125(int index, int count, double[] v);
        public delegate void SetIndexedPointerCallback126(int index, int count, IntPtr v);
        public delegate void SetIndexedFloatArrayCallback127(int index, int count, float[] v);
        public delegate void SetIndexedPointerCallback128(int index, int count, IntPtr v);
        public delegate void SetIndexedShortArrayCallback129(int index, int n, short[] v);
        public delegate void SetIndexedPointerCallback130(int index, int n, IntPtr v);
        public delegate void SetIndexedShortArrayCallback131(int index, int count, short[] v);
        public delegate void SetIndexedPointerCallback132(int index, int count, IntPtr v);
        public delegate void SetIndexedByteArrayCallback133(int index, int count, byte[] v);
        public delegate void SetIndexedPointerCallback134(int index, int count, IntPtr v);
        public delegate void SetCountCallback135(int count);
        /// <summary>
        /// pname selects which parameter the value applies to. The float and int forms must not be
        /// swapped: wrapping an int entry point with the float form would deliver the bit pattern
        /// of 1.0f, 0x3F800000, where the integer 1 was meant.
        /// </summary>
        public delegate void SetFloatParameterCallback136(int pname, float fparam);
        public delegate void SetIntParameterCallback137(int pname, int iparam);
        /// <summary>
        /// Pointer layouts without an attribute index take size, element type, byte stride, then
        /// data. A stride of 0 makes the native side step by size × element width, e.g. 3 × 4 = 12
        /// bytes for three floats.
        /// </summary>
        public delegate void SetPointerLayoutShortArrayCallback138(int size, int itype, int stride, short[] pointer);
        public delegate void SetPointerLayoutIntArrayCallback139(int size, int itype, int stride, int[] pointer);
        public delegate void SetPointerLayoutFloatArrayCallback140(int size, int itype, int stride, float[] pointer);
        public delegate void SetPointerLayoutDoubleArrayCallback141(int size, int itype, int stride, double[] pointer);
        public delegate void SetPointerLayoutPointerCallback142(int size, int itype, int stride, IntPtr pointer);
        /// <summary>
        /// Layouts with count add the number of vertices available. With size 3, float data, stride
        /// 0 and count 4, the array must hold at least 3 × 4 = 12 floats.
        /// </summary>
        public delegate void SetPointerLayoutCountShortArrayCallback143(int size, int itype, int stride, int count, short[] pointer);
        public delegate void SetPointerLayoutCountIntArrayCallback144(int size, int itype, int stride, int count, int[] pointer);
        public delegate void SetPointerLayoutCountFloatArrayCallback145(int size, int itype, int stride, int count, float[] pointer);
        public delegate void SetPointerLayoutCountDoubleArrayCallback146(int size, int itype, int stride, int count, double[] pointer);
        public delegate void SetPointerLayoutCountPointerCallback147(int size, int itype, int stride, int count, IntPtr pointer);
        /// <summary>
        /// ref IntPtr passes the address of the caller's IntPtr variable, so the native side
        /// receives a pointer to a pointer rather than the data itself. ptrstride is a separate
        /// byte step passed by value after it. The ref target must be a local or field that lives
        /// through the call.
        /// </summary>
        public delegate void SetPointerLayoutRefPointerCallback148(int size, int itype, int stride, ref IntPtr pointer, int ptrstride);
        /// <summary>
        /// Same pointer-to-pointer pattern as the shape above, without the trailing stride.
        /// </summary>
        public delegate void SetPointerRefCallback149(int size, int itype, ref IntPtr pointer);
        /// <summary>
        /// Per-stream setters: the first int selects the stream, and one to four components follow.
        /// Array forms carry no length, so each must hold at least as many elements as its scalar
        /// sibling has components, e.g. two for the Double2 array form.
        /// </summary>
        public delegate void SetStreamCoordDoubleCallback150(int stream, double x);
        public delegate void SetStreamCoordDoubleArrayCallback151(int stream, double[] coords);
        public delegate void SetStreamCoordPointerCallback152(int stream, IntPtr coords);
        public delegate void SetStreamCoordFloatCallback153(int stream, float x);
        public delegate void SetStreamCoordFloatArrayCallback154(int stream, float[] coords);
        public delegate void SetStreamCoordPointerCallback155(int stream, IntPtr coords);
        public delegate void SetStreamCoordIntCallback156(int stream, int x);
        public delegate void SetStreamCoordIntArrayCallback157(int stream, int[] coords);
        public delegate void SetStreamCoordPointerCallback158(int stream, IntPtr coords);
        public delegate void SetStreamCoordShortCallback159(int stream, short x);
        public delegate void SetStreamCoordShortArrayCallback160(int stream, short[] coords);
        public delegate void SetStreamCoordPointerCallback161(int stream, IntPtr coords);
        public delegate void SetStreamCoordDouble2Callback162(int stream, double x, double y);
        public delegate void SetStreamCoordDouble2ArrayCallback163(int stream, double[] coords);
        public delegate void SetStreamCoordPointerCallback164(int stream, IntPtr coords);
        public delegate void SetStreamCoordFloat2Callback165(int stream, float x, float y);
        public delegate void SetStreamCoordFloat2ArrayCallback166(int stream, float[] coords);
        public delegate void SetStreamCoordPointerCallback167(int stream, IntPtr coords);
        public delegate void SetStreamCoordInt2Callback168(int stream, int x, int y);
        public delegate void SetStreamCoordInt2ArrayCallback169(int stream, int[] coords);
        public delegate void SetStreamCoordPointerCallback170(int stream, IntPtr coords);
        public delegate void SetStreamCoordShort2Callback171(int stream, short x, short y);
        public delegate void SetStreamCoordShort2ArrayCallback172(int stream, short[] coords);
        public delegate void SetStreamCoordPointerCallback173(int stream, IntPtr coords);
        public delegate void SetStreamCoordDouble3Callback174(int stream, double x, double y, double z);
        public delegate void SetStreamCoordDouble3ArrayCallback175(int stream, double[] coords);
        public delegate void SetStreamCoordPointerCallback176(int stream, IntPtr coords);
        public delegate void SetStreamCoordFloat3Callback177(int stream, float x, float y, float z);
        /// <summary>
        /// Components keep x, y, z, w order across the scalar and array forms, so coords[0] is x
        /// and coords[3] is w in the four-component shapes.
        /// </summary>
        public delegate void SetStreamCoordFloat3ArrayCallback178(int stream, float[] coords);
        public delegate void SetStreamCoordPointerCallback179(int stream, IntPtr coords);
        public delegate void SetStreamCoordInt3Callback180(int stream, int x, int y, int z);
        public delegate void SetStreamCoordInt3ArrayCallback181(int stream, int[] coords);
        public delegate void SetStreamCoordPointerCallback182(int stream, IntPtr coords);
        public delegate void SetStreamCoordShort3Callback183(int stream, short x, short y, short z);
        public delegate void SetStreamCoordShort3ArrayCallback184(int stream, short[] coords);
        public delegate void SetStreamCoordPointerCallback185(int stream, IntPtr coords);
        public delegate void SetStreamCoordDouble4Callback186(int stream, double x, double y, double z, double w);
        public delegate void SetStreamCoordDouble4ArrayCallback187(int stream, double[] coords);
        public delegate void SetStreamCoordPointerCallback188(int stream, IntPtr coords);
        public delegate void SetStreamCoordFloat4Callback189(int stream, float x, float y, float z, float w);
        public delegate void SetStreamCoordFloat4ArrayCallback190(int stream, float[] coords);
        public delegate void SetStreamCoordPointerCallback191(int stream, IntPtr coords);
        public delegate void SetStreamCoordInt4Callback192(int stream, int x, int y, int z, int w);
        public delegate void SetStreamCoordInt4ArrayCallback193(int stream, int[] coords);
        public delegate void SetStreamCoordPointerCallback194(int stream, IntPtr coords);
        public delegate void SetStreamCoordShort4Callback195(int stream, short x, short y, short z, short w);
        public delegate void SetStreamCoordShort4ArrayCallback196(int stream, short[] coords);
        public delegate void SetStreamCoordPointerCallback197(int stream, IntPtr coords);
        /// <summary>
        /// The single-value forms pass one weight by value. The array and pointer forms give only
        /// an address, so how far the native side reads is set by its prototype, not by anything
        /// passed here.
        /// </summary>
        public delegate void SetWeightFloatCallback198(float weight);
        public delegate void SetWeightFloatArrayCallback199(float[] weight);
        public delegate void SetWeightPointerCallback200(IntPtr weight);
        public delegate void SetWeightShortCallback201(short weight);
        public delegate void SetWeightShortArrayCallback202(short[] weight);
        /// <summary>
        /// In these sized weight setters, size is the number of weights read from the array, so
        /// weights.Length must be at least size. For example, size 3 with a float array reads
        /// weights[0] to weights[2].
        /// </summary>
        public delegate void SetWeightPointerCallback203(IntPtr weight);
        public delegate void SetPointerLayoutByteArrayCallback204(int size, int itype, int stride, byte[] pointer);
        public delegate void SetPointerLayoutShortArrayCallback205(int size, int itype, int stride, short[] pointer);
        public delegate void SetPointerLayoutIntArrayCallback206(int size, int itype, int stride, int[] pointer);
        public delegate void SetPointerLayoutFloatArrayCallback207(int size, int itype, int stride, float[] pointer);
        public delegate void SetPointerLayoutDoubleArrayCallback208(int size, int itype, int stride, double[] pointer);
        public delegate void SetPointerLayoutPointerCallback209(int size, int itype, int stride, IntPtr pointer);
        /// <summary>
        /// Four ints by value: x and y first, then width and height. Nothing is marshaled beyond
        /// the values themselves.
        /// </summary>
        public delegate void SetViewportCallback210(int x, int y, int width, int height);
        /// <summary>
        /// Another full run of the five pointer-layout shapes. These are distinct types from the
        /// earlier runs, so each slot is filled through its own type even where the signatures are
        /// identical.
        /// </summary>
        public delegate void SetWeightByteArrayCallback211(int size, byte[] weights);
        public delegate void SetWeightPointerCallback212(int size, IntPtr weights);
        public delegate void SetWeightDoubleArrayCallback213(int size, double[] weights);
        public delegate void SetWeightPointerCallback214(int size, IntPtr weights);
        public delegate void SetWeightFloatArrayCallback215(int size, float[] weights);
        public delegate void SetWeightPointerCallback216(int size, IntPtr weights);
        public delegate void SetWeightIntArrayCallback217(int size, int[] weights);
        public delegate void SetWeightPointerCallback218(int size, IntPtr weights);
        public delegate void SetPointerLayoutByteArrayCallback219(int size, int itype, int stride, byte[] pointer);
        public delegate void SetPointerLayoutShortArrayCallback220(int size, int itype, int stride, short[] pointer);
        public delegate void SetPointerLayoutIntArrayCallback221(int size, int itype, int stride, int[] pointer);
        public delegate void SetPointerLayoutFloatArrayCallback222(int size, int itype, int stride, float[] pointer);
        public delegate void SetPointerLayoutDoubleArrayCallback223(int size, int itype, int stride, double[] pointer);
        public delegate void SetPointerLayoutPointerCallback224(int size, int itype, int stride, IntPtr pointer);
        public delegate void SetWeightShortArrayCallback225(int size, short[] weights);
        public delegate void SetWeightPointerCallback226(int size, IntPtr weights);
        public delegate void SetWeightByteArrayCallback227(int size, byte[] weights);
        public delegate void SetWeightPointerCallback228(int size, IntPtr weights);
        public delegate void SetWeightIntArrayCallback229(int size, int[] weights);
        public delegate void SetWeightPointerCallback230(int size, IntPtr weights);
        public delegate void SetWeightShortArrayCallback231(int size, short[] weights);
        public delegate void SetWeightPointerCallback232(int size, IntPtr weights);
        /// <summary>
        /// Position setters come in runs of three identical signatures, one run per component count
        /// and element type. Scalar forms pass coordinates by value, and each array form needs at
        /// least as many elements as the matching scalar form has parameters: two in this run.
        /// </summary>
        public delegate void SetPosition2Callback233(double x, double y);
        public delegate void SetPosition2Callback234(double x, double y);
        public delegate void SetPosition2Callback235(double x, double y);
        /// <summary>
        /// v is read from element 0 onward, so a double[] of length 2 supplies x then y for the
        /// two-component shapes above.
        /// </summary>
        public delegate void SetDoubleVectorCallback236(double[] v);
        public delegate void SetPointerVectorCallback237(IntPtr v);
        public delegate void SetDoubleVectorCallback238(double[] v);
        public delegate void SetPointerVectorCallback239(IntPtr v);
        public delegate void SetDoubleVectorCallback240(double[] v);
        public delegate void SetPointerVectorCallback241(IntPtr v);
        public delegate void SetPosition2FloatCallback242(float x, float y);
        public delegate void SetPosition2FloatCallback243(float x, float y);
        public delegate void SetPosition2FloatCallback244(float x, float y);
        public delegate void SetFloatVectorCallback245(float[] v);
        public delegate void SetPointerVectorCallback246(IntPtr v);
        public delegate void SetFloatVectorCallback247(float[] v);
        public delegate void SetPointerVectorCallback248(IntPtr v);
        public delegate void SetFloatVectorCallback249(float[] v);
        public delegate void SetPointerVectorCallback250(IntPtr v);
        public delegate void SetPosition2IntCallback251(int x, int y);
        public delegate void SetPosition2IntCallback252(int x, int y);
        public delegate void SetPosition2IntCallback253(int x, int y);
        public delegate void SetIntVectorCallback254(int[] v);
        public delegate void SetPointerVectorCallback255(IntPtr v);
        public delegate void SetIntVectorCallback256(int[] v);
        public delegate void SetPointerVectorCallback257(IntPtr v);
        public delegate void SetIntVectorCallback258(int[] v);
        public delegate void SetPointerVectorCallback259(IntPtr v);
        public delegate void SetPosition2ShortCallback260(short x, short y);
        public delegate void SetPosition2ShortCallback261(short x, short y);
        public delegate void SetPosition2ShortCallback262(short x, short y);
        public delegate void SetShortVectorCallback263(short[] v);
        public delegate void SetPointerVectorCallback264(IntPtr v);
        public delegate void SetShortVectorCallback265(short[] v);
        public delegate void SetPointerVectorCallback266(IntPtr v);
        public delegate void SetShortVectorCallback267(short[] v);
        public delegate void SetPointerVectorCallback268(IntPtr v);
        /// <summary>
        /// Three-component run: the array forms need at least three elements, e.g. new double[] {
        /// x, y, z }.
        /// </summary>
        public delegate void SetPosition3DoubleCallback269(double x, double y, double z);
        public delegate void SetPosition3DoubleCallback270(double x, double y, double z);
        public delegate void SetPosition3DoubleCallback271(double x, double y, double z);
        public delegate void SetDoubleVectorCallback272(double[] v);
        public delegate void SetPointerVectorCallback273(IntPtr v);
        public delegate void SetDoubleVectorCallback274(double[] v);
        public delegate void SetPointerVectorCallback275(IntPtr v);
        public delegate void SetDoubleVectorCallback276(double[] v);
        public delegate void SetPointerVectorCallback277(IntPtr v);
        public delegate void SetPosition3FloatCallback278(float x, float y, float z);
        public delegate void SetPosition3FloatCallback279(float x, float y, float z);
        public delegate void SetPosition3FloatCallback280(float x, float y, float z);
        public delegate void SetFloatVectorCallback281(float[] v);
        public delegate void SetPointerVectorCallback282(IntPtr v);
        public delegate void SetFloatVectorCallback283(float[] v);
        public delegate void SetPointerVectorCallback284(IntPtr v);
        public delegate void SetFloatVectorCallback285(float[] v);
        public delegate void SetPointerVectorCallback286(IntPtr v);
        public delegate void SetPosition3IntCallback287(int x, int y, int z);
        public delegate void SetPosition3IntCallback288(int x, int y, int z);
        public delegate void SetPosition3IntCallback289(int x, int y, int z);
        public delegate void SetIntVectorCallback290(int[] v);
        public delegate void SetPointerVectorCallback291(IntPtr v);
        public delegate void SetIntVectorCallback292(int[] v);
        public delegate void SetPointerVectorCallback293(IntPtr v);
        public delegate void SetIntVectorCallback294(int[] v);
        public delegate void SetPointerVectorCallback295(IntPtr v);
        public delegate void SetPosition3ShortCallback296(short x, short y, short z);
        public delegate void SetPosition3ShortCallback297(short x, short y, short z);
        public delegate void SetPosition3ShortCallback298(short x, short y, short z);
        public delegate void SetShortVectorCallback299(short[] v);
        public delegate void SetPointerVectorCallback300(IntPtr v);
        public delegate void SetShortVectorCallback301(short[] v);
        public delegate void SetPointerVectorCallback302(IntPtr v);
        public delegate void SetShortVectorCallback303(short[] v);
        public delegate void SetPointerVectorCallback304(IntPtr v);
        /// <summary>
        /// Four-component forms appear once per element type rather than in threes, and their array
        /// forms need four elements.
        /// </summary>
        public delegate void SetPosition4DoubleCallback305(double x, double y, double z, double w);
        public delegate void SetDoubleVectorCallback306(double[] v);
        public delegate void SetPointerVectorCallback307(IntPtr v);
        public delegate void SetPosition4FloatCallback308(float x, float y, float z, float w);
        public delegate void SetFloatVectorCallback309(float[] v);
        public delegate void SetPointerVectorCallback310(IntPtr v);
        public delegate void SetPosition4IntCallback311(int x, int y, int z, int w);
        public delegate void SetIntVectorCallback312(int[] v);
        public delegate void SetPointerVectorCallback313(IntPtr v);
        public delegate void SetPosition4ShortCallback314(short x, short y, short z, short w);
        public delegate void SetShortVectorCallback315(short[] v);
        public delegate void SetPointerVectorCallback316(IntPtr v);
        /// <summary>
        /// Six ints, all by value: a result identifier, an input identifier, and four output
        /// selectors in x, y, z, w order.
        /// </summary>
        public delegate void SetBlendStateCallback317(int res, int iin, int outX, int outY, int outZ, int outW);
        /// <summary>
        /// Handles such as device and rendering contexts are IntPtr, so they are pointer-sized in
        /// both 32-bit and 64-bit processes. An int in their place would cut a 64-bit handle down
        /// to its low 32 bits.
        /// </summary>
        public delegate int GetDeviceCallback318(IntPtr hdc);
        /// <summary>
        /// The three float arguments are 32-bit values passed in declaration order after size. The
        /// IntPtr result is a raw address that the garbage collector does not track.
        /// </summary>
        public delegate IntPtr CreateBufferCallback319(int size, float readfreq, float writefreq, float priority);
        /// <summary>
        /// Three outputs come back through ref: the caller passes locals by ref and reads them
        /// after the call. count is an input passed by value.
        /// </summary>
        public delegate int QueryBufferCallback320(IntPtr hDC, ref IntPtr pEvent, ref IntPtr pAddress, ref int pSize, int count);
        public delegate int GetCountCallback321();
        public delegate byte GetByteCallback322(short id);
        public delegate int GetBufferCallback323(IntPtr hPbuffer, int iBuffer);
        /// <summary>
        /// Attribute lists are zero-terminated key/value pairs: two integer attributes need five
        /// ints, { key1, value1, key2, value2, 0 }, and pfAttribFList likewise ends in 0. piFormats
        /// must have room for nMaxFormats entries. Read no more than Math.Min(nNumFormats,
        /// nMaxFormats) of them.
        /// </summary>
        public delegate int ChoosePixelFormatArbCallback324(IntPtr hdc, int[] piAttribIList, float[] pfAttribFList, int nMaxFormats, int[] piFormats, ref int nNumFormats);
        /// <summary>
        /// Pointer form of the same call: every list and the count slot are raw addresses.
        /// nNumFormats therefore needs 4 writable bytes, e.g. from Marshal.AllocHGlobal(4), read
        /// back with Marshal.ReadInt32.
        /// </summary>
        public delegate int ChoosePixelFormatArbPointerCallback325(IntPtr hdc, IntPtr piAttribIList, IntPtr pfAttribFList, int nMaxFormats, IntPtr piFormats, IntPtr nNumFormats);
        /// <summary>
        /// This pair has the same shape and marshaling as the pair above, but as separate types, so
        /// each entry point is wrapped with its own type.
        /// </summary>
        public delegate int ChoosePixelFormatExtCallback326(IntPtr hdc, int[] piAttribIList, float[] pfAttribFList, int nMaxFormats, int[] piFormats, ref int nNumFormats);
        public delegate int ChoosePixelFormatExtPointerCallback327(IntPtr hdc, IntPtr piAttribIList, IntPtr pfAttribFList, int nMaxFormats, IntPtr piFormats, IntPtr nNumFormats);
        /// <summary>
        /// Two context handles and an int mask, all by value. The mask bits are passed unchanged.
        /// </summary>
        public delegate int ShareListsCallback328(IntPtr hglrcSrc, IntPtr hglrcDst, int mask);
        /// <summary>
        /// The context handle comes back as IntPtr, with IntPtr.Zero as the null handle value.
        /// </summary>
        public delegate IntPtr CreateLayerContextCallback329(IntPtr hDC, int iLayerPlane, int uType);
        public delegate IntPtr GetCurrentContextCallback330(IntPtr hdc);
        public delegate byte GetByteCallback331(short id);
        public delegate IntPtr DescribeLayerPlaneCallback332(IntPtr hDC, int dwSize, int uFlags);
        public delegate IntPtr GetLayerPaletteCallback333(IntPtr hdc, int iLayerPlane);
        /// <summary>
        /// piAttribList is a zero-terminated attribute/value list, as in pixel-format selection, so
        /// an empty list is just { 0 }. iPixelFormat is an index from a pixel-format query, and
        /// iWidth and iHeight are sizes in pixels.
        /// </summary>
        public delegate IntPtr CreatePbufferArbCallback334(IntPtr hDC, int iPixelFormat, int iWidth, int iHeight, int[] piAttribList);
        public delegate IntPtr CreatePbufferArbPointerCallback335(IntPtr hDC, int iPixelFormat, int iWidth, int iHeight, IntPtr piAttribList);
        public delegate IntPtr CreatePbufferExtCallback336(IntPtr hDC, int iPixelFormat, int iWidth, int iHeight, int[] piAttribList);
        public delegate IntPtr CreatePbufferExtPointerCallback337(IntPtr hDC, int iPixelFormat, int iWidth, int iHeight, IntPtr piAttribList);
        public delegate void DeleteRegionCallback338(IntPtr hRegion);
        public delegate int GetContextStateCallback339(IntPtr hglrc);
        /// <summary>
        /// nBytes tells the native side how large the struct behind plpd is. Passing
        /// Marshal.SizeOf(typeof(Graphics3D.OpenGL.LAYERPLANEDESCRIPTOR)) keeps it consistent with
        /// the managed layout. ref passes the struct's address, so the native side can fill it in
        /// place.
        /// </summary>
        public delegate int DescribeLayerPlaneRefCallback340(IntPtr hdc, int iPixelFormat, int iLayerPlane, int nBytes, ref Graphics3D.OpenGL.LAYERPLANEDESCRIPTOR plpd);
        public delegate void ReleaseBufferCallback341(short id);
        public delegate int GetProcAddressArrayCallback342(IntPtr hDC, byte[] pAddress);
        public delegate int GetProcAddressPointerCallback343(IntPtr hDC, IntPtr pAddress);
        public delegate int DestroyPbufferCallback344(IntPtr hPbuffer);
        public delegate int ReleasePbufferDcCallback345(IntPtr hPbuffer);
        public delegate int GetExtensionsCallback346();
        public delegate int GetPbufferDcCallback347(IntPtr hDC);
        public delegate int GetStatusCallback348();
        public delegate int GetDeviceDcCallback349(IntPtr hDC);
        public delegate int GetFlagsCallback350();
        public delegate void FreePointerCallback351(IntPtr pointer);
        /// <summary>
        /// int results in these WGL-shaped calls stand for native BOOL values. Test them against 0,
        /// not against 1, since any nonzero value counts as true.
        /// </summary>
        public delegate int SetSwapIntervalCallback352(IntPtr hDC, int uRate);
        public delegate int SetDelayCallback353(IntPtr hDC, int uDelay);
        public delegate int SetEdgeCallback354(IntPtr hDC, int uEdge);
        public delegate int SetSourceCallback355(IntPtr hDC, int uSource);
        /// <summary>
        /// These parameterless getters return a handle by value as IntPtr. Compare it with
        /// IntPtr.Zero to detect the null handle.
        /// </summary>
        public delegate IntPtr GetCurrentReadContextCallback356();
        public delegate IntPtr GetCurrentDrawContextCallback357();
        public delegate IntPtr GetCurrentDisplayCallback358();
        public delegate IntPtr GetCurrentDeviceCallback359();
        /// <summary>
        /// piValue is written through the ref. C# requires the local to be initialized before it is
        /// passed by ref, and its value is meaningful only when the int result is nonzero.
        /// </summary>
        public delegate int GetAttributeCallback360(IntPtr hDC, int iAttribute, ref int piValue);
        // Both return a pointer to a driver-owned string: read it with Marshal.PtrToStringAnsi and
        // never free it.
        public delegate IntPtr GetExtensionStringCallback361(IntPtr hdc);
        public delegate IntPtr GetExtensionsStringCallback362();
        /// <summary>
        /// pUsage receives one 32-bit float, written in place.
        /// </summary>
        public delegate int GetUsageCallback363(ref float pUsage);
        /// <summary>
        /// iEntries is the length of each of the three channel arrays, so 256 entries need three
        /// short[256] arrays. Where the native side reads unsigned 16-bit values, an intensity
        /// above 32767 is stored with the same bits: 65535 becomes unchecked((short)65535), which
        /// is -1.
        /// </summary>
        public delegate int SetGammaRampCallback364(IntPtr hDC, int iEntries, short[] puRed, short[] puGreen, short[] puBlue);
        /// <summary>
        /// The pointer form needs iEntries × 2 bytes behind each of the three addresses, which is
        /// 512 bytes per channel for 256 entries.
        /// </summary>
        public delegate int SetGammaRampPointerCallback365(IntPtr hDC, int iEntries, IntPtr puRed, IntPtr puGreen, IntPtr puBlue);
        public delegate int GetAttributeValueCallback366(IntPtr hDC, int iAttribute, ref int piValue);
        public delegate int GetRateCallback367(IntPtr hDC, ref int uRate);
        public delegate int GetDelayValueCallback368(IntPtr hDC, ref int uDelay);
        public delegate int GetEdgeValueCallback369(IntPtr hDC, ref int uEdge);
        public delegate int GetSourceValueCallback370(IntPtr hDC, ref int uSource);
        /// <summary>
        /// cEntries colors are read from rixbgr and placed starting at iStart. iStart 16 with
        /// cEntries 8 touches entries 16 through 23 and needs rixbgr.Length of at least 8.
        /// </summary>
        public delegate int SetLayerPaletteCallback371(IntPtr hdc, int iLayerPlane, int iStart, int cEntries, int[] rixbgr);
        public delegate int SetLayerPalettePointerCallback372(IntPtr hdc, int iLayerPlane, int iStart, int cEntries, IntPtr rixbgr);
        /// <summary>
        /// The value comes back split into two ints and is their quotient. Compute it in floating
        /// point, e.g. (double)numerator / denominator: 60000 and 1001 give about 59.94, while
        /// integer division gives 59. Check for a denominator of 0 before dividing.
        /// </summary>
        public delegate int GetRationalCallback373(IntPtr hdc, ref int numerator, ref int denominator);
        public delegate IntPtr GetPbufferHandleCallback374(IntPtr hPbuffer);
        public delegate IntPtr GetPbufferContextCallback375(IntPtr hPbuffer);
        /// <summary>
        /// piAttributes lists nAttributes identifiers, and pfValues receives one value per
        /// identifier at the same position, so both arrays need at least nAttributes elements.
        /// Float and int arrays are blittable, so the marshaler pins them instead of copying them.
        /// Values the native side writes therefore appear in the caller's array.
        /// </summary>
        public delegate int GetPixelFormatAttribFloatCallback376(IntPtr hdc, int iPixelFormat, int iLayerPlane, int nAttributes, int[] piAttributes, float[] pfValues);
        public delegate int GetPixelFormatAttribFloatPointerCallback377(IntPtr hdc, int iPixelFormat, int iLayerPlane, int nAttributes, IntPtr piAttributes, IntPtr pfValues);
        /// <summary>
        /// Same shape as the pair just above, declared as separate types.
        /// </summary>
        public delegate int GetPixelFormatAttribFloatArrayCallback378(IntPtr hdc, int iPixelFormat, int iLayerPlane, int nAttributes, int[] piAttributes, float[] pfValues);
        public delegate int GetPixelFormatAttribFloatPointerCallback379(IntPtr hdc, int iPixelFormat, int iLayerPlane, int nAttributes, IntPtr piAttributes, IntPtr pfValues);
        /// <summary>
        /// Integer results land in piValues position for position with piAttributes: attributes {
        /// a, b } fill piValues[0] and piValues[1].
        /// </summary>
        public delegate int GetPixelFormatAttribIntCallback380(IntPtr hdc, int iPixelFormat, int iLayerPlane, int nAttributes, int[] piAttributes, int[] piValues);
        public delegate int GetPixelFormatAttribIntPointerCallback381(IntPtr hdc, int iPixelFormat, int iLayerPlane, int nAttributes, IntPtr piAttributes, IntPtr piValues);
        public delegate int GetPixelFormatAttribIntCallback382(IntPtr hdc, int iPixelFormat, int iLayerPlane, int nAttributes, int[] piAttributes, int[] piValues);
        public delegate int GetPixelFormatAttribIntPointerCallback383(IntPtr hdc, int iPixelFormat, int iLayerPlane, int nAttributes, IntPtr piAttributes, IntPtr piValues);
        /// <summary>
        /// functionName is converted to a null-terminated ANSI string for the call. The returned
        /// address becomes callable through Marshal.GetDelegateForFunctionPointer with the matching
        /// type from this class. That method throws ArgumentNullException for IntPtr.Zero, so check
        /// for a zero result first.
        /// </summary>
        public delegate IntPtr GetProcAddressByNameCallback384(string functionName);
        public delegate int GetCurrentFlagCallback385();
        /// <summary>
        /// C# long is always 64 bits, so each ref long gives the native side an 8-byte slot for one
        /// counter, and all three are written in place.
        /// </summary>
        public delegate int GetSyncValuesCallback386(IntPtr hdc, ref long ust, ref long msc, ref long sbc);
        public delegate int GetFlagRefCallback387(ref int pFlag);
        public delegate int GetFlagRefDcCallback388(IntPtr hDC, ref int pFlag);
        /// <summary>
        /// length gives the number of table entries the native side reads, so table.Length must be
        /// at least length. The byte result is a one-byte flag; compare it with 0.
        /// </summary>
        public delegate byte LookupTableByteCallback389(short[] table, int length);
        public delegate byte LookupTablePointerCallback390(IntPtr table, int length);
        /// <summary>
        /// Draw and read device contexts are passed separately and may be the same handle, and
        /// hglrc is the context to bind. In WGL-style calls, IntPtr.Zero as the context handle
        /// releases the current one.
        /// </summary>
        public delegate int MakeCurrentCallback391(IntPtr hDrawDC, IntPtr hReadDC, IntPtr hglrc);
        public delegate int MakeCurrentReadCallback392(IntPtr hDrawDC, IntPtr hReadDC, IntPtr hglrc);
        public delegate int MakeCurrentPairCallback393(IntPtr hdc, IntPtr hglrc);
        public delegate int GetFlagOnlyCallback394(ref int pFlag);
        /// <summary>
        /// Three outputs come back in one call, two ints and a float, each written through its ref.
        /// </summary>
        public delegate int GetFrameStatsCallback395(ref int pFrameCount, ref int pMissedFrames, ref float pLastMissedUsage);
        public delegate int GetMaxDelayCallback396(IntPtr hDC, ref int uMaxLineDelay, ref int uMaxPixelDelay);
        public delegate int GetPbufferAttribCallback397(IntPtr hPbuffer, int iAttribute, ref int piValue);
        public delegate int GetPbufferAttribRefCallback398(IntPtr hPbuffer, int iAttribute, ref int piValue);
        public delegate int SetLayerRealizeCallback399(IntPtr hdc, int iLayerPlane, int bRealize);
        public delegate int GetAddressArrayCallback400(IntPtr hDC, ref IntPtr pAddress, int count);
        public delegate int BindPbufferCallback401(IntPtr hPbuffer, IntPtr hDC);
        public delegate int ReleasePbufferCallback402(IntPtr hPbuffer, IntPtr hDC);
        public delegate int SetPbufferBufferCallback403(IntPtr hPbuffer, int iBuffer);
        /// <summary>
        /// The destination rectangle is x, y, width, height, followed by a source corner xSrc,
        /// ySrc. For example, x 10, y 20, width 64 and height 32 cover x 10 to 73 and y 20 to 51.
        /// </summary>
        public delegate int CopyRegionCallback404(IntPtr hRegion, int x, int y, int width, int height, int xSrc, int ySrc);
        public delegate int DrawRegionCallback405(IntPtr hRegion, int x, int y, int width, int height);
        public delegate int GetAttributeRefCallback406(IntPtr hDC, int iAttribute, ref int piValue);
        public delegate int SetGammaRampShortCallback407(IntPtr hDC, int iEntries, short[] puRed, short[] puGreen, short[] puBlue);
        public delegate int SetGammaRampPointerCallback408(IntPtr hDC, int iEntries, IntPtr puRed, IntPtr puGreen, IntPtr puBlue);
        public delegate int GetAttributeRefCallback409(IntPtr hDC, int iAttribute, ref int piValue);
        public delegate int SetLayerPaletteIntCallback410(IntPtr hdc, int iLayerPlane, int iStart, int cEntries, int[] rixbgr);
        public delegate int SetLayerPalettePointerCallback411(IntPtr hdc, int iLayerPlane, int iStart, int cEntries, IntPtr rixbgr);
        /// <summary>
        /// piAttribList is a zero-terminated attribute/value list, as in pbuffer creation.
        /// </summary>
        public delegate int CreatePbufferAttribCallback412(IntPtr hPbuffer, int[] piAttribList);
        public delegate int CreatePbufferAttribPointerCallback413(IntPtr hPbuffer, IntPtr piAttribList);
        public delegate int ShareContextsCallback414(IntPtr hglrc1, IntPtr hglrc2);
        public delegate int GetDeviceCallback415(IntPtr hdc);
        /// <summary>
        /// The 64-bit target, divisor and remainder follow the sync-control pattern: once
        /// target_msc has passed, the native side waits for a counter value whose remainder modulo
        /// divisor equals remainder. Divisor 2 with remainder 0 therefore picks the next even
        /// value. The long result is another 64-bit counter.
        /// </summary>
        public delegate long GetSyncCountCallback416(IntPtr hdc, long target_msc, long divisor, long remainder);
        public delegate int SetIntervalCallback417(int interval);
        public delegate int SetPlanesCallback418(IntPtr hdc, int fuPlanes);
        /// <summary>
        /// Same as the sync-count shape above, with fuPlanes inserted after the device handle.
        /// </summary>
        public delegate long GetSyncCountPlanesCallback419(IntPtr hdc, int fuPlanes, long target_msc, long divisor, long remainder);
        /// <summary>
        /// ref passes the address of one caller-owned WGLSWAP struct, whose managed layout must
        /// match the native one. p1 is passed by value before it.
        /// </summary>
        public delegate int SetSwapInfoCallback420(int p1, ref Graphics3D.OpenGL.WGLSWAP pwglswap);
        /// <summary>
        /// The bool return is marshaled as a 4-byte Win32 BOOL by default, with nonzero becoming
        /// true; the int twin below returns the raw value. Glyphs first to first + count - 1 map to
        /// display lists starting at listbase: first 32, count 96 and listbase 1000 fill lists 1000
        /// to 1095 for codes 32 to 127.
        /// </summary>
        public delegate bool UseFontBitmapsCallback421(IntPtr hdc, int first, int count, int listbase);
        public delegate int UseFontBitmapsIntCallback422(IntPtr hdc, int first, int count, int listbase);
        /// <summary>
        /// [Out] makes the marshaler copy glyph metrics back into gmfarray after the call, one
        /// element per glyph, so the array needs at least count elements. listBase is a uint here
        /// but an int in the variants below; the difference matters only for list numbers above
        /// int.MaxValue.
        /// </summary>
        public delegate bool UseFontOutlinesCallback423(IntPtr hdc, int first, int count, uint listBase, float deviation, float extrusion, int format, [Out][MarshalAs(UnmanagedType.LPArray)] Graphics3D.OpenGL.GLYPHMETRICSFLOAT[] gmfarray);
        /// <summary>
        /// The pointer form needs count ×
        /// Marshal.SizeOf(typeof(Graphics3D.OpenGL.GLYPHMETRICSFLOAT)) bytes behind gmfarray. Read
        /// the results back element by element with Marshal.PtrToStructure.
        /// </summary>
        public delegate int UseFontOutlinesPointerCallback424(IntPtr hdc, int first, int count, int listBase, float deviation, float extrusion, int format, IntPtr gmfarray);
        public delegate int UseFontOutlinesArrayCallback425(IntPtr hdc, int first, int count, int listBase, float deviation, float extrusion, int format, [Out][MarshalAs(UnmanagedType.LPArray)] Graphics3D.OpenGL.GLYPHMETRICSFLOAT[] gmfarray);
        public delegate int UseFontOutlinesPointerCallback426(IntPtr hdc, int first, int count, int listBase, float deviation, float extrusion, int format, IntPtr gmfarray);
        /// <summary>
        /// Combines the target, divisor and remainder inputs with three 64-bit outputs written
        /// through the refs.
        /// </summary>
        public delegate int GetSyncValuesLongCallback427(IntPtr hdc, long target_msc, long divisor, long remainder, ref long ust, ref long msc, ref long sbc);
        /// <summary>
        /// Each IntPtr output must address 8 writable bytes, read back with Marshal.ReadInt64.
        /// </summary>
        public delegate int GetSyncValuesPointerCallback428(IntPtr hdc, long target_msc, long divisor, long remainder, IntPtr ust, IntPtr msc, IntPtr sbc);
        /// <summary>
        /// target_sbc is another 64-bit counter input, and the three outputs are raw addresses, as
        /// in the form above.
        /// </summary>
        public delegate int GetSyncValuesTargetCallback429(IntPtr hdc, long target_sbc, IntPtr ust, IntPtr msc, IntPtr sbc);
    }
}
