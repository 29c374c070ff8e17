/*
 * Forwards OpenGL state and object queries to delegates held in Support.GlFunctionDelegates,
 * adding no checks or logic of its own. Most queries come as a pair: one overload takes a managed
 * array and calls the plain delegate, and the other takes a raw nint address and calls the
 * delegate with the Ptr suffix. For pixel-style reads such as histogram, minmax, separable filter
 * and texture image, the C# element type of the array picks a Bytes, Shorts, Ints or Floats
 * delegate. Text results come back in two ways: GetString converts a native pointer with
 * Marshal.PtrToStringAnsi, and the log and source readers fill a StringBuilder and return the
 * written length through a ref. The class keeps no state, so every result comes straight from the
 * GL context current on the calling thread.
 */
using System.Runtime.InteropServices;

namespace Graphics3D.OpenGL
{
   public partial class GlApi
   {
      #region Methods

      /// <summary>
      /// Only the address form exists for this query. GL writes one int for each value that pname
      /// yields into the memory at riparams, so the caller must reserve that room, for example 16
      /// bytes for a four-value parameter. Nothing here checks the size.
      /// </summary>
      public static void GetConvolutionParameterivEXT(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetConvolutionParameterivEXTPtr(target, pname, riparams);
      }

      /// <summary>
      /// GL fills points with the function's sample points. The array goes to the delegate as
      /// given, so its length is never compared with what GL will write, and the caller has to size
      /// it from the point count first.
      /// </summary>
      public static void GetDetailTexFuncSGIS(int target, float[] points) {
         Support.GlFunctionDelegates.GetDetailTexFuncSGIS(target, points);
      }

      /// <summary>
      /// The caller owns the memory behind points and must keep it valid until the call returns,
      /// because GL writes the results before returning.
      /// </summary>
      public static void GetDetailTexFuncSGIS(int target, nint points) {
         Support.GlFunctionDelegates.GetDetailTexFuncSGISPtr(target, points);
      }

      /// <summary>
      /// rdparams must hold as many doubles as pname produces. A 4x4 matrix query fills 16 and a
      /// single-value query fills rdparams[0]. The wrapper does no length check, so sizing the
      /// array is the caller's job.
      /// </summary>
      public static void GetDoublev(int pname, double[] rdparams) {
         Support.GlFunctionDelegates.GetDoublev(pname, rdparams);
      }

      /// <summary>
      /// Each value takes 8 bytes at the address, so a 16-value matrix query needs 128 bytes of
      /// caller memory.
      /// </summary>
      public static void GetDoublev(int pname, nint rdparams) {
         Support.GlFunctionDelegates.GetDoublevPtr(pname, rdparams);
      }

      /// <summary>
      /// By the GL standard, each call returns one recorded error code and clears it, and 0 means
      /// no error is pending. Several flags can be set at once, so a caller that wants a clean
      /// state should loop until 0 comes back. For example, two pending errors take three calls,
      /// and the third returns 0.
      /// </summary>
      public static int GetError() {
         return Support.GlFunctionDelegates.GetError();
      }

      /// <summary>
      /// fence is the fence id given to GL. For a single-valued pname, the answer lands in
      /// riparams[0].
      /// </summary>
      public static void GetFenceivNV(int fence, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetFenceivNV(fence, pname, riparams);
      }

      public static void GetFenceivNV(int fence, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetFenceivNVPtr(fence, pname, riparams);
      }

      /// <summary>
      /// variable selects which final-combiner input to read, and pname selects the property.
      /// Results arrive as floats. The iv overloads below run the same query and differ only in the
      /// element type written.
      /// </summary>
      public static void GetFinalCombinerInputParameterfvNV(int variable, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetFinalCombinerInputParameterfvNV(variable, pname, rfparams);
      }

      public static void GetFinalCombinerInputParameterfvNV(int variable, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetFinalCombinerInputParameterfvNVPtr(variable, pname, rfparams);
      }

      /// <summary>
      /// Choose this form when the property is read as an integer. The same variable and pname pair
      /// is accepted by both the fv and the iv delegates.
      /// </summary>
      public static void GetFinalCombinerInputParameterivNV(int variable, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetFinalCombinerInputParameterivNV(variable, pname, riparams);
      }

      public static void GetFinalCombinerInputParameterivNV(int variable, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetFinalCombinerInputParameterivNVPtr(variable, pname, riparams);
      }

      /// <summary>
      /// This is the float form of the general state query. For example, a colour query fills four
      /// floats, so the array needs length 4 or more.
      /// </summary>
      public static void GetFloatv(int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetFloatv(pname, rfparams);
      }

      public static void GetFloatv(int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetFloatvPtr(pname, rfparams);
      }

      /// <summary>
      /// Unlike the detail and sharpen function queries, this one takes no target, because the fog
      /// function is read from global state.
      /// </summary>
      public static void GetFogFuncSGIS(float[] points) {
         Support.GlFunctionDelegates.GetFogFuncSGIS(points);
      }

      public static void GetFogFuncSGIS(nint points) {
         Support.GlFunctionDelegates.GetFogFuncSGISPtr(points);
      }

      /// <summary>
      /// light picks the light, and pname picks the property. A four-component property such as a
      /// colour fills four floats.
      /// </summary>
      public static void GetFragmentLightfvSGIX(int light, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetFragmentLightfvSGIX(light, pname, rfparams);
      }

      public static void GetFragmentLightfvSGIX(int light, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetFragmentLightfvSGIXPtr(light, pname, rfparams);
      }

      /// <summary>
      /// This is the integer counterpart of the fragment-light float query, with the same arguments
      /// and the values written as ints.
      /// </summary>
      public static void GetFragmentLightivSGIX(int light, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetFragmentLightivSGIX(light, pname, riparams);
      }

      public static void GetFragmentLightivSGIX(int light, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetFragmentLightivSGIXPtr(light, pname, riparams);
      }

      /// <summary>
      /// face selects which side's material to read. The results go into rfparams in the order GL
      /// defines for pname.
      /// </summary>
      public static void GetFragmentMaterialfvSGIX(int face, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetFragmentMaterialfvSGIX(face, pname, rfparams);
      }

      public static void GetFragmentMaterialfvSGIX(int face, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetFragmentMaterialfvSGIXPtr(face, pname, rfparams);
      }

      /// <summary>
      /// This is the integer variant of the fragment-material query. Colour components returned as
      /// ints are scaled by GL rather than truncated.
      /// </summary>
      public static void GetFragmentMaterialivSGIX(int face, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetFragmentMaterialivSGIX(face, pname, riparams);
      }

