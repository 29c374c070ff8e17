/*
 * win32gl.c - stands in for Windows' kernel32, user32, gdi32 and opengl32 on Linux.
 *
 * The library (Graphics3D.OpenGL.windows and .wgl) P/Invokes Win32 functions to load the GL
 * library, get a window's device context, set its pixel format, make a rendering context and
 * build font display lists. Under Mono on Linux, Fenrivia.Graphics3D.dll.config maps those DLL
 * names to this library, which exports the same names and does the work over Xlib and GLX:
 *
 *   LoadLibraryA, GetProcAddress        dlopen/dlsym; "opengl32" is libGL, "glu32" libGLU
 *   GetDC, ReleaseDC                    a device context for an X window (Control.Handle under
 *                                       Mono's X11 backend), kept with a reference count
 *   ChoosePixelFormat, SetPixelFormat   the GLX framebuffer configs whose visual is the
 *                                       window's, numbered from 1
 *   SwapBuffers                         glXSwapBuffers; a change of window size re-binds the
 *                                       context, so GL picks up the new size
 *   SelectObject, DeleteObject          the object selected into a device context
 *   wglCreateContext, wglMakeCurrent,   GLX contexts on a second X connection of our own
 *   wglDeleteContext, wglGetProcAddress
 *   wglUseFontBitmapsW                  glXUseXFont with the core font "fixed" (xfonts-base);
 *                                       the Windows font selected into the DC is not used
 *   wglUseFontOutlinesW                 a plain stand-in: the same bitmap lists, with glyph
 *                                       metrics taken from that core font
 *
 * Handles (HDC, HGLRC) are pointers to records kept here; unknown handles are refused as
 * Windows refuses them. Build: gcc -shared -fPIC -o libwin32gl.so win32gl.c -lGL -lX11 -ldl
 */
#include <ctype.h>
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <GL/gl.h>
#include <GL/glx.h>

typedef int BOOL;
#define TRUE 1
#define FALSE 0

#define PFD_DOUBLEBUFFER 0x00000001
#define PFD_DOUBLEBUFFER_DONTCARE 0x40000000

/* The Win32 PIXELFORMATDESCRIPTOR, as the caller lays it out. */
typedef struct {
	unsigned short nSize, nVersion;
	unsigned int dwFlags;
	unsigned char iPixelType, cColorBits, cRedBits, cRedShift, cGreenBits, cGreenShift,
		cBlueBits, cBlueShift, cAlphaBits, cAlphaShift, cAccumBits, cAccumRedBits,
		cAccumGreenBits, cAccumBlueBits, cAccumAlphaBits, cDepthBits, cStencilBits,
		cAuxBuffers, iLayerType, bReserved;
	unsigned int dwLayerMask, dwVisibleMask, dwDamageMask;
} PIXELFORMATDESCRIPTOR;

/* The Win32 GLYPHMETRICSFLOAT. */
typedef struct {
	float gmfBlackBoxX, gmfBlackBoxY;
	float gmfptGlyphOriginX, gmfptGlyphOriginY;
	float gmfCellIncX, gmfCellIncY;
} GLYPHMETRICSFLOAT;

struct dc {
	Window window;
	int refs;
	int format;             /* 1-based pixel format, 0 until SetPixelFormat */
	GLXFBConfig config;
	void *object;           /* what SelectObject put in */
	unsigned int width, height; /* window size at the last swap */
	struct dc *next;
};

struct rc {
	GLXContext context;
	struct rc *next;
};

static Display *display;
static struct dc *dcs;
static struct rc *rcs;
static XFontStruct *font;
static int x_error;

static Display *get_display(void)
{
	if (!display)
		display = XOpenDisplay(NULL);
	return display;
}

/* X errors on our connection (a window that is gone, say) are caught around each call
 * instead of ending the process; the previous handler is put back afterwards. */
static int catch_error(Display *d, XErrorEvent *e)
{
	(void)d; (void)e;
	x_error = 1;
	return 0;
}

