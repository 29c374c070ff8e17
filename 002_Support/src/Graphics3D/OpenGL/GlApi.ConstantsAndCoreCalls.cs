using System;
using System.Runtime.InteropServices;
using Fenrivia.Graphics3D.Base;
using Support;

namespace Graphics3D.OpenGL
{
    public partial class GlApi
    {
        #region Constants

        // Values from the OpenGL specification (gl.h). Some tokens are also listed without the
        // GL_ prefix, as part of the code uses those names.

        public const int GL_FALSE = 0;
        public const int GL_TRUE = 1;
        public const int GL_NONE = 0;
        public const int GL_ONE = 1;

        public const int GL_QUADS = 0x0007;
        /// <summary>
        /// Names without the GL_ prefix are aliases with the same value, not separate tokens.
        /// </summary>
        public const int QUADS = GL_QUADS;

        /// <summary>
        /// GL_COMPILE only records the list; GL_COMPILE_AND_EXECUTE also runs the commands while
        /// recording them.
        /// </summary>
        public const int GL_COMPILE = 0x1300;
        public const int GL_COMPILE_AND_EXECUTE = 0x1301;

        public const int GL_MODELVIEW = 0x1700;
        public const int GL_PROJECTION = 0x1701;

        /// <summary>
        /// With this pair the result is src * a + dst * (1 - a); for a = 0.25, the result is 25%
        /// source and 75% what was drawn before.
        /// </summary>
        public const int SRC_ALPHA = 0x0302;
        public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const int ONE_MINUS_SRC_ALPHA = GL_ONE_MINUS_SRC_ALPHA;

        public const int GL_FRONT = 0x0404;
        public const int GL_BACK = 0x0405;
        public const int GL_FRONT_AND_BACK = 0x0408;
        /// <summary>
        /// These values are for FrontFace; counter-clockwise winding is the OpenGL default.
        /// </summary>
        public const int GL_CW = 0x0900;
        public const int GL_CCW = 0x0901;
        public const int GL_FLAT = 0x1D00;
        public const int GL_SMOOTH = 0x1D01;

        // Capabilities (Enable, Disable)
        public const int CULL_FACE = 0x0B44;
        public const int GL_LIGHTING = 0x0B50;
        public const int GL_COLOR_MATERIAL = 0x0B57;
        public const int GL_FOG = 0x0B60;
        public const int GL_DEPTH_TEST = 0x0B71;
        public const int DEPTH_TEST = GL_DEPTH_TEST;
        public const int GL_BLEND = 0x0BE2;
        public const int BLEND = GL_BLEND;
        /// <summary>
        /// These are capabilities for Enable; S and T below name the coordinate passed to TexGeni
        /// instead.
        /// </summary>
        public const int TEXTURE_GEN_S = 0x0C60;
        public const int TEXTURE_GEN_T = 0x0C61;
        public const int GL_TEXTURE_1D = 0x0DE0;
        public const int GL_TEXTURE_2D = 0x0DE1;
        public const int TEXTURE_2D = GL_TEXTURE_2D;
        /// <summary>
        /// Clip planes 0 to 5 follow one another, so plane i is GL_CLIP_PLANE0 + i.
        /// </summary>
        public const int GL_CLIP_PLANE0 = 0x3000;
        public const int GL_CLIP_PLANE1 = 0x3001;
        public const int GL_CLIP_PLANE2 = 0x3002;
        public const int GL_CLIP_PLANE3 = 0x3003;
        public const int GL_CLIP_PLANE4 = 0x3004;
        public const int GL_CLIP_PLANE5 = 0x3005;
        /// <summary>
        /// Lights follow one another, so light i is GL_LIGHT0 + i.
        /// </summary>
        public const int GL_LIGHT0 = 0x4000;

        // State queries (GetIntegerv, GetFloatv, GetDoublev)
        public const int GL_CURRENT_COLOR = 0x0B00;
        public const int GL_LIGHT_MODEL_TWO_SIDE = 0x0B52;
        public const int GL_VIEWPORT = 0x0BA2;
        public const int GL_MODELVIEW_MATRIX = 0x0BA6;
        public const int MODELVIEW_MATRIX = GL_MODELVIEW_MATRIX;
        public const int GL_PROJECTION_MATRIX = 0x0BA7;
        /// <summary>
        /// OpenGL provides at least eight lights, GL_LIGHT0 to GL_LIGHT0 + 7; query this value
        /// before using more.
        /// </summary>
        public const int GL_MAX_LIGHTS = 0x0D31;
        public const int GL_MAX_TEXTURE_SIZE = 0x0D33;

