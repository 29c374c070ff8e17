using System;
using System.Security;
using System.Windows.Forms;

using Fenrivia.Graphics3D;

namespace Support
{
#pragma warning disable 1591

    using System;
    using Fenrivia.Graphics3D.Base;
        
    internal partial class GlFunctionDelegates {
        #region Delegates

        /// <summary>
        /// Takes a texture coordinate set and a vertex as two float arrays. Shapes 001 to 004 cover
        /// every array-or-IntPtr choice for tc and v, with v changing fastest: 001 both arrays, 002
        /// v as IntPtr, 003 tc as IntPtr, 004 both. No length travels with either array, so each
        /// must already hold at least as many elements as the callee reads.
        /// </summary>
        public delegate void TexCoordVertexFloatArraysCb001(
            float[] tc,
            float[] v);

        /// <summary>
        /// Here v crosses as a bare address. The marshaler pins only array arguments, so the caller
        /// must keep the memory behind v fixed and valid until the call returns.
        /// </summary>
        public delegate void TexCoordFloatVertexPointerCb002(
            float[] tc,
            IntPtr v);

        /// <summary>
        /// This is the mirror of the shape above: tc is a bare address and v is a pinned float
        /// array.
        /// </summary>
        public delegate void TexCoordPointerVertexFloatCb003(
            IntPtr tc,
            float[] v);

        /// <summary>
        /// Both buffers are plain IntPtr values and pass through untouched. IntPtr.Zero arrives as
        /// a null address, because nothing in the signature checks for it.
        /// </summary>
        public delegate void TexCoordVertexPointersCb004(
            IntPtr tc,
            IntPtr v);

        /// <summary>
        /// Starts a run of single-set shapes, 005 to 032, repeated for each element type and
        /// component count. Each run goes scalar values first, then an array, then a raw address.
        /// The two shorts cross as two 16-bit values by copy.
        /// </summary>
        public delegate void ShortPairCb005(
            short s,
            short t);

        /// <summary>
        /// short[] is blittable, so under default marshaling it is pinned and the callee reads the
        /// caller's own storage without a copy. A null array arrives as a null pointer.
        /// </summary>
        public delegate void ShortArrayCb006(
            short[] v);

        /// <summary>
        /// This has the same parameter list as PointerCb010, PointerCb013 and the many other
        /// single-IntPtr delegates below, but each is its own type. A delegate instance of one type
        /// cannot be assigned to a variable of another; it has to be rebuilt from the method or
        /// from the instance's Invoke.
        /// </summary>
        public delegate void PointerCb007(
            IntPtr v);

        /// <summary>
        /// Two 32-bit ints cross by value. The int[] and address forms for the same pair follow
        /// directly.
        /// </summary>
        public delegate void IntPairCb008(
            int s,
            int t);

        public delegate void IntArrayCb009(
            int[] v);

        public delegate void PointerCb010(
            IntPtr v);

        /// <summary>
        /// This repeats the parameter list of ShortPairCb005 exactly, and the next two delegates
        /// repeat 006 and 007. Keeping them as distinct types lets each bound entry point keep its
        /// own delegate type.
        /// </summary>
        public delegate void ShortPairCb011(
            short s,
            short t);

        public delegate void ShortArrayCb012(
            short[] v);

        public delegate void PointerCb013(
            IntPtr v);

        /// <summary>
        /// This is the three-component run with parameters s, t and r. The double, float, int and
        /// short forms each come as a scalar, an array and an address, and the short form is
        /// declared twice (020 to 022 and 026 to 028).
        /// </summary>
        public delegate void DoubleTripleCb014(
            double s,
            double t,
            double r);

        public delegate void DoubleArrayCb015(
            double[] v);

        public delegate void PointerCb016(
            IntPtr v);

        public delegate void FloatTripleCb017(
            float s,
            float t,
            float r);

        public delegate void FloatArrayCb018(
            float[] v);

        public delegate void PointerCb019(
            IntPtr v);

        public delegate void ShortTripleCb020(
            short s,
            short t,
            short r);

        public delegate void ShortArrayCb021(
            short[] v);

        public delegate void PointerCb022(
            IntPtr v);

        public delegate void IntTripleCb023(
            int s,
            int t,
            int r);

        public delegate void IntArrayCb024(
            int[] v);

        public delegate void PointerCb025(
            IntPtr v);

        public delegate void ShortTripleCb026(
            short s,
            short t,
            short r);

        public delegate void ShortArrayCb027(
            short[] v);

        public delegate void PointerCb028(
            IntPtr v);

        /// <summary>
        /// This is the four-component run with parameters s, t, r and q. The double form comes
        /// first, and the float scalar form follows without its own array and address pair at this
        /// point in the list.
        /// </summary>
        public delegate void DoubleQuadCb029(
            double s,
            double t,
            double r,
            double q);

        public delegate void DoubleArrayCb030(
            double[] v);

        public delegate void PointerCb031(
            IntPtr v);

        public delegate void FloatQuadCb032(
            float s,
            float t,
            float r,
            float q);

        /// <summary>
        /// Takes fifteen floats by value in a fixed order: texture s, t, p, q, then color r, g, b,
        /// a, then normal nx, ny, nz, then position x, y, z, w. Swapping any two arguments silently
        /// changes what the callee receives, because all share one type.
        /// </summary>
        public delegate void FloatVertexAttributesCb033(
            float s,
            float t,
            float p,
            float q,
            float r,
            float g,
            float b,
            float a,
            float nx,
            float ny,
            float nz,
            float x,
            float y,
            float z,
            float w);

        /// <summary>
        /// Starts sixteen shapes, 034 to 049, covering every array-or-IntPtr choice for tc, c, n
        /// and v. Subtract 34 from the suffix and read the result as four bits, with tc as the
        /// highest bit, v as the lowest, and 1 meaning IntPtr. For example, 045 gives 11, which is
        /// 1011, so tc, n and v are addresses and only c is a float array, exactly as its
        /// parameters show.
        /// </summary>
        public delegate void TexCoordColorNormalVertexFloatArraysCb034(
            float[] tc,
            float[] c,
            float[] n,
            float[] v);

        /// <summary>
        /// This is pattern value 1, or 0001, so only v is an address. The three float arrays are
        /// pinned for the duration of the call.
        /// </summary>
        public delegate void TexCoordColorNormalFloatArraysPointerCb035(
            float[] tc,
            float[] c,
            float[] n,
            IntPtr v);

        public delegate void TexCoordColorFloatNormalPointerCb036(
            float[] tc,
            float[] c,
            IntPtr n,
            float[] v);

        /// <summary>
        /// This is pattern value 3, or 0011, so n and v are addresses while tc and c stay float
        /// arrays.
        /// </summary>
        public delegate void TexCoordColorNormalPointersCb037(
            float[] tc,
            float[] c,
            IntPtr n,
            IntPtr v);

        public delegate void TexCoordFloatColorPointerCb038(
            float[] tc,
            IntPtr c,
            float[] n,
            float[] v);

        public delegate void TexCoordNormalPointerCb039(
            float[] tc,
            IntPtr c,
            float[] n,
            IntPtr v);

        public delegate void TexCoordColorNormalPointerCb040(
            float[] tc,
            IntPtr c,
            IntPtr n,
            float[] v);

        /// <summary>
        /// This is pattern value 7, or 0111: only tc is an array and the other three buffers are
        /// caller-managed addresses.
        /// </summary>
        public delegate void TexCoordColorNormalVertexPointersCb041(
            float[] tc,
            IntPtr c,
            IntPtr n,
            IntPtr v);

        /// <summary>
        /// This is pattern value 8, or 1000, the first of the eight shapes where tc crosses as an
        /// address.
        /// </summary>
        public delegate void PointerTexCoordColorNormalCb042(
            IntPtr tc,
            float[] c,
            float[] n,
            float[] v);

        public delegate void PointerTexCoordColorNormalPointerCb043(
            IntPtr tc,
            float[] c,
            float[] n,
            IntPtr v);

        public delegate void PointerTexCoordNormalPointerCb044(
            IntPtr tc,
            float[] c,
            IntPtr n,
            float[] v);

        public delegate void PointerTexCoordPointersCb045(
            IntPtr tc,
            float[] c,
            IntPtr n,
            IntPtr v);

        /// <summary>
        /// This is pattern value 12, or 1100: tc and c are addresses, and n and v are arrays.
        /// </summary>
        public delegate void PointerColorNormalArraysCb046(
            IntPtr tc,
            IntPtr c,
            float[] n,
            float[] v);

        public delegate void PointerColorNormalPointerCb047(
            IntPtr tc,
            IntPtr c,
            float[] n,
            IntPtr v);

