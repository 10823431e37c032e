/*
 * Animates an explosion at a fixed point as a red quad with a smaller orange quad in front, drawn
 * with immediate-mode OpenGL. Each draw call first grows the half-size by 0.08 up to the final
 * size, and after that lowers the alpha by 0.008 per call. The static sound engine is shared by
 * every explosion. draw returns false once alpha reaches 0.1 or below, which tells the caller the
 * object can be dropped.
 */
namespace spaceBattle
{
    class explosao
    {
        private float posX;
        private float posY;
        private float posZ;
        /// <summary>
        /// Current half-size of both quads; starting at 0 is what marks the first draw call.
        /// </summary>
        private float tamanho = 0f;
        private float tamanhoFinal;
        private float transparencia = 1f;
        /// <summary>
        /// All explosions share one sound engine.
        /// </summary>
        private static IrrKlang.ISoundEngine som = new IrrKlang.ISoundEngine();
        private bool somLigado;

        /// <summary>
        /// The tamanho argument sets only the final half-size; growth always starts from zero.
        /// </summary>
        public explosao(float posX, float posY, float posZ,float tamanho,bool somLigado)
	    {
            this.posX = posX;
            this.posY = posY;
            this.posZ = posZ;
            this.tamanhoFinal = tamanho;
            this.somLigado = somLigado;

	    }

        public bool draw()
        {
            if (tamanho < tamanhoFinal)
            {
                // True only on the first call, since tamanho grows right after; with a final size
                // of 0 or less nothing grows and no sound plays.
                if (tamanho == 0f)
                {
                    if (somLigado)
                    {
                        som.SoundVolume = 0.2f;
                        som.Play2D("src/sons/explosao.mp3");
                    }
                }
                // With a final size of 2 the quads grow for about 25 calls, then fading takes
                // about 113 more calls to bring alpha from 1 to 0.1.
                tamanho += 0.08f;
            }
            else
                transparencia -= 0.008f;
            


            CsGL.OpenGL.OpenGL.glEnable(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D);

            CsGL.OpenGL.OpenGL.glDisable(CsGL.OpenGL.OpenGL.GL_DEPTH_TEST);                         // Desactivar "Depth_testing".
            CsGL.OpenGL.OpenGL.glEnable(CsGL.OpenGL.OpenGL.GL_BLEND);

            // Resets the matrix so the translation is absolute rather than added to the previous
            // object's.
            CsGL.OpenGL.OpenGL.glLoadIdentity();
            CsGL.OpenGL.OpenGL.glColor4f(1f, 0f, 0f, transparencia);

            CsGL.OpenGL.OpenGL.glTranslatef(posX, posY, posZ);
            CsGL.OpenGL.OpenGL.glBindTexture(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D,4);

            CsGL.OpenGL.OpenGL.glBegin(CsGL.OpenGL.OpenGL.GL_QUADS);

            CsGL.OpenGL.OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);

            CsGL.OpenGL.OpenGL.glTexCoord2f(1.0f, 1.0f); CsGL.OpenGL.OpenGL.glVertex3f(-tamanho, -tamanho, 0f);
            CsGL.OpenGL.OpenGL.glTexCoord2f(0.0f, 1.0f); CsGL.OpenGL.OpenGL.glVertex3f(tamanho, -tamanho, 0f);
            CsGL.OpenGL.OpenGL.glTexCoord2f(0.0f, 0.0f); CsGL.OpenGL.OpenGL.glVertex3f(tamanho, tamanho, 0f);
            CsGL.OpenGL.OpenGL.glTexCoord2f(1.0f, 0.0f); CsGL.OpenGL.OpenGL.glVertex3f(-tamanho, tamanho, 0f);
            CsGL.OpenGL.OpenGL.glEnd();

            CsGL.OpenGL.OpenGL.glLoadIdentity();
            CsGL.OpenGL.OpenGL.glColor4f(1f, 0.7f, 0f, transparencia);										    //laranja

            // The orange quad sits 0.5 in front and is inset by 0.2 on each side.
            CsGL.OpenGL.OpenGL.glTranslatef(posX, posY, posZ+0.5f);
            CsGL.OpenGL.OpenGL.glBindTexture(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D, 4);

            CsGL.OpenGL.OpenGL.glBegin(CsGL.OpenGL.OpenGL.GL_QUADS);

            CsGL.OpenGL.OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);
            CsGL.OpenGL.OpenGL.glTexCoord2f(1.0f, 1.0f); CsGL.OpenGL.OpenGL.glVertex3f(-tamanho+0.2f, -tamanho+0.2f, 0f);
            CsGL.OpenGL.OpenGL.glTexCoord2f(0.0f, 1.0f); CsGL.OpenGL.OpenGL.glVertex3f(tamanho-0.2f, -tamanho+0.2f, 0f);
            CsGL.OpenGL.OpenGL.glTexCoord2f(0.0f, 0.0f); CsGL.OpenGL.OpenGL.glVertex3f(tamanho-0.2f, tamanho-0.2f, 0f);
            CsGL.OpenGL.OpenGL.glTexCoord2f(1.0f, 0.0f); CsGL.OpenGL.OpenGL.glVertex3f(-tamanho+0.2f, tamanho-0.2f, 0f);
            CsGL.OpenGL.OpenGL.glEnd();

            CsGL.OpenGL.OpenGL.glDisable(CsGL.OpenGL.OpenGL.GL_TEXTURE_2D);

            // Sets fixed states, whatever they were before the call.
            CsGL.OpenGL.OpenGL.glEnable(CsGL.OpenGL.OpenGL.GL_DEPTH_TEST);
            CsGL.OpenGL.OpenGL.glDisable(CsGL.OpenGL.OpenGL.GL_BLEND);
            
            if (transparencia <= 0.1)
                return false;
            else		//retorna false quando a explosão nao é necessaria, ou seja quando já estao transparentes, pois desaparecem
                return true;

        }
    }   
}