        // Lights and materials
        public const int GL_AMBIENT = 0x1200;
        public const int GL_DIFFUSE = 0x1201;
        public const int GL_POSITION = 0x1203;
        public const int GL_AMBIENT_AND_DIFFUSE = 0x1602;

        // Texturing
        public const int GL_TEXTURE_ENV_MODE = 0x2200;
        public const int GL_TEXTURE_ENV = 0x2300;
        public const int SPHERE_MAP = 0x2402;
        public const int TEXTURE_GEN_MODE = 0x2500;
        public const int S = 0x2000;
        public const int T = 0x2001;
        /// <summary>
        /// Texture units follow one another, so unit i is TEXTURE0_ARB + i, selected with
        /// ActiveTextureARB.
        /// </summary>
        public const int TEXTURE0_ARB = 0x84C0;
        public const int TEXTURE1_ARB = 0x84C1;
        public const int TEXTURE2_ARB = 0x84C2;

        // Buffer objects
        public const int GL_ARRAY_BUFFER_ARB = 0x8892;
        public const int GL_STATIC_DRAW_ARB = 0x88E4;

        // Masks (Clear, PushAttrib, PushClientAttrib)
        public const int GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const int GL_ACCUM_BUFFER_BIT = 0x00000200;
        public const int GL_STENCIL_BUFFER_BIT = 0x00000400;
        public const int GL_COLOR_BUFFER_BIT = 0x00004000;
        public const int GL_ALL_ATTRIB_BITS = 0x000FFFFF;
        /// <summary>
        /// The unchecked cast keeps all 32 bits set, giving -1 as an int.
        /// </summary>
        public const int GL_CLIENT_ALL_ATTRIB_BITS = unchecked((int)0xFFFFFFFF);

        #endregion

        #region Methods

        public static void ActiveTextureARB(int texture)
        {
            GlFunctionDelegates.pglActiveTextureARB(texture);
        }

        public static void AttachObjectARB(int containerObj, int obj)
        {
            GlFunctionDelegates.pglAttachObjectARB(containerObj, obj);
        }

        /// <summary>
        /// Must be matched by End. Between the two only vertex data and a few state calls are
        /// allowed.
        /// </summary>
        public static void Begin(int mode)
        {
            GlFunctionDelegates.pglBegin(mode);
        }

        public static void BindBufferARB(int target, int buffer)
        {
            GlFunctionDelegates.pglBindBufferARB(target, buffer);
        }

        /// <summary>
        /// Texture 0 unbinds the target.
        /// </summary>
        public static void BindTexture(int target, uint texture)
        {
            GlFunctionDelegates.pglBindTexture(target, texture);
        }

        public static void BindTexture(int target, int texture)
        {
            BindTexture(target, (uint)texture);
        }

        public static void BlendFunc(int sfactor, int dfactor)
        {
            GlFunctionDelegates.pglBlendFunc(sfactor, dfactor);
        }

        /// <summary>
        /// The array is pinned only for this call; the driver copies size bytes from it into the
        /// bound buffer.
        /// </summary>
        public static void BufferDataARB(int target, int size, Array data, int usage)
        {
            // Pinning keeps the garbage collector from moving the array while the driver reads
            // from its address.
            GCHandle hnd = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                GlFunctionDelegates.pglBufferDataARB(target, size, hnd.AddrOfPinnedObject(), usage);
            }
            finally
            {
                // The pin is freed in finally, so an exception from the driver call does not leave
                // the array pinned.
                hnd.Free();
            }
        }

        public static void CallList(uint list)
        {
            GlFunctionDelegates.pglCallList(list);
        }

        public static void Clear(int mask)
        {
            GlFunctionDelegates.pglClear(mask);
        }

        public static void ClearColor(float red, float green, float blue, float alpha)
        {
            GlFunctionDelegates.pglClearColor(red, green, blue, alpha);
        }