      public static void GetFragmentMaterialivSGIX(int face, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetFragmentMaterialivSGIXPtr(face, pname, riparams);
      }

      /// <summary>
      /// Three selectors are forwarded unchanged and in order. target names the framebuffer binding
      /// point, attachment names the attached image, and pname names the property. Most of these
      /// properties produce one int in riparams[0].
      /// </summary>
      public static void GetFramebufferAttachmentParameterivEXT(int target, int attachment, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetFramebufferAttachmentParameterivEXT(target, attachment, pname, riparams);
      }

      public static void GetFramebufferAttachmentParameterivEXT(int target, int attachment, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetFramebufferAttachmentParameterivEXTPtr(target, attachment, pname, riparams);
      }

      /// <summary>
      /// Unlike the buffer-based queries, the handle comes back as the return value, so no array or
      /// address is needed.
      /// </summary>
      public static int GetHandleARB(int pname) {
         return Support.GlFunctionDelegates.GetHandleARB(pname);
      }

      /// <summary>
      /// Overload resolution picks the Bytes delegate from the array type alone. itype is only
      /// forwarded, so it must describe 8-bit components or GL will write a layout that does not
      /// match the array. reset is a GL boolean: 0 leaves the counts in place, and a nonzero value
      /// zeroes them after the read. For example, 256 entries in a one-component format with
      /// unsigned-byte itype need 256 bytes.
      /// </summary>
      public static void GetHistogram(int target, byte reset, int format, int itype, byte[] values) {
         Support.GlFunctionDelegates.GetHistogramBytes(target, reset, format, itype, values);
      }

      /// <summary>
      /// Signed and unsigned 16-bit data both land in short. An unsigned count of 65535 therefore
      /// reads back as -1 and has to be reinterpreted as ushort.
      /// </summary>
      public static void GetHistogram(int target, byte reset, int format, int itype, short[] values) {
         Support.GlFunctionDelegates.GetHistogramShorts(target, reset, format, itype, values);
      }

      /// <summary>
      /// Each component takes one int. For 256 entries in a three-component format, the array needs
      /// 768 elements.
      /// </summary>
      public static void GetHistogram(int target, byte reset, int format, int itype, int[] values) {
         Support.GlFunctionDelegates.GetHistogramInts(target, reset, format, itype, values);
      }

      /// <summary>
      /// For 256 entries in a four-component format with float itype, GL writes 1024 floats, so
      /// values.Length must be at least 1024.
      /// </summary>
      public static void GetHistogram(int target, byte reset, int format, int itype, float[] values) {
         Support.GlFunctionDelegates.GetHistogramFloats(target, reset, format, itype, values);
      }

      /// <summary>
      /// With a raw address, the caller works out the byte count itself as entries × components ×
      /// bytes per component. For example, 256 × 4 × 4 gives 4096 bytes for RGBA floats.
      /// </summary>
      public static void GetHistogram(int target, byte reset, int format, int itype, nint values) {
         Support.GlFunctionDelegates.GetHistogramPtr(target, reset, format, itype, values);
      }

      /// <summary>
      /// This takes the same argument order as GetHistogram but goes through its own EXT delegate
      /// set. The element-type rules described above apply to each overload in the same way.
      /// </summary>
      public static void GetHistogramEXT(int target, byte reset, int format, int itype, byte[] values) {
         Support.GlFunctionDelegates.GetHistogramEXTBytes(target, reset, format, itype, values);
      }

      public static void GetHistogramEXT(int target, byte reset, int format, int itype, short[] values) {
         Support.GlFunctionDelegates.GetHistogramEXTShorts(target, reset, format, itype, values);
      }

      public static void GetHistogramEXT(int target, byte reset, int format, int itype, int[] values) {
         Support.GlFunctionDelegates.GetHistogramEXTInts(target, reset, format, itype, values);
      }

      public static void GetHistogramEXT(int target, byte reset, int format, int itype, float[] values) {
         Support.GlFunctionDelegates.GetHistogramEXTFloats(target, reset, format, itype, values);
      }

      public static void GetHistogramEXT(int target, byte reset, int format, int itype, nint values) {
         Support.GlFunctionDelegates.GetHistogramEXTPtr(target, reset, format, itype, values);
      }

      /// <summary>
      /// pname selects a histogram property, such as its width or a component size. Most of these
      /// produce a single value in rfparams[0].
      /// </summary>
      public static void GetHistogramParameterfv(int target, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetHistogramParameterfv(target, pname, rfparams);
      }

      public static void GetHistogramParameterfv(int target, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetHistogramParameterfvPtr(target, pname, rfparams);
      }

      /// <summary>
      /// This is the EXT counterpart of the histogram-parameter float query, with the same
      /// arguments routed to a separate delegate.
      /// </summary>
      public static void GetHistogramParameterfvEXT(int target, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetHistogramParameterfvEXT(target, pname, rfparams);
      }

      public static void GetHistogramParameterfvEXT(int target, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetHistogramParameterfvEXTPtr(target, pname, rfparams);
      }

      /// <summary>
      /// Sizes and widths are whole numbers, so this int form is the natural way to read the
      /// histogram width before allocating the buffer for GetHistogram.
      /// </summary>
      public static void GetHistogramParameteriv(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetHistogramParameteriv(target, pname, riparams);
      }

      public static void GetHistogramParameteriv(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetHistogramParameterivPtr(target, pname, riparams);
      }

      public static void GetHistogramParameterivEXT(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetHistogramParameterivEXT(target, pname, riparams);
      }

      public static void GetHistogramParameterivEXT(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetHistogramParameterivEXTPtr(target, pname, riparams);
      }

      /// <summary>
      /// target and pname identify the image-transform property. The float results land in rfparams
      /// starting at index 0.
      /// </summary>
      public static void GetImageTransformParameterfvHP(int target, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetImageTransformParameterfvHP(target, pname, rfparams);
      }

      public static void GetImageTransformParameterfvHP(int target, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetImageTransformParameterfvHPPtr(target, pname, rfparams);
      }

      /// <summary>
      /// This is the integer form of the image-transform parameter query.
      /// </summary>
      public static void GetImageTransformParameterivHP(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetImageTransformParameterivHP(target, pname, riparams);
      }

      public static void GetImageTransformParameterivHP(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetImageTransformParameterivHPPtr(target, pname, riparams);
      }

