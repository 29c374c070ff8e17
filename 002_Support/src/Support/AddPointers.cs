/*
 * Declares a flat run of internal delegate types and nothing else. There is no class, field or
 * method body here, so each type only fixes a call shape that some target method or function
 * pointer must match. The types come in families that differ only in how data is handed over: as
 * separate scalars, as a managed array, or as an nint address, with a few using out or ref
 * parameters. Many families repeat one signature under several names. C# treats every delegate
 * type as distinct, so an instance of one cannot be stored in a variable of another even when the
 * parameter lists match exactly.
 */
using System;
using Fenrivia.Graphics3D.Base;

namespace Support
{
	/// <summary>
	/// The first family takes an int location, then either one to four scalars or a count plus a
	/// buffer. In the buffer forms, count and the buffer are independent arguments and nothing in
	/// the signature ties them together. A call with count 3 and a float[] of length 2 compiles,
	/// and the target alone decides what happens. The nint forms carry a bare address rather than
	/// an array. The caller therefore keeps that memory alive and fixed in place for the whole
	/// call, because the runtime has nothing to pin.
	/// </summary>
	internal delegate void UniformArrayPointerDelegate01(int location,	int count,	nint value);
	/// <summary>
	/// If this type wraps a native function through Marshal.GetDelegateForFunctionPointer, the
	/// float[] argument is pinned for the call and passed as the address of element 0. The target
	/// then sees the same memory the nint form would give it. A null array is passed as a zero
	/// address. None of these types carries an UnmanagedFunctionPointer attribute, so marshalled
	/// calls use the platform default calling convention, which is stdcall on 32-bit Windows.
	/// </summary>
	internal delegate void UniformFloatArrayDelegate01(int location,	int count,	float[] value);
	/// <summary>
	/// This type and UniformArrayPointerDelegate01 have the same parameter list, yet neither
	/// converts to the other implicitly or by cast. Bridging them needs a new delegate built from
	/// the old one's Invoke method, for example new UniformArrayPointerDelegate02(old.Invoke),
	/// which allocates a second delegate object that calls through the first.
	/// </summary>
	internal delegate void UniformArrayPointerDelegate02(int location,	int count,	nint value);
	/// <summary>
	/// Both values after location are plain ints passed by value in declared order. Swapping v0 and
	/// v1 at a call site still compiles, so only the target can notice the mistake.
	/// </summary>
	internal delegate void UniformIntPairDelegate01(int location,	int v0,	int v1);
	internal delegate void UniformIntPairDelegate02(int location,	int v0,	int v1);
	/// <summary>
	/// The int[] form mirrors the float[] one: the element type changes, but count is still a
	/// separate int that the compiler never checks against the array's Length.
	/// </summary>
	internal delegate void UniformIntArrayDelegate01(int location,	int count,	int[] value);
	internal delegate void UniformArrayPointerDelegate03(int location,	int count,	nint value);
	internal delegate void UniformIntArrayDelegate02(int location,	int count,	int[] value);
	internal delegate void UniformArrayPointerDelegate04(int location,	int count,	nint value);
	/// <summary>
	/// A field or local of any of these types that was never assigned is null, and invoking it
	/// throws NullReferenceException. Writing field?.Invoke(location, v0, v1, v2) skips the call
	/// instead of throwing.
	/// </summary>
	internal delegate void UniformFloatTripleDelegate01(int location,	float v0,	float v1,	float v2);
	internal delegate void UniformFloatTripleDelegate02(int location,	float v0,	float v1,	float v2);
	internal delegate void UniformFloatArrayDelegate02(int location,	int count,	float[] value);
	internal delegate void UniformArrayPointerDelegate05(int location,	int count,	nint value);
	internal delegate void UniformFloatArrayDelegate03(int location,	int count,	float[] value);
	internal delegate void UniformArrayPointerDelegate06(int location,	int count,	nint value);
	/// <summary>
	/// Three int components are passed as three separate arguments. The scalar forms therefore need
	/// no buffer and no count, and nothing can go out of range on the caller's side.
	/// </summary>
	internal delegate void UniformIntTripleDelegate01(int location,	int v0,	int v1,	int v2);
	internal delegate void UniformIntTripleDelegate02(int location,	int v0,	int v1,	int v2);
	internal delegate void UniformIntArrayDelegate03(int location,	int count,	int[] value);
	internal delegate void UniformArrayPointerDelegate07(int location,	int count,	nint value);
	internal delegate void UniformIntArrayDelegate04(int location,	int count,	int[] value);
	internal delegate void UniformArrayPointerDelegate08(int location,	int count,	nint value);
	/// <summary>
	/// The float quad form passes five arguments in all: location plus four floats. Like the other
	/// scalar forms, it copies each value onto the call, so later changes to the caller's variables
	/// do not reach the target.
	/// </summary>
	internal delegate void UniformFloatQuadDelegate01(int location,	float v0,	float v1,	float v2,	float v3);
	internal delegate void UniformFloatQuadDelegate02(int location,	float v0,	float v1,	float v2,	float v3);
	internal delegate void UniformFloatArrayDelegate04(int location,	int count,	float[] value);
	internal delegate void UniformArrayPointerDelegate09(int location,	int count,	nint value);
	internal delegate void UniformFloatArrayDelegate05(int location,	int count,	float[] value);
	internal delegate void UniformArrayPointerDelegate10(int location,	int count,	nint value);
	/// <summary>
	/// Integer quad forms follow the same layout as the float quads. Only the element type of v0 to
	/// v3 differs, so a call site that mixes up the two families fails to compile rather than
	/// converting silently, except through explicit casts.
	/// </summary>
	internal delegate void UniformIntQuadDelegate01(int location,	int v0,	int v1,	int v2,	int v3);
	internal delegate void UniformIntQuadDelegate02(int location,	int v0,	int v1,	int v2,	int v3);
	internal delegate void UniformIntArrayDelegate05(int location,	int count,	int[] value);
	internal delegate void UniformArrayPointerDelegate11(int location,	int count,	nint value);
	internal delegate void UniformIntArrayDelegate06(int location,	int count,	int[] value);
	internal delegate void UniformArrayPointerDelegate12(int location,	int count,	nint value);
	/// <summary>
	/// The matrix family puts a byte between count and the data. A byte is one byte wide on the
	/// call, and the compiler accepts any value from 0 to 255. A bool parameter in a marshalled
	/// delegate defaults to a four-byte value, so changing transpose to bool would change the
	/// native layout of the call. How each byte value is read is up to the target.
	/// </summary>
	internal delegate void UniformMatrixFloatArrayDelegate01(int location,	int count,	byte transpose,		float[] value);
	/// <summary>
	/// The pointer form gives the target an address and a count but no byte length. How far the
	/// target reads depends on count and the shape the target assumes. The caller must size the
	/// block to match, because these types cannot check the extent.
	/// </summary>
	internal delegate void UniformMatrixPointerDelegate01(int location,	int count,	byte transpose,		nint value);
	internal delegate void UniformMatrixFloatArrayDelegate02(int location,	int count,	byte transpose,		float[] value);
	internal delegate void UniformMatrixPointerDelegate02(int location,	int count,	byte transpose,		nint value);
	internal delegate void UniformMatrixFloatArrayDelegate03(int location,	int count,	byte transpose,		float[] value);
	internal delegate void UniformMatrixPointerDelegate03(int location,	int count,	byte transpose,		nint value);
	internal delegate void UniformMatrixFloatArrayDelegate04(int location,	int count,	byte transpose,		float[] value);
	internal delegate void UniformMatrixPointerDelegate04(int location,	int count,	byte transpose,		nint value);
	internal delegate void UniformMatrixFloatArrayDelegate05(int location,	int count,	byte transpose,		float[] value);
	internal delegate void UniformMatrixPointerDelegate05(int location,	int count,	byte transpose,		nint value);
	internal delegate void UniformMatrixFloatArrayDelegate06(int location,	int count,	byte transpose,		float[] value);
	internal delegate void UniformMatrixPointerDelegate06(int location,	int count,	byte transpose,		nint value);
	/// <summary>
	/// This is the only parameterless type in the list, so any void method with no parameters
	/// converts to it, including a lambda such as () =&gt; { }.
	/// </summary>
	internal delegate void ResetStateDelegate01();
	/// <summary>
	/// Returns a byte read from a single int argument. The return comes back one byte wide and is
	/// not converted to bool, so the caller decides how to treat any value from 0 to 255.
	/// ByteTargetQueryDelegate02 shares the exact shape but is a separate type.
	/// </summary>
	internal delegate byte ByteTargetQueryDelegate01(int target);
	internal delegate byte ByteTargetQueryDelegate02(int target);
	/// <summary>
	/// Takes a single int and returns nothing. Any void method taking one int converts to it, and
	/// so do the program delegates further down, so only the declared type at the point of use
	/// keeps them apart.
	/// </summary>
	internal delegate void BufferBindDelegate01(int buffer);
	/// <summary>
	/// fn is an nint, so a managed callback must first become a function pointer, for example
	/// through Marshal.GetFunctionPointerForDelegate. The delegate it came from must stay
	/// referenced for as long as the target may call it. The garbage collector cannot see a copy
	/// held on the native side, and a collected delegate leaves that pointer dangling.
	/// </summary>
	internal delegate void ObjectFunctionDelegate01(nint nobj,	int which,	nint fn);
	/// <summary>
	/// The four curve types cover every pairing of array and pointer for knot and ctlarray: float[]
	/// with float[], float[] with nint, nint with float[], and nint with nint. A caller can pick
	/// the one that matches where each buffer lives without copying one buffer to the other kind.
	/// </summary>
	internal delegate void NurbsKnotControlFloatDelegate01(nint nobj,	int nknots,	float[] knot,	int stride,	float[] ctlarray,	int order,	int itype);
	internal delegate void NurbsKnotControlPointerDelegate01(nint nobj,	int nknots,	float[] knot,	int stride,	nint ctlarray,	int order,	int itype);
	internal delegate void NurbsKnotFloatControlPointerDelegate01(nint nobj,	int nknots,	nint knot,	int stride,	float[] ctlarray,	int order,	int itype);
	internal delegate void NurbsKnotPointerDelegate01(nint nobj,	int nknots,	nint knot,	int stride,	nint ctlarray,	int order,	int itype);
	/// <summary>
	/// The property value is a single float passed by value, so this form cannot carry more than
	/// one component per call.
	/// </summary>
	internal delegate void NurbsPropertyDelegate01(nint nobj,	int property,	float value);
	/// <summary>
	/// The surface family has eleven parameters, seven of them plain ints, with s_stride beside
	/// t_stride and sorder beside torder. Swapping either pair compiles without complaint. Three
	/// buffers that can each be an array or an address give 2 × 2 × 2 = 8 combinations. The eight
	/// types from here through NurbsSurfacePointerDelegate04 supply exactly those eight.
	/// </summary>
	internal delegate void NurbsSurfaceFloatDelegate01(nint nobj,	int sknot_count,	float[] sknot,	int tknot_count,	float[] tknot,	int s_stride,	int t_stride,	float[] ctlarray,	int sorder,	int torder,	int itype);
	internal delegate void NurbsSurfacePointerDelegate01(nint nobj,	int sknot_count,	float[] sknot,	int tknot_count,	float[] tknot,	int s_stride,	int t_stride,	nint ctlarray,	int sorder,	int torder,	int itype);
	internal delegate void NurbsSurfaceFloatDelegate02(nint nobj,	int sknot_count,	float[] sknot,	int tknot_count,	nint tknot,	int s_stride,	int t_stride,	float[] ctlarray,	int sorder,	int torder,	int itype);
	internal delegate void NurbsSurfacePointerDelegate02(nint nobj,	int sknot_count,	float[] sknot,	int tknot_count,	nint tknot,	int s_stride,	int t_stride,	nint ctlarray,	int sorder,	int torder,	int itype);
	internal delegate void NurbsSurfaceFloatDelegate03(nint nobj,	int sknot_count,	nint sknot,	int tknot_count,	float[] tknot,	int s_stride,	int t_stride,	float[] ctlarray,	int sorder,	int torder,	int itype);
	internal delegate void NurbsSurfacePointerDelegate03(nint nobj,	int sknot_count,	nint sknot,	int tknot_count,	float[] tknot,	int s_stride,	int t_stride,	nint ctlarray,	int sorder,	int torder,	int itype);
	internal delegate void NurbsSurfaceFloatDelegate04(nint nobj,	int sknot_count,	nint sknot,	int tknot_count,	nint tknot,	int s_stride,	int t_stride,	float[] ctlarray,	int sorder,	int torder,	int itype);
	internal delegate void NurbsSurfacePointerDelegate04(nint nobj,	int sknot_count,	nint sknot,	int tknot_count,	nint tknot,	int s_stride,	int t_stride,	nint ctlarray,	int sorder,	int torder,	int itype);
	/// <summary>
	/// Four doubles passed by value. Since all four share a type, the order left, right, bottom,
	/// top is enforced only by position, not by the compiler.
	/// </summary>
	internal delegate void OrthoBoundsDelegate01(double left,	double right,	double bottom,	double top);
	/// <summary>
	/// Mixes an nint handle, three doubles, two ints and two more doubles. Because the double and
	/// int groups alternate, swapping slices with innerRadius fails to compile, but swapping the
	/// two radii or the two angles does not.
	/// </summary>
	internal delegate void PartialDiskDelegate01(nint qobj,	double innerRadius,	double outerRadius,	int slices,	int loops,	double startAngle,	double sweepAngle);
	/// <summary>
	/// offset and size are int, so a single call cannot express an offset or size above
	/// int.MaxValue, which is 2,147,483,647. The byte[] form also lets size differ from
	/// pointer.Length, and only the target can check that.
	/// </summary>
	internal delegate void BufferDataDelegate01(int buffer,	int offset,	int size,	byte[] pointer,	int preserve);
	/// <summary>
	/// This variant hands over the same data as a raw address. No array is pinned here, so a block
	/// taken from a fixed statement has to stay inside that fixed scope until the call returns.
	/// </summary>
	internal delegate void BufferDataDelegate02(int buffer,	int offset,	int size,	nint pointer,	int preserve);
	internal delegate void PerspectiveDelegate01(double fovy,	double aspect,	double zNear,	double zFar);
	/// <summary>
	/// The viewport goes in as an int[]. Because the array is a reference, the target receives the
	/// caller's array, not a copy, and any write it makes is visible to the caller afterwards.
	/// </summary>
	internal delegate void ViewportRectDelegate01(double x,	double y,	double width,	double height,	int[] viewport);
	internal delegate void ViewportRectDelegate02(double x,	double y,	double width,	double height,	nint viewport);
	/// <summary>
	/// A managed method bound to this type must assign winx, winy and winz before it returns,
	/// because C# requires every out parameter to be definitely assigned. The int return is a
	/// separate channel from the three results. When marshalled, each out double is passed as the
	/// address of the caller's variable.
	/// </summary>
	internal delegate int ProjectDelegate01(double objx,	double objy,	double objz,	double[] modelMatrix,	double[] projMatrix,	int[] viewport,	out double winx,	out double winy,	out double winz);
	/// <summary>
	/// Here results travel through nint addresses instead of out parameters. If the target writes a
	/// double through each, the caller must supply at least 8 writable bytes behind every one of
	/// winx, winy and winz. For example, a stackalloc double[3] inside a fixed or unsafe block can
	/// provide all three at offsets 0, 8 and 16.
	/// </summary>
	internal delegate int ProjectPointerDelegate01(double objx,	double objy,	double objz,	nint modelMatrix,	nint projMatrix,	nint viewport,	nint winx,	nint winy,	nint winz);
	/// <summary>
	/// count and the array's length are separate arguments, with stride between the buffer and
	/// itype. No relation among count, stride and Length is enforced by the type.
	/// </summary>
	internal delegate void NurbsCurveDelegate01(nint nobj,	int count,	float[] array,	int stride,	int itype);
	internal delegate void NurbsCurvePointerDelegate01(nint nobj,	int count,	nint array,	int stride,	int itype);
	/// <summary>
	/// ObjectFunctionDelegate02 has the same shape as ObjectFunctionDelegate01 but is a different
	/// type. The keep-alive rule for a function pointer passed as fn applies equally here.
	/// </summary>
	internal delegate void ObjectFunctionDelegate02(nint qobj,	int which,	nint fn);
	internal delegate void QuadricDrawStyleDelegate01(nint quadObject,	int drawStyle);
	internal delegate void QuadricNormalsDelegate01(nint quadObject,	int normals);
	internal delegate void QuadricOrientationDelegate01(nint quadObject,	int orientation);
	/// <summary>
	/// Unlike its int-typed neighbours, textureCoords is a byte, so it goes across as a single byte
	/// and accepts values from 0 to 255 at compile time.
	/// </summary>
	internal delegate void QuadricTextureDelegate01(nint quadObject,	byte textureCoords);
	/// <summary>
	/// Four types cover every mix of byte[] and nint for datain and dataout. A byte[] carries no
	/// element type, so wider data must be packed into bytes first. For example, 16 floats at 4
	/// bytes each fill a byte[] of 64. The int return is the only result channel besides the output
	/// buffer.
	/// </summary>
	internal delegate int ScaleImageDelegate01(int format,	int widthin,	int heightin,	int typein,	byte[] datain,	int widthout,	int heightout,	int typeout,	byte[] dataout);
	internal delegate int ScaleImageDelegate02(int format,	int widthin,	int heightin,	int typein,	byte[] datain,	int widthout,	int heightout,	int typeout,	nint dataout);
	internal delegate int ScaleImageDelegate03(int format,	int widthin,	int heightin,	int typein,	nint datain,	int widthout,	int heightout,	int typeout,	byte[] dataout);
	internal delegate int ScaleImageDelegate04(int format,	int widthin,	int heightin,	int typein,	nint datain,	int widthout,	int heightout,	int typeout,	nint dataout);
	/// <summary>
	/// Single-int types such as this one and ProgramObjectDelegate01 accept the same methods, but
	/// each call site must use the exact declared type when it stores or passes an instance.
	/// </summary>
	internal delegate void ProgramDelegate01(int program);
	internal delegate void ProgramObjectDelegate01(int programObj);
	/// <summary>
	/// The handle comes first as an nint, then one double and two ints. This order is shared with
	/// the disk type above: handle first, then geometry by value.
	/// </summary>
	internal delegate void SphereDelegate01(nint qobj,	double radius,	int slices,	int stacks);
	internal delegate void TessellatorDelegate01(nint tess);
	/// <summary>
	/// If the target keeps the address it receives after returning, the byte[] form is not enough,
	/// because pinning of an array argument lasts only for the duration of the call. In that case
	/// the nint form, with memory the caller holds fixed, is the one that stays valid.
	/// </summary>
	internal delegate void TessellatorPolygonDelegate01(nint tess,	byte[] polygon_data);
	internal delegate void TessellatorPolygonPointerDelegate01(nint tess,	nint polygon_data);
	/// <summary>
	/// Another callback slot typed as nint. The same rule holds: whatever delegate produced fn must
	/// stay reachable for as long as the target may call back.
	/// </summary>
	internal delegate void TessellatorCallbackDelegate01(nint tess,	int which,	nint fn);
	internal delegate void TessellatorDelegate02(nint tess);
	internal delegate void TessellatorDelegate03(nint tess);
	/// <summary>
	/// Three coordinates go in as separate doubles, so this form needs no buffer at all, unlike the
	/// array and pointer vertex-data variants further on.
	/// </summary>
	internal delegate void TessellatorVertexDelegate01(nint tess,	double x,	double y,	double z);
	internal delegate void TessellatorPropertyDelegate01(nint tess,	int which,	double value);
	/// <summary>
	/// Four types cover each pairing of double[] or nint for coords with byte[] or nint for data.
	/// In the array forms, coords and data are pinned only for the call, so the caller can reuse or
	/// drop them once it returns, unless the target kept their addresses.
	/// </summary>
	internal delegate void TessellatorVertexDataDelegate01(nint tess,	double[] coords,	byte[] data);
	internal delegate void TessellatorVertexDataDelegate02(nint tess,	double[] coords,	nint data);
	internal delegate void TessellatorVertexDataDelegate03(nint tess,	nint coords,	byte[] data);
	internal delegate void TessellatorVertexDataDelegate04(nint tess,	nint coords,	nint data);
	/// <summary>
	/// This is the mirror of the projection shape: three doubles in, three out doubles back. A
	/// managed target must assign objx, objy and objz on every return path, or the method will not
	/// compile as a match for this type.
	/// </summary>
	internal delegate int UnProjectDelegate01(double winx,	double winy,	double winz,	double[] modelMatrix,	double[] projMatrix,	int[] viewport,	out double objx,	out double objy,	out double objz);
	internal delegate int UnProjectPointerDelegate01(double winx,	double winy,	double winz,	nint modelMatrix,	nint projMatrix,	nint viewport,	nint objx,	nint objy,	nint objz);
	internal delegate void ProgramDelegate02(int program);
	internal delegate void ProgramObjectDelegate02(int programObj);
	/// <summary>
	/// All five parameters are ints. Every argument is a plain number, so nothing here pins memory
	/// or needs a keep-alive.
	/// </summary>
	internal delegate void VertexAttribBufferDelegate01(int id,	int itype,	int stride,	int buffer,	int offset);
	/// <summary>
	/// From here, each element type (byte, double, float, int) comes as an array form followed by
	/// an nint form that takes the same id.
	/// </summary>
	internal delegate void VertexAttribArrayDelegate01(int id,	byte[] addr);
	internal delegate void VertexAttribPointerDelegate01(int id,	nint addr);
	internal delegate void VertexAttribArrayDelegate02(int id,	double[] addr);
	internal delegate void VertexAttribPointerDelegate02(int id,	nint addr);
	internal delegate void VertexAttribArrayDelegate03(int id,	float[] addr);
	internal delegate void VertexAttribPointerDelegate03(int id,	nint addr);
	internal delegate void VertexAttribArrayDelegate04(int id,	int[] addr);
	internal delegate void VertexAttribPointerDelegate04(int id,	nint addr);
	/// <summary>
	/// These forms add itype and stride ahead of an array of byte, short, int, float or double,
	/// then close with one nint form. Only the array's element type separates them, so C#
	/// overload-like choice happens only through the delegate type the caller names.
	/// </summary>
	internal delegate void VertexAttribArrayDelegate05(int id,	int itype,	int stride,	byte[] addr);
	internal delegate void VertexAttribArrayDelegate06(int id,	int itype,	int stride,	short[] addr);
	internal delegate void VertexAttribArrayDelegate07(int id,	int itype,	int stride,	int[] addr);
	internal delegate void VertexAttribArrayDelegate08(int id,	int itype,	int stride,	float[] addr);
	internal delegate void VertexAttribArrayDelegate09(int id,	int itype,	int stride,	double[] addr);
	internal delegate void VertexAttribPointerDelegate05(int id,	int itype,	int stride,	nint addr);
	/// <summary>
	/// The short[], byte[] and int[] forms that follow also lack a count. How many elements the
	/// target reads is not visible in the signature.
	/// </summary>
	internal delegate void VertexAttribArrayDelegate10(int id,	short[] addr);
	internal delegate void VertexAttribPointerDelegate06(int id,	nint addr);
	internal delegate void VertexAttribArrayDelegate11(int id,	byte[] addr);
	internal delegate void VertexAttribPointerDelegate07(int id,	nint addr);
	internal delegate void VertexAttribArrayDelegate12(int id,	int[] addr);
	internal delegate void VertexAttribPointerDelegate08(int id,	nint addr);
	internal delegate void VertexAttribArrayDelegate13(int id,	short[] addr);
	internal delegate void VertexAttribPointerDelegate09(int id,	nint addr);
	/// <summary>
	/// Each component type (double, float, short, int, short again) appears as scalars, as an
	/// array, then as an address. The array forms carry no length. A double[] of length 1 still
	/// compiles against this family's array type, and reading the second element is up to the
	/// target.
	/// </summary>
	internal delegate void Vertex2DoubleDelegate01(double x,	double y);
	internal delegate void Vertex2DoubleArrayDelegate01(double[] v);
	internal delegate void Vertex2PointerDelegate01(nint v);
	internal delegate void Vertex2FloatDelegate01(float x,	float y);
	internal delegate void Vertex2FloatArrayDelegate01(float[] v);
	internal delegate void Vertex2PointerDelegate02(nint v);
	internal delegate void Vertex2ShortDelegate01(short x,	short y);
	internal delegate void Vertex2ShortArrayDelegate01(short[] v);
	internal delegate void Vertex2PointerDelegate03(nint v);
	internal delegate void Vertex2IntDelegate01(int x,	int y);
	internal delegate void Vertex2IntArrayDelegate01(int[] v);
	internal delegate void Vertex2PointerDelegate04(nint v);
	internal delegate void Vertex2ShortDelegate02(short x,	short y);
	internal delegate void Vertex2ShortArrayDelegate02(short[] v);
	internal delegate void Vertex2PointerDelegate05(nint v);
	/// <summary>
	/// This is the three-component version of the same family, with the same scalar, array and
	/// address forms for each element type.
	/// </summary>
	internal delegate void Vertex3DoubleDelegate01(double x,	double y,	double z);
	internal delegate void Vertex3DoubleArrayDelegate01(double[] v);
	internal delegate void Vertex3PointerDelegate01(nint v);
	internal delegate void Vertex3FloatDelegate01(float x,	float y,	float z);
	internal delegate void Vertex3FloatArrayDelegate01(float[] v);
	/// <summary>
	/// ref passes the caller's Vector3f variable itself, not a value produced for the call. The
	/// target can read it and reassign it, and the caller sees any reassignment. The variable must
	/// be definitely assigned before the call, as ref requires.
	/// </summary>
	internal delegate void Vertex3VectorDelegate01(ref Fenrivia.Graphics3D.Base.Vector3f v);
	internal delegate void Vertex3PointerDelegate02(nint v);
	internal delegate void Vertex3ShortDelegate01(short x,	short y,	short z);
	internal delegate void Vertex3ShortArrayDelegate01(short[] v);
	internal delegate void Vertex3PointerDelegate03(nint v);
	internal delegate void Vertex3IntDelegate01(int x,	int y,	int z);
	internal delegate void Vertex3IntArrayDelegate01(int[] v);
	internal delegate void Vertex3PointerDelegate04(nint v);
	internal delegate void Vertex3ShortDelegate02(short x,	short y,	short z);
	internal delegate void Vertex3ShortArrayDelegate02(short[] v);
	internal delegate void Vertex3PointerDelegate05(nint v);
	/// <summary>
	/// This is the four-component version of the family: four scalars, an array, or an address for
	/// each of double, float, short, int and short again.
	/// </summary>
	internal delegate void Vertex4DoubleDelegate01(double x,	double y,	double z,	double w);
	internal delegate void Vertex4DoubleArrayDelegate01(double[] v);
	internal delegate void Vertex4PointerDelegate01(nint v);
	internal delegate void Vertex4FloatDelegate01(float x,	float y,	float z,	float w);
	internal delegate void Vertex4FloatArrayDelegate01(float[] v);
	internal delegate void Vertex4PointerDelegate02(nint v);
	internal delegate void Vertex4ShortDelegate01(short x,	short y,	short z,	short w);
	internal delegate void Vertex4ShortArrayDelegate01(short[] v);
	internal delegate void Vertex4PointerDelegate03(nint v);
	internal delegate void Vertex4IntDelegate01(int x,	int y,	int z,	int w);
	internal delegate void Vertex4IntArrayDelegate01(int[] v);
	internal delegate void Vertex4PointerDelegate04(nint v);
	internal delegate void Vertex4ShortDelegate02(short x,	short y,	short z,	short w);
	internal delegate void Vertex4ShortArrayDelegate02(short[] v);
	internal delegate void Vertex4PointerDelegate05(nint v);
	/// <summary>
	/// Two ints passed by value. Since pname and iparam share a type, passing them in the wrong
	/// order still compiles.
	/// </summary>
	internal delegate void IntParameterDelegate01(int pname,	int iparam);
	/// <summary>
	/// length sits ahead of the array and is not checked against it. For example, a byte[] of 10
	/// with length 12 compiles, and only the target can notice the two extra bytes.
	/// </summary>
	internal delegate void ByteLengthPointerDelegate01(int length,	byte[] pointer);
	internal delegate void LengthPointerDelegate01(int length,	nint pointer);
	internal delegate void ByteLengthPointerDelegate02(int length,	byte[] pointer);
	internal delegate void LengthPointerDelegate02(int length,	nint pointer);
	/// <summary>
	/// The long indexed family starts here. An int index leads, followed by one to four components
	/// given as scalars, an array or an address. Each shape often appears under several names that
	/// remain separate types.
	/// </summary>
	internal delegate void IndexedDoubleDelegate01(int index,	double x);
	internal delegate void IndexedDoubleDelegate02(int index,	double x);
	internal delegate void IndexedDoubleDelegate03(int index,	double x);
	internal delegate void IndexedDoubleArrayDelegate01(int index,	double[] v);
	internal delegate void IndexedPointerDelegate01(int index,	nint v);
	internal delegate void IndexedDoubleArrayDelegate02(int index,	double[] v);
	internal delegate void IndexedPointerDelegate02(int index,	nint v);
	internal delegate void IndexedDoubleArrayDelegate03(int index,	double[] v);
	internal delegate void IndexedPointerDelegate03(int index,	nint v);
	internal delegate void IndexedFloatDelegate01(int index,	float x);
	internal delegate void IndexedFloatDelegate02(int index,	float x);
	internal delegate void IndexedFloatDelegate03(int index,	float x);
	internal delegate void IndexedFloatArrayDelegate01(int index,	float[] v);
	internal delegate void IndexedPointerDelegate04(int index,	nint v);
	internal delegate void IndexedFloatArrayDelegate02(int index,	float[] v);
	internal delegate void IndexedPointerDelegate05(int index,	nint v);
	internal delegate void IndexedFloatArrayDelegate03(int index,	float[] v);
	internal delegate void IndexedPointerDelegate06(int index,	nint v);
	internal delegate void IndexedShortDelegate01(int index,	short x);
	internal delegate void IndexedShortArrayDelegate01(int index,	short[] v);
	internal delegate void IndexedPointerDelegate07(int index,	nint v);
	internal delegate void IndexedShortDelegate02(int index,	short x);
	internal delegate void IndexedShortDelegate03(int index,	short x);
	internal delegate void IndexedShortDelegate04(int index,	short x);
	internal delegate void IndexedShortArrayDelegate02(int index,	short[] v);
	internal delegate void IndexedPointerDelegate08(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate03(int index,	short[] v);
	internal delegate void IndexedPointerDelegate09(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate04(int index,	short[] v);
	internal delegate void IndexedPointerDelegate10(int index,	nint v);
	/// <summary>
	/// Two components per call begin here. The double, float and short pair forms each come as
	/// three scalar types followed by their array and address forms.
	/// </summary>
	internal delegate void IndexedDoublePairDelegate01(int index,	double x,	double y);
	internal delegate void IndexedDoublePairDelegate02(int index,	double x,	double y);
	internal delegate void IndexedDoublePairDelegate03(int index,	double x,	double y);
	internal delegate void IndexedDoubleArrayDelegate04(int index,	double[] v);
	internal delegate void IndexedPointerDelegate11(int index,	nint v);
	internal delegate void IndexedDoubleArrayDelegate05(int index,	double[] v);
	internal delegate void IndexedPointerDelegate12(int index,	nint v);
	internal delegate void IndexedDoubleArrayDelegate06(int index,	double[] v);
	internal delegate void IndexedPointerDelegate13(int index,	nint v);
	internal delegate void IndexedFloatPairDelegate01(int index,	float x,	float y);
	internal delegate void IndexedFloatPairDelegate02(int index,	float x,	float y);
	internal delegate void IndexedFloatPairDelegate03(int index,	float x,	float y);
	internal delegate void IndexedFloatArrayDelegate04(int index,	float[] v);
	internal delegate void IndexedPointerDelegate14(int index,	nint v);
	internal delegate void IndexedFloatArrayDelegate05(int index,	float[] v);
	internal delegate void IndexedPointerDelegate15(int index,	nint v);
	internal delegate void IndexedFloatArrayDelegate06(int index,	float[] v);
	internal delegate void IndexedPointerDelegate16(int index,	nint v);
	internal delegate void IndexedShortPairDelegate01(int index,	short x,	short y);
	internal delegate void IndexedShortArrayDelegate05(int index,	short[] v);
	internal delegate void IndexedPointerDelegate17(int index,	nint v);
	internal delegate void IndexedShortPairDelegate02(int index,	short x,	short y);
	internal delegate void IndexedShortPairDelegate03(int index,	short x,	short y);
	internal delegate void IndexedShortPairDelegate04(int index,	short x,	short y);
	internal delegate void IndexedShortArrayDelegate06(int index,	short[] v);
	internal delegate void IndexedPointerDelegate18(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate07(int index,	short[] v);
	internal delegate void IndexedPointerDelegate19(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate08(int index,	short[] v);
	internal delegate void IndexedPointerDelegate20(int index,	nint v);
	/// <summary>
	/// Three components per call, laid out the same way as the pairs: three scalar types per
	/// element type, then array and address forms.
	/// </summary>
	internal delegate void IndexedDoubleTripleDelegate01(int index,	double x,	double y,	double z);
	internal delegate void IndexedDoubleTripleDelegate02(int index,	double x,	double y,	double z);
	internal delegate void IndexedDoubleTripleDelegate03(int index,	double x,	double y,	double z);
	internal delegate void IndexedDoubleArrayDelegate07(int index,	double[] v);
	internal delegate void IndexedPointerDelegate21(int index,	nint v);
	internal delegate void IndexedDoubleArrayDelegate08(int index,	double[] v);
	internal delegate void IndexedPointerDelegate22(int index,	nint v);
	internal delegate void IndexedDoubleArrayDelegate09(int index,	double[] v);
	internal delegate void IndexedPointerDelegate23(int index,	nint v);
	internal delegate void IndexedFloatTripleDelegate01(int index,	float x,	float y,	float z);
	internal delegate void IndexedFloatTripleDelegate02(int index,	float x,	float y,	float z);
	internal delegate void IndexedFloatTripleDelegate03(int index,	float x,	float y,	float z);
	internal delegate void IndexedFloatArrayDelegate07(int index,	float[] v);
	internal delegate void IndexedPointerDelegate24(int index,	nint v);
	internal delegate void IndexedFloatArrayDelegate08(int index,	float[] v);
	internal delegate void IndexedPointerDelegate25(int index,	nint v);
	internal delegate void IndexedFloatArrayDelegate09(int index,	float[] v);
	internal delegate void IndexedPointerDelegate26(int index,	nint v);
	internal delegate void IndexedShortTripleDelegate01(int index,	short x,	short y,	short z);
	internal delegate void IndexedShortArrayDelegate09(int index,	short[] v);
	internal delegate void IndexedPointerDelegate27(int index,	nint v);
	internal delegate void IndexedShortTripleDelegate02(int index,	short x,	short y,	short z);
	internal delegate void IndexedShortTripleDelegate03(int index,	short x,	short y,	short z);
	internal delegate void IndexedShortTripleDelegate04(int index,	short x,	short y,	short z);
	internal delegate void IndexedShortArrayDelegate10(int index,	short[] v);
	internal delegate void IndexedPointerDelegate28(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate11(int index,	short[] v);
	internal delegate void IndexedPointerDelegate29(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate12(int index,	short[] v);
	internal delegate void IndexedPointerDelegate30(int index,	nint v);
	/// <summary>
	/// These byte[] forms take just an index and the array. A byte element is 1 byte against 8 for
	/// a double, so the same element count occupies an eighth of the memory.
	/// </summary>
	internal delegate void IndexedByteArrayDelegate01(int index,	byte[] v);
	internal delegate void IndexedPointerDelegate31(int index,	nint v);
	internal delegate void IndexedByteArrayDelegate02(int index,	byte[] v);
	internal delegate void IndexedPointerDelegate32(int index,	nint v);
	/// <summary>
	/// Four components per call. The remaining indexed forms bring in int[] and byte[] arrays and
	/// byte scalars alongside double, float and short.
	/// </summary>
	internal delegate void IndexedDoubleQuadDelegate01(int index,	double x,	double y,	double z,	double w);
	internal delegate void IndexedDoubleQuadDelegate02(int index,	double x,	double y,	double z,	double w);
	internal delegate void IndexedDoubleQuadDelegate03(int index,	double x,	double y,	double z,	double w);
	internal delegate void IndexedDoubleArrayDelegate10(int index,	double[] v);
	internal delegate void IndexedPointerDelegate33(int index,	nint v);
	internal delegate void IndexedDoubleArrayDelegate11(int index,	double[] v);
	internal delegate void IndexedPointerDelegate34(int index,	nint v);
	internal delegate void IndexedDoubleArrayDelegate12(int index,	double[] v);
	internal delegate void IndexedPointerDelegate35(int index,	nint v);
	internal delegate void IndexedFloatQuadDelegate01(int index,	float x,	float y,	float z,	float w);
	internal delegate void IndexedFloatQuadDelegate02(int index,	float x,	float y,	float z,	float w);
	internal delegate void IndexedFloatQuadDelegate03(int index,	float x,	float y,	float z,	float w);
	internal delegate void IndexedFloatArrayDelegate10(int index,	float[] v);
	internal delegate void IndexedPointerDelegate36(int index,	nint v);
	internal delegate void IndexedFloatArrayDelegate11(int index,	float[] v);
	internal delegate void IndexedPointerDelegate37(int index,	nint v);
	internal delegate void IndexedFloatArrayDelegate12(int index,	float[] v);
	internal delegate void IndexedPointerDelegate38(int index,	nint v);
	internal delegate void IndexedShortQuadDelegate01(int index,	short x,	short y,	short z,	short w);
	internal delegate void IndexedShortArrayDelegate13(int index,	short[] v);
	internal delegate void IndexedPointerDelegate39(int index,	nint v);
	internal delegate void IndexedIntArrayDelegate01(int index,	int[] v);
	internal delegate void IndexedPointerDelegate40(int index,	nint v);
	internal delegate void IndexedIntArrayDelegate02(int index,	int[] v);
	internal delegate void IndexedPointerDelegate41(int index,	nint v);
	internal delegate void IndexedByteArrayDelegate03(int index,	byte[] v);
	internal delegate void IndexedPointerDelegate42(int index,	nint v);
	internal delegate void IndexedByteArrayDelegate04(int index,	byte[] v);
	internal delegate void IndexedPointerDelegate43(int index,	nint v);
	internal delegate void IndexedIntArrayDelegate03(int index,	int[] v);
	internal delegate void IndexedPointerDelegate44(int index,	nint v);
	internal delegate void IndexedIntArrayDelegate04(int index,	int[] v);
	internal delegate void IndexedPointerDelegate45(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate14(int index,	short[] v);
	internal delegate void IndexedPointerDelegate46(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate15(int index,	short[] v);
	internal delegate void IndexedPointerDelegate47(int index,	nint v);
	/// <summary>
	/// Byte quads pass four separate bytes after the index, so each component is limited to 0 to
	/// 255 at compile time.
	/// </summary>
	internal delegate void IndexedByteQuadDelegate01(int index,	byte x,	byte y,	byte z,	byte w);
	internal delegate void IndexedByteQuadDelegate02(int index,	byte x,	byte y,	byte z,	byte w);
	internal delegate void IndexedByteArrayDelegate05(int index,	byte[] v);
	internal delegate void IndexedPointerDelegate48(int index,	nint v);
	internal delegate void IndexedByteArrayDelegate06(int index,	byte[] v);
	internal delegate void IndexedPointerDelegate49(int index,	nint v);
	internal delegate void IndexedIntArrayDelegate05(int index,	int[] v);
	internal delegate void IndexedPointerDelegate50(int index,	nint v);
	internal delegate void IndexedIntArrayDelegate06(int index,	int[] v);
	internal delegate void IndexedPointerDelegate51(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate16(int index,	short[] v);
	internal delegate void IndexedPointerDelegate52(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate17(int index,	short[] v);
	internal delegate void IndexedPointerDelegate53(int index,	nint v);
	internal delegate void IndexedShortQuadDelegate02(int index,	short x,	short y,	short z,	short w);
	internal delegate void IndexedShortQuadDelegate03(int index,	short x,	short y,	short z,	short w);
	internal delegate void IndexedShortQuadDelegate04(int index,	short x,	short y,	short z,	short w);
	internal delegate void IndexedShortArrayDelegate18(int index,	short[] v);
	internal delegate void IndexedPointerDelegate54(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate19(int index,	short[] v);
	internal delegate void IndexedPointerDelegate55(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate20(int index,	short[] v);
	internal delegate void IndexedPointerDelegate56(int index,	nint v);
	internal delegate void IndexedByteQuadDelegate03(int index,	byte x,	byte y,	byte z,	byte w);
	internal delegate void IndexedByteArrayDelegate07(int index,	byte[] v);
	internal delegate void IndexedPointerDelegate57(int index,	nint v);
	internal delegate void IndexedByteArrayDelegate08(int index,	byte[] v);
	internal delegate void IndexedPointerDelegate58(int index,	nint v);
	internal delegate void IndexedByteArrayDelegate09(int index,	byte[] v);
	internal delegate void IndexedPointerDelegate59(int index,	nint v);
	internal delegate void IndexedIntArrayDelegate07(int index,	int[] v);
	internal delegate void IndexedPointerDelegate60(int index,	nint v);
	internal delegate void IndexedIntArrayDelegate08(int index,	int[] v);
	internal delegate void IndexedPointerDelegate61(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate21(int index,	short[] v);
	internal delegate void IndexedPointerDelegate62(int index,	nint v);
	internal delegate void IndexedShortArrayDelegate22(int index,	short[] v);
	internal delegate void IndexedPointerDelegate63(int index,	nint v);
	/// <summary>
	/// The first run has seven types: one form with two trailing ints (buffer, offset), then
	/// byte[], short[], int[], float[], double[] and nint. A second run of six array and address
	/// forms follows with the same leading parameters. normalized is a byte, so it crosses one byte
	/// wide.
	/// </summary>
	internal delegate void VertexAttribPointerSizeDelegate01(int index,	int size,	int itype,	byte normalized,	int stride,	int buffer,	int offset);
	internal delegate void VertexAttribPointerSizeDelegate02(int index,	int size,	int itype,	byte normalized,	int stride,	byte[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate03(int index,	int size,	int itype,	byte normalized,	int stride,	short[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate04(int index,	int size,	int itype,	byte normalized,	int stride,	int[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate05(int index,	int size,	int itype,	byte normalized,	int stride,	float[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate06(int index,	int size,	int itype,	byte normalized,	int stride,	double[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate07(int index,	int size,	int itype,	byte normalized,	int stride,	nint pointer);
	/// <summary>
	/// The second run repeats the array and address forms with the same parameter list. These are
	/// distinct types from the first run, so an instance of one run cannot be stored where the
	/// other is expected.
	/// </summary>
	internal delegate void VertexAttribPointerSizeDelegate08(int index,	int size,	int itype,	byte normalized,	int stride,	byte[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate09(int index,	int size,	int itype,	byte normalized,	int stride,	short[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate10(int index,	int size,	int itype,	byte normalized,	int stride,	int[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate11(int index,	int size,	int itype,	byte normalized,	int stride,	float[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate12(int index,	int size,	int itype,	byte normalized,	int stride,	double[] pointer);
	internal delegate void VertexAttribPointerSizeDelegate13(int index,	int size,	int itype,	byte normalized,	int stride,	nint pointer);
	/// <summary>
	/// This variant drops normalized and keeps fsize, itype and stride before the buffer. It still
	/// offers five array element types plus one nint form.
	/// </summary>
	internal delegate void VertexAttribPointerFsizeDelegate01(int index,	int fsize,	int itype,	int stride,	byte[] pointer);
	internal delegate void VertexAttribPointerFsizeDelegate02(int index,	int fsize,	int itype,	int stride,	short[] pointer);
	internal delegate void VertexAttribPointerFsizeDelegate03(int index,	int fsize,	int itype,	int stride,	int[] pointer);
	internal delegate void VertexAttribPointerFsizeDelegate04(int index,	int fsize,	int itype,	int stride,	float[] pointer);
	internal delegate void VertexAttribPointerFsizeDelegate05(int index,	int fsize,	int itype,	int stride,	double[] pointer);
	internal delegate void VertexAttribPointerFsizeDelegate06(int index,	int fsize,	int itype,	int stride,	nint pointer);
	/// <summary>
	/// These counted indexed forms insert an int between index and buffer. Some name it n and some
	/// count, but both sit in the same position with the same type, so calls are written
	/// identically.
	/// </summary>
	internal delegate void IndexedDoubleCountArrayDelegate01(int index,	int count,	double[] v);
	internal delegate void IndexedPointerCountDelegate01(int index,	int count,	nint v);
	internal delegate void IndexedFloatCountArrayDelegate01(int index,	int count,	float[] v);
	internal delegate void IndexedPointerCountDelegate02(int index,	int count,	nint v);
	internal delegate void IndexedShortNCountArrayDelegate01(int index,	int n,	short[] v);
	internal delegate void IndexedPointerNCountDelegate01(int index,	int n,	nint v);
	internal delegate void IndexedShortCountArrayDelegate01(int index,	int count,	short[] v);
	internal delegate void IndexedPointerCountDelegate03(int index,	int count,	nint v);
	internal delegate void IndexedDoubleCountArrayDelegate02(int index,	int count,	double[] v);
	internal delegate void IndexedPointerCountDelegate04(int index,	int count,	nint v);
	internal delegate void IndexedFloatCountArrayDelegate02(int index,	int count,	float[] v);
	internal delegate void IndexedPointerCountDelegate05(int index,	int count,	nint v);
	internal delegate void IndexedShortNCountArrayDelegate02(int index,	int n,	short[] v);
	internal delegate void IndexedPointerNCountDelegate02(int index,	int n,	nint v);
	internal delegate void IndexedShortCountArrayDelegate02(int index,	int count,	short[] v);
	internal delegate void IndexedPointerCountDelegate06(int index,	int count,	nint v);
	internal delegate void IndexedDoubleCountArrayDelegate03(int index,	int count,	double[] v);
	internal delegate void IndexedPointerCountDelegate07(int index,	int count,	nint v);
	internal delegate void IndexedFloatCountArrayDelegate03(int index,	int count,	float[] v);
	internal delegate void IndexedPointerCountDelegate08(int index,	int count,	nint v);
	internal delegate void IndexedShortNCountArrayDelegate03(int index,	int n,	short[] v);
	internal delegate void IndexedPointerNCountDelegate03(int index,	int n,	nint v);
	internal delegate void IndexedShortCountArrayDelegate03(int index,	int count,	short[] v);
	internal delegate void IndexedPointerCountDelegate09(int index,	int count,	nint v);
	internal delegate void IndexedDoubleCountArrayDelegate04(int index,	int count,	double[] v);
	internal delegate void IndexedPointerCountDelegate10(int index,	int count,	nint v);
	internal delegate void IndexedFloatCountArrayDelegate04(int index,	int count,	float[] v);
	internal delegate void IndexedPointerCountDelegate11(int index,	int count,	nint v);
	internal delegate void IndexedShortNCountArrayDelegate04(int index,	int n,	short[] v);
	internal delegate void IndexedPointerNCountDelegate04(int index,	int n,	nint v);
	internal delegate void IndexedShortCountArrayDelegate04(int index,	int count,	short[] v);
	internal delegate void IndexedPointerCountDelegate12(int index,	int count,	nint v);
	internal delegate void IndexedByteCountArrayDelegate01(int index,	int count,	byte[] v);
	internal delegate void IndexedPointerCountDelegate13(int index,	int count,	nint v);
	/// <summary>
	/// Takes one int. This shape is also shared by the buffer and program types, so only the
	/// declared type separates them.
	/// </summary>
	internal delegate void CountDelegate01(int count);
	/// <summary>
	/// Same layout as the int parameter forms, but the second argument is a float. Passing an int
	/// literal there converts it to float implicitly; passing a double does not.
	/// </summary>
	internal delegate void IntParameterFloatDelegate01(int pname,	float fparam);
	internal delegate void IntParameterDelegate02(int pname,	int iparam);
	/// <summary>
	/// size, itype and stride lead, then one buffer given as short[], int[], float[], double[] or
	/// nint. The array forms are pinned only while the call runs.
	/// </summary>
	internal delegate void StrideShortPointerDelegate01(int size,	int itype,	int stride,	short[] pointer);
	internal delegate void StrideIntPointerDelegate01(int size,	int itype,	int stride,	int[] pointer);
	internal delegate void StrideFloatPointerDelegate01(int size,	int itype,	int stride,	float[] pointer);
	internal delegate void StrideDoublePointerDelegate01(int size,	int itype,	int stride,	double[] pointer);
	internal delegate void StridePointerDelegate01(int size,	int itype,	int stride,	nint pointer);
	/// <summary>
	/// These forms add a count before the buffer. As elsewhere, count is separate from Length and
	/// unchecked by the type.
	/// </summary>
	internal delegate void StrideCountShortPointerDelegate01(int size,	int itype,	int stride,	int count,	short[] pointer);
	internal delegate void StrideCountIntPointerDelegate01(int size,	int itype,	int stride,	int count,	int[] pointer);
	internal delegate void StrideCountFloatPointerDelegate01(int size,	int itype,	int stride,	int count,	float[] pointer);
	internal delegate void StrideCountDoublePointerDelegate01(int size,	int itype,	int stride,	int count,	double[] pointer);
	internal delegate void StrideCountPointerDelegate01(int size,	int itype,	int stride,	int count,	nint pointer);
	/// <summary>
	/// ref nint lets the target replace the caller's nint variable. When marshalled, it becomes the
	/// address of that variable, so the target receives a pointer to a pointer. The caller's
	/// variable must be assigned before the call. ptrstride follows as a plain int.
	/// </summary>
	internal delegate void StrideRefPointerDelegate01(int size,	int itype,	int stride,	ref nint pointer,	int ptrstride);
	/// <summary>
	/// This form omits stride and ptrstride but keeps the ref nint. The caller again hands over its
	/// own variable, and any change the target makes shows up in it afterwards.
	/// </summary>
	internal delegate void RefPointerDelegate01(int size,	int itype,	ref nint pointer);
	/// <summary>
	/// The stream family crosses one to four components with double, float, int and short. Each
	/// combination comes as scalar, array and address forms, giving 4 × 4 × 3 = 48 types, all led
	/// by an int stream.
	/// </summary>
	internal delegate void StreamDoubleDelegate01(int stream,	double x);
	internal delegate void StreamDoubleArrayDelegate01(int stream,	double[] coords);
	internal delegate void StreamPointerDelegate01(int stream,	nint coords);
	internal delegate void StreamFloatDelegate01(int stream,	float x);
	internal delegate void StreamFloatArrayDelegate01(int stream,	float[] coords);
	internal delegate void StreamPointerDelegate02(int stream,	nint coords);
	internal delegate void StreamIntDelegate01(int stream,	int x);
	internal delegate void StreamIntArrayDelegate01(int stream,	int[] coords);
	internal delegate void StreamPointerDelegate03(int stream,	nint coords);
	internal delegate void StreamShortDelegate01(int stream,	short x);
	internal delegate void StreamShortArrayDelegate01(int stream,	short[] coords);
	internal delegate void StreamPointerDelegate04(int stream,	nint coords);
	/// <summary>
	/// Two components per call from here. Scalar forms pass x and y by value, and the array forms
	/// give no length.
	/// </summary>
	internal delegate void StreamDoublePairDelegate01(int stream,	double x,	double y);
	internal delegate void StreamDoubleArrayDelegate02(int stream,	double[] coords);
	internal delegate void StreamPointerDelegate05(int stream,	nint coords);
	internal delegate void StreamFloatPairDelegate01(int stream,	float x,	float y);
	internal delegate void StreamFloatArrayDelegate02(int stream,	float[] coords);
	internal delegate void StreamPointerDelegate06(int stream,	nint coords);
	internal delegate void StreamIntPairDelegate01(int stream,	int x,	int y);
	internal delegate void StreamIntArrayDelegate02(int stream,	int[] coords);
	internal delegate void StreamPointerDelegate07(int stream,	nint coords);
	internal delegate void StreamShortPairDelegate01(int stream,	short x,	short y);
	internal delegate void StreamShortArrayDelegate02(int stream,	short[] coords);
	internal delegate void StreamPointerDelegate08(int stream,	nint coords);
	/// <summary>
	/// Three components per call. Each element type again comes as a scalar form, an array form and
	/// an address form.
	/// </summary>
	internal delegate void StreamDoubleTripleDelegate01(int stream,	double x,	double y,	double z);
	internal delegate void StreamDoubleArrayDelegate03(int stream,	double[] coords);
	internal delegate void StreamPointerDelegate09(int stream,	nint coords);
	internal delegate void StreamFloatTripleDelegate01(int stream,	float x,	float y,	float z);
	internal delegate void StreamFloatArrayDelegate03(int stream,	float[] coords);
	internal delegate void StreamPointerDelegate10(int stream,	nint coords);
	internal delegate void StreamIntTripleDelegate01(int stream,	int x,	int y,	int z);
	internal delegate void StreamIntArrayDelegate03(int stream,	int[] coords);
	internal delegate void StreamPointerDelegate11(int stream,	nint coords);
	internal delegate void StreamShortTripleDelegate01(int stream,	short x,	short y,	short z);
	internal delegate void StreamShortArrayDelegate03(int stream,	short[] coords);
	internal delegate void StreamPointerDelegate12(int stream,	nint coords);
	/// <summary>
	/// Four components per call, which closes the stream family with the same three forms per
	/// element type.
	/// </summary>
	internal delegate void StreamDoubleQuadDelegate01(int stream,	double x,	double y,	double z,	double w);
	internal delegate void StreamDoubleArrayDelegate04(int stream,	double[] coords);
	internal delegate void StreamPointerDelegate13(int stream,	nint coords);
	internal delegate void StreamFloatQuadDelegate01(int stream,	float x,	float y,	float z,	float w);
	internal delegate void StreamFloatArrayDelegate04(int stream,	float[] coords);
	internal delegate void StreamPointerDelegate14(int stream,	nint coords);
	internal delegate void StreamIntQuadDelegate01(int stream,	int x,	int y,	int z,	int w);
	internal delegate void StreamIntArrayDelegate04(int stream,	int[] coords);
	internal delegate void StreamPointerDelegate15(int stream,	nint coords);
	internal delegate void StreamShortQuadDelegate01(int stream,	short x,	short y,	short z,	short w);
	internal delegate void StreamShortArrayDelegate04(int stream,	short[] coords);
	internal delegate void StreamPointerDelegate16(int stream,	nint coords);
	/// <summary>
	/// A single weight comes as a float, as a float[] or as an address, then the same for short.
	/// There is no count, so the target alone decides how many values an array or address covers.
	/// </summary>
	internal delegate void WeightFloatDelegate01(float weight);
	internal delegate void WeightFloatArrayDelegate01(float[] weight);
	internal delegate void WeightPointerDelegate01(nint weight);
	internal delegate void WeightShortDelegate01(short weight);
	internal delegate void WeightShortArrayDelegate01(short[] weight);
	internal delegate void WeightPointerDelegate02(nint weight);
	/// <summary>
	/// These forms pair size, itype and stride with byte[], short[], int[], float[] or double[],
	/// followed by one nint form. A matching second run comes further down.
	/// </summary>
	internal delegate void StrideByteArrayPointerDelegate01(int size,	int itype,	int stride,	byte[] pointer);
	internal delegate void StrideShortArrayPointerDelegate01(int size,	int itype,	int stride,	short[] pointer);
	internal delegate void StrideIntArrayPointerDelegate01(int size,	int itype,	int stride,	int[] pointer);
	internal delegate void StrideFloatArrayPointerDelegate01(int size,	int itype,	int stride,	float[] pointer);
	internal delegate void StrideDoubleArrayPointerDelegate01(int size,	int itype,	int stride,	double[] pointer);
	internal delegate void StridePointerDelegate17(int size,	int itype,	int stride,	nint pointer);
	/// <summary>
	/// Four ints passed by value. x and width, or y and height, can be swapped without a compile
	/// error.
	/// </summary>
	internal delegate void RectangleDelegate01(int x,	int y,	int width,	int height);
	/// <summary>
	/// size and the weights array are independent. A size larger than weights.Length compiles, and
	/// any check belongs to the target.
	/// </summary>
	internal delegate void SizeByteWeightsDelegate01(int size,	byte[] weights);
	internal delegate void SizeWeightsPointerDelegate01(int size,	nint weights);
	internal delegate void SizeDoubleWeightsDelegate01(int size,	double[] weights);
	internal delegate void SizeWeightsPointerDelegate02(int size,	nint weights);
	internal delegate void SizeFloatWeightsDelegate01(int size,	float[] weights);
	internal delegate void SizeWeightsPointerDelegate03(int size,	nint weights);
	internal delegate void SizeIntWeightsDelegate01(int size,	int[] weights);
	internal delegate void SizeWeightsPointerDelegate04(int size,	nint weights);
	/// <summary>
	/// This second run has the same parameter lists as the earlier stride run but distinct types,
	/// so instances do not cross between the two.
	/// </summary>
	internal delegate void StrideByteArrayPointerDelegate02(int size,	int itype,	int stride,	byte[] pointer);
	internal delegate void StrideShortArrayPointerDelegate02(int size,	int itype,	int stride,	short[] pointer);
	internal delegate void StrideIntArrayPointerDelegate02(int size,	int itype,	int stride,	int[] pointer);
	internal delegate void StrideFloatArrayPointerDelegate02(int size,	int itype,	int stride,	float[] pointer);
	internal delegate void StrideDoubleArrayPointerDelegate02(int size,	int itype,	int stride,	double[] pointer);
	internal delegate void StridePointerDelegate18(int size,	int itype,	int stride,	nint pointer);
	/// <summary>
	/// More size-plus-weights forms with short[], byte[] and int[], each followed by an address
	/// form.
	/// </summary>
	internal delegate void SizeShortWeightsDelegate01(int size,	short[] weights);
	internal delegate void SizeWeightsPointerDelegate05(int size,	nint weights);
	internal delegate void SizeByteWeightsDelegate02(int size,	byte[] weights);
	internal delegate void SizeWeightsPointerDelegate06(int size,	nint weights);
	internal delegate void SizeIntWeightsDelegate02(int size,	int[] weights);
	internal delegate void SizeWeightsPointerDelegate07(int size,	nint weights);
	internal delegate void SizeShortWeightsDelegate02(int size,	short[] weights);
	internal delegate void SizeWeightsPointerDelegate08(int size,	nint weights);
	/// <summary>
	/// The second vertex family gives three scalar types per element type, then three array and
	/// address pairs. The double, float, int and short groups each span nine types.
	/// </summary>
	internal delegate void Vertex2DoubleDelegate02(double x,	double y);
	internal delegate void Vertex2DoubleDelegate03(double x,	double y);
	internal delegate void Vertex2DoubleDelegate04(double x,	double y);
	internal delegate void Vertex2DoubleArrayDelegate02(double[] v);
	internal delegate void Vertex2PointerDelegate06(nint v);
	internal delegate void Vertex2DoubleArrayDelegate03(double[] v);
	internal delegate void Vertex2PointerDelegate07(nint v);
	internal delegate void Vertex2DoubleArrayDelegate04(double[] v);
	internal delegate void Vertex2PointerDelegate08(nint v);
	internal delegate void Vertex2FloatDelegate02(float x,	float y);
	internal delegate void Vertex2FloatDelegate03(float x,	float y);
	internal delegate void Vertex2FloatDelegate04(float x,	float y);
	internal delegate void Vertex2FloatArrayDelegate02(float[] v);
	internal delegate void Vertex2PointerDelegate09(nint v);
	internal delegate void Vertex2FloatArrayDelegate03(float[] v);
	internal delegate void Vertex2PointerDelegate10(nint v);
	internal delegate void Vertex2FloatArrayDelegate04(float[] v);
	internal delegate void Vertex2PointerDelegate11(nint v);
	internal delegate void Vertex2IntDelegate02(int x,	int y);
	internal delegate void Vertex2IntDelegate03(int x,	int y);
	internal delegate void Vertex2IntDelegate04(int x,	int y);
	internal delegate void Vertex2IntArrayDelegate02(int[] v);
	internal delegate void Vertex2PointerDelegate12(nint v);
	internal delegate void Vertex2IntArrayDelegate03(int[] v);
	internal delegate void Vertex2PointerDelegate13(nint v);
	internal delegate void Vertex2IntArrayDelegate04(int[] v);
	internal delegate void Vertex2PointerDelegate14(nint v);
	internal delegate void Vertex2ShortDelegate03(short x,	short y);
	internal delegate void Vertex2ShortDelegate04(short x,	short y);
	internal delegate void Vertex2ShortDelegate05(short x,	short y);
	internal delegate void Vertex2ShortArrayDelegate03(short[] v);
	internal delegate void Vertex2PointerDelegate15(nint v);
	internal delegate void Vertex2ShortArrayDelegate04(short[] v);
	internal delegate void Vertex2PointerDelegate16(nint v);
	internal delegate void Vertex2ShortArrayDelegate05(short[] v);
	internal delegate void Vertex2PointerDelegate17(nint v);
	/// <summary>
	/// The three-component version of the second vertex family, laid out the same way for double,
	/// float, int and short.
	/// </summary>
	internal delegate void Vertex3DoubleDelegate02(double x,	double y,	double z);
	internal delegate void Vertex3DoubleDelegate03(double x,	double y,	double z);
	internal delegate void Vertex3DoubleDelegate04(double x,	double y,	double z);
	internal delegate void Vertex3DoubleArrayDelegate02(double[] v);
	internal delegate void Vertex3PointerDelegate06(nint v);
	internal delegate void Vertex3DoubleArrayDelegate03(double[] v);
	internal delegate void Vertex3PointerDelegate07(nint v);
	internal delegate void Vertex3DoubleArrayDelegate04(double[] v);
	internal delegate void Vertex3PointerDelegate08(nint v);
	internal delegate void Vertex3FloatDelegate02(float x,	float y,	float z);
	internal delegate void Vertex3FloatDelegate03(float x,	float y,	float z);
	internal delegate void Vertex3FloatDelegate04(float x,	float y,	float z);
	internal delegate void Vertex3FloatArrayDelegate02(float[] v);
	internal delegate void Vertex3PointerDelegate09(nint v);
	internal delegate void Vertex3FloatArrayDelegate03(float[] v);
	internal delegate void Vertex3PointerDelegate10(nint v);
	internal delegate void Vertex3FloatArrayDelegate04(float[] v);
	internal delegate void Vertex3PointerDelegate11(nint v);
	internal delegate void Vertex3IntDelegate02(int x,	int y,	int z);
	internal delegate void Vertex3IntDelegate03(int x,	int y,	int z);
	internal delegate void Vertex3IntDelegate04(int x,	int y,	int z);
	internal delegate void Vertex3IntArrayDelegate02(int[] v);
	internal delegate void Vertex3PointerDelegate12(nint v);
	internal delegate void Vertex3IntArrayDelegate03(int[] v);
	internal delegate void Vertex3PointerDelegate13(nint v);
	internal delegate void Vertex3IntArrayDelegate04(int[] v);
	internal delegate void Vertex3PointerDelegate14(nint v);
	internal delegate void Vertex3ShortDelegate03(short x,	short y,	short z);
	internal delegate void Vertex3ShortDelegate04(short x,	short y,	short z);
	internal delegate void Vertex3ShortDelegate05(short x,	short y,	short z);
	internal delegate void Vertex3ShortArrayDelegate03(short[] v);
	internal delegate void Vertex3PointerDelegate15(nint v);
	internal delegate void Vertex3ShortArrayDelegate04(short[] v);
	internal delegate void Vertex3PointerDelegate16(nint v);
	internal delegate void Vertex3ShortArrayDelegate05(short[] v);
	internal delegate void Vertex3PointerDelegate17(nint v);
	/// <summary>
	/// The four-component tail has one scalar type, one array type and one address type for each of
	/// double and float, then int scalars and an int[] form.
	/// </summary>
	internal delegate void Vertex4DoubleDelegate02(double x,	double y,	double z,	double w);
	internal delegate void Vertex4DoubleArrayDelegate02(double[] v);
	internal delegate void Vertex4PointerDelegate06(nint v);
	internal delegate void Vertex4FloatDelegate02(float x,	float y,	float z,	float w);
	internal delegate void Vertex4FloatArrayDelegate02(float[] v);
	internal delegate void Vertex4PointerDelegate07(nint v);
	internal delegate void Vertex4IntDelegate02(int x,	int y,	int z,	int w);
	internal delegate void Vertex4IntArrayDelegate02(int[] v);
}