        /// <summary>
        /// equation holds the four plane coefficients a, b, c, d; the plane is taken into eye
        /// space with the current modelview matrix.
        /// </summary>
        public static void ClipPlane(int plane, double[] equation)
        {
            GlFunctionDelegates.pglClipPlane(plane, equation);
        }

        public static void Color3ub(byte red, byte green, byte blue)
        {
            GlFunctionDelegates.pglColor3ub(red, green, blue);
        }

        public static void Color4f(float red, float green, float blue, float alpha)
        {
            GlFunctionDelegates.pglColor4f(red, green, blue, alpha);
        }

        public static void Color4ub(byte red, byte green, byte blue, byte alpha)
        {
            GlFunctionDelegates.pglColor4ub(red, green, blue, alpha);
        }

        /// <summary>
        /// The colour is read as four bytes, red first, from the struct's own memory.
        /// </summary>
        public static void Color4ubv(ref RGBA v)
        {
            GlFunctionDelegates.pglColor4ubv(ref v);
        }

        public static void ColorMask(byte red, byte green, byte blue, byte alpha)
        {
            GlFunctionDelegates.pglColorMask(red, green, blue, alpha);
        }

        public static void ColorMaterial(int face, int mode)
        {
            GlFunctionDelegates.pglColorMaterial(face, mode);
        }

        /// <summary>
        /// This field is static, so one pinned colour array is held for the whole process,
        /// whichever context set it.
        /// </summary>
        private static GCHandle colorPointerArrayPin;
        /// <summary>
        /// OpenGL keeps the address and reads the colours at draw time, so the array stays pinned
        /// until the next array is set here.
        /// </summary>
        public static void ColorPointer(int size, int type, int stride, Array pointer)
        {
            SetPinnedPointer(ref colorPointerArrayPin, pointer, address => ColorPointer(size, type, stride, address));
        }

        public static void ColorPointer(int size, int type, int stride, IntPtr pointer)
        {
            GlFunctionDelegates.pglColorPointer(size, type, stride, pointer);
        }

        public static void CompileShaderARB(int shaderObj)
        {
            GlFunctionDelegates.pglCompileShaderARB(shaderObj);
        }

        public static int CreateProgramObjectARB()
        {
            return GlFunctionDelegates.pglCreateProgramObjectARB();
        }

        public static int CreateShaderObjectARB(int shaderType)
        {
            return GlFunctionDelegates.pglCreateShaderObjectARB(shaderType);
        }

        /// <summary>
        /// This has no effect unless CULL_FACE is enabled.
        /// </summary>
        public static void CullFace(int mode)
        {
            GlFunctionDelegates.pglCullFace(mode);
        }

        public static void DeleteBuffersARB(int n, int[] buffers)
        {
            GlFunctionDelegates.pglDeleteBuffersARB(n, buffers);
        }

        /// <summary>
        /// Deletes range display lists starting at list.
        /// </summary>
        public static void DeleteLists(uint list, int range)
        {
            // Names in the range that hold no list are ignored.
            GlFunctionDelegates.pglDeleteLists(list, range);
        }

        public static void DeleteObjectARB(int obj)
        {
            GlFunctionDelegates.pglDeleteObjectARB(obj);
        }

        /// <summary>
        /// Zero and unknown names are ignored.
        /// </summary>
        public static void DeleteTextures(int n, int[] textures)
        {
            GlFunctionDelegates.pglDeleteTextures(n, textures);
        }

        public static void DepthFunc(int func)
        {
            GlFunctionDelegates.pglDepthFunc(func);
        }

        public static void DepthMask(bool flag)
        {
            GlFunctionDelegates.pglDepthMask(flag);
        }

        public static void Disable(int cap)
        {
            GlFunctionDelegates.pglDisable(cap);
        }

        public static void DisableClientState(int array)
        {
            GlFunctionDelegates.pglDisableClientState(array);
        }

        public static void DrawArrays(int mode, int first, int count)
        {
            // This reads from the arrays enabled with EnableClientState, so the addresses given to
            // the pointer calls must still be valid.
            GlFunctionDelegates.pglDrawArrays(mode, first, count);
        }

        public static void EdgeFlag(byte flag)
        {
            GlFunctionDelegates.pglEdgeFlag(flag);
        }

