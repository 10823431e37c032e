/*
 * Represents an enemy shot that moves down by its own speed on every draw call and renders as a
 * yellow-tinted textured quad at depth -30, the same 0.6 by 1.6 size as the player shot.
 */
namespace spaceBattle
{
    class tiroInimigo
    {
        uint textura;

        public float velocidade;
        public float posX;
        public float posY;

        /// <summary>
        /// velocidadeTiro is subtracted from posY on each draw, so a positive value moves the shot
        /// down; 0.5 over 10 calls moves it 5 units.
        /// </summary>
        public tiroInimigo(uint textura, float posX, float posY, float velocidadeTiro) {
            this.velocidade = velocidadeTiro;
            this.posX = posX;
            this.posY = posY;
            this.textura = textura;
        }
        
        public void draw() {
            posY -= velocidade; //velocidade de voo do tiro

                CsGL.OpenGL.OpenGL.glEnable(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D);								// enable textures:

                CsGL.OpenGL.OpenGL.glLoadIdentity();
                CsGL.OpenGL.OpenGL.glDisable(CsGL.OpenGL.OpenGL.GL_DEPTH_TEST);
                CsGL.OpenGL.OpenGL.glEnable(CsGL.OpenGL.OpenGL.GL_BLEND);

                CsGL.OpenGL.OpenGL.glColor4ub(255, 255, 0, 255);

                // The quad is drawn 0.8 below posY, so its top edge sits at posY and it reaches
                // down to posY - 1.6.
                CsGL.OpenGL.OpenGL.glTranslatef(posX, posY-0.8f, -30.0f);
                CsGL.OpenGL.OpenGL.glBindTexture(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D, textura); 					// load current texture

                CsGL.OpenGL.OpenGL.glBegin(CsGL.OpenGL.OpenGL.GL_QUADS);

                CsGL.OpenGL.OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);

                CsGL.OpenGL.OpenGL.glTexCoord2f(1.0f, 1.0f); CsGL.OpenGL.OpenGL.glVertex3f(-0.3f, -0.8f, 0.0f);
                CsGL.OpenGL.OpenGL.glTexCoord2f(0.0f, 1.0f); CsGL.OpenGL.OpenGL.glVertex3f(0.3f, -0.8f, 0.0f);
                CsGL.OpenGL.OpenGL.glTexCoord2f(0.0f, 0.0f); CsGL.OpenGL.OpenGL.glVertex3f(0.3f, 0.8f, 0.0f);
                CsGL.OpenGL.OpenGL.glTexCoord2f(1.0f, 0.0f); CsGL.OpenGL.OpenGL.glVertex3f(-0.3f, 0.8f, 0.0f);


                CsGL.OpenGL.OpenGL.glEnd();

                // Texture and blend are turned off and depth test back on, as fixed values
                // whatever the prior state was.
                CsGL.OpenGL.OpenGL.glDisable(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D);
                CsGL.OpenGL.OpenGL.glDisable(CsGL.OpenGL.OpenGL.GL_BLEND);
                CsGL.OpenGL.OpenGL.glEnable(CsGL.OpenGL.OpenGL.GL_DEPTH_TEST);


        }
    }
}