      /// <summary>
      /// The log is written into the StringBuilder; maxLength gives the room it holds, and
      /// length comes back through the ref with the count actually written.
      /// </summary>
      public static void GetInfoLogARB(int obj, int maxLength, ref int length, System.Text.StringBuilder infoLog) {
         // By the GL standard, at most maxLength - 1 characters are written, followed by a
         // terminator that length does not count. With maxLength 100 and a 250-character log,
         // length comes back as 99 and the rest is cut off, so the log size should be read first,
         // for example with GetObjectParameterivARB.
         Support.GlFunctionDelegates.GetInfoLogARB(obj, maxLength, ref length, infoLog);
      }

      /// <summary>
      /// The result is the return value itself, with no output buffer involved.
      /// </summary>
      public static int GetInstrumentsSGIX() {
         return Support.GlFunctionDelegates.GetInstrumentsSGIX();
      }

      /// <summary>
      /// This is the integer state query. A viewport query fills four ints (x, y, width and
      /// height), so it needs an array of length 4.
      /// </summary>
      public static void GetIntegerv(int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetIntegerv(pname, riparams);
      }

      public static void GetIntegerv(int pname, nint riparams) {
         Support.GlFunctionDelegates.GetIntegervPtr(pname, riparams);
      }

      /// <summary>
      /// Booleans come back as bytes, each 0 or 1. id names the variant object, and value selects
      /// which of its values to read.
      /// </summary>
      public static void GetInvariantBooleanvEXT(int id, int value, byte[] data) {
         Support.GlFunctionDelegates.GetInvariantBooleanvEXT(id, value, data);
      }

      public static void GetInvariantBooleanvEXT(int id, int value, nint data) {
         Support.GlFunctionDelegates.GetInvariantBooleanvEXTPtr(id, value, data);
      }

      /// <summary>
      /// This is the float reading of the same invariant, with the same id and value pair as the
      /// boolean form.
      /// </summary>
      public static void GetInvariantFloatvEXT(int id, int value, float[] data) {
         Support.GlFunctionDelegates.GetInvariantFloatvEXT(id, value, data);
      }

      public static void GetInvariantFloatvEXT(int id, int value, nint data) {
         Support.GlFunctionDelegates.GetInvariantFloatvEXTPtr(id, value, data);
      }

      /// <summary>
      /// This is the integer reading of the invariant, with the results written into data from
      /// index 0.
      /// </summary>
      public static void GetInvariantIntegervEXT(int id, int value, int[] data) {
         Support.GlFunctionDelegates.GetInvariantIntegervEXT(id, value, data);
      }

      public static void GetInvariantIntegervEXT(int id, int value, nint data) {
         Support.GlFunctionDelegates.GetInvariantIntegervEXTPtr(id, value, data);
      }

      /// <summary>
      /// light selects the light and pname the property. A position or colour fills four floats,
      /// and a single scalar such as an attenuation term fills one.
      /// </summary>
      public static void GetLightfv(int light, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetLightfv(light, pname, rfparams);
      }

      public static void GetLightfv(int light, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetLightfvPtr(light, pname, rfparams);
      }

      /// <summary>
      /// This is the integer variant of the light query. Colour values come back scaled to the int
      /// range by GL rather than truncated.
      /// </summary>
      public static void GetLightiv(int light, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetLightiv(light, pname, riparams);
      }

      public static void GetLightiv(int light, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetLightivPtr(light, pname, riparams);
      }

      /// <summary>
      /// list is the display-list id, and pname selects the parameter read from it.
      /// </summary>
      public static void GetListParameterfvSGIX(int list, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetListParameterfvSGIX(list, pname, rfparams);
      }

      public static void GetListParameterfvSGIX(int list, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetListParameterfvSGIXPtr(list, pname, rfparams);
      }

      public static void GetListParameterivSGIX(int list, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetListParameterivSGIX(list, pname, riparams);
      }

      public static void GetListParameterivSGIX(int list, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetListParameterivSGIXPtr(list, pname, riparams);
      }

      /// <summary>
      /// Local-constant booleans arrive as 0 or 1 bytes, in the same layout as the invariant
      /// boolean query.
      /// </summary>
      public static void GetLocalConstantBooleanvEXT(int id, int value, byte[] data) {
         Support.GlFunctionDelegates.GetLocalConstantBooleanvEXT(id, value, data);
      }

      public static void GetLocalConstantBooleanvEXT(int id, int value, nint data) {
         Support.GlFunctionDelegates.GetLocalConstantBooleanvEXTPtr(id, value, data);
      }

      /// <summary>
      /// This is the float form of the local-constant read, using the same id and value selectors.
      /// </summary>
      public static void GetLocalConstantFloatvEXT(int id, int value, float[] data) {
         Support.GlFunctionDelegates.GetLocalConstantFloatvEXT(id, value, data);
      }

      public static void GetLocalConstantFloatvEXT(int id, int value, nint data) {
         Support.GlFunctionDelegates.GetLocalConstantFloatvEXTPtr(id, value, data);
      }

      /// <summary>
      /// This is the integer form of the local-constant read.
      /// </summary>
      public static void GetLocalConstantIntegervEXT(int id, int value, int[] data) {
         Support.GlFunctionDelegates.GetLocalConstantIntegervEXT(id, value, data);
      }

      public static void GetLocalConstantIntegervEXT(int id, int value, nint data) {
         Support.GlFunctionDelegates.GetLocalConstantIntegervEXTPtr(id, value, data);
      }

      /// <summary>
      /// index selects one attribute within the evaluator map named by target. pname then picks the
      /// property of that attribute.
      /// </summary>
      public static void GetMapAttribParameterfvNV(int target, int index, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetMapAttribParameterfvNV(target, index, pname, rfparams);
      }

      public static void GetMapAttribParameterfvNV(int target, int index, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetMapAttribParameterfvNVPtr(target, index, pname, rfparams);
      }

      /// <summary>
      /// This is the integer version of the map-attribute parameter query.
      /// </summary>
      public static void GetMapAttribParameterivNV(int target, int index, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetMapAttribParameterivNV(target, index, pname, riparams);
      }

      public static void GetMapAttribParameterivNV(int target, int index, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetMapAttribParameterivNVPtr(target, index, pname, riparams);
      }

      /// <summary>
      /// The points arrive as raw bytes whatever itype says, and ustride and vstride go to GL
      /// unchanged. The array must reach the furthest point at those strides. For example, a 4 × 4
      /// grid of four-float points with ustride 16 and vstride 64 needs 256 bytes.
      /// </summary>
      public static void GetMapControlPointsNV(int target, int index, int itype, int ustride, int vstride, byte packed, byte[] points) {
         Support.GlFunctionDelegates.GetMapControlPointsNV(target, index, itype, ustride, vstride, packed, points);
      }