        /// <summary>
        /// The array is pinned only for this call.
        /// </summary>
        public static void EdgeFlagPointer(int stride, byte[] pointer)
        {
            GlFunctionDelegates.pglEdgeFlagPointer(stride, pointer);
        }

        public static void EdgeFlagPointer(int stride, IntPtr pointer)
        {
            GlFunctionDelegates.pglEdgeFlagPointerPtr(stride, pointer);
        }

        public static void Enable(int cap)
        {
            GlFunctionDelegates.pglEnable(cap);
        }

        public static void EnableClientState(int array)
        {
            GlFunctionDelegates.pglEnableClientState(array);
        }

        public static void End()
        {
            GlFunctionDelegates.pglEnd();
        }

        public static void EndList()
        {
            GlFunctionDelegates.pglEndList();
        }

        public static void Finish()
        {
            // Blocks until every earlier command has finished.
            GlFunctionDelegates.pglFinish();
        }

        public static void Fogf(int pname, float param)
        {
            GlFunctionDelegates.pglFogf(pname, param);
        }

        /// <summary>
        /// For the fog colour rfparams holds four floats.
        /// </summary>
        public static void Fogfv(int pname, float[] rfparams)
        {
            GlFunctionDelegates.pglFogfv(pname, rfparams);
        }

        public static void Fogi(int pname, int param)
        {
            GlFunctionDelegates.pglFogi(pname, param);
        }

        public static void FrontFace(int mode)
        {
            GlFunctionDelegates.pglFrontFace(mode);
        }

        public static void GenBuffersARB(int n, int[] buffers)
        {
            GlFunctionDelegates.pglGenBuffersARB(n, buffers);
        }

        /// <summary>
        /// Reserves range consecutive display list names and returns the first; 0 when they
        /// cannot be had.
        /// </summary>
        public static uint GenLists(int range)
        {
            return GlFunctionDelegates.pglGenLists(range);
        }

        /// <summary>
        /// textures receives the first name only, so n should be 1.
        /// </summary>
        public static void GenTextures(int n, ref uint textures)
        {
            GlFunctionDelegates.pglGenTextures(n, ref textures);
        }

        public static void Hint(int target, int mode)
        {
            GlFunctionDelegates.pglHint(target, mode);
        }

        public static void InitNames()
        {
            // Empties the name stack; this is only meaningful in selection mode.
            GlFunctionDelegates.pglInitNames();
        }

        public static void Lightf(int light, int pname, float param)
        {
            GlFunctionDelegates.pglLightf(light, pname, param);
        }

        /// <summary>
        /// rfparams holds four values for colours and positions, three for the spot direction.
        /// </summary>
        public static void Lightfv(int light, int pname, float[] rfparams)
        {
            GlFunctionDelegates.pglLightfv(light, pname, rfparams);
        }

        public static void Materialf(int face, int pname, float param)
        {
            GlFunctionDelegates.pglMaterialf(face, pname, param);
        }

        /// <summary>
        /// rfparams holds four values for colours, one for the shininess.
        /// </summary>
        public static void Materialfv(int face, int pname, float[] rfparams)
        {
            GlFunctionDelegates.pglMaterialfv(face, pname, rfparams);
        }

        public static void LightModeli(int pname, int param)
        {
            GlFunctionDelegates.pglLightModeli(pname, param);
        }

        /// <summary>
        /// factor repeats each bit of the pattern from 1 to 256 times; GL_LINE_STIPPLE must be
        /// enabled.
        /// </summary>
        public static void LineStipple(int factor, ushort pattern)
        {
            GlFunctionDelegates.pglLineStipple(factor, pattern);
        }

        public static void LineWidth(float width)
        {
            GlFunctionDelegates.pglLineWidth(width);
        }

        /// <summary>
        /// The shaders must be compiled and attached first.
        /// </summary>
        public static void LinkProgramARB(int programObj)
        {
            GlFunctionDelegates.pglLinkProgramARB(programObj);
        }

        /// <summary>
        /// Offset added to each name that CallLists takes.
        /// </summary>
        public static void ListBase(int listBase)
        {
            GlFunctionDelegates.pglListBase(listBase);
        }

        public static void LoadIdentity()
        {
            GlFunctionDelegates.pglLoadIdentity();
        }