static int (*trap_begin(void))(Display *, XErrorEvent *)
{
	x_error = 0;
	return XSetErrorHandler(catch_error);
}

static int trap_end(int (*old)(Display *, XErrorEvent *))
{
	XSync(display, False);
	XSetErrorHandler(old);
	return x_error;
}

static struct dc *find_dc(void *hdc)
{
	struct dc *p;
	for (p = dcs; p; p = p->next)
		if (p == hdc)
			return p;
	return NULL;
}

static struct rc *find_rc(void *hglrc)
{
	struct rc *p;
	for (p = rcs; p; p = p->next)
		if (p == hglrc)
			return p;
	return NULL;
}

/* ---- kernel32 ---- */

void *LoadLibraryA(const char *name)
{
	char base[256];
	const char *p, *slash;
	size_t i;

	if (!name || !*name)
		return NULL;
	slash = strrchr(name, '\\');
	p = slash ? slash + 1 : name;
	for (i = 0; p[i] && i < sizeof base - 1; i++)
		base[i] = (char)tolower((unsigned char)p[i]);
	base[i] = 0;
	if (strcmp(base, "opengl32") == 0 || strcmp(base, "opengl32.dll") == 0)
		return dlopen("libGL.so.1", RTLD_NOW | RTLD_GLOBAL);
	if (strcmp(base, "glu32") == 0 || strcmp(base, "glu32.dll") == 0)
		return dlopen("libGLU.so.1", RTLD_NOW | RTLD_GLOBAL);
	return dlopen(name, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
	/* Lookups by ordinal (a number below 65536 in place of the name) are not served. */
	if (!module || (size_t)name < 65536)
		return NULL;
	return dlsym(module, name);
}

/* ---- user32 ---- */

void *GetDC(void *hwnd)
{
	Display *d = get_display();
	Window window;
	struct dc *p;

	if (!d)
		return NULL;
	window = hwnd ? (Window)(size_t)hwnd : DefaultRootWindow(d);
	for (p = dcs; p; p = p->next) {
		if (p->window == window) {
			p->refs++;
			return p;
		}
	}
	p = calloc(1, sizeof *p);
	if (!p)
		return NULL;
	p->window = window;
	p->refs = 1;
	p->next = dcs;
	dcs = p;
	return p;
}

int ReleaseDC(void *hwnd, void *hdc)
{
	struct dc *p = find_dc(hdc), **link;

	(void)hwnd;
	if (!p)
		return 0;
	if (--p->refs > 0)
		return 1;
	for (link = &dcs; *link != p; link = &(*link)->next)
		;
	*link = p->next;
	free(p);
	return 1;
}

/* ---- gdi32 ---- */

static int config_attrib(GLXFBConfig config, int attribute)
{
	int value = 0;
	glXGetFBConfigAttrib(display, config, attribute, &value);
	return value;
}

/* The GLX configs that can draw into the window: RGBA, window-capable and, where any has it,
 * with the window's own visual. */
static int usable(GLXFBConfig config, VisualID visual, int match_visual)
{
	if (!(config_attrib(config, GLX_RENDER_TYPE) & GLX_RGBA_BIT))
		return 0;
	if (!(config_attrib(config, GLX_DRAWABLE_TYPE) & GLX_WINDOW_BIT))
		return 0;
	if (match_visual && (VisualID)config_attrib(config, GLX_VISUAL_ID) != visual)
		return 0;
	return 1;
}

int ChoosePixelFormat(void *hdc, const PIXELFORMATDESCRIPTOR *pfd)
{
	struct dc *p = find_dc(hdc);
	XWindowAttributes attributes;
	GLXFBConfig *configs;
	int count, i, pass, best = 0, best_score = -1;
	int (*old)(Display *, XErrorEvent *);
	VisualID visual = 0;

	if (!p || !pfd)
		return 0;
	old = trap_begin();
	if (XGetWindowAttributes(display, p->window, &attributes))
		visual = XVisualIDFromVisual(attributes.visual);
	if (trap_end(old))
		return 0;
	configs = glXGetFBConfigs(display, DefaultScreen(display), &count);
	if (!configs)
		return 0;
	/* First only the configs with the window's visual; if none fits, any usable one. */
	for (pass = 0; pass < 2 && !best; pass++) {
		for (i = 0; i < count; i++) {
			int score = 0, doublebuffer, depth, stencil, color;

			if (!usable(configs[i], visual, pass == 0))
				continue;
			doublebuffer = config_attrib(configs[i], GLX_DOUBLEBUFFER);
			depth = config_attrib(configs[i], GLX_DEPTH_SIZE);
			stencil = config_attrib(configs[i], GLX_STENCIL_SIZE);
			color = config_attrib(configs[i], GLX_BUFFER_SIZE);
			/* As on Windows: double buffering as asked, else single buffering preferred;
			 * at least the asked depth, stencil and colour bits, with the least excess. */
			if (pfd->dwFlags & PFD_DOUBLEBUFFER_DONTCARE)
				score += doublebuffer ? 8000 : 4000;
			else if (((pfd->dwFlags & PFD_DOUBLEBUFFER) != 0) == (doublebuffer != 0))
				score += 8000;
			if (depth >= pfd->cDepthBits)
				score += 2000 - (depth - pfd->cDepthBits);
			if (stencil >= pfd->cStencilBits)
				score += 1000 - (stencil - pfd->cStencilBits);
			if (color >= pfd->cColorBits)
				score += 500 - (color - pfd->cColorBits);
			if (score > best_score) {
				best_score = score;
				best = i + 1;
			}
		}
	}
	XFree(configs);
	return best;
}

BOOL SetPixelFormat(void *hdc, int format, const PIXELFORMATDESCRIPTOR *pfd)
{
	struct dc *p = find_dc(hdc);
	GLXFBConfig *configs;
	int count;

	(void)pfd;
	if (!p || format < 1)
		return FALSE;
	if (p->format)
		return p->format == format;
	configs = glXGetFBConfigs(display, DefaultScreen(display), &count);
	if (!configs)
		return FALSE;
	if (format > count) {
		XFree(configs);
		return FALSE;
	}
	p->config = configs[format - 1];
	p->format = format;
	XFree(configs);
	return TRUE;
}

BOOL SwapBuffers(void *hdc)
{
	struct dc *p = find_dc(hdc);
	Window root;
	int x, y;
	unsigned int width = 0, height = 0, border, depth;
	int (*old)(Display *, XErrorEvent *);

	if (!p || !p->format)
		return FALSE;
	old = trap_begin();
	glXSwapBuffers(display, p->window);
	XGetGeometry(display, p->window, &root, &x, &y, &width, &height, &border, &depth);
	/* After a resize GL may keep drawing at the old size until the drawable is bound
	 * again, so a changed size re-binds the current context to it. */
	if (p->width != width || p->height != height) {
		GLXContext current = glXGetCurrentContext();
		if (current && glXGetCurrentDrawable() == p->window)
			glXMakeCurrent(display, p->window, current);
		p->width = width;
		p->height = height;
	}
	return !trap_end(old);
}

void *SelectObject(void *hdc, void *object)
{
	struct dc *p = find_dc(hdc);
	void *previous;

	if (!p || !object)
		return NULL;
	previous = p->object;
	p->object = object;
	return previous;
}

BOOL DeleteObject(void *object)
{
	struct dc *p;

	if (!object)
		return FALSE;
	for (p = dcs; p; p = p->next)
		if (p->object == object)
			p->object = NULL;
	return TRUE;
}

/* ---- opengl32 ---- */

void *wglCreateContext(void *hdc)
{
	struct dc *p = find_dc(hdc);
	struct rc *r;
	GLXContext context;
	int (*old)(Display *, XErrorEvent *);

	if (!p || !p->format)
		return NULL;
	old = trap_begin();
	context = glXCreateNewContext(display, p->config, GLX_RGBA_TYPE, NULL, True);
	if (trap_end(old) || !context)
		return NULL;
	r = calloc(1, sizeof *r);
	if (!r) {
		glXDestroyContext(display, context);
		return NULL;
	}
	r->context = context;
	r->next = rcs;
	rcs = r;
	return r;
}

BOOL wglMakeCurrent(void *hdc, void *hglrc)
{
	struct dc *p;
	struct rc *r;
	int (*old)(Display *, XErrorEvent *);
	Bool done;

	if (!display)
		return FALSE;
	if (!hglrc)
		return glXMakeCurrent(display, None, NULL) ? TRUE : FALSE;
	p = find_dc(hdc);
	r = find_rc(hglrc);
	if (!p || !r)
		return FALSE;
	old = trap_begin();
	done = glXMakeCurrent(display, p->window, r->context);
	if (trap_end(old) || !done)
		return FALSE;
	return TRUE;
}

BOOL wglDeleteContext(void *hglrc)
{
	struct rc *r = find_rc(hglrc), **link;

	if (!r)
		return FALSE;
	if (glXGetCurrentContext() == r->context)
		glXMakeCurrent(display, None, NULL);
	glXDestroyContext(display, r->context);
	for (link = &rcs; *link != r; link = &(*link)->next)
		;
	*link = r->next;
	free(r);
	return TRUE;
}

void *wglGetProcAddress(const char *name)
{
	/* As on Windows, entry points come only with a current context. */
	if (!name || !glXGetCurrentContext())
		return NULL;
	return (void *)glXGetProcAddressARB((const GLubyte *)name);
}

static XFontStruct *get_font(void)
{
	if (!font && display) {
		font = XLoadQueryFont(display, "fixed");
		if (!font)
			font = XLoadQueryFont(display, "-misc-fixed-medium-r-*-*-13-*-*-*-*-*-*-*");
	}
	return font;
}

BOOL wglUseFontBitmapsW(void *hdc, unsigned int first, unsigned int count, unsigned int list_base)
{
	XFontStruct *f;
	int (*old)(Display *, XErrorEvent *);

	if (!find_dc(hdc) || !glXGetCurrentContext() || !(f = get_font()))
		return FALSE;
	old = trap_begin();
	glXUseXFont(f->fid, (int)first, (int)count, (int)list_base);
	return !trap_end(old);
}

BOOL wglUseFontOutlinesW(void *hdc, unsigned int first, unsigned int count, unsigned int list_base,
	float deviation, float extrusion, int format, GLYPHMETRICSFLOAT *metrics)
{
	XFontStruct *f;
	float em;
	unsigned int i;

	(void)deviation; (void)extrusion; (void)format;
	if (!wglUseFontBitmapsW(hdc, first, count, list_base))
		return FALSE;
	f = get_font();
	em = (float)(f->ascent + f->descent);
	if (metrics && em > 0) {
		for (i = 0; i < count; i++) {
			unsigned int c = first + i;
			XCharStruct *cs = &f->max_bounds;

			if (f->per_char && f->min_byte1 == 0 && f->max_byte1 == 0
				&& c >= f->min_char_or_byte2 && c <= f->max_char_or_byte2)
				cs = &f->per_char[c - f->min_char_or_byte2];
			metrics[i].gmfBlackBoxX = (cs->rbearing - cs->lbearing) / em;
			metrics[i].gmfBlackBoxY = (cs->ascent + cs->descent) / em;
			metrics[i].gmfptGlyphOriginX = cs->lbearing / em;
			metrics[i].gmfptGlyphOriginY = cs->ascent / em;
			metrics[i].gmfCellIncX = cs->width / em;
			metrics[i].gmfCellIncY = 0;
		}
	}
	return TRUE;
}