        public delegate void PointerNormalArrayCb048(
            IntPtr tc,
            IntPtr c,
            IntPtr n,
            float[] v);

        /// <summary>
        /// This is pattern value 15, or 1111, so the marshaler pins nothing. Every address must
        /// stay valid through the call on the caller's own terms.
        /// </summary>
        public delegate void PointersCb049(
            IntPtr tc,
            IntPtr c,
            IntPtr n,
            IntPtr v);

        /// <summary>
        /// This is a lone array-and-address pair, 050 and 051, for a float set with no scalar form
        /// beside it.
        /// </summary>
        public delegate void FloatArrayCb050(
            float[] v);

        public delegate void PointerCb051(
            IntPtr v);

        /// <summary>
        /// Takes eight floats by value: four texture components s, t, p, q, then four position
        /// components x, y, z, w. The list has no color and no normal, unlike
        /// FloatVertexAttributesCb033.
        /// </summary>
        public delegate void FloatOctetCb052(
            float s,
            float t,
            float p,
            float q,
            float x,
            float y,
            float z,
            float w);

        /// <summary>
        /// Shapes 053 to 056 repeat the array-or-IntPtr order of 001 to 004, with v changing
        /// fastest, as separate types.
        /// </summary>
        public delegate void TexCoordVertexFloatArraysCb053(
            float[] tc,
            float[] v);

        public delegate void TexCoordFloatVertexPointerCb054(
            float[] tc,
            IntPtr v);

        public delegate void TexCoordPointerVertexFloatCb055(
            IntPtr tc,
            float[] v);

        public delegate void TexCoordVertexPointersCb056(
            IntPtr tc,
            IntPtr v);

        /// <summary>
        /// This is the four-component short, int and short runs, 057 to 065, each as scalars, an
        /// array and an address.
        /// </summary>
        public delegate void ShortQuadCb057(
            short s,
            short t,
            short r,
            short q);

        public delegate void ShortArrayCb058(
            short[] v);

        public delegate void PointerCb059(
            IntPtr v);

        public delegate void IntQuadCb060(
            int s,
            int t,
            int r,
            int q);

        public delegate void IntArrayCb061(
            int[] v);

        public delegate void PointerCb062(
            IntPtr v);

        public delegate void ShortQuadCb063(
            short s,
            short t,
            short r,
            short q);

        public delegate void ShortArrayCb064(
            short[] v);

        public delegate void PointerCb065(
            IntPtr v);

        /// <summary>
        /// Starts the strided-array shapes, 066 to 071. They take size, itype and stride, then the
        /// data as byte, short, int, float or double arrays, or as a raw address. Nothing in the
        /// signature ties the array's element type to itype, so any itype value can be paired with
        /// any array type, and keeping them consistent is the caller's job.
        /// </summary>
        public delegate void SizeTypeStridePointerBytesCb066(
            int size,
            int itype,
            int stride,
            byte[] pointer);

        public delegate void SizeTypeStridePointerShortsCb067(
            int size,
            int itype,
            int stride,
            short[] pointer);

        public delegate void SizeTypeStridePointerIntsCb068(
            int size,
            int itype,
            int stride,
            int[] pointer);

        public delegate void SizeTypeStridePointerFloatsCb069(
            int size,
            int itype,
            int stride,
            float[] pointer);

        public delegate void SizeTypeStridePointerDoublesCb070(
            int size,
            int itype,
            int stride,
            double[] pointer);

        /// <summary>
        /// In the raw form, size, itype and stride are plain ints with no range check at this
        /// level. A negative value crosses unchanged.
        /// </summary>
        public delegate void SizeTypeStridePointerRawCb071(
            int size,
            int itype,
            int stride,
            IntPtr pointer);

        /// <summary>
        /// Shapes 072 to 077 add count between stride and pointer. count is never compared with the
        /// array's Length here, so a count larger than the array lets the callee read past the
        /// pinned data.
        /// </summary>
        public delegate void SizeTypeStrideCountPointerBytesCb072(
            int size,
            int itype,
            int stride,
            int count,
            byte[] pointer);

        public delegate void SizeTypeStrideCountPointerShortsCb073(
            int size,
            int itype,
            int stride,
            int count,
            short[] pointer);

        public delegate void SizeTypeStrideCountPointerIntsCb074(
            int size,
            int itype,
            int stride,
            int count,
            int[] pointer);

        public delegate void SizeTypeStrideCountPointerFloatsCb075(
            int size,
            int itype,
            int stride,
            int count,
            float[] pointer);

        public delegate void SizeTypeStrideCountPointerDoublesCb076(
            int size,
            int itype,
            int stride,
            int count,
            double[] pointer);

        public delegate void SizeTypeStrideCountPointerRawCb077(
            int size,
            int itype,
            int stride,
            int count,
            IntPtr pointer);

        /// <summary>
        /// With ref IntPtr, the address of the caller's IntPtr variable is passed, not the value it
        /// holds. The callee can therefore read and replace it, and any replacement is visible in
        /// the caller's variable after the call. ptrstride follows as a separate int.
        /// </summary>
        public delegate void SizeTypeStridePointerRefStrideCb078(
            int size,
            int itype,
            int stride,
            ref IntPtr pointer,
            int ptrstride);

        /// <summary>
        /// This shape has the same by-reference IntPtr but no stride. The caller needs an
        /// assignable IntPtr variable, because a literal or property cannot be passed by ref.
        /// </summary>
        public delegate void SizeTypeRefPointerCb079(
            int size,
            int itype,
            ref IntPtr pointer);

        /// <summary>
        /// Starts the target and pname family, 080 to 085: a float scalar, a float array, an
        /// address, then the same three for int. The scalar forms hand over exactly one value. The
        /// array and address forms carry no count, so how many elements the callee reads is not set
        /// by the signature.
        /// </summary>
        public delegate void TargetParamFloatCb080(
            int target,
            int pname,
            float param);

        public delegate void TargetParamFloatArrayCb081(
            int target,
            int pname,
            float[] rfparams);

        public delegate void TargetParamFloatPointerCb082(
            int target,
            int pname,
            IntPtr rfparams);

        public delegate void TargetParamIntCb083(
            int target,
            int pname,
            int iparam);

        public delegate void TargetParamIntArrayCb084(
            int target,
            int pname,
            int[] riparams);

        public delegate void TargetParamIntPointerCb085(
            int target,
            int pname,
            IntPtr riparams);

        /// <summary>
        /// n travels separately from weights, and nothing here compares it with weights.Length.
        /// Keep n within the array, or the callee may read beyond the pinned floats.
        /// </summary>
        public delegate void TargetFilterWeightsFloatCb086(
            int target,
            int filter,
            int n,
            float[] weights);

        public delegate void TargetFilterWeightsPointerCb087(
            int target,
            int filter,
            int n,
            IntPtr weights);

        /// <summary>
        /// Starts the coord and pname family, 088 to 096, for double, float and int. Each type
        /// comes as a scalar, an array and an address, in that order.
        /// </summary>
        public delegate void CoordParamDoubleCb088(
            int coord,
            int pname,
            double dparam);

        public delegate void CoordParamDoubleArrayCb089(
            int coord,
            int pname,
            double[] rdparams);

        public delegate void CoordParamDoublePointerCb090(
            int coord,
            int pname,
            IntPtr rdparams);

        public delegate void CoordParamFloatCb091(
            int coord,
            int pname,
            float fparam);

        public delegate void CoordParamFloatArrayCb092(
            int coord,
            int pname,
            float[] rfparams);

        public delegate void CoordParamFloatPointerCb093(
            int coord,
            int pname,
            IntPtr rfparams);

        public delegate void CoordParamIntCb094(
            int coord,
            int pname,
            int iparam);

        public delegate void CoordParamIntArrayCb095(
            int coord,
            int pname,
            int[] riparams);

        public delegate void CoordParamIntPointerCb096(
            int coord,
            int pname,
            IntPtr riparams);