      public static void GetMapControlPointsNV(int target, int index, int itype, int ustride, int vstride, byte packed, nint points) {
         Support.GlFunctionDelegates.GetMapControlPointsNVPtr(target, index, itype, ustride, vstride, packed, points);
      }

      /// <summary>
      /// query selects which part of the evaluator map to read. By GL rules, the order query yields
      /// one value for a one-dimensional map and two for a two-dimensional map, and the domain
      /// query yields two or four. The coefficient query yields the full control-point data, so v
      /// must be sized for that case.
      /// </summary>
      public static void GetMapdv(int target, int query, double[] v) {
         Support.GlFunctionDelegates.GetMapdv(target, query, v);
      }

      public static void GetMapdv(int target, int query, nint v) {
         Support.GlFunctionDelegates.GetMapdvPtr(target, query, v);
      }

      /// <summary>
      /// This is the float version of the map query, with the same sizing rules as GetMapdv.
      /// </summary>
      public static void GetMapfv(int target, int query, float[] v) {
         Support.GlFunctionDelegates.GetMapfv(target, query, v);
      }

      public static void GetMapfv(int target, int query, nint v) {
         Support.GlFunctionDelegates.GetMapfvPtr(target, query, v);
      }

      /// <summary>
      /// This is the integer version. It is commonly used to read the map order before allocating
      /// the array for a coefficient query.
      /// </summary>
      public static void GetMapiv(int target, int query, int[] v) {
         Support.GlFunctionDelegates.GetMapiv(target, query, v);
      }

      public static void GetMapiv(int target, int query, nint v) {
         Support.GlFunctionDelegates.GetMapivPtr(target, query, v);
      }

      /// <summary>
      /// This reads a property of the whole evaluator map named by target, not of a single
      /// attribute.
      /// </summary>
      public static void GetMapParameterfvNV(int target, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetMapParameterfvNV(target, pname, rfparams);
      }

      public static void GetMapParameterfvNV(int target, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetMapParameterfvNVPtr(target, pname, rfparams);
      }

      public static void GetMapParameterivNV(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetMapParameterivNV(target, pname, riparams);
      }

      public static void GetMapParameterivNV(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetMapParameterivNVPtr(target, pname, riparams);
      }

      /// <summary>
      /// face selects the front or back material. A diffuse or specular colour fills four floats,
      /// and shininess fills one.
      /// </summary>
      public static void GetMaterialfv(int face, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetMaterialfv(face, pname, rfparams);
      }

      public static void GetMaterialfv(int face, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetMaterialfvPtr(face, pname, rfparams);
      }

      /// <summary>
      /// This is the integer form of the material query, with colours scaled to the int range by
      /// GL.
      /// </summary>
      public static void GetMaterialiv(int face, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetMaterialiv(face, pname, riparams);
      }

      public static void GetMaterialiv(int face, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetMaterialivPtr(face, pname, riparams);
      }

      /// <summary>
      /// Minmax returns two entries per component, minimum then maximum, so an RGBA float read
      /// fills 8 floats. As with GetHistogram, the overload is chosen by array type, itype must
      /// agree with it, and a nonzero reset clears the stored extremes after the read.
      /// </summary>
      public static void GetMinmax(int target, byte reset, int format, int itype, byte[] values) {
         Support.GlFunctionDelegates.GetMinmaxBytes(target, reset, format, itype, values);
      }

      /// <summary>
      /// 16-bit results go into short, so unsigned values above 32767 read back as negative.
      /// </summary>
      public static void GetMinmax(int target, byte reset, int format, int itype, short[] values) {
         Support.GlFunctionDelegates.GetMinmaxShorts(target, reset, format, itype, values);
      }

      /// <summary>
      /// This is the int-array form. Two values per component means a three-component format needs
      /// 6 ints.
      /// </summary>
      public static void GetMinmax(int target, byte reset, int format, int itype, int[] values) {
         Support.GlFunctionDelegates.GetMinmaxInts(target, reset, format, itype, values);
      }

      /// <summary>
      /// This is the float-array form of the minmax read.
      /// </summary>
      public static void GetMinmax(int target, byte reset, int format, int itype, float[] values) {
         Support.GlFunctionDelegates.GetMinmaxFloats(target, reset, format, itype, values);
      }

      /// <summary>
      /// For the address form, size the memory as 2 × components × bytes per component. RGBA
      /// floats, for example, need 32 bytes.
      /// </summary>
      public static void GetMinmax(int target, byte reset, int format, int itype, nint values) {
         Support.GlFunctionDelegates.GetMinmaxPtr(target, reset, format, itype, values);
      }

      /// <summary>
      /// This is the EXT entry point for minmax, with the same argument order, sizing rules and
      /// element-type rules as GetMinmax.
      /// </summary>
      public static void GetMinmaxEXT(int target, byte reset, int format, int itype, byte[] values) {
         Support.GlFunctionDelegates.GetMinmaxEXTBytes(target, reset, format, itype, values);
      }

      public static void GetMinmaxEXT(int target, byte reset, int format, int itype, short[] values) {
         Support.GlFunctionDelegates.GetMinmaxEXTShorts(target, reset, format, itype, values);
      }

      public static void GetMinmaxEXT(int target, byte reset, int format, int itype, int[] values) {
         Support.GlFunctionDelegates.GetMinmaxEXTInts(target, reset, format, itype, values);
      }

      public static void GetMinmaxEXT(int target, byte reset, int format, int itype, float[] values) {
         Support.GlFunctionDelegates.GetMinmaxEXTFloats(target, reset, format, itype, values);
      }

      public static void GetMinmaxEXT(int target, byte reset, int format, int itype, nint values) {
         Support.GlFunctionDelegates.GetMinmaxEXTPtr(target, reset, format, itype, values);
      }

      /// <summary>
      /// This reads a single minmax property, such as its internal format, into rfparams.
      /// </summary>
      public static void GetMinmaxParameterfv(int target, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetMinmaxParameterfv(target, pname, rfparams);
      }

      public static void GetMinmaxParameterfv(int target, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetMinmaxParameterfvPtr(target, pname, rfparams);
      }

      /// <summary>
      /// This is the EXT counterpart of the minmax-parameter float query.
      /// </summary>
      public static void GetMinmaxParameterfvEXT(int target, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetMinmaxParameterfvEXT(target, pname, rfparams);
      }

