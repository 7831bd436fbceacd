/*
 * Stand-in for the two user32.dll calls of TextBoxExBorder, GetWindowDC and ReleaseDC, on Mono's
 * X11 Windows Forms. There hWnd is the control's X window and an HDC is a libgdiplus graphics,
 * which Graphics.FromHdc accepts.
 */
#include <X11/Xlib.h>

extern int GdipCreateFromXDrawable_linux(Drawable drawable, Display *display, void **graphics);
extern int GdipDeleteGraphics(void *graphics);

static Display *display;

void *GetWindowDC(Window hWnd)
{
	void *graphics = 0;
	if(!display)
		display = XOpenDisplay(NULL);
	if(!display || GdipCreateFromXDrawable_linux(hWnd, display, &graphics) != 0)
		return 0;
	return graphics;
}

int ReleaseDC(Window hWnd, void *hDC)
{
	GdipDeleteGraphics(hDC);
	XSync(display, False);
	return 1;
}