        /// <summary>
        /// Replaces the top of the name stack; only in selection mode.
        /// </summary>
        public static void LoadName(uint name)
        {
            GlFunctionDelegates.pglLoadName(name);
        }

        public static void MatrixMode(int mode)
        {
            GlFunctionDelegates.pglMatrixMode(mode);
        }

        /// <summary>
        /// m holds 16 values in column-major order.
        /// </summary>
        public static void MultMatrixd(double[] m)
        {
            // The current matrix is multiplied by m on the right, so m applies to vertices before
            // the matrix already there.
            GlFunctionDelegates.pglMultMatrixd(m);
        }

        /// <summary>
        /// Must be matched by EndList; list usually comes from GenLists.
        /// </summary>
        public static void NewList(uint list, int mode)
        {
            GlFunctionDelegates.pglNewList(list, mode);
        }

        public static void Normal3dv(ref Vector3 v)
        {
            GlFunctionDelegates.pglNormal3dv(ref v);
        }

        private static GCHandle normalPointerArrayPin;
        /// <summary>
        /// As with ColorPointer, the array stays pinned until the next array is set here.
        /// </summary>
        public static void NormalPointer(int type, int stride, Array pointer)
        {
            SetPinnedPointer(ref normalPointerArrayPin, pointer, address => NormalPointer(type, stride, address));
        }

        public static void NormalPointer(int type, int stride, IntPtr pointer)
        {
            GlFunctionDelegates.pglNormalPointer(type, stride, pointer);
        }

        public static void Ortho(double left, double right, double bottom, double top, double zNear, double zFar)
        {
            // This multiplies the current matrix rather than replacing it, so call LoadIdentity
            // first for a fresh projection.
            GlFunctionDelegates.pglOrtho(left, right, bottom, top, zNear, zFar);
        }

        /// <summary>
        /// For 3-byte RGB rows of width 5 (15 bytes), the default unpack alignment of 4 pads each
        /// row to 16 bytes; set it to 1 for tightly packed rows.
        /// </summary>
        public static void PixelStorei(int pname, int param)
        {
            GlFunctionDelegates.pglPixelStorei(pname, param);
        }

        public static void PointSize(float size)
        {
            GlFunctionDelegates.pglPointSize(size);
        }

        public static void PolygonMode(int face, int mode)
        {
            GlFunctionDelegates.pglPolygonMode(face, mode);
        }

        /// <summary>
        /// The depth offset is factor times the polygon's depth slope plus units times the smallest
        /// resolvable depth step.
        /// </summary>
        public static void PolygonOffset(float factor, float units)
        {
            GlFunctionDelegates.pglPolygonOffset(factor, units);
        }

        /// <summary>
        /// Must match an earlier PushAttrib.
        /// </summary>
        public static void PopAttrib()
        {
            GlFunctionDelegates.pglPopAttrib();
        }

        public static void PopClientAttrib()
        {
            GlFunctionDelegates.pglPopClientAttrib();
        }

        /// <summary>
        /// This pops the stack chosen by the current MatrixMode.
        /// </summary>
        public static void PopMatrix()
        {
            GlFunctionDelegates.pglPopMatrix();
        }

        /// <summary>
        /// length may be null when every string ends with a zero character.
        /// </summary>
        public static void ShaderSourceARB(int shaderObj, int count, string[] source, int[] length)
        {
            GlFunctionDelegates.pglShaderSourceARB(shaderObj, count, source, length);
        }

        public static void StencilFunc(int func, int fref, int mask)
        {
            GlFunctionDelegates.pglStencilFunc(func, fref, mask);
        }

        public static void StencilOp(int fail, int zfail, int zpass)
        {
            GlFunctionDelegates.pglStencilOp(fail, zfail, zpass);
        }

        public static void TexCoord1d(double s)
        {
            GlFunctionDelegates.pglTexCoord1d(s);
        }

        public static void TexCoord2d(double s, double t)
        {
            GlFunctionDelegates.pglTexCoord2d(s, t);
        }

        /// <summary>
        /// As with ColorPointer, the array is pinned only for this call.
        /// </summary>
        public static void TexCoordPointer(int size, int type, int stride, float[] pointer)
        {
            GlFunctionDelegates.pglTexCoordPointer(size, type, stride, pointer);
        }