      public static void GetMinmaxParameterfvEXT(int target, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetMinmaxParameterfvEXTPtr(target, pname, rfparams);
      }

      /// <summary>
      /// This is the integer form of the minmax-parameter query.
      /// </summary>
      public static void GetMinmaxParameteriv(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetMinmaxParameteriv(target, pname, riparams);
      }

      public static void GetMinmaxParameteriv(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetMinmaxParameterivPtr(target, pname, riparams);
      }

      /// <summary>
      /// This is the integer form of the EXT minmax-parameter query.
      /// </summary>
      public static void GetMinmaxParameterivEXT(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetMinmaxParameterivEXT(target, pname, riparams);
      }

      public static void GetMinmaxParameterivEXT(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetMinmaxParameterivEXTPtr(target, pname, riparams);
      }

      /// <summary>
      /// buffer names the object buffer, and pname picks the property, such as its size or usage.
      /// </summary>
      public static void GetObjectBufferfvATI(int buffer, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetObjectBufferfvATI(buffer, pname, rfparams);
      }

      public static void GetObjectBufferfvATI(int buffer, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetObjectBufferfvATIPtr(buffer, pname, rfparams);
      }

      /// <summary>
      /// This is the integer variant of the object-buffer query. Sizes are whole numbers, so this
      /// is the form to use for them.
      /// </summary>
      public static void GetObjectBufferivATI(int buffer, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetObjectBufferivATI(buffer, pname, riparams);
      }

      public static void GetObjectBufferivATI(int buffer, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetObjectBufferivATIPtr(buffer, pname, riparams);
      }

      /// <summary>
      /// This is the float reading of an object's parameter, selected by obj and pname.
      /// </summary>
      public static void GetObjectParameterfvARB(int obj, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetObjectParameterfvARB(obj, pname, rfparams);
      }

      public static void GetObjectParameterfvARB(int obj, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetObjectParameterfvARBPtr(obj, pname, rfparams);
      }

      /// <summary>
      /// Read the info-log length through this call before calling GetInfoLogARB, so that the
      /// StringBuilder and maxLength can cover the whole log. Status queries leave 0 or 1 in
      /// riparams[0].
      /// </summary>
      public static void GetObjectParameterivARB(int obj, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetObjectParameterivARB(obj, pname, riparams);
      }

      public static void GetObjectParameterivARB(int obj, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetObjectParameterivARBPtr(obj, pname, riparams);
      }

      /// <summary>
      /// This is the signed reading of an occlusion-query property, selected by id and pname.
      /// </summary>
      public static void GetOcclusionQueryivNV(int id, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetOcclusionQueryivNV(id, pname, riparams);
      }

      public static void GetOcclusionQueryivNV(int id, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetOcclusionQueryivNVPtr(id, pname, riparams);
      }

      /// <summary>
      /// Unsigned results arrive in a signed int[]. A count of 3,000,000,000 shows as
      /// -1,294,967,296 and needs unchecked((uint)value) to recover it.
      /// </summary>
      public static void GetOcclusionQueryuivNV(int id, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetOcclusionQueryuivNV(id, pname, riparams);
      }

      public static void GetOcclusionQueryuivNV(int id, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetOcclusionQueryuivNVPtr(id, pname, riparams);
      }

      /// <summary>
      /// map selects which pixel map to read. The array must hold as many entries as that map has,
      /// so its size should be read first with GetIntegerv.
      /// </summary>
      public static void GetPixelMapfv(int map, float[] values) {
         Support.GlFunctionDelegates.GetPixelMapfv(map, values);
      }

      public static void GetPixelMapfv(int map, nint values) {
         Support.GlFunctionDelegates.GetPixelMapfvPtr(map, values);
      }

      /// <summary>
      /// The map values are unsigned but stored in int[], so entries above int.MaxValue appear
      /// negative.
      /// </summary>
      public static void GetPixelMapuiv(int map, int[] values) {
         Support.GlFunctionDelegates.GetPixelMapuiv(map, values);
      }

      public static void GetPixelMapuiv(int map, nint values) {
         Support.GlFunctionDelegates.GetPixelMapuivPtr(map, values);
      }

      /// <summary>
      /// Unsigned 16-bit entries are stored in short[], so 65535 reads as -1 and should be cast to
      /// ushort.
      /// </summary>
      public static void GetPixelMapusv(int map, short[] values) {
         Support.GlFunctionDelegates.GetPixelMapusv(map, values);
      }

      public static void GetPixelMapusv(int map, nint values) {
         Support.GlFunctionDelegates.GetPixelMapusvPtr(map, values);
      }

      /// <summary>
      /// pname selects the pixel-texgen property, and the float values land in rfparams.
      /// </summary>
      public static void GetPixelTexGenParameterfvSGIS(int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetPixelTexGenParameterfvSGIS(pname, rfparams);
      }

      public static void GetPixelTexGenParameterfvSGIS(int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetPixelTexGenParameterfvSGISPtr(pname, rfparams);
      }

      /// <summary>
      /// This is the integer form of the pixel-texgen query.
      /// </summary>
      public static void GetPixelTexGenParameterivSGIS(int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetPixelTexGenParameterivSGIS(pname, riparams);
      }

      public static void GetPixelTexGenParameterivSGIS(int pname, nint riparams) {
         Support.GlFunctionDelegates.GetPixelTexGenParameterivSGISPtr(pname, riparams);
      }

      /// <summary>
      /// The answer is an address returned through the ref. Any value passed in is overwritten. The
      /// memory it points at is not owned or freed here.
      /// </summary>
      public static void GetPointerv(int pname, ref nint rvparams) {
         Support.GlFunctionDelegates.GetPointerv(pname, ref rvparams);
      }

      /// <summary>
      /// This is the EXT entry point for the pointer query, with the same ref-return rule: the
      /// address belongs to whatever set it.
      /// </summary>
      public static void GetPointervEXT(int pname, ref nint rvparams) {
         Support.GlFunctionDelegates.GetPointervEXT(pname, ref rvparams);
      }

      /// <summary>
      /// The polygon stipple pattern is 32 × 32 bits, so mask needs 128 bytes. GL lays the bits out
      /// using the current pixel-pack settings.
      /// </summary>
      public static void GetPolygonStipple(byte[] mask) {
         Support.GlFunctionDelegates.GetPolygonStipple(mask);
      }

