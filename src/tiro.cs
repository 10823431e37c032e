/*
 * Represents a player shot that moves up by 0.3 on every draw call and renders as a textured quad
 * at depth -30. Secondary shots are tinted red, others blue.
 */
using System;

namespace spaceBattle
{
    class tiro
    {
        private int red, green, blue;
        private uint textura;
        public float posX;
        public float posY;
        public bool tiroSecundario = false;

        /// <summary>
        /// textura is the GL texture name bound on every draw; posX and posY are the quad centre.
        /// </summary>
        public tiro(uint textura, float posX, float posY, bool tiroSecundario) {
            this.tiroSecundario = tiroSecundario;
            this.posX = posX;
            this.posY = posY;
            this.textura = textura;
            Random rnd = new Random();
            this.red = rnd.Next(0, 255);
            this.green = rnd.Next(0, 255);
            this.blue = rnd.Next(0, 255);
        }

        public void draw() {
                // Position advances before drawing, so the first draw already shows the shot 0.3
                // above its start; ten calls move it 3 units.
                posY += 0.3f; //0.3f; velocidade de voo do tiro

                CsGL.OpenGL.OpenGL.glEnable(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D);								// enable textures:

                CsGL.OpenGL.OpenGL.glLoadIdentity();
                // Depth test is off and blending on for this quad only; both are set back at the
                // end.
                CsGL.OpenGL.OpenGL.glDisable(CsGL.OpenGL.OpenGL.GL_DEPTH_TEST);
                CsGL.OpenGL.OpenGL.glEnable(CsGL.OpenGL.OpenGL.GL_BLEND);

                // Tint applied to the texture: red for secondary shots, blue otherwise.
                if (tiroSecundario)
                    CsGL.OpenGL.OpenGL.glColor4ub(255, 0, 0, 255);
                else
                    CsGL.OpenGL.OpenGL.glColor4ub(0, 0, 255, 255);

                CsGL.OpenGL.OpenGL.glTranslatef(posX, posY, -30.0f);
                CsGL.OpenGL.OpenGL.glBindTexture(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D, textura); 					// load current texture

                CsGL.OpenGL.OpenGL.glBegin(CsGL.OpenGL.OpenGL.GL_QUADS);
                
                CsGL.OpenGL.OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);		
                
                // Half-extents of 0.3 by 0.8 give a quad 0.6 wide and 1.6 tall, with the texture
                // turned 180 degrees.
                CsGL.OpenGL.OpenGL.glTexCoord2f(1.0f, 1.0f); CsGL.OpenGL.OpenGL.glVertex3f(-0.3f, -0.8f, 0.0f);
                CsGL.OpenGL.OpenGL.glTexCoord2f(0.0f, 1.0f); CsGL.OpenGL.OpenGL.glVertex3f(0.3f, -0.8f, 0.0f);
                CsGL.OpenGL.OpenGL.glTexCoord2f(0.0f, 0.0f); CsGL.OpenGL.OpenGL.glVertex3f(0.3f, 0.8f, 0.0f);
                CsGL.OpenGL.OpenGL.glTexCoord2f(1.0f, 0.0f); CsGL.OpenGL.OpenGL.glVertex3f(-0.3f, 0.8f, 0.0f);
                

                CsGL.OpenGL.OpenGL.glEnd();

                CsGL.OpenGL.OpenGL.glDisable(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D);
                CsGL.OpenGL.OpenGL.glDisable(CsGL.OpenGL.OpenGL.GL_BLEND);
                CsGL.OpenGL.OpenGL.glEnable(CsGL.OpenGL.OpenGL.GL_DEPTH_TEST);



        }
    }
}
