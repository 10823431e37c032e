// Replaces CsGL (which no registry serves): the OpenGL, GL and GLU calls the game makes, handed
// on to the machine's libGL.so.1 and libGLU.so.1.
using System;
using System.Runtime.InteropServices;

namespace CsGL.OpenGL
{
    public class OpenGL
    {
        const string Lib = "libGL.so.1";

        public const int GL_POINTS = 0x0000, GL_LINES = 0x0001, GL_QUADS = 0x0007;
        public const int GL_ONE = 1, GL_SRC_ALPHA = 0x0302, GL_ONE_MINUS_SRC_ALPHA = 0x0303, GL_LEQUAL = 0x0203;
        public const int GL_COLOR_BUFFER_BIT = 0x4000, GL_DEPTH_BUFFER_BIT = 0x0100;
        public const int GL_POINT_SMOOTH = 0x0B10, GL_LIGHTING = 0x0B50, GL_DEPTH_TEST = 0x0B71, GL_ALPHA_TEST = 0x0BC0, GL_BLEND = 0x0BE2;
        public const int GL_PERSPECTIVE_CORRECTION_HINT = 0x0C50, GL_TEXTURE_2D = 0x0DE1, GL_NICEST = 0x1102;
        public const int GL_AMBIENT = 0x1200, GL_DIFFUSE = 0x1201, GL_POSITION = 0x1203, GL_COMPILE = 0x1300;
        public const int GL_UNSIGNED_BYTE = 0x1401, GL_MODELVIEW = 0x1700, GL_PROJECTION = 0x1701;
        public const int GL_RGB = 0x1907, GL_RGBA = 0x1908, GL_SMOOTH = 0x1D01, GL_REPLACE = 0x1E01;
        public const int GL_S = 0x2000, GL_T = 0x2001, GL_MODULATE = 0x2100, GL_TEXTURE_ENV_MODE = 0x2200, GL_TEXTURE_ENV = 0x2300;
        public const int GL_SPHERE_MAP = 0x2402, GL_TEXTURE_GEN_MODE = 0x2500, GL_NEAREST = 0x2600, GL_LINEAR = 0x2601;
        public const int GL_LINEAR_MIPMAP_NEAREST = 0x2701, GL_TEXTURE_MAG_FILTER = 0x2800, GL_TEXTURE_MIN_FILTER = 0x2801;
        public const int GL_LIGHT0 = 0x4000, GL_BGR = 0x80E0, GL_BGRA = 0x80E1;

        [DllImport(Lib)] public static extern void glBegin(uint mode);
        [DllImport(Lib)] public static extern void glBindTexture(uint target, uint texture);
        [DllImport(Lib)] public static extern void glBlendFunc(uint sfactor, uint dfactor);
        [DllImport(Lib)] public static extern void glClear(uint mask);
        [DllImport(Lib)] public static extern void glClearColor(float red, float green, float blue, float alpha);
        [DllImport(Lib)] public static extern void glClearDepth(double depth);
        [DllImport(Lib)] public static extern void glColor3f(float red, float green, float blue);
        [DllImport(Lib)] public static extern void glColor4f(float red, float green, float blue, float alpha);
        [DllImport(Lib)] public static extern void glColor4ub(byte red, byte green, byte blue, byte alpha);
        [DllImport(Lib)] public static extern void glDepthFunc(uint func);
        [DllImport(Lib)] public static extern void glDisable(uint cap);
        [DllImport(Lib)] public static extern void glEnable(uint cap);
        [DllImport(Lib)] public static extern void glEnd();
        [DllImport(Lib)] public static extern void glEndList();
        [DllImport(Lib)] public static extern void glFlush();
        [DllImport(Lib)] public static extern uint glGenLists(int range);
        [DllImport(Lib)] public static extern void glHint(uint target, uint mode);
        [DllImport(Lib)] public static extern void glListBase(uint listBase);
        [DllImport(Lib)] public static extern void glLoadIdentity();
        [DllImport(Lib)] public static extern void glMatrixMode(uint mode);
        [DllImport(Lib)] public static extern void glNewList(uint list, uint mode);
        [DllImport(Lib)] public static extern void glNormal3f(float nx, float ny, float nz);
        [DllImport(Lib)] public static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);
        [DllImport(Lib)] public static extern void glPointSize(float size);
        [DllImport(Lib)] public static extern void glPopMatrix();
        [DllImport(Lib)] public static extern void glPushMatrix();
        [DllImport(Lib)] public static extern void glRotatef(float angle, float x, float y, float z);
        [DllImport(Lib)] public static extern void glShadeModel(uint mode);
        [DllImport(Lib)] public static extern void glTexCoord2f(float s, float t);
        [DllImport(Lib)] public static extern void glTexEnvf(uint target, uint pname, float param);
        [DllImport(Lib)] public static extern void glTexGeni(uint coord, uint pname, int param);
        [DllImport(Lib)] public static extern void glTranslated(double x, double y, double z);
        [DllImport(Lib)] public static extern void glTranslatef(float x, float y, float z);
        [DllImport(Lib)] public static extern void glVertex2i(int x, int y);
        [DllImport(Lib)] public static extern void glVertex3f(float x, float y, float z);
    }

    public class GL : OpenGL
    {
        const string Lib = "libGL.so.1";

        /// <summary>Runs n lists read as n unsigned bytes: the string goes as UTF-16, two bytes a character.</summary>
        [DllImport(Lib)] public static extern void glCallLists(int n, uint type, [MarshalAs(UnmanagedType.LPWStr)] string lists);
        [DllImport(Lib)] public static extern void glGenTextures(int n, uint[] textures);
        [DllImport(Lib)] public static extern void glLightfv(uint light, uint pname, float[] param);
        [DllImport(Lib)] public static extern void glTexImage2D(uint target, int level, int internalformat, int width, int height, int border, uint format, uint type, IntPtr pixels);
        [DllImport(Lib)] public static extern void glTexParameteri(uint target, uint pname, int param);
        [DllImport("libGLU.so.1")] public static extern int gluBuild2DMipmaps(uint target, int internalFormat, int width, int height, uint format, uint type, IntPtr data);
    }

    /// <summary>A GLU quadric object, passed by its native pointer.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct GLUquadric
    {
        IntPtr handle;
    }

    public class GLU
    {
        const string Lib = "libGLU.so.1";

        public const int GLU_TRUE = 1, GLU_SMOOTH = 100000;

        [DllImport(Lib)] public static extern GLUquadric gluNewQuadric();
        [DllImport(Lib)] public static extern void gluPerspective(double fovy, double aspect, double zNear, double zFar);
        [DllImport(Lib)] public static extern void gluQuadricNormals(GLUquadric quad, uint normal);
        [DllImport(Lib)] public static extern void gluQuadricTexture(GLUquadric quad, byte texture);
        [DllImport(Lib)] public static extern void gluSphere(GLUquadric quad, double radius, int slices, int stacks);
    }
}