      public static void GetPolygonStipple(nint mask) {
         Support.GlFunctionDelegates.GetPolygonStipplePtr(mask);
      }

      /// <summary>
      /// Each program environment parameter is a four-component vector, so a double[] of length 4
      /// receives the values at index.
      /// </summary>
      public static void GetProgramEnvParameterdvARB(int target, int index, double[] rdparams) {
         Support.GlFunctionDelegates.GetProgramEnvParameterdvARB(target, index, rdparams);
      }

      public static void GetProgramEnvParameterdvARB(int target, int index, nint rdparams) {
         Support.GlFunctionDelegates.GetProgramEnvParameterdvARBPtr(target, index, rdparams);
      }

      /// <summary>
      /// This is the float read of the same four-component environment parameter.
      /// </summary>
      public static void GetProgramEnvParameterfvARB(int target, int index, float[] rfparams) {
         Support.GlFunctionDelegates.GetProgramEnvParameterfvARB(target, index, rfparams);
      }

      public static void GetProgramEnvParameterfvARB(int target, int index, nint rfparams) {
         Support.GlFunctionDelegates.GetProgramEnvParameterfvARBPtr(target, index, rfparams);
      }

      /// <summary>
      /// Read the log length with GetProgramiv first and use it as bufSize. For example, a length
      /// of 57 (counting the terminator) gives a StringBuilder capacity of 57, and length then
      /// returns 56.
      /// </summary>
      public static void GetProgramInfoLog(int program, int bufSize, ref int length, System.Text.StringBuilder infoLog) {
         Support.GlFunctionDelegates.GetProgramInfoLog(program, bufSize, ref length, infoLog);
      }

      /// <summary>
      /// program is a program object id. Link and validate status arrive as 0 or 1 in riparams[0].
      /// </summary>
      public static void GetProgramiv(int program, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetProgramiv(program, pname, riparams);
      }

      public static void GetProgramiv(int program, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetProgramivPtr(program, pname, riparams);
      }

      /// <summary>
      /// Unlike GetProgramiv, the first argument here is a target, not an object id. The query
      /// applies to whichever program is currently bound to that target.
      /// </summary>
      public static void GetProgramivARB(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetProgramivARB(target, pname, riparams);
      }

      public static void GetProgramivARB(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetProgramivARBPtr(target, pname, riparams);
      }

      /// <summary>
      /// The NV form addresses the program by its id rather than by a bound target.
      /// </summary>
      public static void GetProgramivNV(int id, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetProgramivNV(id, pname, riparams);
      }

      public static void GetProgramivNV(int id, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetProgramivNVPtr(id, pname, riparams);
      }

      /// <summary>
      /// Local parameters are four-component vectors tied to the bound program for target, so 4
      /// doubles are written at the given index.
      /// </summary>
      public static void GetProgramLocalParameterdvARB(int target, int index, double[] rdparams) {
         Support.GlFunctionDelegates.GetProgramLocalParameterdvARB(target, index, rdparams);
      }

      public static void GetProgramLocalParameterdvARB(int target, int index, nint rdparams) {
         Support.GlFunctionDelegates.GetProgramLocalParameterdvARBPtr(target, index, rdparams);
      }

      /// <summary>
      /// This is the float read of the same four-component local parameter.
      /// </summary>
      public static void GetProgramLocalParameterfvARB(int target, int index, float[] rfparams) {
         Support.GlFunctionDelegates.GetProgramLocalParameterfvARB(target, index, rfparams);
      }

      public static void GetProgramLocalParameterfvARB(int target, int index, nint rfparams) {
         Support.GlFunctionDelegates.GetProgramLocalParameterfvARBPtr(target, index, rfparams);
      }

      /// <summary>
      /// len is forwarded separately and is not taken from name.Length, so it must match the name's
      /// character count, for example 5 for "scale". Four values are returned.
      /// </summary>
      public static void GetProgramNamedParameterdvNV(int id, int len, string name, double[] rdparams) {
         Support.GlFunctionDelegates.GetProgramNamedParameterdvNV(id, len, name, rdparams);
      }

      public static void GetProgramNamedParameterdvNV(int id, int len, string name, nint rdparams) {
         Support.GlFunctionDelegates.GetProgramNamedParameterdvNVPtr(id, len, name, rdparams);
      }

      /// <summary>
      /// This is the float variant of the named-parameter read, with the same rule that len must
      /// match the name.
      /// </summary>
      public static void GetProgramNamedParameterfvNV(int id, int len, string name, float[] rfparams) {
         Support.GlFunctionDelegates.GetProgramNamedParameterfvNV(id, len, name, rfparams);
      }

      public static void GetProgramNamedParameterfvNV(int id, int len, string name, nint rfparams) {
         Support.GlFunctionDelegates.GetProgramNamedParameterfvNVPtr(id, len, name, rfparams);
      }

      /// <summary>
      /// index selects the parameter slot, and pname says which aspect of it to read into rdparams.
      /// </summary>
      public static void GetProgramParameterdvNV(int target, int index, int pname, double[] rdparams) {
         Support.GlFunctionDelegates.GetProgramParameterdvNV(target, index, pname, rdparams);
      }

      public static void GetProgramParameterdvNV(int target, int index, int pname, nint rdparams) {
         Support.GlFunctionDelegates.GetProgramParameterdvNVPtr(target, index, pname, rdparams);
      }

      /// <summary>
      /// This is the float form of the NV program-parameter read.
      /// </summary>
      public static void GetProgramParameterfvNV(int target, int index, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetProgramParameterfvNV(target, index, pname, rfparams);
      }

      public static void GetProgramParameterfvNV(int target, int index, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetProgramParameterfvNVPtr(target, index, pname, rfparams);
      }

      /// <summary>
      /// The program text comes back as raw bytes in rvstring. Its length should be read with
      /// GetProgramivARB first so the array can hold all of it.
      /// </summary>
      public static void GetProgramStringARB(int target, int pname, byte[] rvstring) {
         Support.GlFunctionDelegates.GetProgramStringARB(target, pname, rvstring);
      }

      public static void GetProgramStringARB(int target, int pname, nint rvstring) {
         Support.GlFunctionDelegates.GetProgramStringARBPtr(target, pname, rvstring);
      }

      /// <summary>
      /// This is the NV form. It names the program by id rather than by target and writes the text
      /// bytes into program.
      /// </summary>
      public static void GetProgramStringNV(int id, int pname, byte[] program) {
         Support.GlFunctionDelegates.GetProgramStringNV(id, pname, program);
      }