        private static GCHandle texCoordPointerArrayPin;
        public static void TexCoordPointer(int size, int type, int stride, Array pointer)
        {
            SetPinnedPointer(ref texCoordPointerArrayPin, pointer, address => TexCoordPointer(size, type, stride, address));
        }

        public static void TexCoordPointer(int size, int type, int stride, IntPtr pointer)
        {
            GlFunctionDelegates.pglTexCoordPointerPtr(size, type, stride, pointer);
        }

        public static void TexEnvi(int target, int pname, int param)
        {
            GlFunctionDelegates.pglTexEnvi(target, pname, param);
        }

        public static void TexGeni(int coord, int pname, int param)
        {
            GlFunctionDelegates.pglTexGeni(coord, pname, param);
        }

        /// <summary>
        /// pixels is any array of width texels in format and type; it is pinned while the driver
        /// copies it.
        /// </summary>
        public static void TexImage1D(int target, int level, int internalformat, int width, int border, int format, int type, Array pixels)
        {
            // The pin is released when the call returns; glTexImage1D copies the texels before
            // then.
            GCHandle hnd = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            try
            {
                GlFunctionDelegates.pglTexImage1D(target, level, internalformat, width, border, format, type, hnd.AddrOfPinnedObject());
            }
            finally
            {
                hnd.Free();
            }
        }

        public static void TexImage2D(int target, int level, int internalformat, int width, int height, int border, int format, int type, byte[] pixels)
        {
            // glTexImage2D copies the texels before returning, so the array is needed only for
            // this call.
            GlFunctionDelegates.pglTexImage2D(target, level, internalformat, width, height, border, format, type, pixels);
        }

        /// <summary>
        /// pixels points to width by height texels, rows packed as the unpack alignment says
        /// (4 bytes by default).
        /// </summary>
        public static void TexImage2D(int target, int level, int internalformat, int width, int height, int border, int format, int type, IntPtr pixels)
        {
            // A zero pointer reserves storage without filling it, so the contents are undefined
            // until TexSubImage2D writes them.
            GlFunctionDelegates.pglTexImage2DPtr(target, level, internalformat, width, height, border, format, type, pixels);
        }

        public static void TexParameterf(int target, int pname, float param)
        {
            GlFunctionDelegates.pglTexParameterf(target, pname, param);
        }

        public static void TexParameteri(int target, int pname, int param)
        {
            GlFunctionDelegates.pglTexParameteri(target, pname, param);
        }

        public static void TexSubImage2D(int target, int level, int xoffset, int yoffset, int width, int height, int format, int type, byte[] pixels)
        {
            // The region from xoffset, yoffset with this width and height must lie inside a
            // texture already made with TexImage2D.
            GlFunctionDelegates.pglTexSubImage2D(target, level, xoffset, yoffset, width, height, format, type, pixels);
        }

        public static void Translated(double x, double y, double z)
        {
            GlFunctionDelegates.pglTranslated(x, y, z);
        }

        public static void Translatef(float x, float y, float z)
        {
            GlFunctionDelegates.pglTranslatef(x, y, z);
        }

        /// <summary>
        /// Program 0 returns to the fixed-function pipeline.
        /// </summary>
        public static void UseProgramObjectARB(int programObj)
        {
            GlFunctionDelegates.pglUseProgramObjectARB(programObj);
        }

        public static void Vertex2d(double x, double y)
        {
            GlFunctionDelegates.pglVertex2d(x, y);
        }

        public static void Vertex2dv(ref Vector2 v)
        {
            GlFunctionDelegates.pglVertex2dv(ref v);
        }

        public static void Vertex2i(int x, int y)
        {
            GlFunctionDelegates.pglVertex2i(x, y);
        }

        public static void Vertex3d(double x, double y, double z)
        {
            GlFunctionDelegates.pglVertex3d(x, y, z);
        }

        public static void Vertex3dv(ref Vector3 v)
        {
            // The driver reads three doubles from v.
            GlFunctionDelegates.pglVertex3dv(ref v);
        }

        public static void Vertex3f(float x, float y, float z)
        {
            GlFunctionDelegates.pglVertex3f(x, y, z);
        }

        public static void Vertex3fv(ref Vector3f v)
        {
            GlFunctionDelegates.pglVertex3fv(ref v);
        }

        #endregion
    }
}
