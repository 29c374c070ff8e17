/*
 * Declares internal delegate types with interop-style signatures: mostly int selectors followed by
 * a data argument. Many come in pairs where one form takes a managed array and the other an IntPtr
 * to the same data. Several sets repeat identical signatures under different names. A method group
 * converts to any matching delegate type, but a delegate instance of one type cannot be assigned
 * to another even when the signatures match. Because nearly every leading argument is a plain int,
 * swapping target, pname or format still compiles, so the argument order has to match the called
 * function exactly.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Text;
using Microsoft.Win32;

namespace Support
{
  /// <summary>
  /// The ColorTable delegates share the shape (target, format, itype, data) and differ only in the
  /// element type of data. The IntPtr forms take memory the caller must keep valid and laid out as
  /// itype describes for the whole call.
  /// </summary>
  internal delegate void ColorTableIntTable(int target, int format, int itype, int[] table);
  internal delegate void ColorTableFloatTable(int target, int format, int itype, float[] table);
  internal delegate void ColorTablePointerTable(int target, int format, int itype, IntPtr table);
  /// <summary>
  /// The Data set repeats the Table set with byte and short added. ColorTableIntData and
  /// ColorTableIntTable have identical signatures but remain distinct types.
  /// </summary>
  internal delegate void ColorTableByteData(int target, int format, int itype, byte[] data);
  internal delegate void ColorTableShortData(int target, int format, int itype, short[] data);
  internal delegate void ColorTableIntData(int target, int format, int itype, int[] data);
  internal delegate void ColorTableFloatData(int target, int format, int itype, float[] data);
  internal delegate void ColorTablePointerData(int target, int format, int itype, IntPtr data);
  /// <summary>
  /// These (target, pname, params) triples pass a primitive array as a pointer to its first element
  /// with no length. The array must already be large enough for whatever pname requires, and any
  /// values the callee writes land in it in place.
  /// </summary>
  internal delegate void ObjectParameterFloats(int target, int pname, float[] rfparams);
  internal delegate void ObjectParameterPointer(int target, int pname, IntPtr rfparams);
  /// <summary>
  /// TargetParameterFloats has the same signature as ObjectParameterFloats and
  /// BindingParameterFloats; only the name of the first int differs in intent.
  /// </summary>
  internal delegate void TargetParameterFloats(int target, int pname, float[] rfparams);
  internal delegate void TargetParameterPointer(int target, int pname, IntPtr rfparams);
  internal delegate void BindingParameterFloats(int target, int pname, float[] rfparams);
  internal delegate void BindingParameterPointer(int target, int pname, IntPtr rfparams);
  /// <summary>
  /// The int-array forms mirror the float forms above, with riparams instead of rfparams and the
  /// same no-length rule.
  /// </summary>
  internal delegate void TargetParameterInts(int target, int pname, int[] riparams);
  internal delegate void TargetParameterIntPointer(int target, int pname, IntPtr riparams);
  internal delegate void StateParameterInts(int target, int pname, int[] riparams);
  internal delegate void StateParameterIntPointer(int target, int pname, IntPtr riparams);
  internal delegate void ValueParameterInts(int target, int pname, int[] riparams);
  internal delegate void ValueParameterIntPointer(int target, int pname, IntPtr riparams);
  // Colour Table
  internal delegate void ColorTableByteValues(int target, int format, int itype, byte[] table);
  /// <summary>
  /// As with the other families, the byte, short, int, float and IntPtr variants differ only in how
  /// the table argument is typed.
  /// </summary>
  internal delegate void ColorTableShortValues(int target, int format, int itype, short[] table);
  internal delegate void ColorTableIntValues(int target, int format, int itype, int[] table);
  internal delegate void ColorTableFloatValues(int target, int format, int itype, float[] table);
  internal delegate void ColorTablePointerValues(int target, int format, int itype, IntPtr table);
  // Texture Environment
  internal delegate void StageFloatParameters(int stage, int portion, int variable, int pname, float[] rfparams);
  /// <summary>
  /// Stage delegates take four ints before the data: stage, portion, variable and pname, in that
  /// order.
  /// </summary>
  internal delegate void StagePointerParameters(int stage, int portion, int variable, int pname, IntPtr rfparams);
  internal delegate void StageIntParameters(int stage, int portion, int variable, int pname, int[] riparams);
  internal delegate void StagePointerIntParameters(int stage, int portion, int variable, int pname, IntPtr riparams);
  /// <summary>
  /// Portion forms drop the variable argument, and StageFloatParameter and StagePointerParameter
  /// also drop portion. The remaining ints shift left, so reusing an argument list from a longer
  /// form compiles but sends the wrong values.
  /// </summary>
  internal delegate void PortionFloatParameters(int stage, int portion, int pname, float[] rfparams);
  internal delegate void PortionPointerParameters(int stage, int portion, int pname, IntPtr rfparams);
  internal delegate void PortionIntParameters(int stage, int portion, int pname, int[] riparams);
  internal delegate void PortionPointerIntParameters(int stage, int portion, int pname, IntPtr riparams);
  internal delegate void StageFloatParameter(int stage, int pname, float[] rfparams);
  internal delegate void StagePointerParameter(int stage, int pname, IntPtr rfparams);
  // Texturing
  internal delegate void TargetLevelImageBytes(int target, int level, byte[] img);
  /// <summary>
  /// TargetLevelImage delegates take (target, level, img). The Data variants repeat the same
  /// signatures under a second name.
  /// </summary>
  internal delegate void TargetLevelImagePointer(int target, int level, IntPtr img);
  internal delegate void TargetLevelImageByteData(int target, int level, byte[] img);
  internal delegate void TargetLevelImagePointerData(int target, int level, IntPtr img);
  /// <summary>
  /// The ImageData and ImageBuffer families are signature-identical, so the binding code decides
  /// which type is used; the two do not convert to each other.
  /// </summary>
  internal delegate void ImageByteData(int target, int format, int itype, byte[] image);
  internal delegate void ImageShortData(int target, int format, int itype, short[] image);
  internal delegate void ImageIntData(int target, int format, int itype, int[] image);
  internal delegate void ImageFloatData(int target, int format, int itype, float[] image);
  internal delegate void ImagePointerData(int target, int format, int itype, IntPtr image);
  internal delegate void ImageByteBuffer(int target, int format, int itype, byte[] image);
  internal delegate void ImageShortBuffer(int target, int format, int itype, short[] image);
  internal delegate void ImageIntBuffer(int target, int format, int itype, int[] image);
  internal delegate void ImageFloatBuffer(int target, int format, int itype, float[] image);
  internal delegate void ImagePointerBuffer(int target, int format, int itype, IntPtr image);
  /// <summary>
  /// TargetFloatParameters, TargetFloatValues and the later TargetParamFloats all share the
  /// (target, pname, float[]) shape.
  /// </summary>
  internal delegate void TargetFloatParameters(int target, int pname, float[] rfparams);
  internal delegate void TargetPointerParameters(int target, int pname, IntPtr rfparams);
  internal delegate void TargetFloatValues(int target, int pname, float[] rfparams);
  internal delegate void TargetPointerValues(int target, int pname, IntPtr rfparams);
  internal delegate void TargetIntValues(int target, int pname, int[] riparams);
  internal delegate void TargetPointerIntValues(int target, int pname, IntPtr riparams);
  /// <summary>
  /// TargetIntArrayValues duplicates TargetIntValues exactly.
  /// </summary>
  internal delegate void TargetIntArrayValues(int target, int pname, int[] riparams);
  internal delegate void TargetPointerArrayValues(int target, int pname, IntPtr riparams);
  // Vertex Arrays  
  internal delegate void TargetPoints(int target, float[] points);
  /// <summary>
  /// The pointer form of TargetPoints takes caller-managed memory instead of a float array.
  /// </summary>
  internal delegate void TargetPointsPointer(int target, IntPtr points);
  // Evaluators  
  internal delegate void DoubleParameters(int pname, double[] rdparams);
  /// <summary>
  /// DoubleParameters is the only pname-only family here that uses double rather than float or int.
  /// </summary>
  internal delegate void DoubleParameterPointer(int pname, IntPtr rdparams);
  /// <summary>
  /// Returns its result directly instead of through an output array; it takes no arguments.
  /// </summary>
  internal delegate int QueryIntResult();
  // NVIDIA Fence 
  internal delegate void FenceIntParameters(int fence, int pname, int[] riparams);
  /// <summary>
  /// Same (id, pname, data) shape as the target families, with fence as the id.
  /// </summary>
  internal delegate void FencePointerParameters(int fence, int pname, IntPtr riparams);
  // NVIDIA Register Combiners
  internal delegate void VariableFloatParameters(int variable, int pname, float[] rfparams);
  /// <summary>
  /// VariableFloatParameters and its relatives use variable in the first slot instead of target.
  /// </summary>
  internal delegate void VariablePointerParameters(int variable, int pname, IntPtr rfparams);
  internal delegate void VariableIntParameters(int variable, int pname, int[] riparams);
  internal delegate void VariablePointerIntParameters(int variable, int pname, IntPtr riparams);
  // Matrix
  internal delegate void PnameFloatParameters(int pname, float[] rfparams);
  internal delegate void PnamePointerParameters(int pname, IntPtr rfparams);
  /// <summary>
  /// FloatPoints and PointerPoints carry only the data, with no selector argument at all.
  /// </summary>
  internal delegate void FloatPoints(float[] points);
  internal delegate void PointerPoints(IntPtr points);
  // Lighting
  internal delegate void LightFloatParameters(int light, int pname, float[] rfparams);
  /// <summary>
  /// Light delegates take the light id first; LightFloatParameterSet and the other Set forms
  /// further down repeat these signatures.
  /// </summary>
  internal delegate void LightPointerParameters(int light, int pname, IntPtr rfparams);
  internal delegate void LightIntParameters(int light, int pname, int[] riparams);
  internal delegate void LightPointerIntParameters(int light, int pname, IntPtr riparams);
  // Materials
  internal delegate void FaceFloatParameters(int face, int pname, float[] rfparams);
  /// <summary>
  /// Face delegates take the face first; the FaceParameterSet group further down repeats them.
  /// </summary>
  internal delegate void FacePointerParameters(int face, int pname, IntPtr rfparams);
  internal delegate void FaceIntParameters(int face, int pname, int[] riparams);
  internal delegate void FacePointerIntParameters(int face, int pname, IntPtr riparams);
  // Framebuffer Object Functions
  internal delegate void AttachmentIntParameters(int target, int attachment, int pname, int[] riparams);
  /// <summary>
  /// Attachment forms take four ints (target, attachment, pname) before the int data, one more than
  /// the target families.
  /// </summary>
  internal delegate void AttachmentPointerParameters(int target, int attachment, int pname, IntPtr riparams);
  /// <summary>
  /// Like QueryIntResult, this returns the int directly, here selected by pname.
  /// </summary>
  internal delegate int QueryIntByName(int pname);
  /// <summary>
  /// The reset flag is a byte rather than a bool, so it crosses as a single byte with no bool
  /// conversion, placed between target and format.
  /// </summary>
  internal delegate void ResetByteValues(int target, byte reset, int format, int itype, byte[] values);
  internal delegate void ResetShortValues(int target, byte reset, int format, int itype, short[] values);
  internal delegate void ResetIntValues(int target, byte reset, int format, int itype, int[] values);
  internal delegate void ResetFloatValues(int target, byte reset, int format, int itype, float[] values);
  internal delegate void ResetPointerValues(int target, byte reset, int format, int itype, IntPtr values);
  /// <summary>
  /// ResetByteArray through ResetPointerArray repeat the ResetValues signatures one for one; the
  /// TargetReset families below repeat them again.
  /// </summary>
  internal delegate void ResetByteArray(int target, byte reset, int format, int itype, byte[] values);
  internal delegate void ResetShortArray(int target, byte reset, int format, int itype, short[] values);
  internal delegate void ResetIntArray(int target, byte reset, int format, int itype, int[] values);
  internal delegate void ResetFloatArray(int target, byte reset, int format, int itype, float[] values);
  internal delegate void ResetPointerArray(int target, byte reset, int format, int itype, IntPtr values);
  /// <summary>
  /// Set and Get variants share one signature, so only the name tells the direction. For a Get, the
  /// caller allocates the array before the call and the callee fills it in place.
  /// </summary>
  internal delegate void TargetFloatParameterSet(int target, int pname, float[] rfparams);
  internal delegate void TargetPointerParameterSet(int target, int pname, IntPtr rfparams);
  internal delegate void TargetFloatParameterGet(int target, int pname, float[] rfparams);
  internal delegate void TargetPointerParameterGet(int target, int pname, IntPtr rfparams);
  internal delegate void TargetIntParameterSet(int target, int pname, int[] riparams);
  internal delegate void TargetIntPointerParameterSet(int target, int pname, IntPtr riparams);
  internal delegate void TargetIntParameterGet(int target, int pname, int[] riparams);
  internal delegate void TargetIntPointerParameterGet(int target, int pname, IntPtr riparams);
  /// <summary>
  /// The Alt setters duplicate the Set signatures above.
  /// </summary>
  internal delegate void TargetFloatParameterSetAlt(int target, int pname, float[] rfparams);
  internal delegate void TargetPointerParameterSetAlt(int target, int pname, IntPtr rfparams);
  internal delegate void TargetIntParameterSetAlt(int target, int pname, int[] riparams);
  internal delegate void TargetIntPointerParameterSetAlt(int target, int pname, IntPtr riparams);
  /// <summary>
  /// Length comes back through the ref int. The StringBuilder is marshaled as a writable buffer
  /// sized by its capacity, so its capacity should be at least maxLength or the callee can write
  /// past it.
  /// </summary>
  internal delegate void ObjectInfoLog(int obj, int maxLength, ref int length, StringBuilder infoLog);
  /// <summary>
  /// Same shape as QueryIntResult: no arguments, int result.
  /// </summary>
  internal delegate int ReadIntResult();
  /// <summary>
  /// PnameIntParameters and PnamePointerParameters2 are the int counterparts of
  /// PnameFloatParameters.
  /// </summary>
  internal delegate void PnameIntParameters(int pname, int[] riparams);
  internal delegate void PnamePointerParameters2(int pname, IntPtr riparams);
  /// <summary>
  /// The Id delegates take (id, value, data). The byte, float and int arrays each pair with an
  /// IntPtr form whose names differ but whose signatures are the same.
  /// </summary>
  internal delegate void IdByteData(int id, int value, byte[] data);
  internal delegate void IdPointerData(int id, int value, IntPtr data);
  internal delegate void IdFloatData(int id, int value, float[] data);
  internal delegate void IdPointerStore(int id, int value, IntPtr data);
  internal delegate void IdIntData(int id, int value, int[] data);
  internal delegate void IdPointerValues(int id, int value, IntPtr data);
  internal delegate void LightFloatParameterSet(int light, int pname, float[] rfparams);
  internal delegate void LightPointerParameterSet(int light, int pname, IntPtr rfparams);
  internal delegate void LightIntParameterSet(int light, int pname, int[] riparams);
  internal delegate void LightPointerIntParameterSet(int light, int pname, IntPtr riparams);
  /// <summary>
  /// List delegates take the list id first, then pname and the data.
  /// </summary>
  internal delegate void ListFloatParameters(int list, int pname, float[] rfparams);
  internal delegate void ListPointerParameters(int list, int pname, IntPtr rfparams);
  internal delegate void ListIntParameters(int list, int pname, int[] riparams);
  internal delegate void ListPointerIntParameters(int list, int pname, IntPtr riparams);
  internal delegate void IdByteValues(int id, int value, byte[] data);
  internal delegate void IdPointerBlob(int id, int value, IntPtr data);
  internal delegate void IdFloatValues(int id, int value, float[] data);
  internal delegate void IdPointerBuffer(int id, int value, IntPtr data);
  internal delegate void IdIntValues(int id, int value, int[] data);
  internal delegate void IdPointerSlot(int id, int value, IntPtr data);
  /// <summary>
  /// TargetIndex forms insert an index between target and pname.
  /// </summary>
  internal delegate void TargetIndexFloatParameters(int target, int index, int pname, float[] rfparams);
  internal delegate void TargetIndexPointerParameters(int target, int index, int pname, IntPtr rfparams);
  internal delegate void TargetIndexIntParameters(int target, int index, int pname, int[] riparams);
  internal delegate void TargetIndexPointerIntParameters(int target, int index, int pname, IntPtr riparams);
  /// <summary>
  /// Seven arguments in fixed order: target, index, itype, ustride, vstride, the byte packed flag,
  /// then points.
  /// </summary>
  internal delegate void TargetIndexPackedBytePoints(int target, int index, int itype, int ustride, int vstride, byte packed, byte[] points);
  internal delegate void TargetIndexPackedPointerPoints(int target, int index, int itype, int ustride, int vstride, byte packed, IntPtr points);
  /// <summary>
  /// TargetQuery delegates come in double, float and int forms, each with an IntPtr twin, and take
  /// query in place of pname.
  /// </summary>
  internal delegate void TargetQueryDoubles(int target, int query, double[] v);
  internal delegate void TargetQueryPointer(int target, int query, IntPtr v);
  internal delegate void TargetQueryFloats(int target, int query, float[] v);
  internal delegate void TargetQueryFloatPointer(int target, int query, IntPtr v);
  internal delegate void TargetQueryInts(int target, int query, int[] v);
  internal delegate void TargetQueryIntPointer(int target, int query, IntPtr v);
  /// <summary>
  /// These Set forms repeat the TargetParameter signatures at the top of the list.
  /// </summary>
  internal delegate void TargetParameterFloatsSet(int target, int pname, float[] rfparams);
  internal delegate void TargetParameterPointerSet(int target, int pname, IntPtr rfparams);
  internal delegate void TargetParameterIntsSet(int target, int pname, int[] riparams);
  internal delegate void TargetParameterIntPointerSet(int target, int pname, IntPtr riparams);
  internal delegate void FaceFloatParameterSet(int face, int pname, float[] rfparams);
  internal delegate void FacePointerParameterSet(int face, int pname, IntPtr rfparams);
  internal delegate void FaceIntParameterSet(int face, int pname, int[] riparams);
  internal delegate void FacePointerIntParameterSet(int face, int pname, IntPtr riparams);
  /// <summary>
  /// The TargetReset families are a third copy of the Reset signatures, with the same byte reset
  /// flag.
  /// </summary>
  internal delegate void TargetResetByteValues(int target, byte reset, int format, int itype, byte[] values);
  internal delegate void TargetResetShortValues(int target, byte reset, int format, int itype, short[] values);
  internal delegate void TargetResetIntValues(int target, byte reset, int format, int itype, int[] values);
  internal delegate void TargetResetFloatValues(int target, byte reset, int format, int itype, float[] values);
  internal delegate void TargetResetPointerValues(int target, byte reset, int format, int itype, IntPtr values);
  internal delegate void TargetResetByteArrayValues(int target, byte reset, int format, int itype, byte[] values);
  internal delegate void TargetResetShortArrayValues(int target, byte reset, int format, int itype, short[] values);
  internal delegate void TargetResetIntArrayValues(int target, byte reset, int format, int itype, int[] values);
  internal delegate void TargetResetFloatArrayValues(int target, byte reset, int format, int itype, float[] values);
  internal delegate void TargetResetPointerArrayValues(int target, byte reset, int format, int itype, IntPtr values);
  /// <summary>
  /// The TargetPname parameter and setter pairs again share signatures and differ only in name.
  /// </summary>
  internal delegate void TargetPnameFloatParams(int target, int pname, float[] rfparams);
  internal delegate void TargetPnamePointerParams(int target, int pname, IntPtr rfparams);
  internal delegate void TargetPnameFloatSetter(int target, int pname, float[] rfparams);
  internal delegate void TargetPnamePointerSetter(int target, int pname, IntPtr rfparams);
  internal delegate void TargetPnameIntParams(int target, int pname, int[] riparams);
  internal delegate void TargetPnameIntPointer(int target, int pname, IntPtr riparams);
  internal delegate void TargetPnameIntSetter(int target, int pname, int[] riparams);
  internal delegate void TargetPnameIntPointerSetter(int target, int pname, IntPtr riparams);
  /// <summary>
  /// Buffer, Object and Id forms below take a buffer, object or id handle first, then pname and the
  /// data.
  /// </summary>
  internal delegate void BufferFloatParameters(int buffer, int pname, float[] rfparams);
  internal delegate void BufferPointerParameters(int buffer, int pname, IntPtr rfparams);
  internal delegate void BufferIntParameters(int buffer, int pname, int[] riparams);
  internal delegate void BufferPointerIntParameters(int buffer, int pname, IntPtr riparams);
  internal delegate void ObjectFloatParameters(int obj, int pname, float[] rfparams);
  internal delegate void ObjectPointerParameters(int obj, int pname, IntPtr rfparams);
  internal delegate void ObjectIntParameters(int obj, int pname, int[] riparams);
  internal delegate void ObjectPointerIntParameters(int obj, int pname, IntPtr riparams);
  internal delegate void IdIntParameters(int id, int pname, int[] riparams);
  internal delegate void IdPointerIntParameters(int id, int pname, IntPtr riparams);
  internal delegate void IdIntParameterSetter(int id, int pname, int[] riparams);
  internal delegate void IdPointerIntSetter(int id, int pname, IntPtr riparams);
  /// <summary>
  /// Map delegates take only a map selector and values, with float, int and short element types and
  /// no pname.
  /// </summary>
  internal delegate void MapFloats(int map, float[] values);
  internal delegate void MapPointer(int map, IntPtr values);
  internal delegate void MapInts(int map, int[] values);
  internal delegate void MapIntPointer(int map, IntPtr values);
  internal delegate void MapShorts(int map, short[] values);
  internal delegate void MapShortPointer(int map, IntPtr values);
  /// <summary>
  /// These PnameArray forms duplicate the Pname parameter delegates above.
  /// </summary>
  internal delegate void PnameFloatArray(int pname, float[] rfparams);
  internal delegate void PnamePointerArray(int pname, IntPtr rfparams);
  internal delegate void PnameIntArray(int pname, int[] riparams);
  internal delegate void PnamePointerIntArray(int pname, IntPtr riparams);
  /// <summary>
  /// The IntPtr is passed by ref, so the callee can write a pointer value back into the caller's
  /// variable; the Setter twin has the same signature.
  /// </summary>
  internal delegate void PnameRefPointer(int pname, ref IntPtr rvparams);
  internal delegate void PnameRefPointerSetter(int pname, ref IntPtr rvparams);
  /// <summary>
  /// MaskBytes passes a bare byte array with no selector; MaskPointer takes the same data as raw
  /// memory.
  /// </summary>
  internal delegate void MaskBytes(byte[] mask);
  internal delegate void MaskPointer(IntPtr mask);
  /// <summary>
  /// TargetIndexDoubles and TargetIndexFloats take (target, index, data), with no pname.
  /// </summary>
  internal delegate void TargetIndexDoubles(int target, int index, double[] rdparams);
  internal delegate void TargetIndexDoublePointer(int target, int index, IntPtr rdparams);
  internal delegate void TargetIndexFloats(int target, int index, float[] rfparams);
  internal delegate void TargetIndexFloatPointer(int target, int index, IntPtr rfparams);
  /// <summary>
  /// Same out-buffer pattern as ObjectInfoLog: bufSize must not exceed the StringBuilder's
  /// capacity.
  /// </summary>
  internal delegate void ProgramInfoLog(int program, int bufSize, ref int length, StringBuilder infoLog);
  internal delegate void ProgramIntParameters(int program, int pname, int[] riparams);
  internal delegate void ProgramPointerParameters(int program, int pname, IntPtr riparams);
  internal delegate void TargetIntArrayParams(int target, int pname, int[] riparams);
  internal delegate void TargetPointerArrayParams(int target, int pname, IntPtr riparams);
  internal delegate void IdIntArrayParams(int id, int pname, int[] riparams);
  internal delegate void IdPointerArrayParams(int id, int pname, IntPtr riparams);
  /// <summary>
  /// These Values forms duplicate TargetIndexDoubles and TargetIndexFloats.
  /// </summary>
  internal delegate void TargetIndexDoubleValues(int target, int index, double[] rdparams);
  internal delegate void TargetIndexDoublePointerValues(int target, int index, IntPtr rdparams);
  internal delegate void TargetIndexFloatValues(int target, int index, float[] rfparams);
  internal delegate void TargetIndexFloatPointerValues(int target, int index, IntPtr rfparams);
  /// <summary>
  /// The name string is marshaled as input text, and len is a separate int the caller supplies
  /// alongside it; nothing here derives it from name.
  /// </summary>
  internal delegate void NamedDoubles(int id, int len, string name, double[] rdparams);
  internal delegate void NamedDoublePointer(int id, int len, string name, IntPtr rdparams);
  internal delegate void NamedFloats(int id, int len, string name, float[] rfparams);
  internal delegate void NamedFloatPointer(int id, int len, string name, IntPtr rfparams);
  /// <summary>
  /// The double and float forms take target, index and pname before the data.
  /// </summary>
  internal delegate void TargetIndexPnameDoubles(int target, int index, int pname, double[] rdparams);
  internal delegate void TargetIndexPnamePointerDoubles(int target, int index, int pname, IntPtr rdparams);
  internal delegate void TargetIndexPnameFloats(int target, int index, int pname, float[] rfparams);
  internal delegate void TargetIndexPnamePointerFloats(int target, int index, int pname, IntPtr rfparams);
  /// <summary>
  /// The string travels as raw bytes, so no string marshaling or encoding is done; the caller
  /// prepares the bytes.
  /// </summary>
  internal delegate void TargetPnameByteString(int target, int pname, byte[] rvstring);
  internal delegate void TargetPnamePointerString(int target, int pname, IntPtr rvstring);
  /// <summary>
  /// IdPnameByteProgram takes the program text as a byte array in the same way.
  /// </summary>
  internal delegate void IdPnameByteProgram(int id, int pname, byte[] program);
  internal delegate void IdPnamePointerProgram(int id, int pname, IntPtr program);
  /// <summary>
  /// The IntArray Params, Query, Get and Fetch sets below are all signature-identical pairs under
  /// different names.
  /// </summary>
  internal delegate void TargetPnameIntArrayParams(int target, int pname, int[] riparams);
  internal delegate void TargetPnamePointerArrayParams(int target, int pname, IntPtr riparams);
  internal delegate void TargetPnameIntArrayQuery(int target, int pname, int[] riparams);
  internal delegate void TargetPnamePointerArrayQuery(int target, int pname, IntPtr riparams);
  internal delegate void IdPnameIntArray(int id, int pname, int[] riparams);
  internal delegate void IdPnamePointerArray(int id, int pname, IntPtr riparams);
  internal delegate void IdPnameIntArrayQuery(int id, int pname, int[] riparams);
  internal delegate void IdPnamePointerArrayQuery(int id, int pname, IntPtr riparams);
  internal delegate void IdPnameIntArrayGet(int id, int pname, int[] riparams);
  internal delegate void IdPnamePointerArrayGet(int id, int pname, IntPtr riparams);
  internal delegate void IdPnameIntArrayFetch(int id, int pname, int[] riparams);
  internal delegate void IdPnamePointerArrayFetch(int id, int pname, IntPtr riparams);
  internal delegate void TargetPnameIntArrayFetch(int target, int pname, int[] riparams);
  internal delegate void TargetPnamePointerArrayFetch(int target, int pname, IntPtr riparams);
  /// <summary>
  /// Row, column and span are three separate arrays of one element type, each marshaled on its own.
  /// </summary>
  internal delegate void TargetFormatByteRowColumnSpan(int target, int format, int itype, byte[] row, byte[] column, byte[] span);
  internal delegate void ShortRowColumnSpan(int target, int format, int itype, short[] row, short[] column, short[] span);
  internal delegate void IntRowColumnSpan(int target, int format, int itype, int[] row, int[] column, int[] span);
  internal delegate void FloatRowColumnSpan(int target, int format, int itype, float[] row, float[] column, float[] span);
  internal delegate void PointerRowColumnSpan(int target, int format, int itype, IntPtr row, IntPtr column, IntPtr span);
  /// <summary>
  /// The Alt set repeats the five RowColumnSpan signatures exactly.
  /// </summary>
  internal delegate void ByteRowColumnSpanAlt(int target, int format, int itype, byte[] row, byte[] column, byte[] span);
  internal delegate void ShortRowColumnSpanAlt(int target, int format, int itype, short[] row, short[] column, short[] span);
  internal delegate void IntRowColumnSpanAlt(int target, int format, int itype, int[] row, int[] column, int[] span);
  internal delegate void FloatRowColumnSpanAlt(int target, int format, int itype, float[] row, float[] column, float[] span);
  internal delegate void PointerRowColumnSpanAlt(int target, int format, int itype, IntPtr row, IntPtr column, IntPtr span);
  /// <summary>
  /// ShaderInfoLog, ShaderSource and ObjectSource follow the ObjectInfoLog pattern: the length
  /// comes back through the ref, and the text goes into the StringBuilder's buffer.
  /// </summary>
  internal delegate void ShaderInfoLog(int shader, int bufSize, ref int length, StringBuilder infoLog);
  internal delegate void ShaderIntParameters(int shader, int pname, int[] riparams);
  internal delegate void ShaderPointerParameters(int shader, int pname, IntPtr riparams);
  internal delegate void ShaderSource(int shader, int bufSize, ref int length, StringBuilder source);
  internal delegate void ObjectSource(int obj, int maxLength, ref int length, StringBuilder source);
  /// <summary>
  /// Same signatures as TargetPoints and TargetPointsPointer.
  /// </summary>
  internal delegate void TargetFloatPoints(int target, float[] points);
  internal delegate void TargetPointerPoints(int target, IntPtr points);
  /// <summary>
  /// Maps an enum value to a pointer to a static string owned by the library; read it with
  /// Marshal.PtrToStringAnsi and never free it.
  /// </summary>
  internal delegate IntPtr NameToString(int name);
  /// <summary>
  /// The Param delegates take (pname, data), with singular parameter names but array or pointer
  /// data.
  /// </summary>
  internal delegate void ParamFloats(int pname, float[] rfparam);
  internal delegate void ParamPointer(int pname, IntPtr rfparam);
  internal delegate void ParamInts(int pname, int[] riparam);
  internal delegate void ParamIntPointer(int pname, IntPtr riparam);
  /// <summary>
  /// TargetParam delegates repeat the (target, pname, data) shape once more.
  /// </summary>
  internal delegate void TargetParamFloats(int target, int pname, float[] rfparams);
  internal delegate void TargetParamPointer(int target, int pname, IntPtr rfparams);
  internal delegate void TargetParamInts(int target, int pname, int[] riparams);
  internal delegate void TargetParamIntPointer(int target, int pname, IntPtr riparams);
  /// <summary>
  /// Takes filter in place of pname; the weights array carries no length, so it must already be
  /// sized for that filter.
  /// </summary>
  internal delegate void TargetFilterWeights(int target, int filter, float[] weights);
  internal delegate void TargetFilterWeightsPointer(int target, int filter, IntPtr weights);
  /// <summary>
  /// Uses coord in the first slot and double data; no IntPtr twin is declared.
  /// </summary>
  internal delegate void CoordDoubleParameters(int coord, int pname, double[] rdparams);
}