      public static void GetProgramStringNV(int id, int pname, nint program) {
         Support.GlFunctionDelegates.GetProgramStringNVPtr(id, pname, program);
      }

      /// <summary>
      /// target names the query type rather than a query object. pname selects a property of that
      /// type, such as the number of counter bits.
      /// </summary>
      public static void GetQueryiv(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetQueryiv(target, pname, riparams);
      }

      public static void GetQueryiv(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetQueryivPtr(target, pname, riparams);
      }

      /// <summary>
      /// This is the ARB entry point for the per-target query property.
      /// </summary>
      public static void GetQueryivARB(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetQueryivARB(target, pname, riparams);
      }

      public static void GetQueryivARB(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetQueryivARBPtr(target, pname, riparams);
      }

      /// <summary>
      /// id is the query object. By GL rules, asking for the result blocks until it is ready,
      /// whereas asking for availability returns immediately, so poll availability first to avoid
      /// stalling.
      /// </summary>
      public static void GetQueryObjectiv(int id, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetQueryObjectiv(id, pname, riparams);
      }

      public static void GetQueryObjectiv(int id, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetQueryObjectivPtr(id, pname, riparams);
      }

      /// <summary>
      /// This is the ARB entry point for reading query-object state, with the same blocking
      /// behaviour on the result.
      /// </summary>
      public static void GetQueryObjectivARB(int id, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetQueryObjectivARB(id, pname, riparams);
      }

      public static void GetQueryObjectivARB(int id, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetQueryObjectivARBPtr(id, pname, riparams);
      }

      /// <summary>
      /// Unsigned results such as sample counts arrive in int[] and need an unchecked cast to uint
      /// once they exceed int.MaxValue.
      /// </summary>
      public static void GetQueryObjectuiv(int id, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetQueryObjectuiv(id, pname, riparams);
      }

      public static void GetQueryObjectuiv(int id, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetQueryObjectuivPtr(id, pname, riparams);
      }

      /// <summary>
      /// This is the ARB entry point for the unsigned query-object read, with the same
      /// reinterpretation needed for large values.
      /// </summary>
      public static void GetQueryObjectuivARB(int id, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetQueryObjectuivARB(id, pname, riparams);
      }

      public static void GetQueryObjectuivARB(int id, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetQueryObjectuivARBPtr(id, pname, riparams);
      }

      /// <summary>
      /// This reads a property of the renderbuffer bound at target, such as its width, height or
      /// internal format.
      /// </summary>
      public static void GetRenderbufferParameterivEXT(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetRenderbufferParameterivEXT(target, pname, riparams);
      }

      public static void GetRenderbufferParameterivEXT(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetRenderbufferParameterivEXTPtr(target, pname, riparams);
      }

      /// <summary>
      /// row, column and span share one element type, which selects the Bytes delegate. For a
      /// filter 5 wide and 3 high in a four-component format, row needs 20 entries and column needs
      /// 12.
      /// </summary>
      public static void GetSeparableFilter(int target, int format, int itype, byte[] row, byte[] column, byte[] span) {
         Support.GlFunctionDelegates.GetSeparableFilterBytes(target, format, itype, row, column, span);
      }

      /// <summary>
      /// Like the other array forms, this picks its delegate by array type, so itype must name a
      /// 16-bit component type.
      /// </summary>
      public static void GetSeparableFilter(int target, int format, int itype, short[] row, short[] column, short[] span) {
         Support.GlFunctionDelegates.GetSeparableFilterShorts(target, format, itype, row, column, span);
      }

      /// <summary>
      /// This is the int-array form of the separable-filter read.
      /// </summary>
      public static void GetSeparableFilter(int target, int format, int itype, int[] row, int[] column, int[] span) {
         Support.GlFunctionDelegates.GetSeparableFilterInts(target, format, itype, row, column, span);
      }

      /// <summary>
      /// This is the float-array form. With RGBA floats, the row array holds width × 4 values.
      /// </summary>
      public static void GetSeparableFilter(int target, int format, int itype, float[] row, float[] column, float[] span) {
         Support.GlFunctionDelegates.GetSeparableFilterFloats(target, format, itype, row, column, span);
      }

      /// <summary>
      /// Each address is forwarded separately, and the caller owns and sizes all three blocks.
      /// </summary>
      public static void GetSeparableFilter(int target, int format, int itype, nint row, nint column, nint span) {
         Support.GlFunctionDelegates.GetSeparableFilterPtr(target, format, itype, row, column, span);
      }

      /// <summary>
      /// This is the EXT entry point for reading a separable filter, with the same argument order
      /// and sizing as GetSeparableFilter.
      /// </summary>
      public static void GetSeparableFilterEXT(int target, int format, int itype, byte[] row, byte[] column, byte[] span) {
         Support.GlFunctionDelegates.GetSeparableFilterEXTBytes(target, format, itype, row, column, span);
      }

      public static void GetSeparableFilterEXT(int target, int format, int itype, short[] row, short[] column, short[] span) {
         Support.GlFunctionDelegates.GetSeparableFilterEXTShorts(target, format, itype, row, column, span);
      }

      public static void GetSeparableFilterEXT(int target, int format, int itype, int[] row, int[] column, int[] span) {
         Support.GlFunctionDelegates.GetSeparableFilterEXTInts(target, format, itype, row, column, span);
      }

      public static void GetSeparableFilterEXT(int target, int format, int itype, float[] row, float[] column, float[] span) {
         Support.GlFunctionDelegates.GetSeparableFilterEXTFloats(target, format, itype, row, column, span);
      }

      public static void GetSeparableFilterEXT(int target, int format, int itype, nint row, nint column, nint span) {
         Support.GlFunctionDelegates.GetSeparableFilterEXTPtr(target, format, itype, row, column, span);
      }

      /// <summary>
      /// This uses the same buffer-plus-length convention as GetProgramInfoLog. Read the log length
      /// with GetShaderiv first so that bufSize covers the whole message.
      /// </summary>
      public static void GetShaderInfoLog(int shader, int bufSize, ref int length, System.Text.StringBuilder infoLog) {
         Support.GlFunctionDelegates.GetShaderInfoLog(shader, bufSize, ref length, infoLog);
      }

      /// <summary>
      /// shader is a shader object id. Compile status arrives as 0 or 1 in riparams[0], and length
      /// queries supply the sizes that GetShaderInfoLog and GetShaderSource need.
      /// </summary>
      public static void GetShaderiv(int shader, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetShaderiv(shader, pname, riparams);
      }

