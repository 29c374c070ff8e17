/*
 * Wraps a range of OpenGL entry points (vertex arrays, ATI vertex streams, vertex weights, window
 * positions, viewport and write mask) as static methods on the partial GlApi class, each
 * forwarding its arguments unchanged to a matching member of GlFunctionDelegates. Overloads of one
 * GL name differ only in argument form (separate scalars, a typed managed array, or a raw IntPtr),
 * and the suffix on the delegate name (Ptr, Int16, Single and so on) selects which delegate
 * receives the call. The one piece of shared state is the vertexPointerArrayPin handle, which
 * VertexPointer(System.Array) keeps alive through SetPinnedPointer so the array stays fixed in
 * memory after the call returns. CheckError reads one error code through GetError and turns any
 * code other than NoError into an exception.
 */
using System;
using System.Runtime.InteropServices;
using Support;

 namespace Graphics3D.OpenGL
 {
  public partial class GlApi
       {
        /// <summary>
        /// Holds the pinned handle for the array most recently given to
        /// VertexPointer(System.Array). It is unallocated until the first successful call, and each
        /// later successful call frees the old handle and stores the new one. Because it is static,
        /// every caller in the process shares this one slot.
        /// </summary>
        private static GCHandle vertexPointerArrayPin;
        /// <summary>
        /// Accepts any managed array, such as float[] or short[], and lets SetPinnedPointer pin it,
        /// then set the pointer, then keep the pin. For example, calling it with array A and then
        /// with array B leaves only B pinned, and A is released once B has been set.
        /// </summary>
        public static void VertexPointer(int size, int type, int stride, System.Array data)
        {
          // The lambda's parameter is an IntPtr, so overload resolution picks VertexPointer(int,
          // int, int, IntPtr) rather than this method; there is no recursion. The lambda captures
          // size, type and stride, and SetPinnedPointer supplies only the address.
          SetPinnedPointer(ref vertexPointerArrayPin, data, address => VertexPointer(size, type, stride, address));
        }
        /// <summary>
        /// Pins data and hands its address to setPointer. The pin is released when setPointer
        /// throws; otherwise it is kept in pin until the next array is set there, since the driver
        /// reads the array at draw time.
        /// </summary>
        private static void SetPinnedPointer(ref GCHandle pin, System.Array data, Action<IntPtr> setPointer)
        {
          // Pinning fixes the array in place so the address taken next stays valid while the
          // garbage collector runs. GCHandle.Alloc with Pinned throws for arrays whose elements
          // are not blittable; in that case nothing has been sent to the driver and the stored pin
          // is unchanged.
          GCHandle hnd = GCHandle.Alloc(data, GCHandleType.Pinned);
          try
          {
            // AddrOfPinnedObject gives the address of the array's first element, and setPointer
            // passes it on as the native pointer argument.
            setPointer(hnd.AddrOfPinnedObject());
          }
          catch
          {
            // If the GL call fails, the new handle is freed and rethrown. The earlier pin stays in
            // place, so a pointer set by an earlier call still refers to pinned memory.
            hnd.Free();
            throw;
          }
          // The old handle is freed only after the new pointer has been set. Until then the driver
          // may still hold the old address. On the first call IsAllocated is false and nothing is
          // freed.
          if (pin.IsAllocated)
            pin.Free();
          // GCHandle is a struct, so the handle is written back through the ref parameter. Without
          // the ref, the caller's field would never see the new handle.
          pin = hnd;
        }
        /// <summary>
        /// Raw-pointer form: the caller owns the memory behind pointer and must keep it valid and
        /// fixed for as long as GL may read it. No handle is stored for this overload.
        /// </summary>
        public static void VertexPointer(int size, int itype, int stride, IntPtr pointer)
        {
          GlFunctionDelegates.VertexPointer(size, itype, stride, pointer);
        }
        /// <summary>
        /// The VertexPointerEXT overloads take an extra count argument and a typed array, and each
        /// element type goes to its own delegate (Int16, Int32, Single, Double). Unlike
        /// VertexPointer(System.Array), no GCHandle is kept here, so how the array is marshalled
        /// depends on the delegate's declaration.
        /// </summary>
        public static void VertexPointerEXT(int size, int itype, int stride, int count, System.Int16[] pointer)
        {
          GlFunctionDelegates.VertexPointerEXTInt16(size, itype, stride, count, pointer);
        }
        public static void VertexPointerEXT(int size, int itype, int stride, int count, System.Int32[] pointer)
        {
          GlFunctionDelegates.VertexPointerEXTInt32(size, itype, stride, count, pointer);
        }
        public static void VertexPointerEXT(int size, int itype, int stride, int count, System.Single[] pointer)
        {
          GlFunctionDelegates.VertexPointerEXTSingle(size, itype, stride, count, pointer);
        }
        public static void VertexPointerEXT(int size, int itype, int stride, int count, System.Double[] pointer)
        {
          GlFunctionDelegates.VertexPointerEXTDouble(size, itype, stride, count, pointer);
        }
        /// <summary>
        /// IntPtr form of VertexPointerEXT, with the same size, type, stride and count arguments as
        /// the array overloads above; the caller manages the memory behind pointer.
        /// </summary>
        public static void VertexPointerEXT(int size, int itype, int stride, int count, IntPtr pointer)
        {
          GlFunctionDelegates.VertexPointerEXTPtr(size, itype, stride, count, pointer);
        }
        /// <summary>
        /// pointer is passed by ref, so any value the delegate writes into it is visible to the
        /// caller after the call; ptrstride is forwarded unchanged.
        /// </summary>
        public static void VertexPointerListIBM(int size, int itype, int stride, ref IntPtr pointer, int ptrstride)
        {
          GlFunctionDelegates.VertexPointerListIBM(size, itype, stride, ref pointer, ptrstride);
        }
        /// <summary>
        /// Like the IBM list form, this passes pointer by ref, so the caller's variable reflects
        /// whatever the delegate leaves in it; the call takes no stride argument.
        /// </summary>
        public static void VertexPointervINTEL(int size, int itype, ref IntPtr pointer)
        {
          GlFunctionDelegates.VertexPointervINTEL(size, itype, ref pointer);
        }
        /// <summary>
        /// The VertexStream*ATI methods follow one naming pattern: the digit (1 to 4) gives the
        /// component count, the letter gives the element type (d double, f float, i int, s short),
        /// and a trailing v means the components come from an array or pointer rather than separate
        /// arguments. stream picks the target stream and goes first in every call.
        /// </summary>
        public static void VertexStream1dATI(int stream, double x)
        {
          GlFunctionDelegates.VertexStream1dATI(stream, x);
        }
        /// <summary>
        /// Array forms hand coords to the delegate as is; its length is not checked against the
        /// component count in the name, so a 1dv call expects at least one element.
        /// </summary>
        public static void VertexStream1dvATI(int stream,double[] coords )
        {
          GlFunctionDelegates.VertexStream1dvATI(stream,coords );
        }
        /// <summary>
        /// Each IntPtr overload goes to the delegate of the same name with a Ptr suffix. The caller
        /// must point at enough components of the named type, here one double.
        /// </summary>
        public static void VertexStream1dvATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream1dvATIPtr(stream,coords );
        }
        public static void VertexStream1fATI(int stream, float x)
        {
          GlFunctionDelegates.VertexStream1fATI(stream, x);
        }
        public static void VertexStream1fvATI(int stream,float[] coords )
        {
          GlFunctionDelegates.VertexStream1fvATI(stream,coords );
        }
        public static void VertexStream1fvATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream1fvATIPtr(stream,coords );
        }
        public static void VertexStream1iATI(int stream, int x)
        {
          GlFunctionDelegates.VertexStream1iATI(stream, x);
        }
        public static void VertexStream1ivATI(int stream,int[] coords )
        {
          GlFunctionDelegates.VertexStream1ivATI(stream,coords );
        }
        public static void VertexStream1ivATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream1ivATIPtr(stream,coords );
        }
        public static void VertexStream1sATI(int stream, short x)
        {
          GlFunctionDelegates.VertexStream1sATI(stream, x);
        }
        public static void VertexStream1svATI(int stream,short[] coords )
        {
          GlFunctionDelegates.VertexStream1svATI(stream,coords );
        }
        public static void VertexStream1svATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream1svATIPtr(stream,coords );
        }
        /// <summary>
        /// Two-component variants: the scalar form passes x and y in order, and the vector forms
        /// expect two values of the named type starting at coords.
        /// </summary>
        public static void VertexStream2dATI(int stream, double x, double y)
        {
          GlFunctionDelegates.VertexStream2dATI(stream, x, y);
        }
        public static void VertexStream2dvATI(int stream,double[] coords )
        {
          GlFunctionDelegates.VertexStream2dvATI(stream,coords );
        }
        public static void VertexStream2dvATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream2dvATIPtr(stream,coords );
        }
        public static void VertexStream2fATI(int stream, float x, float y)
        {
          GlFunctionDelegates.VertexStream2fATI(stream, x, y);
        }
        public static void VertexStream2fvATI(int stream,float[] coords )
        {
          GlFunctionDelegates.VertexStream2fvATI(stream,coords );
        }
        public static void VertexStream2fvATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream2fvATIPtr(stream,coords );
        }
        public static void VertexStream2iATI(int stream, int x, int y)
        {
          GlFunctionDelegates.VertexStream2iATI(stream, x, y);
        }
        public static void VertexStream2ivATI(int stream,int[] coords )
        {
          GlFunctionDelegates.VertexStream2ivATI(stream,coords );
        }
        public static void VertexStream2ivATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream2ivATIPtr(stream,coords );
        }
        public static void VertexStream2sATI(int stream, short x, short y)
        {
          GlFunctionDelegates.VertexStream2sATI(stream, x, y);
        }
        public static void VertexStream2svATI(int stream,short[] coords )
        {
          GlFunctionDelegates.VertexStream2svATI(stream,coords );
        }
        public static void VertexStream2svATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream2svATIPtr(stream,coords );
        }
        /// <summary>
        /// Three-component variants, with x, y, z in that order; array and pointer forms expect
        /// three values of the named type.
        /// </summary>
        public static void VertexStream3dATI(int stream, double x, double y, double z)
        {
          GlFunctionDelegates.VertexStream3dATI(stream, x, y, z);
        }
        public static void VertexStream3dvATI(int stream,double[] coords )
        {
          GlFunctionDelegates.VertexStream3dvATI(stream,coords );
        }
        public static void VertexStream3dvATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream3dvATIPtr(stream,coords );
        }
        public static void VertexStream3fATI(int stream, float x, float y, float z)
        {
          GlFunctionDelegates.VertexStream3fATI(stream, x, y, z);
        }
        public static void VertexStream3fvATI(int stream,float[] coords )
        {
          GlFunctionDelegates.VertexStream3fvATI(stream,coords );
        }
        public static void VertexStream3fvATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream3fvATIPtr(stream,coords );
        }
        /// <summary>
        /// The parameter list wraps across lines but is still stream, x, y, z, forwarded in the
        /// same order.
        /// </summary>
        public static void VertexStream3iATI(int stream, int x, int y,
                            int z)
        {
          GlFunctionDelegates.VertexStream3iATI(stream, x, y, z);
        }
        public static void VertexStream3ivATI(int stream,int[] coords )
        {
          GlFunctionDelegates.VertexStream3ivATI(stream,coords );
        }
        public static void VertexStream3ivATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream3ivATIPtr(stream,coords );
        }
        public static void VertexStream3sATI(int stream, short x, short y,
                            short z)
        {
          GlFunctionDelegates.VertexStream3sATI(stream, x, y, z);
        }
        public static void VertexStream3svATI(int stream,short[] coords )
        {
          GlFunctionDelegates.VertexStream3svATI(stream,coords );
        }
        public static void VertexStream3svATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream3svATIPtr(stream,coords );
        }
        /// <summary>
        /// Four-component variants add w as the last argument; vector forms expect four values
        /// starting at coords.
        /// </summary>
        public static void VertexStream4dATI(int stream, double x, double y,
                            double z, double w)
        {
          GlFunctionDelegates.VertexStream4dATI(stream, x,
                            y, z, w);
        }
        public static void VertexStream4dvATI(int stream,double[] coords )
        {
          GlFunctionDelegates.VertexStream4dvATI(stream,coords );
        }
        public static void VertexStream4dvATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream4dvATIPtr(stream,coords );
        }
        public static void VertexStream4fATI(int stream, float x, float y,
                            float z, float w)
        {
          GlFunctionDelegates.VertexStream4fATI(stream, x,
                            y, z, w);
        }
        public static void VertexStream4fvATI(int stream,float[] coords )
        {
          GlFunctionDelegates.VertexStream4fvATI(stream,coords );
        }
        public static void VertexStream4fvATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream4fvATIPtr(stream,coords );
        }
        public static void VertexStream4iATI(int stream, int x, int y,
                            int z, int w)
        {
          GlFunctionDelegates.VertexStream4iATI(stream, x,
                            y, z, w);
        }
        public static void VertexStream4ivATI(int stream,int[] coords )
        {
          GlFunctionDelegates.VertexStream4ivATI(stream,coords );
        }
        public static void VertexStream4ivATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream4ivATIPtr(stream,coords );
        }
        public static void VertexStream4sATI(int stream, short x, short y,
                            short z, short w)
        {
          GlFunctionDelegates.VertexStream4sATI(stream, x,
                            y, z, w);
        }
        public static void VertexStream4svATI(int stream,short[] coords )
        {
          GlFunctionDelegates.VertexStream4svATI(stream,coords );
        }
        public static void VertexStream4svATI(int stream, IntPtr coords )
        {
          GlFunctionDelegates.VertexStream4svATIPtr(stream,coords );
        }
        /// <summary>
        /// Single-weight calls: the scalar form passes one float, and the fv forms pass an array or
        /// pointer whose first element is used as the weight.
        /// </summary>
        public static void VertexWeightfEXT(float weight)
        {
          GlFunctionDelegates.VertexWeightfEXT(weight);
        }
        public static void VertexWeightfvEXT(float[] weight)
        {
          GlFunctionDelegates.VertexWeightfvEXT(weight);
        }
        public static void VertexWeightfvEXT(IntPtr weight)
        {
          GlFunctionDelegates.VertexWeightfvEXTPtr(weight);
        }
        /// <summary>
        /// The h variants carry the weight as a short, so the 16-bit value is passed through as is
        /// with no conversion from float here.
        /// </summary>
        public static void VertexWeighthNV(short weight)
        {
          GlFunctionDelegates.VertexWeighthNV(weight);
        }
        public static void VertexWeighthvNV(short[] weight)
        {
          GlFunctionDelegates.VertexWeighthvNV(weight);
        }
        public static void VertexWeighthvNV(IntPtr weight)
        {
          GlFunctionDelegates.VertexWeighthvNVPtr(weight);
        }
        /// <summary>
        /// Each VertexWeightPointerEXT overload maps one array element type to its own delegate
        /// (Byte, Int16, Int32, Single, Double, Ptr). itype is passed alongside unchanged, so the
        /// caller must keep it consistent with the array type chosen.
        /// </summary>
        public static void VertexWeightPointerEXT(int size, int itype, int stride, byte[] pointer)
        {
          GlFunctionDelegates.VertexWeightPointerEXTByte(size, itype, stride, pointer);
        }
        public static void VertexWeightPointerEXT(int size, int itype, int stride, short[] pointer)
        {
          GlFunctionDelegates.VertexWeightPointerEXTInt16(size, itype, stride, pointer);
        }
        public static void VertexWeightPointerEXT(int size, int itype, int stride, int[] pointer)
        {
          GlFunctionDelegates.VertexWeightPointerEXTInt32(size, itype, stride, pointer);
        }
        public static void VertexWeightPointerEXT(int size, int itype, int stride, float[] pointer)
        {
          GlFunctionDelegates.VertexWeightPointerEXTSingle(size, itype, stride, pointer);
        }
        public static void VertexWeightPointerEXT(int size, int itype, int stride, double[] pointer)
        {
          GlFunctionDelegates.VertexWeightPointerEXTDouble(size, itype, stride, pointer);
        }
        public static void VertexWeightPointerEXT(int size, int itype, int stride, IntPtr pointer)
        {
          GlFunctionDelegates.VertexWeightPointerEXTPtr(size, itype, stride, pointer);
        }
        /// <summary>
        /// Forwards the four integers in x, y, width, height order, with no clamping or sign check.
        /// </summary>
        public static void Viewport(int x, int y, int width, int height)
        {
          GlFunctionDelegates.Viewport(x, y, width, height);
        }
        /// <summary>
        /// The Weight*vARB methods send size and an array or pointer of weights. size is not
        /// compared with the array length here, so an array must hold at least size elements. The
        /// letters before v name the element type, and the Ptr variants route to delegates with
        /// that suffix.
        /// </summary>
        public static void WeightbvARB(int size, byte[] weights)
        {
          GlFunctionDelegates.WeightbvARB(size, weights);
        }
        public static void WeightbvARB(int size, IntPtr weights)
        {
          GlFunctionDelegates.WeightbvARBPtr(size, weights);
        }
        public static void WeightdvARB(int size, double[] weights)
        {
          GlFunctionDelegates.WeightdvARB(size, weights);
        }
        public static void WeightdvARB(int size, IntPtr weights)
        {
          GlFunctionDelegates.WeightdvARBPtr(size, weights);
        }
        public static void WeightfvARB(int size, float[] weights)
        {
          GlFunctionDelegates.WeightfvARB(size, weights);
        }
        public static void WeightfvARB(int size, IntPtr weights)
        {
          GlFunctionDelegates.WeightfvARBPtr(size, weights);
        }
        public static void WeightivARB(int size, int[] weights)
        {
          GlFunctionDelegates.WeightivARB(size, weights);
        }
        public static void WeightivARB(int size, IntPtr weights)
        {
          GlFunctionDelegates.WeightivARBPtr(size, weights);
        }
        /// <summary>
        /// Same pattern as VertexWeightPointerEXT: the array's element type chooses the delegate,
        /// and size, itype and stride are forwarded unchanged.
        /// </summary>
        public static void WeightPointerARB(int size, int itype, int stride, byte[] pointer)
        {
          GlFunctionDelegates.WeightPointerARBByte(size, itype, stride, pointer);
        }
        public static void WeightPointerARB(int size, int itype, int stride, short[] pointer)
        {
          GlFunctionDelegates.WeightPointerARBInt16(size, itype, stride, pointer);
        }
        public static void WeightPointerARB(int size, int itype, int stride, int[] pointer)
        {
          GlFunctionDelegates.WeightPointerARBInt32(size, itype, stride, pointer);
        }
        public static void WeightPointerARB(int size, int itype, int stride, float[] pointer)
        {
          GlFunctionDelegates.WeightPointerARBSingle(size, itype, stride, pointer);
        }
        public static void WeightPointerARB(int size, int itype, int stride, double[] pointer)
        {
          GlFunctionDelegates.WeightPointerARBDouble(size, itype, stride, pointer);
        }
        public static void WeightPointerARB(int size, int itype, int stride, IntPtr pointer)
        {
          GlFunctionDelegates.WeightPointerARBPtr(size, itype, stride, pointer);
        }
        public static void WeightsvARB(int size, short[] weights)
        {
          GlFunctionDelegates.WeightsvARB(size, weights);
        }
        public static void WeightsvARB(int size, IntPtr weights)
        {
          GlFunctionDelegates.WeightsvARBPtr(size, weights);
        }
        /// <summary>
        /// The ub, ui and us forms take byte[], int[] and short[], so each element's bit pattern is
        /// passed to the delegate as is; no range conversion happens in this method.
        /// </summary>
        public static void WeightubvARB(int size, byte[] weights)
        {
          GlFunctionDelegates.WeightubvARB(size, weights);
        }
        public static void WeightubvARB(int size, IntPtr weights)
        {
          GlFunctionDelegates.WeightubvARBPtr(size, weights);
        }
        public static void WeightuivARB(int size, int[] weights)
        {
          GlFunctionDelegates.WeightuivARB(size, weights);
        }
        public static void WeightuivARB(int size, IntPtr weights)
        {
          GlFunctionDelegates.WeightuivARBPtr(size, weights);
        }
        public static void WeightusvARB(int size, short[] weights)
        {
          GlFunctionDelegates.WeightusvARB(size, weights);
        }
        public static void WeightusvARB(int size, IntPtr weights)
        {
          GlFunctionDelegates.WeightusvARBPtr(size, weights);
        }
        /// <summary>
        /// The WindowPos methods come in core, ARB and MESA variants, each forwarding to its own
        /// delegate. The digit gives the coordinate count and the letter the element type, as in
        /// the vertex stream methods.
        /// </summary>
        public static void WindowPos2d(double x, double y)
        {
          GlFunctionDelegates.WindowPos2d(x, y);
        }
        public static void WindowPos2dARB(double x, double y)
        {
          GlFunctionDelegates.WindowPos2dARB(x, y);
        }
        public static void WindowPos2dMESA(double x, double y)
        {
          GlFunctionDelegates.WindowPos2dMESA(x, y);
        }
        /// <summary>
        /// Vector forms expect at least as many elements as the digit in the name, here two
        /// doubles; the array length is not checked before the call.
        /// </summary>
        public static void WindowPos2dv(double[] v)
        {
          GlFunctionDelegates.WindowPos2dv(v);
        }
        public static void WindowPos2dv(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2dvPtr(v);
        }
        public static void WindowPos2dvARB(double[] v)
        {
          GlFunctionDelegates.WindowPos2dvARB(v);
        }
        public static void WindowPos2dvARB(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2dvARBPtr(v);
        }
        public static void WindowPos2dvMESA(double[] v)
        {
          GlFunctionDelegates.WindowPos2dvMESA(v);
        }
        public static void WindowPos2dvMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2dvMESAPtr(v);
        }
        public static void WindowPos2f(float x, float y)
        {
          GlFunctionDelegates.WindowPos2f(x, y);
        }
        public static void WindowPos2fARB(float x, float y)
        {
          GlFunctionDelegates.WindowPos2fARB(x, y);
        }
        public static void WindowPos2fMESA(float x, float y)
        {
          GlFunctionDelegates.WindowPos2fMESA(x, y);
        }
        public static void WindowPos2fv(float[] v)
        {
          GlFunctionDelegates.WindowPos2fv(v);
        }
        public static void WindowPos2fv(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2fvPtr(v);
        }
        public static void WindowPos2fvARB(float[] v)
        {
          GlFunctionDelegates.WindowPos2fvARB(v);
        }
        public static void WindowPos2fvARB(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2fvARBPtr(v);
        }
        public static void WindowPos2fvMESA(float[] v)
        {
          GlFunctionDelegates.WindowPos2fvMESA(v);
        }
        public static void WindowPos2fvMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2fvMESAPtr(v);
        }
        public static void WindowPos2i(int x, int y)
        {
          GlFunctionDelegates.WindowPos2i(x, y);
        }
        public static void WindowPos2iARB(int x, int y)
        {
          GlFunctionDelegates.WindowPos2iARB(x, y);
        }
        public static void WindowPos2iMESA(int x, int y)
        {
          GlFunctionDelegates.WindowPos2iMESA(x, y);
        }
        public static void WindowPos2iv(int[] v)
        {
          GlFunctionDelegates.WindowPos2iv(v);
        }
        public static void WindowPos2iv(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2ivPtr(v);
        }
        public static void WindowPos2ivARB(int[] v)
        {
          GlFunctionDelegates.WindowPos2ivARB(v);
        }
        public static void WindowPos2ivARB(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2ivARBPtr(v);
        }
        public static void WindowPos2ivMESA(int[] v)
        {
          GlFunctionDelegates.WindowPos2ivMESA(v);
        }
        public static void WindowPos2ivMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2ivMESAPtr(v);
        }
        public static void WindowPos2s(short x, short y)
        {
          GlFunctionDelegates.WindowPos2s(x, y);
        }
        public static void WindowPos2sARB(short x, short y)
        {
          GlFunctionDelegates.WindowPos2sARB(x, y);
        }
        public static void WindowPos2sMESA(short x, short y)
        {
          GlFunctionDelegates.WindowPos2sMESA(x, y);
        }
        public static void WindowPos2sv(short[] v)
        {
          GlFunctionDelegates.WindowPos2sv(v);
        }
        public static void WindowPos2sv(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2svPtr(v);
        }
        public static void WindowPos2svARB(short[] v)
        {
          GlFunctionDelegates.WindowPos2svARB(v);
        }
        public static void WindowPos2svARB(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2svARBPtr(v);
        }
        public static void WindowPos2svMESA(short[] v)
        {
          GlFunctionDelegates.WindowPos2svMESA(v);
        }
        public static void WindowPos2svMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos2svMESAPtr(v);
        }
        /// <summary>
        /// The three-coordinate set adds z after x and y, and its vector forms expect three
        /// elements.
        /// </summary>
        public static void WindowPos3d(double x, double y, double z)
        {
          GlFunctionDelegates.WindowPos3d(x, y, z);
        }
        public static void WindowPos3dARB(double x, double y, double z)
        {
          GlFunctionDelegates.WindowPos3dARB(x, y, z);
        }
        public static void WindowPos3dMESA(double x, double y, double z)
        {
          GlFunctionDelegates.WindowPos3dMESA(x, y, z);
        }
        public static void WindowPos3dv(double[] v)
        {
          GlFunctionDelegates.WindowPos3dv(v);
        }
        public static void WindowPos3dv(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3dvPtr(v);
        }
        public static void WindowPos3dvARB(double[] v)
        {
          GlFunctionDelegates.WindowPos3dvARB(v);
        }
        public static void WindowPos3dvARB(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3dvARBPtr(v);
        }
        public static void WindowPos3dvMESA(double[] v)
        {
          GlFunctionDelegates.WindowPos3dvMESA(v);
        }
        public static void WindowPos3dvMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3dvMESAPtr(v);
        }
        public static void WindowPos3f(float x, float y, float z)
        {
          GlFunctionDelegates.WindowPos3f(x, y, z);
        }
        public static void WindowPos3fARB(float x, float y, float z)
        {
          GlFunctionDelegates.WindowPos3fARB(x, y, z);
        }
        public static void WindowPos3fMESA(float x, float y, float z)
        {
          GlFunctionDelegates.WindowPos3fMESA(x, y, z);
        }
        public static void WindowPos3fv(float[] v)
        {
          GlFunctionDelegates.WindowPos3fv(v);
        }
        public static void WindowPos3fv(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3fvPtr(v);
        }
        public static void WindowPos3fvARB(float[] v)
        {
          GlFunctionDelegates.WindowPos3fvARB(v);
        }
        public static void WindowPos3fvARB(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3fvARBPtr(v);
        }
        public static void WindowPos3fvMESA(float[] v)
        {
          GlFunctionDelegates.WindowPos3fvMESA(v);
        }
        public static void WindowPos3fvMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3fvMESAPtr(v);
        }
        public static void WindowPos3i(int x, int y, int z)
        {
          GlFunctionDelegates.WindowPos3i(x, y, z);
        }
        public static void WindowPos3iARB(int x, int y, int z)
        {
          GlFunctionDelegates.WindowPos3iARB(x, y, z);
        }
        public static void WindowPos3iMESA(int x, int y, int z)
        {
          GlFunctionDelegates.WindowPos3iMESA(x, y, z);
        }
        public static void WindowPos3iv(int[] v)
        {
          GlFunctionDelegates.WindowPos3iv(v);
        }
        public static void WindowPos3iv(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3ivPtr(v);
        }
        public static void WindowPos3ivARB(int[] v)
        {
          GlFunctionDelegates.WindowPos3ivARB(v);
        }
        public static void WindowPos3ivARB(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3ivARBPtr(v);
        }
        public static void WindowPos3ivMESA(int[] v)
        {
          GlFunctionDelegates.WindowPos3ivMESA(v);
        }
        public static void WindowPos3ivMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3ivMESAPtr(v);
        }
        public static void WindowPos3s(short x, short y, short z)
        {
          GlFunctionDelegates.WindowPos3s(x, y, z);
        }
        public static void WindowPos3sARB(short x, short y, short z)
        {
          GlFunctionDelegates.WindowPos3sARB(x, y, z);
        }
        public static void WindowPos3sMESA(short x, short y, short z)
        {
          GlFunctionDelegates.WindowPos3sMESA(x, y, z);
        }
        public static void WindowPos3sv(short[] v)
        {
          GlFunctionDelegates.WindowPos3sv(v);
        }
        public static void WindowPos3sv(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3svPtr(v);
        }
        public static void WindowPos3svARB(short[] v)
        {
          GlFunctionDelegates.WindowPos3svARB(v);
        }
        public static void WindowPos3svARB(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3svARBPtr(v);
        }
        public static void WindowPos3svMESA(short[] v)
        {
          GlFunctionDelegates.WindowPos3svMESA(v);
        }
        public static void WindowPos3svMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos3svMESAPtr(v);
        }
        /// <summary>
        /// Four-coordinate window positions appear only in MESA form in this class; w follows x, y,
        /// z, and the vector forms expect four elements.
        /// </summary>
        public static void WindowPos4dMESA(double x, double y, double z, double w)
        {
          GlFunctionDelegates.WindowPos4dMESA(x, y, z, w);
        }
        public static void WindowPos4dvMESA(double[] v)
        {
          GlFunctionDelegates.WindowPos4dvMESA(v);
        }
        public static void WindowPos4dvMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos4dvMESAPtr(v);
        }
        public static void WindowPos4fMESA(float x, float y, float z, float w)
        {
          GlFunctionDelegates.WindowPos4fMESA(x, y, z, w);
        }
        public static void WindowPos4fvMESA(float[] v)
        {
          GlFunctionDelegates.WindowPos4fvMESA(v);
        }
        public static void WindowPos4fvMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos4fvMESAPtr(v);
        }
        public static void WindowPos4iMESA(int x, int y, int z, int w)
        {
          GlFunctionDelegates.WindowPos4iMESA(x, y, z, w);
        }
        public static void WindowPos4ivMESA(int[] v)
        {
          GlFunctionDelegates.WindowPos4ivMESA(v);
        }
        public static void WindowPos4ivMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos4ivMESAPtr(v);
        }
        public static void WindowPos4sMESA(short x, short y, short z, short w)
        {
          GlFunctionDelegates.WindowPos4sMESA(x, y, z, w);
        }
        public static void WindowPos4svMESA(short[] v)
        {
          GlFunctionDelegates.WindowPos4svMESA(v);
        }
        public static void WindowPos4svMESA(IntPtr v)
        {
          GlFunctionDelegates.WindowPos4svMESAPtr(v);
        }
        /// <summary>
        /// Forwards res, iin and the four output selectors in declaration order, with outX first
        /// and outW last.
        /// </summary>
        public static void WriteMaskEXT(int res, int iin, int outX,
                            int outY, int outZ, int outW)
        {
          GlFunctionDelegates.WriteMaskEXT(res, iin, outX,
                            outY, outZ, outW);
        }



        /// <summary>
        /// Raises an exception if GetError reports anything other than ErrorCode.NoError and
        /// returns normally otherwise. Each call reads just one code. The exception text depends
        /// only on the error code, not on msg.
        /// </summary>
        public static void CheckError(string msg)
        {
            int i = (int) ErrorCode.NoError;
            // The value from GetError replaces the NoError placeholder set on the line above, so
            // the check below always tests the driver's reported code.
            i = GetError();
            if (i != (int) ErrorCode.NoError )
            {
                // Casting the int back to ErrorCode lets each known code map to its own message,
                // and every case ends in a throw, so no path falls through.
                switch( (ErrorCode)i) 
                {
                    case ErrorCode.InvalidEnum :
                        throw new System.Exception("An unacceptable value is specified for an enumerated argument.");
                    case ErrorCode.InvalidValue:
                        throw new System.Exception("A numeric argument is out of range.");
                    case ErrorCode.InvalidOperation:
                        throw new System.Exception("The specified operation is not allowed in the current state.");
                    case ErrorCode.StackOverflow:
                        throw new System.Exception("This command would cause a stack overflow.");
                    case ErrorCode.StackUnderflow:
                        throw new System.Exception("This command would cause a stack underflow.");
                    case ErrorCode.OutOfMemory:
                        throw new System.Exception("There is not enough memory left to execute the command.");
                    // Any value that is not one of the six listed codes, including codes the
                    // ErrorCode enum does not define, lands here and gets a generic message.
                    default:
                        throw new System.Exception("An Error occurred in OpenGL driver communications.");
                }
            }
        }

    }
}
