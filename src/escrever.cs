/*
 * Draws a string as bitmap-font text over the scene, all within the constructor. It swaps in an
 * orthographic projection sized by tamanho and calls the display lists picked by the string's
 * characters. It then restores both matrices, the depth test and the texture state.
 */
using CsGL.OpenGL;
using System.Windows.Forms;

namespace spaceBattle
{
    public class escrever
    {
        // The menu's text space, 240 by 320, in character set 0.
        public escrever(int x, int y, string str) : this(x, y, str, 0, 3) { }

        public escrever(int x, int y, string str, int charSet, int tamanho)
        {
            OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);
            OpenGL.glLoadIdentity();

            OpenGL.glColor3f(1.0f, 1.0f, 1.0f);

            int screenHeight = 0;
            int screenWidth = 0;

            // tamanho picks the orthographic extents, so larger values map coordinates to a
            // smaller space; any value outside 1 to 4 leaves both at zero.
            if (tamanho == 1)
            {
                screenHeight = 800;
                screenWidth = 600;
            }
            else if (tamanho == 2)
            {
                screenHeight = 640;
                screenWidth = 480;
            }
            else if (tamanho == 3)
            {
                screenHeight = 320;
                screenWidth = 240;
            }
            else if (tamanho == 4)
            {
                screenHeight = 180;
                screenWidth = 135;
            }

            uint baseList = 1;

            // charSet is capped at 1, so only two 128-list font banks are reachable.
            if (charSet > 1)
                charSet = 1;

            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, 13);
            OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
            // Pushed here so the pops below give the caller back its own matrices.
            OpenGL.glPushMatrix();
            OpenGL.glLoadIdentity();
            OpenGL.glOrtho(0, screenWidth, 0, screenHeight, -1, 1);
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
            OpenGL.glPushMatrix();
            OpenGL.glLoadIdentity();

            OpenGL.glTranslated(x, y, 0);

            // With charSet 1 the base is 1 - 32 + 128 = 97, so character code 65 calls list 162.
            OpenGL.glListBase((uint)(baseList - 32 + (128 * charSet)));

            GL.glCallLists(str.Length * 2, OpenGL.GL_UNSIGNED_BYTE, str);
            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);

            OpenGL.glPopMatrix();
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);

            OpenGL.glPopMatrix();

            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glDisable(OpenGL.GL_TEXTURE_2D);
        }
    }
}