      public static void GetShaderiv(int shader, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetShaderivPtr(shader, pname, riparams);
      }

      /// <summary>
      /// Returns shader source through the same buffer-plus-length convention, so bufSize must
      /// cover the full source to avoid truncation.
      /// </summary>
      public static void GetShaderSource(int shader, int bufSize, ref int length, System.Text.StringBuilder source) {
         // Read the source length (terminator included) through GetShaderiv before this call to
         // choose a suitable bufSize.
         Support.GlFunctionDelegates.GetShaderSource(shader, bufSize, ref length, source);
      }

      /// <summary>
      /// This is the ARB form. It takes an object handle, and maxLength plays the role of bufSize
      /// with the same truncation rule.
      /// </summary>
      public static void GetShaderSourceARB(int obj, int maxLength, ref int length, System.Text.StringBuilder source) {
         Support.GlFunctionDelegates.GetShaderSourceARB(obj, maxLength, ref length, source);
      }

      /// <summary>
      /// target selects the texture whose sharpen function is read, and points must be large enough
      /// for all of its samples.
      /// </summary>
      public static void GetSharpenTexFuncSGIS(int target, float[] points) {
         Support.GlFunctionDelegates.GetSharpenTexFuncSGIS(target, points);
      }

      public static void GetSharpenTexFuncSGIS(int target, nint points) {
         Support.GlFunctionDelegates.GetSharpenTexFuncSGISPtr(target, points);
      }

      /// <summary>
      /// GL owns the returned native string, and it is not freed here. Marshal.PtrToStringAnsi
      /// copies it into a new managed string and returns null for a zero pointer, which GL gives
      /// for an unknown name or when no context is current.
      /// </summary>
      public static string GetString(int name) {
         return Marshal.PtrToStringAnsi(Support.GlFunctionDelegates.GetString(name));
      }

      /// <summary>
      /// pname selects a bump-map property, and the float values are written starting at
      /// rfparam[0].
      /// </summary>
      public static void GetTexBumpParameterfvATI(int pname, float[] rfparam) {
         Support.GlFunctionDelegates.GetTexBumpParameterfvATI(pname, rfparam);
      }

      public static void GetTexBumpParameterfvATI(int pname, nint rfparam) {
         Support.GlFunctionDelegates.GetTexBumpParameterfvATIPtr(pname, rfparam);
      }

      /// <summary>
      /// This is the integer form of the bump-map property read.
      /// </summary>
      public static void GetTexBumpParameterivATI(int pname, int[] riparam) {
         Support.GlFunctionDelegates.GetTexBumpParameterivATI(pname, riparam);
      }

      public static void GetTexBumpParameterivATI(int pname, nint riparam) {
         Support.GlFunctionDelegates.GetTexBumpParameterivATIPtr(pname, riparam);
      }

      /// <summary>
      /// target selects the texture environment, and pname the property. The environment colour
      /// fills four floats.
      /// </summary>
      public static void GetTexEnvfv(int target, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetTexEnvfv(target, pname, rfparams);
      }

      public static void GetTexEnvfv(int target, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetTexEnvfvPtr(target, pname, rfparams);
      }

      /// <summary>
      /// This is the integer form of the texture-environment query. Mode values come back as enum
      /// codes.
      /// </summary>
      public static void GetTexEnviv(int target, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetTexEnviv(target, pname, riparams);
      }

      public static void GetTexEnviv(int target, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetTexEnvivPtr(target, pname, riparams);
      }

      /// <summary>
      /// filter picks the filter whose weights are read for target. weights must hold every weight
      /// that filter has.
      /// </summary>
      public static void GetTexFilterFuncSGIS(int target, int filter, float[] weights) {
         Support.GlFunctionDelegates.GetTexFilterFuncSGIS(target, filter, weights);
      }

      public static void GetTexFilterFuncSGIS(int target, int filter, nint weights) {
         Support.GlFunctionDelegates.GetTexFilterFuncSGISPtr(target, filter, weights);
      }

      /// <summary>
      /// coord selects the texture coordinate. A plane query fills four doubles, and the mode query
      /// fills one.
      /// </summary>
      public static void GetTexGendv(int coord, int pname, double[] rdparams) {
         Support.GlFunctionDelegates.GetTexGendv(coord, pname, rdparams);
      }

      public static void GetTexGendv(int coord, int pname, nint rdparams) {
         Support.GlFunctionDelegates.GetTexGendvPtr(coord, pname, rdparams);
      }

      /// <summary>
      /// This is the float form of the texture-coordinate generation query.
      /// </summary>
      public static void GetTexGenfv(int coord, int pname, float[] rfparams) {
         Support.GlFunctionDelegates.GetTexGenfv(coord, pname, rfparams);
      }

      public static void GetTexGenfv(int coord, int pname, nint rfparams) {
         Support.GlFunctionDelegates.GetTexGenfvPtr(coord, pname, rfparams);
      }

      /// <summary>
      /// This is the integer form, typically used to read the generation mode as an enum code.
      /// </summary>
      public static void GetTexGeniv(int coord, int pname, int[] riparams) {
         Support.GlFunctionDelegates.GetTexGeniv(coord, pname, riparams);
      }

      public static void GetTexGeniv(int coord, int pname, nint riparams) {
         Support.GlFunctionDelegates.GetTexGenivPtr(coord, pname, riparams);
      }

      /// <summary>
      /// At level n, each dimension is halved from the base size. A 64 × 64 RGBA unsigned-byte
      /// image needs 16384 bytes at level 0 and 4096 at level 1, and pixel-pack alignment can add
      /// padding to each row.
      /// </summary>
      public static void GetTexImage(int target, int level, int format, int itype, byte[] pixels) {
         Support.GlFunctionDelegates.GetTexImageBytes(target, level, format, itype, pixels);
      }

      /// <summary>
      /// The 16-bit overload is selected by array type, so itype must name a 16-bit component type.
      /// Unsigned values above 32767 read back as negative.
      /// </summary>
      public static void GetTexImage(int target, int level, int format, int itype, short[] pixels) {
         Support.GlFunctionDelegates.GetTexImageShorts(target, level, format, itype, pixels);
      }

      /// <summary>
      /// Each element receives one 32-bit component, so a 64 × 64 RGBA read at level 0 fills 16384
      /// ints.
      /// </summary>
      public static void GetTexImage(int target, int level, int format, int itype, int[] pixels) {
         Support.GlFunctionDelegates.GetTexImageInts(target, level, format, itype, pixels);
      }

      #endregion
   }
}
