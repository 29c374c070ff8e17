/*
 * Lists GLX token values as integer constants for the GLX API of OpenGL on X11, including the
 * aliases defined by its SGIX, SGIS, EXT, ARB, MESA, 3DFX, NV and OML extensions. Most aliases
 * carry the same value as the core name, so either can be passed. The class holds only constants
 * and has no behaviour.
 */
namespace Graphics3D.OpenGL
{
	/// <summary>
	/// Being const, each value is copied into calling assemblies at compile time, so a changed
	/// value only takes effect after those callers are rebuilt.
	/// </summary>
	public class glx
	{
		public const int GLX_3DFX_FULLSCREEN_MODE_MESA = 2;
		public const int GLX_3DFX_WINDOW_MODE_MESA = 1;
		/// <summary>
		/// The buffer bits are distinct powers of two, 1 through 256 counting
		/// SAMPLE_BUFFERS_BIT_SGIX, and combine with bitwise OR into one mask, e.g. FRONT_LEFT 1 |
		/// BACK_LEFT 4 | DEPTH 32 = 37.
		/// </summary>
		public const int GLX_ACCUM_BUFFER_BIT = 128;
		public const int GLX_ACCUM_BUFFER_BIT_SGIX = 128;
		public const int GLX_AUX_BUFFERS_BIT = 16;
		public const int GLX_AUX_BUFFERS_BIT_SGIX = 16;
		public const int GLX_BACK_LEFT_BUFFER_BIT = 4;
		public const int GLX_BACK_LEFT_BUFFER_BIT_SGIX = 4;
		public const int GLX_BACK_RIGHT_BUFFER_BIT = 8;
		public const int GLX_BACK_RIGHT_BUFFER_BIT_SGIX = 8;
		/// <summary>
		/// Error codes of the SGIX hyperpipe extension.
		/// </summary>
		public const int GLX_BAD_HYPERPIPE_CONFIG_SGIX = 91;
		public const int GLX_BAD_HYPERPIPE_SGIX = 92;
		public const int GLX_BLENDED_RGBA_SGIS = 32805;
		public const int GLX_BUFFER_CLOBBER_MASK_SGIX = 134217728;
		public const int GLX_COLOR_INDEX_BIT = 2;
		public const int GLX_COLOR_INDEX_BIT_SGIX = 2;
		public const int GLX_COLOR_INDEX_TYPE = 32789;
		public const int GLX_COLOR_INDEX_TYPE_SGIX = 32789;
		/// <summary>
		/// CONFIG_CAVEAT is an attribute name that shares the value 32 with DEPTH_BUFFER_BIT;
		/// values overlap across groups, so a number only has meaning together with the call or
		/// attribute list it is passed to.
		/// </summary>
		public const int GLX_CONFIG_CAVEAT = 32;
		public const int GLX_DAMAGED = 32800;
		public const int GLX_DAMAGED_SGIX = 32800;
		public const int GLX_DEPTH_BUFFER_BIT = 32;
		public const int GLX_DEPTH_BUFFER_BIT_SGIX = 32;
		public const int GLX_DIGITAL_MEDIA_PBUFFER_SGIX = 32804;
		public const int GLX_DIRECT_COLOR = 32771;
		public const int GLX_DIRECT_COLOR_EXT = 32771;
		/// <summary>
		/// A value of -1 leaves that attribute unconstrained in an attribute list.
		/// </summary>
		public const int GLX_DONT_CARE = -1;
		public const int GLX_DRAWABLE_TYPE = 32784;
		public const int GLX_DRAWABLE_TYPE_SGIX = 32784;
		public const int GLX_EVENT_MASK = 32799;
		public const int GLX_EVENT_MASK_SGIX = 32799;
		public const int GLX_FBCONFIG_ID = 32787;
		public const int GLX_FBCONFIG_ID_SGIX = 32787;
		public const int GLX_FLOAT_COMPONENTS_NV = 8368;
		public const int GLX_FRONT_LEFT_BUFFER_BIT = 1;
		public const int GLX_FRONT_LEFT_BUFFER_BIT_SGIX = 1;
		public const int GLX_FRONT_RIGHT_BUFFER_BIT = 2;
		public const int GLX_FRONT_RIGHT_BUFFER_BIT_SGIX = 2;
		public const int GLX_GLXEXT_VERSION = 11;
		public const int GLX_GRAY_SCALE = 32774;
		public const int GLX_GRAY_SCALE_EXT = 32774;
		public const int GLX_HEIGHT = 32798;
		public const int GLX_HEIGHT_SGIX = 32798;
		/// <summary>
		/// Pipe type values of the hyperpipe extension; the 80 below is a length, not a token.
		/// </summary>
		public const int GLX_HYPERPIPE_DISPLAY_PIPE_SGIX = 1;
		public const int GLX_HYPERPIPE_ID_SGIX = 32816;
		public const int GLX_HYPERPIPE_PIPE_NAME_LENGTH_SGIX = 80;
		public const int GLX_HYPERPIPE_PIXEL_AVERAGE_SGIX = 4;
		public const int GLX_HYPERPIPE_RENDER_PIPE_SGIX = 2;
		public const int GLX_HYPERPIPE_STEREO_SGIX = 3;
		/// <summary>
		/// Attribute names used to describe and query pbuffers; where a plain and an _SGIX name
		/// both exist, they share the value.
		/// </summary>
		public const int GLX_LARGEST_PBUFFER = 32796;
		public const int GLX_LARGEST_PBUFFER_SGIX = 32796;
		public const int GLX_MAX_PBUFFER_HEIGHT = 32791;
		public const int GLX_MAX_PBUFFER_HEIGHT_SGIX = 32791;
		public const int GLX_MAX_PBUFFER_PIXELS = 32792;
		public const int GLX_MAX_PBUFFER_PIXELS_SGIX = 32792;
		public const int GLX_MAX_PBUFFER_WIDTH = 32790;
		public const int GLX_MAX_PBUFFER_WIDTH_SGIX = 32790;
		public const int GLX_MULTISAMPLE_SUB_RECT_HEIGHT_SGIS = 32807;
		public const int GLX_MULTISAMPLE_SUB_RECT_WIDTH_SGIS = 32806;
		public const int GLX_NON_CONFORMANT_CONFIG = 32781;
		public const int GLX_NON_CONFORMANT_VISUAL_EXT = 32781;
		/// <summary>
		/// GLX_NONE is a value in its own right, 32768, and is distinct from 0.
		/// </summary>
		public const int GLX_NONE = 32768;
		public const int GLX_NONE_EXT = 32768;
		public const int GLX_OPTIMAL_PBUFFER_HEIGHT_SGIX = 32794;
		public const int GLX_OPTIMAL_PBUFFER_WIDTH_SGIX = 32793;
		public const int GLX_PBUFFER = 32803;
		/// <summary>
		/// PBUFFER_BIT 4 belongs to the drawable-type mask along with WINDOW_BIT 1 and PIXMAP_BIT
		/// 2, so sharing numbers with buffer bits such as BACK_LEFT causes no conflict.
		/// </summary>
		public const int GLX_PBUFFER_BIT = 4;
		public const int GLX_PBUFFER_BIT_SGIX = 4;
		/// <summary>
		/// Both clobber masks are 134217728, which is bit 27 (0x08000000) of an event mask.
		/// </summary>
		public const int GLX_PBUFFER_CLOBBER_MASK = 134217728;
		public const int GLX_PBUFFER_HEIGHT = 32832;
		public const int GLX_PBUFFER_SGIX = 32803;
		public const int GLX_PBUFFER_WIDTH = 32833;
		public const int GLX_PIPE_RECT_LIMITS_SGIX = 2;
		public const int GLX_PIPE_RECT_SGIX = 1;
		public const int GLX_PIXMAP_BIT = 2;
		public const int GLX_PIXMAP_BIT_SGIX = 2;
		public const int GLX_PRESERVED_CONTENTS = 32795;
		public const int GLX_PRESERVED_CONTENTS_SGIX = 32795;
		public const int GLX_PSEUDO_COLOR = 32772;
		public const int GLX_PSEUDO_COLOR_EXT = 32772;
		public const int GLX_RENDER_TYPE = 32785;
		public const int GLX_RENDER_TYPE_SGIX = 32785;
		/// <summary>
		/// RGBA_BIT 1, COLOR_INDEX_BIT 2 and RGBA_FLOAT_BIT_ARB 4 combine in the render-type mask,
		/// while RGBA_TYPE and COLOR_INDEX_TYPE are the separate values passed when creating a
		/// context.
		/// </summary>
		public const int GLX_RGBA_BIT = 1;
		public const int GLX_RGBA_BIT_SGIX = 1;
		public const int GLX_RGBA_FLOAT_BIT_ARB = 4;
		public const int GLX_RGBA_FLOAT_TYPE_ARB = 8377;
		public const int GLX_RGBA_TYPE = 32788;
		public const int GLX_RGBA_TYPE_SGIX = 32788;
		/// <summary>
		/// The ARB and SGIS multisample names share 100000 and 100001 with the core names, while
		/// the 3DFX names use the different values 32848 and 32849 and cannot be swapped for them.
		/// </summary>
		public const int GLX_SAMPLE_BUFFERS = 100000;
		public const int GLX_SAMPLE_BUFFERS_3DFX = 32848;
		public const int GLX_SAMPLE_BUFFERS_ARB = 100000;
		public const int GLX_SAMPLE_BUFFERS_BIT_SGIX = 256;
		public const int GLX_SAMPLE_BUFFERS_SGIS = 100000;
		public const int GLX_SAMPLES = 100001;
		public const int GLX_SAMPLES_3DFX = 32849;
		public const int GLX_SAMPLES_ARB = 100001;
		public const int GLX_SAMPLES_SGIS = 100001;
		public const int GLX_SAVED = 32801;
		public const int GLX_SAVED_SGIX = 32801;
		public const int GLX_SCREEN = 32780;
		public const int GLX_SCREEN_EXT = 32780;
		public const int GLX_SHARE_CONTEXT_EXT = 32778;
		public const int GLX_SLOW_CONFIG = 32769;
		public const int GLX_SLOW_VISUAL_EXT = 32769;
		public const int GLX_STATIC_COLOR = 32773;
		public const int GLX_STATIC_COLOR_EXT = 32773;
		public const int GLX_STATIC_GRAY = 32775;
		public const int GLX_STATIC_GRAY_EXT = 32775;
		public const int GLX_STENCIL_BUFFER_BIT = 64;
		public const int GLX_STENCIL_BUFFER_BIT_SGIX = 64;
		/// <summary>
		/// Swap-method attribute and its three possible values from the OML extension.
		/// </summary>
		public const int GLX_SWAP_COPY_OML = 32866;
		public const int GLX_SWAP_EXCHANGE_OML = 32865;
		public const int GLX_SWAP_METHOD_OML = 32864;
		public const int GLX_SWAP_UNDEFINED_OML = 32867;
		public const int GLX_SYNC_FRAME_SGIX = 0;
		public const int GLX_SYNC_SWAP_SGIX = 1;
		/// <summary>
		/// The transparent-pixel attributes, with TRANSPARENT_TYPE 35 and X_VISUAL_TYPE 34, are
		/// small values outside the 32768-based block used by most other tokens here.
		/// </summary>
		public const int GLX_TRANSPARENT_ALPHA_VALUE = 40;
		public const int GLX_TRANSPARENT_ALPHA_VALUE_EXT = 40;
		public const int GLX_TRANSPARENT_BLUE_VALUE = 39;
		public const int GLX_TRANSPARENT_BLUE_VALUE_EXT = 39;
		public const int GLX_TRANSPARENT_GREEN_VALUE = 38;
		public const int GLX_TRANSPARENT_GREEN_VALUE_EXT = 38;
		public const int GLX_TRANSPARENT_INDEX = 32777;
		public const int GLX_TRANSPARENT_INDEX_EXT = 32777;
		public const int GLX_TRANSPARENT_INDEX_VALUE = 36;
		public const int GLX_TRANSPARENT_INDEX_VALUE_EXT = 36;
		public const int GLX_TRANSPARENT_RED_VALUE = 37;
		public const int GLX_TRANSPARENT_RED_VALUE_EXT = 37;
		public const int GLX_TRANSPARENT_RGB = 32776;
		public const int GLX_TRANSPARENT_RGB_EXT = 32776;
		public const int GLX_TRANSPARENT_TYPE = 35;
		public const int GLX_TRANSPARENT_TYPE_EXT = 35;
		/// <summary>
		/// X visual class values, each shared by the core and _EXT names.
		/// </summary>
		public const int GLX_TRUE_COLOR = 32770;
		public const int GLX_TRUE_COLOR_EXT = 32770;
		public const int GLX_VISUAL_CAVEAT_EXT = 32;
		public const int GLX_VISUAL_ID = 32779;
		public const int GLX_VISUAL_ID_EXT = 32779;
		public const int GLX_VISUAL_SELECT_GROUP_SGIX = 32808;
		public const int GLX_WIDTH = 32797;
		public const int GLX_WIDTH_SGIX = 32797;
		public const int GLX_WINDOW = 32802;
		public const int GLX_WINDOW_BIT = 1;
		public const int GLX_WINDOW_BIT_SGIX = 1;
		public const int GLX_WINDOW_SGIX = 32802;
		public const int GLX_X_RENDERABLE = 32786;
		public const int GLX_X_RENDERABLE_SGIX = 32786;
		public const int GLX_X_VISUAL_TYPE = 34;
		public const int GLX_X_VISUAL_TYPE_EXT = 34;
	}
}