        /// <summary>
        /// Starts the one-dimensional image shapes, 097 to 101. The argument order is target,
        /// level, internalformat, width, border, format and itype, then pixels. The five variants
        /// share this layout and differ only in the pixel buffer: byte, short, int and float
        /// arrays, or an address. No buffer length is passed, so the callee can only size its read
        /// from the dimension and format arguments.
        /// </summary>
        public delegate void TargetLevelFormatSizeBytesCb097(
            int target,
            int level,
            int internalformat,
            int width,
            int border,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelFormatSizeShortsCb098(
            int target,
            int level,
            int internalformat,
            int width,
            int border,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelFormatSizeIntsCb099(
            int target,
            int level,
            int internalformat,
            int width,
            int border,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelFormatSizeFloatsCb100(
            int target,
            int level,
            int internalformat,
            int width,
            int border,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelFormatSizePointerCb101(
            int target,
            int level,
            int internalformat,
            int width,
            int border,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 102 to 106 insert height right after width; otherwise the order matches the
        /// one-dimensional set. Mixing up width and height transposes the region without any error
        /// at this level.
        /// </summary>
        public delegate void TargetLevelHeightFormatBytesCb102(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int border,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelHeightFormatShortsCb103(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int border,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelHeightFormatIntsCb104(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int border,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelHeightFormatFloatsCb105(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int border,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelHeightFormatPointerCb106(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int border,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 107 to 111 insert depth after height, so the order becomes width, height, depth,
        /// border.
        /// </summary>
        public delegate void TargetLevelDepthFormatBytesCb107(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelDepthFormatShortsCb108(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelDepthFormatIntsCb109(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelDepthFormatFloatsCb110(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelDepthFormatPointerCb111(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 112 to 116 repeat 107 to 111 argument for argument. They are distinct types, so a
        /// 107 instance cannot be stored in a 112-typed variable.
        /// </summary>
        public delegate void TargetLevelDepthFormatBytesCb112(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelDepthFormatShortsCb113(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelDepthFormatIntsCb114(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelDepthFormatFloatsCb115(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelDepthFormatPointerCb116(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int border,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 117 to 121 add size4d after depth and before border, giving four extents.
        /// </summary>
        public delegate void TargetLevelDepthSize4dFormatBytesCb117(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int size4d,
            int border,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelDepthSize4dFormatShortsCb118(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int size4d,
            int border,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelDepthSize4dFormatIntsCb119(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int size4d,
            int border,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelDepthSize4dFormatFloatsCb120(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int size4d,
            int border,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelDepthSize4dFormatPointerCb121(
            int target,
            int level,
            int internalformat,
            int width,
            int height,
            int depth,
            int size4d,
            int border,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 122 to 127 repeat the target, pname and value family of 080 to 085 as new types,
        /// in the same scalar, array, address order.
        /// </summary>
        public delegate void TargetParamFloatCb122(
            int target,
            int pname,
            float param);

        public delegate void TargetParamFloatArrayCb123(
            int target,
            int pname,
            float[] rfparams);

        public delegate void TargetParamFloatPointerCb124(
            int target,
            int pname,
            IntPtr rfparams);

        public delegate void TargetParamIntCb125(
            int target,
            int pname,
            int iparam);

        public delegate void TargetParamIntArrayCb126(
            int target,
            int pname,
            int[] riparams);

        public delegate void TargetParamIntPointerCb127(
            int target,
            int pname,
            IntPtr riparams);

        /// <summary>
        /// Starts the one-dimensional sub-region shapes, 128 to 132: target, level, xoffset, width,
        /// format, itype and pixels. Unlike the full-image shapes, there is no internalformat and
        /// no border.
        /// </summary>
        public delegate void TargetLevelOffsetFormatBytesCb128(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelOffsetFormatShortsCb129(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelOffsetFormatIntsCb130(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelOffsetFormatFloatsCb131(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelOffsetFormatPointerCb132(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 133 to 137 repeat 128 to 132 exactly, as separate types.
        /// </summary>
        public delegate void TargetLevelOffsetFormatBytesCb133(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelOffsetFormatShortsCb134(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelOffsetFormatIntsCb135(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelOffsetFormatFloatsCb136(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelOffsetFormatPointerCb137(
            int target,
            int level,
            int xoffset,
            int width,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 138 to 142 add yoffset and height. Both offsets come before both sizes (xoffset,
        /// yoffset, width, height), so the lists do not pair each offset with its own size.
        /// </summary>
        public delegate void TargetLevelOffsetYFormatBytesCb138(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelOffsetYFormatShortsCb139(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelOffsetYFormatIntsCb140(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelOffsetYFormatFloatsCb141(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelOffsetYFormatPointerCb142(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 143 to 147 repeat the two-dimensional sub-region set above, as separate types.
        /// </summary>
        public delegate void TargetLevelOffsetYFormatBytesCb143(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelOffsetYFormatShortsCb144(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelOffsetYFormatIntsCb145(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelOffsetYFormatFloatsCb146(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelOffsetYFormatPointerCb147(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int width,
            int height,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 148 to 152 use three offsets followed by three extents: xoffset, yoffset,
        /// zoffset, then width, height, depth.
        /// </summary>
        public delegate void TargetLevelOffsetZFormatBytesCb148(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelOffsetZFormatShortsCb149(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelOffsetZFormatIntsCb150(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelOffsetZFormatFloatsCb151(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelOffsetZFormatPointerCb152(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 153 to 157 duplicate the three-dimensional sub-region set, as separate types.
        /// </summary>
        public delegate void TargetLevelOffsetZFormatBytesCb153(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelOffsetZFormatShortsCb154(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelOffsetZFormatIntsCb155(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelOffsetZFormatFloatsCb156(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelOffsetZFormatPointerCb157(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int width,
            int height,
            int depth,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Shapes 158 to 162 extend the offsets with woffset and the extents with size4d, keeping
        /// the order of all offsets first and then all sizes.
        /// </summary>
        public delegate void TargetLevelOffsetWFormatBytesCb158(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int woffset,
            int width,
            int height,
            int depth,
            int size4d,
            int format,
            int itype,
            byte[] pixels);

        public delegate void TargetLevelOffsetWFormatShortsCb159(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int woffset,
            int width,
            int height,
            int depth,
            int size4d,
            int format,
            int itype,
            short[] pixels);

        public delegate void TargetLevelOffsetWFormatIntsCb160(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int woffset,
            int width,
            int height,
            int depth,
            int size4d,
            int format,
            int itype,
            int[] pixels);

        public delegate void TargetLevelOffsetWFormatFloatsCb161(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int woffset,
            int width,
            int height,
            int depth,
            int size4d,
            int format,
            int itype,
            float[] pixels);

        public delegate void TargetLevelOffsetWFormatPointerCb162(
            int target,
            int level,
            int xoffset,
            int yoffset,
            int zoffset,
            int woffset,
            int width,
            int height,
            int depth,
            int size4d,
            int format,
            int itype,
            IntPtr pixels);

        /// <summary>
        /// Takes four color channels as bytes, so each value is limited to the range 0 to 255 by
        /// the type alone.
        /// </summary>
        public delegate void ByteColorCb163(
            byte red,
            byte green,
            byte blue,
            byte alpha);

        public delegate void PnameCb164(
            int pname);

        /// <summary>
        /// Takes face and mode as two plain ints. No enum type constrains which values can be
        /// passed.
        /// </summary>
        public delegate void FaceModeCb165(
            int face,
            int mode);

        public delegate void ModeCb166(
            int mode);

        /// <summary>
        /// Takes four ints in the order target, address, matrix, transform. All are by value, so
        /// nothing is written back.
        /// </summary>
        public delegate void TargetAddressMatrixTransformCb167(
            int target,
            int address,
            int matrix,
            int transform);

        /// <summary>
        /// Takes three doubles by value. FloatVector3Cb169 is its single-precision counterpart.
        /// </summary>
        public delegate void DoubleVector3Cb168(
            double x,
            double y,
            double z);

        public delegate void FloatVector3Cb169(
            float x,
            float y,
            float z);

        /// <summary>
        /// nobj is an opaque handle held as IntPtr. The delegate neither creates nor frees what it
        /// refers to, so the handle must still be live when the call is made. Shapes 172, 173, 185,
        /// 189, 191 and 192 share this list.
        /// </summary>
        public delegate void PointerCb170(
            IntPtr nobj);

        /// <summary>
        /// tess is an opaque IntPtr handle. The same one-handle shape recurs as 187, 190, 312, 316
        /// and 317.
        /// </summary>
        public delegate void TessPointerCb171(
            IntPtr tess);

        public delegate void PointerCb172(
            IntPtr nobj);

        public delegate void PointerCb173(
            IntPtr nobj);

        /// <summary>
        /// Starts shapes 174 to 178, which return an int and take target, components, width, format
        /// and itype, then data as a byte, short, int or float array, or an address. The int comes
        /// back by value; what its values mean is not fixed here.
        /// </summary>
        public delegate int TargetComponentsSizeBytesCb174(
            int target,
            int components,
            int width,
            int format,
            int itype,
            byte[] data);

        public delegate int TargetComponentsSizeShortsCb175(
            int target,
            int components,
            int width,
            int format,
            int itype,
            short[] data);

        public delegate int TargetComponentsSizeIntsCb176(
            int target,
            int components,
            int width,
            int format,
            int itype,
            int[] data);

        public delegate int TargetComponentsSizeFloatsCb177(
            int target,
            int components,
            int width,
            int format,
            int itype,
            float[] data);

        public delegate int TargetComponentsSizePointerCb178(
            int target,
            int components,
            int width,
            int format,
            int itype,
            IntPtr data);

        /// <summary>
        /// Shapes 179 to 183 add height after width, with the same five data forms and int result.
        /// </summary>
        public delegate int TargetComponentsSizeHeightBytesCb179(
            int target,
            int components,
            int width,
            int height,
            int format,
            int itype,
            byte[] data);

        public delegate int TargetComponentsSizeHeightShortsCb180(
            int target,
            int components,
            int width,
            int height,
            int format,
            int itype,
            short[] data);

        public delegate int TargetComponentsSizeHeightIntsCb181(
            int target,
            int components,
            int width,
            int height,
            int format,
            int itype,
            int[] data);

        public delegate int TargetComponentsSizeHeightFloatsCb182(
            int target,
            int components,
            int width,
            int height,
            int format,
            int itype,
            float[] data);

        public delegate int TargetComponentsSizeHeightPointerCb183(
            int target,
            int components,
            int width,
            int height,
            int format,
            int itype,
            IntPtr data);

        /// <summary>
        /// Takes a qobj handle, then base and top radii and height as doubles, then slices and
        /// stacks as int counts. The doubles and ints are not interchangeable, so the argument
        /// order matters.
        /// </summary>
        public delegate void QuadricCylinderCb184(
            IntPtr qobj,
            double baseRadius,
            double topRadius,
            double height,
            int slices,
            int stacks);

        public delegate void PointerCb185(
            IntPtr nobj);

        /// <summary>
        /// Takes a single state handle as IntPtr, passed through untouched.
        /// </summary>
        public delegate void StatePointerCb186(
            IntPtr state);

        public delegate void TessPointerCb187(
            IntPtr tess);

        /// <summary>
        /// Takes a qobj handle, inner and outer radii, then slices and loops as int counts.
        /// </summary>
        public delegate void QuadricDiskCb188(
            IntPtr qobj,
            double innerRadius,
            double outerRadius,
            int slices,
            int loops);

        public delegate void PointerCb189(
            IntPtr nobj);

        public delegate void TessPointerCb190(
            IntPtr tess);

        public delegate void PointerCb191(
            IntPtr nobj);

        public delegate void PointerCb192(
            IntPtr nobj);

        /// <summary>
        /// Returns text for an error code as a pointer to a static string owned by the library.
        /// Read it with Marshal.PtrToStringAnsi and never free it; an unknown code may give
        /// IntPtr.Zero.
        /// </summary>
        public delegate IntPtr ErrorCodeStringCb193(
            int errCode);

        /// <summary>
        /// This has the same int-to-IntPtr list and return as ErrorCodeStringCb193 just above,
        /// declared as a separate type.
        /// </summary>
        public delegate IntPtr ErrorCodeStringCb194(
            int errCode);

        /// <summary>
        /// value is passed by reference, so the callee gets the address of the caller's float and
        /// whatever it stores there is in the caller's variable once the call returns.
        /// NobjPropertyFloatCb280 is the by-value shape of the same list.
        /// </summary>
        public delegate void NobjPropertyRefFloatCb195(
            IntPtr nobj,
            int property,
            ref float value);

        /// <summary>
        /// Returns a raw IntPtr for an int name and does no string conversion. How to read it, and
        /// who owns it, is left to the caller.
        /// </summary>
        public delegate IntPtr NameStringCb196(
            int name);

        /// <summary>
        /// This is the tess counterpart of the by-reference getter, with a double passed by
        /// reference through which the callee can hand back a value.
        /// </summary>
        public delegate void TessWhichRefDoubleCb197(
            IntPtr tess,
            int which,
            ref double value);

        /// <summary>
        /// Starts shapes 198 to 205, covering every array-or-IntPtr choice for modelMatrix,
        /// projMatrix and viewport. Subtract 198 from the suffix and read three bits, with
        /// modelMatrix highest and 1 meaning IntPtr. For example, 203 gives 5, which is 101, so
        /// modelMatrix and viewport are addresses and projMatrix is a float array. The matrices are
        /// float and the viewport is int.
        /// </summary>
        public delegate void NobjMatricesViewportIntCb198(
            IntPtr nobj,
            float[] modelMatrix,
            float[] projMatrix,
            int[] viewport);

        public delegate void NobjMatricesViewportPointerCb199(
            IntPtr nobj,
            float[] modelMatrix,
            float[] projMatrix,
            IntPtr viewport);

        public delegate void NobjMatricesProjectionPointerCb200(
            IntPtr nobj,
            float[] modelMatrix,
            IntPtr projMatrix,
            int[] viewport);

        /// <summary>
        /// This is pattern value 3, or 011: only modelMatrix crosses as a float array.
        /// </summary>
        public delegate void NobjMatricesPointersCb201(
            IntPtr nobj,
            float[] modelMatrix,
            IntPtr projMatrix,
            IntPtr viewport);

        public delegate void NobjModelPointerCb202(
            IntPtr nobj,
            IntPtr modelMatrix,
            float[] projMatrix,
            int[] viewport);

        public delegate void NobjModelPointerViewportCb203(
            IntPtr nobj,
            IntPtr modelMatrix,
            float[] projMatrix,
            IntPtr viewport);

        public delegate void NobjModelProjectionPointerCb204(
            IntPtr nobj,
            IntPtr modelMatrix,
            IntPtr projMatrix,
            int[] viewport);

        /// <summary>
        /// This is pattern value 7, or 111: the handle and all three buffers are raw addresses, so
        /// nothing is pinned for the caller.
        /// </summary>
        public delegate void NobjAllPointersCb205(
            IntPtr nobj,
            IntPtr modelMatrix,
            IntPtr projMatrix,
            IntPtr viewport);

        /// <summary>
        /// Takes nine doubles as three triples: eye position, center point, then up vector, each in
        /// x, y, z order.
        /// </summary>
        public delegate void LookAtCb206(
            double eyex,
            double eyey,
            double eyez,
            double centerx,
            double centery,
            double centerz,
            double upx,
            double upy,
            double upz);

        /// <summary>
        /// Takes no arguments and returns a bare IntPtr. PointerCb208 and PointerCb209 have the
        /// identical shape.
        /// </summary>
        public delegate IntPtr PointerCb207();

        public delegate IntPtr PointerCb208();

        public delegate IntPtr PointerCb209();

        /// <summary>
        /// Takes a tess handle and an itype int, both by value.
        /// </summary>
        public delegate void TessItypeCb210(
            IntPtr tess,
            int itype);

        /// <summary>
        /// Starts the location family, 211 to 258, for one to four components in float and int.
        /// Each group has two scalar shapes, then two array-and-address pairs that take location,
        /// count and value. count travels separately and is never checked against value.Length
        /// here.
        /// </summary>
        public delegate void LocationFloatCb211(
            int location,
            float v0);

        public delegate void LocationFloatCb212(
            int location,
            float v0);

        /// <summary>
        /// value is pinned for the call. A null array passes a null address while count still says
        /// how many items to use.
        /// </summary>
        public delegate void LocationCountFloatArrayCb213(
            int location,
            int count,
            float[] value);

        public delegate void LocationCountPointerCb214(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationCountFloatArrayCb215(
            int location,
            int count,
            float[] value);

        public delegate void LocationCountPointerCb216(
            int location,
            int count,
            IntPtr value);

        /// <summary>
        /// The int counterparts of the one-component group start here: 217 and 218 are scalars, and
        /// 219 to 222 are int arrays and addresses.
        /// </summary>
        public delegate void LocationIntCb217(
            int location,
            int v0);

        public delegate void LocationIntCb218(
            int location,
            int v0);

        public delegate void LocationCountIntArrayCb219(
            int location,
            int count,
            int[] value);

        public delegate void LocationCountPointerCb220(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationCountIntArrayCb221(
            int location,
            int count,
            int[] value);

        public delegate void LocationCountPointerCb222(
            int location,
            int count,
            IntPtr value);

        /// <summary>
        /// The two-component group runs from 223 to 234: float scalars, float array and address
        /// pairs, then the same for int.
        /// </summary>
        public delegate void LocationTwoFloatsCb223(
            int location,
            float v0,
            float v1);

        public delegate void LocationTwoFloatsCb224(
            int location,
            float v0,
            float v1);

        public delegate void LocationCountFloatArrayCb225(
            int location,
            int count,
            float[] value);

        public delegate void LocationCountPointerCb226(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationCountFloatArrayCb227(
            int location,
            int count,
            float[] value);

        public delegate void LocationCountPointerCb228(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationTwoIntsCb229(
            int location,
            int v0,
            int v1);

        public delegate void LocationTwoIntsCb230(
            int location,
            int v0,
            int v1);

        public delegate void LocationCountIntArrayCb231(
            int location,
            int count,
            int[] value);

        public delegate void LocationCountPointerCb232(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationCountIntArrayCb233(
            int location,
            int count,
            int[] value);

        public delegate void LocationCountPointerCb234(
            int location,
            int count,
            IntPtr value);

        /// <summary>
        /// The three-component group runs from 235 to 246 and follows the same float-then-int
        /// layout.
        /// </summary>
        public delegate void LocationThreeFloatsCb235(
            int location,
            float v0,
            float v1,
            float v2);

        public delegate void LocationThreeFloatsCb236(
            int location,
            float v0,
            float v1,
            float v2);

        public delegate void LocationCountFloatArrayCb237(
            int location,
            int count,
            float[] value);

        public delegate void LocationCountPointerCb238(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationCountFloatArrayCb239(
            int location,
            int count,
            float[] value);

        public delegate void LocationCountPointerCb240(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationThreeIntsCb241(
            int location,
            int v0,
            int v1,
            int v2);

        public delegate void LocationThreeIntsCb242(
            int location,
            int v0,
            int v1,
            int v2);

        public delegate void LocationCountIntArrayCb243(
            int location,
            int count,
            int[] value);

        public delegate void LocationCountPointerCb244(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationCountIntArrayCb245(
            int location,
            int count,
            int[] value);

        public delegate void LocationCountPointerCb246(
            int location,
            int count,
            IntPtr value);

        /// <summary>
        /// The four-component group runs from 247 to 258 and closes the location family.
        /// </summary>
        public delegate void LocationFourFloatsCb247(
            int location,
            float v0,
            float v1,
            float v2,
            float v3);

        public delegate void LocationFourFloatsCb248(
            int location,
            float v0,
            float v1,
            float v2,
            float v3);

        public delegate void LocationCountFloatArrayCb249(
            int location,
            int count,
            float[] value);

        public delegate void LocationCountPointerCb250(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationCountFloatArrayCb251(
            int location,
            int count,
            float[] value);

        public delegate void LocationCountPointerCb252(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationFourIntsCb253(
            int location,
            int v0,
            int v1,
            int v2,
            int v3);

        public delegate void LocationFourIntsCb254(
            int location,
            int v0,
            int v1,
            int v2,
            int v3);

        public delegate void LocationCountIntArrayCb255(
            int location,
            int count,
            int[] value);

        public delegate void LocationCountPointerCb256(
            int location,
            int count,
            IntPtr value);

        public delegate void LocationCountIntArrayCb257(
            int location,
            int count,
            int[] value);

        public delegate void LocationCountPointerCb258(
            int location,
            int count,
            IntPtr value);

        /// <summary>
        /// Starts six array-and-address pairs, 259 to 270, that put a transpose flag between count
        /// and value. The flag is a byte, so it always crosses as one byte. A C# bool parameter
        /// would marshal as a four-byte value by default.
        /// </summary>
        public delegate void LocationCountTransposeFloatArrayCb259(
            int location,
            int count,
            byte transpose,
            float[] value);

        public delegate void LocationCountTransposePointerCb260(
            int location,
            int count,
            byte transpose,
            IntPtr value);

        public delegate void LocationCountTransposeFloatArrayCb261(
            int location,
            int count,
            byte transpose,
            float[] value);

        public delegate void LocationCountTransposePointerCb262(
            int location,
            int count,
            byte transpose,
            IntPtr value);

        public delegate void LocationCountTransposeFloatArrayCb263(
            int location,
            int count,
            byte transpose,
            float[] value);

        public delegate void LocationCountTransposePointerCb264(
            int location,
            int count,
            byte transpose,
            IntPtr value);

        public delegate void LocationCountTransposeFloatArrayCb265(
            int location,
            int count,
            byte transpose,
            float[] value);

        public delegate void LocationCountTransposePointerCb266(
            int location,
            int count,
            byte transpose,
            IntPtr value);

        public delegate void LocationCountTransposeFloatArrayCb267(
            int location,
            int count,
            byte transpose,
            float[] value);

        public delegate void LocationCountTransposePointerCb268(
            int location,
            int count,
            byte transpose,
            IntPtr value);

        public delegate void LocationCountTransposeFloatArrayCb269(
            int location,
            int count,
            byte transpose,
            float[] value);

        public delegate void LocationCountTransposePointerCb270(
            int location,
            int count,
            byte transpose,
            IntPtr value);

        /// <summary>
        /// Takes nothing and returns nothing, so it can only signal effects outside its arguments.
        /// </summary>
        public delegate void VoidNoArgsCb271();

        /// <summary>
        /// Returns a byte rather than a bool, so callers test the result against zero themselves.
        /// TargetByteReturnCb273 repeats this shape.
        /// </summary>
        public delegate byte TargetByteReturnCb272(
            int target);

        public delegate byte TargetByteReturnCb273(
            int target);

        public delegate void BufferCb274(
            int buffer);

        /// <summary>
        /// fn crosses as a raw function pointer. If it comes from
        /// Marshal.GetFunctionPointerForDelegate, the source delegate must stay reachable for as
        /// long as the native side may call it, or it can be collected and the pointer left
        /// dangling.
        /// </summary>
        public delegate void NobjWhichFnCb275(
            IntPtr nobj,
            int which,
            IntPtr fn);

        /// <summary>
        /// Starts shapes 276 to 279, covering array-or-address choices for knot and ctlarray: 276
        /// both arrays, 277 ctlarray as an address, 278 knot as an address, 279 both. nknots,
        /// stride, order and itype are plain ints and are not checked against the arrays.
        /// </summary>
        public delegate void NobjKnotsFloatCb276(
            IntPtr nobj,
            int nknots,
            float[] knot,
            int stride,
            float[] ctlarray,
            int order,
            int itype);

        public delegate void NobjKnotsFloatPointerCb277(
            IntPtr nobj,
            int nknots,
            float[] knot,
            int stride,
            IntPtr ctlarray,
            int order,
            int itype);

        public delegate void NobjKnotsPointerFloatCb278(
            IntPtr nobj,
            int nknots,
            IntPtr knot,
            int stride,
            float[] ctlarray,
            int order,
            int itype);

        public delegate void NobjKnotsPointersCb279(
            IntPtr nobj,
            int nknots,
            IntPtr knot,
            int stride,
            IntPtr ctlarray,
            int order,
            int itype);

        public delegate void NobjPropertyFloatCb280(
            IntPtr nobj,
            int property,
            float value);

        /// <summary>
        /// Starts shapes 281 to 288, covering every array-or-address choice for sknot, tknot and
        /// ctlarray. Subtract 281 and read three bits, with sknot highest and 1 meaning IntPtr. For
        /// example, 286 gives 5, which is 101, so sknot and ctlarray are addresses and tknot is a
        /// float array. The two knot counts and strides are separate ints.
        /// </summary>
        public delegate void NobjSurfaceKnotsFloatCb281(
            IntPtr nobj,
            int sknot_count,
            float[] sknot,
            int tknot_count,
            float[] tknot,
            int s_stride,
            int t_stride,
            float[] ctlarray,
            int sorder,
            int torder,
            int itype);

        public delegate void NobjSurfaceKnotsFloatPointerCb282(
            IntPtr nobj,
            int sknot_count,
            float[] sknot,
            int tknot_count,
            float[] tknot,
            int s_stride,
            int t_stride,
            IntPtr ctlarray,
            int sorder,
            int torder,
            int itype);

        public delegate void NobjSurfaceTKnotPointerCb283(
            IntPtr nobj,
            int sknot_count,
            float[] sknot,
            int tknot_count,
            IntPtr tknot,
            int s_stride,
            int t_stride,
            float[] ctlarray,
            int sorder,
            int torder,
            int itype);

        public delegate void NobjSurfaceTKnotPointersCb284(
            IntPtr nobj,
            int sknot_count,
            float[] sknot,
            int tknot_count,
            IntPtr tknot,
            int s_stride,
            int t_stride,
            IntPtr ctlarray,
            int sorder,
            int torder,
            int itype);

        public delegate void NobjSurfaceSKnotPointerCb285(
            IntPtr nobj,
            int sknot_count,
            IntPtr sknot,
            int tknot_count,
            float[] tknot,
            int s_stride,
            int t_stride,
            float[] ctlarray,
            int sorder,
            int torder,
            int itype);

        public delegate void NobjSurfaceSKnotPointerTKnotFloatCb286(
            IntPtr nobj,
            int sknot_count,
            IntPtr sknot,
            int tknot_count,
            float[] tknot,
            int s_stride,
            int t_stride,
            IntPtr ctlarray,
            int sorder,
            int torder,
            int itype);

        public delegate void NobjSurfaceKnotPointersCb287(
            IntPtr nobj,
            int sknot_count,
            IntPtr sknot,
            int tknot_count,
            IntPtr tknot,
            int s_stride,
            int t_stride,
            float[] ctlarray,
            int sorder,
            int torder,
            int itype);

        /// <summary>
        /// This is pattern value 7, or 111, the all-address surface shape, so none of the three
        /// buffers is pinned by the marshaler.
        /// </summary>
        public delegate void NobjSurfaceAllPointersCb288(
            IntPtr nobj,
            int sknot_count,
            IntPtr sknot,
            int tknot_count,
            IntPtr tknot,
            int s_stride,
            int t_stride,
            IntPtr ctlarray,
            int sorder,
            int torder,
            int itype);

        /// <summary>
        /// Takes four doubles for the left, right, bottom and top bounds, with no near or far
        /// values.
        /// </summary>
        public delegate void OrthoBoundsCb289(
            double left,
            double right,
            double bottom,
            double top);

        /// <summary>
        /// This extends QuadricDiskCb188 with startAngle and sweepAngle after loops, both doubles.
        /// </summary>
        public delegate void QuadrantPartialDiskCb290(
            IntPtr qobj,
            double innerRadius,
            double outerRadius,
            int slices,
            int loops,
            double startAngle,
            double sweepAngle);

        /// <summary>
        /// Takes buffer, offset, size and pointer, followed by a preserve int. The size is passed
        /// apart from the array and is not checked against its Length. BufferOffsetSizePointerCb292
        /// takes the data as an address.
        /// </summary>
        public delegate void BufferOffsetSizeBytesCb291(
            int buffer,
            int offset,
            int size,
            byte[] pointer,
            int preserve);

        public delegate void BufferOffsetSizePointerCb292(
            int buffer,
            int offset,
            int size,
            IntPtr pointer,
            int preserve);

        /// <summary>
        /// Takes four doubles by value in the order fovy, aspect, zNear, zFar.
        /// </summary>
        public delegate void PerspectiveCb293(
            double fovy,
            double aspect,
            double zNear,
            double zFar);

        /// <summary>
        /// The viewport is an int[] here, pinned for the call, and its address-based twin follows.
        /// The four rectangle values are doubles.
        /// </summary>
        public delegate void ViewportRectFloatCb294(
            double x,
            double y,
            double width,
            double height,
            int[] viewport);

        public delegate void ViewportRectPointerCb295(
            double x,
            double y,
            double width,
            double height,
            IntPtr viewport);

        /// <summary>
        /// The three out doubles marshal as addresses of the caller's variables, and C# requires
        /// them assigned once the call returns normally. The int result is returned separately from
        /// them. The matrices and viewport are pinned arrays.
        /// </summary>
        public delegate int ProjectDoubleOutCb296(
            double objx,
            double objy,
            double objz,
            double[] modelMatrix,
            double[] projMatrix,
            int[] viewport,
            out double winx,
            out double winy,
            out double winz);

        /// <summary>
        /// This is the all-address form, so winx, winy and winz must each point at writable memory
        /// the size of a double.
        /// </summary>
        public delegate int ProjectPointersCb297(
            double objx,
            double objy,
            double objz,
            IntPtr modelMatrix,
            IntPtr projMatrix,
            IntPtr viewport,
            IntPtr winx,
            IntPtr winy,
            IntPtr winz);

        /// <summary>
        /// Takes a count with the array, then stride and itype. The count is not checked against
        /// the array's Length. NobjCountArrayPointerCb299 takes the data as an address.
        /// </summary>
        public delegate void NobjCountArrayFloatCb298(
            IntPtr nobj,
            int count,
            float[] array,
            int stride,
            int itype);

        public delegate void NobjCountArrayPointerCb299(
            IntPtr nobj,
            int count,
            IntPtr array,
            int stride,
            int itype);

        /// <summary>
        /// This is the qobj form of the which-and-fn shape. The rule on keeping a source delegate
        /// reachable applies to fn here too.
        /// </summary>
        public delegate void QobjWhichFnCb300(
            IntPtr qobj,
            int which,
            IntPtr fn);

        public delegate void QuadObjectDrawStyleCb301(
            IntPtr quadObject,
            int drawStyle);

        public delegate void QuadObjectNormalsCb302(
            IntPtr quadObject,
            int normals);

        public delegate void QuadObjectOrientationCb303(
            IntPtr quadObject,
            int orientation);

        /// <summary>
        /// textureCoords is a byte, so it crosses as exactly one byte, unlike a default-marshaled
        /// bool.
        /// </summary>
        public delegate void QuadObjectTextureCoordsCb304(
            IntPtr quadObject,
            byte textureCoords);

        /// <summary>
        /// Starts shapes 305 to 308 for input and output pixel buffers: 305 both arrays, 306
        /// dataout as an address, 307 datain as an address, 308 both. Each side has its own width,
        /// height and type, and an int result is returned.
        /// </summary>
        public delegate int ScaleImageBytesCb305(
            int format,
            int widthin,
            int heightin,
            int typein,
            byte[] datain,
            int widthout,
            int heightout,
            int typeout,
            byte[] dataout);

        public delegate int ScaleImageBytesPointerCb306(
            int format,
            int widthin,
            int heightin,
            int typein,
            byte[] datain,
            int widthout,
            int heightout,
            int typeout,
            IntPtr dataout);

        public delegate int ScaleImagePointerBytesCb307(
            int format,
            int widthin,
            int heightin,
            int typein,
            IntPtr datain,
            int widthout,
            int heightout,
            int typeout,
            byte[] dataout);

        public delegate int ScaleImagePointersCb308(
            int format,
            int widthin,
            int heightin,
            int typein,
            IntPtr datain,
            int widthout,
            int heightout,
            int typeout,
            IntPtr dataout);

        /// <summary>
        /// Takes a program id as a plain int. ProgramCb326 repeats this shape, and ProgramObjCb310
        /// and ProgramObjCb327 differ only in the parameter name.
        /// </summary>
        public delegate void ProgramCb309(
            int program);

        public delegate void ProgramObjCb310(
            int programObj);

        /// <summary>
        /// Takes a qobj handle, a radius, and slices and stacks counts.
        /// </summary>
        public delegate void QobjRadiusSlicesStacksCb311(
            IntPtr qobj,
            double radius,
            int slices,
            int stacks);

        public delegate void TessCb312(
            IntPtr tess);

        /// <summary>
        /// polygon_data is a byte array, pinned for the call. TessPolygonDataPointerCb314 takes it
        /// as an address instead.
        /// </summary>
        public delegate void TessPolygonDataBytesCb313(
            IntPtr tess,
            byte[] polygon_data);

        public delegate void TessPolygonDataPointerCb314(
            IntPtr tess,
            IntPtr polygon_data);

        /// <summary>
        /// This is the tess form of the which-and-fn shape. A managed callback behind fn must be
        /// kept alive by the caller.
        /// </summary>
        public delegate void TessWhichFnCb315(
            IntPtr tess,
            int which,
            IntPtr fn);

        public delegate void TessCb316(
            IntPtr tess);

        public delegate void TessCb317(
            IntPtr tess);

        /// <summary>
        /// Takes a tess handle and three doubles by value.
        /// </summary>
        public delegate void TessVertex3Cb318(
            IntPtr tess,
            double x,
            double y,
            double z);

        /// <summary>
        /// Takes a tess handle and which, then a double value by value. TessWhichRefDoubleCb197 is
        /// the by-reference form.
        /// </summary>
        public delegate void TessWhichValueCb319(
            IntPtr tess,
            int which,
            double value);

        /// <summary>
        /// Starts shapes 320 to 323 for coords and data: 320 both arrays, 321 data as an address,
        /// 322 coords as an address, 323 both. coords is double[] and data is byte[].
        /// </summary>
        public delegate void TessCoordsDataBytesCb320(
            IntPtr tess,
            double[] coords,
            byte[] data);

        public delegate void TessCoordsDataPointerCb321(
            IntPtr tess,
            double[] coords,
            IntPtr data);

        public delegate void TessCoordsPointerDataBytesCb322(
            IntPtr tess,
            IntPtr coords,
            byte[] data);

        public delegate void TessCoordsDataPointersCb323(
            IntPtr tess,
            IntPtr coords,
            IntPtr data);

        /// <summary>
        /// This mirrors ProjectDoubleOutCb296 in the other direction: the window coordinates go in,
        /// and three object coordinates come back through out doubles alongside the int result.
        /// </summary>
        public delegate int UnprojectDoubleOutCb324(
            double winx,
            double winy,
            double winz,
            double[] modelMatrix,
            double[] projMatrix,
            int[] viewport,
            out double objx,
            out double objy,
            out double objz);

        /// <summary>
        /// This is the all-address form: objx, objy and objz must each point at writable
        /// double-sized memory.
        /// </summary>
        public delegate int UnprojectPointersCb325(
            double winx,
            double winy,
            double winz,
            IntPtr modelMatrix,
            IntPtr projMatrix,
            IntPtr viewport,
            IntPtr objx,
            IntPtr objy,
            IntPtr objz);

        public delegate void ProgramCb326(
            int program);

        public delegate void ProgramObjCb327(
            int programObj);

        /// <summary>
        /// Takes id, itype, stride, then buffer and offset as ints. The data location is given by a
        /// buffer id and offset, not by an array or address.
        /// </summary>
        public delegate void AttribIdStrideBufferOffsetCb328(
            int id,
            int itype,
            int stride,
            int buffer,
            int offset);

        /// <summary>
        /// Starts id-keyed array-and-address pairs, 329 to 336, for byte, double, float and int
        /// data.
        /// </summary>
        public delegate void AttribIdBytesCb329(
            int id,
            byte[] addr);

        public delegate void AttribIdPointerCb330(
            int id,
            IntPtr addr);

        public delegate void AttribIdDoublesCb331(
            int id,
            double[] addr);

        public delegate void AttribIdPointerCb332(
            int id,
            IntPtr addr);

        public delegate void AttribIdFloatsCb333(
            int id,
            float[] addr);

        public delegate void AttribIdPointerCb334(
            int id,
            IntPtr addr);

        public delegate void AttribIdIntsCb335(
            int id,
            int[] addr);

        public delegate void AttribIdPointerCb336(
            int id,
            IntPtr addr);

        /// <summary>
        /// Starts shapes 337 to 342, which take id, itype and stride, then the data as a byte,
        /// short, int, float or double array, or as an address. itype is not tied to the array's
        /// element type by the signature.
        /// </summary>
        public delegate void AttribIdStrideBytesCb337(
            int id,
            int itype,
            int stride,
            byte[] addr);

        public delegate void AttribIdStrideShortsCb338(
            int id,
            int itype,
            int stride,
            short[] addr);

        public delegate void AttribIdStrideIntsCb339(
            int id,
            int itype,
            int stride,
            int[] addr);

        public delegate void AttribIdStrideFloatsCb340(
            int id,
            int itype,
            int stride,
            float[] addr);

        public delegate void AttribIdStrideDoublesCb341(
            int id,
            int itype,
            int stride,
            double[] addr);

        public delegate void AttribIdStridePointerCb342(
            int id,
            int itype,
            int stride,
            IntPtr addr);

        /// <summary>
        /// Four more id-keyed array-and-address pairs, 343 to 350, cover short, byte, int and short
        /// data.
        /// </summary>
        public delegate void AttribIdShortsCb343(
            int id,
            short[] addr);

        public delegate void AttribIdPointerCb344(
            int id,
            IntPtr addr);

        public delegate void AttribIdBytesCb345(
            int id,
            byte[] addr);

        public delegate void AttribIdPointerCb346(
            int id,
            IntPtr addr);

        public delegate void AttribIdIntsCb347(
            int id,
            int[] addr);

        public delegate void AttribIdPointerCb348(
            int id,
            IntPtr addr);

        public delegate void AttribIdShortsCb349(
            int id,
            short[] addr);

        public delegate void AttribIdPointerCb350(
            int id,
            IntPtr addr);

        /// <summary>
        /// Starts the vertex-style runs, 351 to 398, for two, three and four components. Each
        /// element type comes as scalars, an array and an address, in the order double, float,
        /// short, int, short.
        /// </summary>
        public delegate void Vector2DoubleCb351(
            double x,
            double y);

        public delegate void DoubleArrayCb352(
            double[] v);

        /// <summary>
        /// The ref parameter passes the address of the caller's Vector2 struct, so the callee reads
        /// the caller's own fields in place. Vector3RefCb369 and Vector3fRefCb373 are the
        /// three-component forms.
        /// </summary>
        public delegate void Vector2RefCb353(
            ref Fenrivia.Graphics3D.Base.Vector2 v);

        public delegate void PointerCb354(
            IntPtr v);

        public delegate void Vector2FloatCb355(
            float x,
            float y);

        public delegate void FloatArrayCb356(
            float[] v);

        public delegate void PointerCb357(
            IntPtr v);

        public delegate void Vector2ShortCb358(
            short x,
            short y);

        public delegate void ShortArrayCb359(
            short[] v);

        public delegate void PointerCb360(
            IntPtr v);

        public delegate void Vector2IntCb361(
            int x,
            int y);

        public delegate void IntArrayCb362(
            int[] v);

        public delegate void PointerCb363(
            IntPtr v);

        public delegate void Vector2ShortCb364(
            short x,
            short y);

        public delegate void ShortArrayCb365(
            short[] v);

        public delegate void PointerCb366(
            IntPtr v);

        /// <summary>
        /// The three-component run, 367 to 383, starts here. Its double and float groups each gain
        /// a by-reference struct shape between the array and the address.
        /// </summary>
        public delegate void Vector3DoubleCb367(
            double x,
            double y,
            double z);

        public delegate void DoubleArrayCb368(
            double[] v);

        public delegate void Vector3RefCb369(
            ref Fenrivia.Graphics3D.Base.Vector3 v);

        public delegate void PointerCb370(
            IntPtr v);

        public delegate void Vector3FloatCb371(
            float x,
            float y,
            float z);

        public delegate void FloatArrayCb372(
            float[] v);

        /// <summary>
        /// Here the float group takes a Vector3f by reference, matching the float component type,
        /// while 369 uses Vector3 in the double group.
        /// </summary>
        public delegate void Vector3fRefCb373(
            ref Fenrivia.Graphics3D.Base.Vector3f v);

        public delegate void PointerCb374(
            IntPtr v);

        public delegate void Vector3ShortCb375(
            short x,
            short y,
            short z);

        public delegate void ShortArrayCb376(
            short[] v);

        public delegate void PointerCb377(
            IntPtr v);

        public delegate void Vector3IntCb378(
            int x,
            int y,
            int z);

        public delegate void IntArrayCb379(
            int[] v);

        public delegate void PointerCb380(
            IntPtr v);

        public delegate void Vector3ShortCb381(
            short x,
            short y,
            short z);

        public delegate void ShortArrayCb382(
            short[] v);

        public delegate void PointerCb383(
            IntPtr v);

        /// <summary>
        /// The four-component run, 384 to 398, has no by-reference struct shape; each type comes
        /// only as scalars, an array and an address.
        /// </summary>
        public delegate void Vector4DoubleCb384(
            double x,
            double y,
            double z,
            double w);

        public delegate void DoubleArrayCb385(
            double[] v);

        public delegate void PointerCb386(
            IntPtr v);

        public delegate void Vector4FloatCb387(
            float x,
            float y,
            float z,
            float w);

        public delegate void FloatArrayCb388(
            float[] v);

        public delegate void PointerCb389(
            IntPtr v);

        public delegate void Vector4ShortCb390(
            short x,
            short y,
            short z,
            short w);

        public delegate void ShortArrayCb391(
            short[] v);

        public delegate void PointerCb392(
            IntPtr v);

        public delegate void Vector4IntCb393(
            int x,
            int y,
            int z,
            int w);

        public delegate void IntArrayCb394(
            int[] v);

        public delegate void PointerCb395(
            IntPtr v);

        public delegate void Vector4ShortCb396(
            short x,
            short y,
            short z,
            short w);

        public delegate void ShortArrayCb397(
            short[] v);

        public delegate void PointerCb398(
            IntPtr v);

        /// <summary>
        /// Takes pname and an int iparam, both by value.
        /// </summary>
        public delegate void PnameIparamCb399(
            int pname,
            int iparam);

        /// <summary>
        /// Takes length apart from the byte array and does not check it against the array's Length.
        /// Shapes 400 to 403 are two array-and-address pairs.
        /// </summary>
        public delegate void LengthBytePointerCb400(
            int length,
            byte[] pointer);

        public delegate void LengthPointerCb401(
            int length,
            IntPtr pointer);

        public delegate void LengthBytePointerCb402(
            int length,
            byte[] pointer);

        public delegate void LengthPointerCb403(
            int length,
            IntPtr pointer);

        /// <summary>
        /// Starts the indexed families, 404 to 491, where index comes first and then the values.
        /// For one, two and three components there are three double scalar shapes, three double
        /// array-and-address pairs, and the same for float, followed by the short shapes.
        /// </summary>
        public delegate void IndexDoubleCb404(
            int index,
            double x);

        public delegate void IndexDoubleCb405(
            int index,
            double x);

        public delegate void IndexDoubleCb406(
            int index,
            double x);

        public delegate void IndexDoubleArrayCb407(
            int index,
            double[] v);

        public delegate void IndexPointerCb408(
            int index,
            IntPtr v);

        public delegate void IndexDoubleArrayCb409(
            int index,
            double[] v);

        public delegate void IndexPointerCb410(
            int index,
            IntPtr v);

        public delegate void IndexDoubleArrayCb411(
            int index,
            double[] v);

        public delegate void IndexPointerCb412(
            int index,
            IntPtr v);

        /// <summary>
        /// The one-component float group runs from 413 to 421: three scalar shapes, then three
        /// float array-and-address pairs.
        /// </summary>
        public delegate void IndexFloatCb413(
            int index,
            float x);

        public delegate void IndexFloatCb414(
            int index,
            float x);

        public delegate void IndexFloatCb415(
            int index,
            float x);

        public delegate void IndexFloatArrayCb416(
            int index,
            float[] v);

        public delegate void IndexPointerCb417(
            int index,
            IntPtr v);

        public delegate void IndexFloatArrayCb418(
            int index,
            float[] v);

        public delegate void IndexPointerCb419(
            int index,
            IntPtr v);

        public delegate void IndexFloatArrayCb420(
            int index,
            float[] v);

        public delegate void IndexPointerCb421(
            int index,
            IntPtr v);

        /// <summary>
        /// In the short group, a single short scalar comes first with its array and address (422 to
        /// 424), then three more scalar shapes (425 to 427), then three array-and-address pairs
        /// (428 to 433).
        /// </summary>
        public delegate void IndexShortCb422(
            int index,
            short x);

        public delegate void IndexShortArrayCb423(
            int index,
            short[] v);

        public delegate void IndexPointerCb424(
            int index,
            IntPtr v);

        public delegate void IndexShortCb425(
            int index,
            short x);

        public delegate void IndexShortCb426(
            int index,
            short x);

        public delegate void IndexShortCb427(
            int index,
            short x);

        public delegate void IndexShortArrayCb428(
            int index,
            short[] v);

        public delegate void IndexPointerCb429(
            int index,
            IntPtr v);

        public delegate void IndexShortArrayCb430(
            int index,
            short[] v);

        public delegate void IndexPointerCb431(
            int index,
            IntPtr v);

        public delegate void IndexShortArrayCb432(
            int index,
            short[] v);

        public delegate void IndexPointerCb433(
            int index,
            IntPtr v);

        /// <summary>
        /// The two-component indexed run, 434 to 463, starts here with three double-pair scalars.
        /// It follows the same ordering as the one-component run.
        /// </summary>
        public delegate void IndexTwoDoublesCb434(
            int index,
            double x,
            double y);

        public delegate void IndexTwoDoublesCb435(
            int index,
            double x,
            double y);

        public delegate void IndexTwoDoublesCb436(
            int index,
            double x,
            double y);

        public delegate void IndexDoubleArrayCb437(
            int index,
            double[] v);

        public delegate void IndexPointerCb438(
            int index,
            IntPtr v);

        public delegate void IndexDoubleArrayCb439(
            int index,
            double[] v);

        public delegate void IndexPointerCb440(
            int index,
            IntPtr v);

        public delegate void IndexDoubleArrayCb441(
            int index,
            double[] v);

        public delegate void IndexPointerCb442(
            int index,
            IntPtr v);

        public delegate void IndexTwoFloatsCb443(
            int index,
            float x,
            float y);

        public delegate void IndexTwoFloatsCb444(
            int index,
            float x,
            float y);

        public delegate void IndexTwoFloatsCb445(
            int index,
            float x,
            float y);

        public delegate void IndexFloatArrayCb446(
            int index,
            float[] v);

        public delegate void IndexPointerCb447(
            int index,
            IntPtr v);

        public delegate void IndexFloatArrayCb448(
            int index,
            float[] v);

        public delegate void IndexPointerCb449(
            int index,
            IntPtr v);

        public delegate void IndexFloatArrayCb450(
            int index,
            float[] v);

        public delegate void IndexPointerCb451(
            int index,
            IntPtr v);

        /// <summary>
        /// A short pair with its array and address comes first (452 to 454), then three more
        /// short-pair scalars, then three array-and-address pairs.
        /// </summary>
        public delegate void IndexTwoShortsCb452(
            int index,
            short x,
            short y);

        public delegate void IndexShortArrayCb453(
            int index,
            short[] v);

        public delegate void IndexPointerCb454(
            int index,
            IntPtr v);

        public delegate void IndexTwoShortsCb455(
            int index,
            short x,
            short y);

        public delegate void IndexTwoShortsCb456(
            int index,
            short x,
            short y);

        public delegate void IndexTwoShortsCb457(
            int index,
            short x,
            short y);

        public delegate void IndexShortArrayCb458(
            int index,
            short[] v);

        public delegate void IndexPointerCb459(
            int index,
            IntPtr v);

        public delegate void IndexShortArrayCb460(
            int index,
            short[] v);

        public delegate void IndexPointerCb461(
            int index,
            IntPtr v);

        public delegate void IndexShortArrayCb462(
            int index,
            short[] v);

        public delegate void IndexPointerCb463(
            int index,
            IntPtr v);

        /// <summary>
        /// The three-component indexed run, 464 to 491, starts here with three double-triple
        /// scalars.
        /// </summary>
        public delegate void IndexThreeDoublesCb464(
            int index,
            double x,
            double y,
            double z);

        public delegate void IndexThreeDoublesCb465(
            int index,
            double x,
            double y,
            double z);

        public delegate void IndexThreeDoublesCb466(
            int index,
            double x,
            double y,
            double z);

        public delegate void IndexDoubleArrayCb467(
            int index,
            double[] v);

        public delegate void IndexPointerCb468(
            int index,
            IntPtr v);

        public delegate void IndexDoubleArrayCb469(
            int index,
            double[] v);

        public delegate void IndexPointerCb470(
            int index,
            IntPtr v);

        public delegate void IndexDoubleArrayCb471(
            int index,
            double[] v);

        public delegate void IndexPointerCb472(
            int index,
            IntPtr v);

        public delegate void IndexThreeFloatsCb473(
            int index,
            float x,
            float y,
            float z);

        public delegate void IndexThreeFloatsCb474(
            int index,
            float x,
            float y,
            float z);

        public delegate void IndexThreeFloatsCb475(
            int index,
            float x,
            float y,
            float z);

        public delegate void IndexFloatArrayCb476(
            int index,
            float[] v);

        public delegate void IndexPointerCb477(
            int index,
            IntPtr v);

        public delegate void IndexFloatArrayCb478(
            int index,
            float[] v);

        public delegate void IndexPointerCb479(
            int index,
            IntPtr v);

        public delegate void IndexFloatArrayCb480(
            int index,
            float[] v);

        public delegate void IndexPointerCb481(
            int index,
            IntPtr v);

        /// <summary>
        /// The three-short group has one scalar with its array and address (482 to 484), then three
        /// more scalars (485 to 487).
        /// </summary>
        public delegate void IndexThreeShortsCb482(
            int index,
            short x,
            short y,
            short z);

        public delegate void IndexShortArrayCb483(
            int index,
            short[] v);

        public delegate void IndexPointerCb484(
            int index,
            IntPtr v);

        public delegate void IndexThreeShortsCb485(
            int index,
            short x,
            short y,
            short z);

        public delegate void IndexThreeShortsCb486(
            int index,
            short x,
            short y,
            short z);

        public delegate void IndexThreeShortsCb487(
            int index,
            short x,
            short y,
            short z);

        /// <summary>
        /// Only two short array-and-address pairs, 488 to 491, close the three-component run, one
        /// pair fewer than in the one- and two-component runs.
        /// </summary>
        public delegate void IndexShortArrayCb488(
            int index,
            short[] v);

        public delegate void IndexPointerCb489(
            int index,
            IntPtr v);

        public delegate void IndexShortArrayCb490(
            int index,
            short[] v);

        /// <summary>
        /// This is the last shape: index and a raw address. As with every IntPtr buffer here, the
        /// memory must stay valid through the call because the marshaler does not pin it.
        /// </summary>
        public delegate void IndexPointerCb491(
            int index,
            IntPtr v);
        #endregion
    }
}
