using System;
using System.Collections.Generic;

using CsGL.OpenGL;
using System.Windows.Forms;
using CsGL.Basecode;
using System.Drawing;

namespace spaceBattle
{
    /// <summary>
    /// OpenGL control that owns the game engine, its textures and bitmap font, and draws at most
    /// one frame per 15 ms.
    /// </summary>
    public class OurView : OpenGLControl
    {
        private motorJogo motorJogo;

        /// <summary>
        /// Main stops its frame loop once this is true.
        /// </summary>
        public bool finished = false;

        private uint[] textura;

        /// <summary>
        /// Static, so the timer and the frame times are shared by every OurView instance.
        /// </summary>
        private static HighResolutionTimer timer = new HighResolutionTimer();
        private static float Time1; //tempo de 1 frame
        private static float Time2; //tempo de 1 frame
        private static float DiffTime; //tempo entre 2 frames

        /// <summary>
        /// The base address of the display lists for the font we'll create.
        /// </summary>
        public uint baseList = 0;

        public OurView()
        {
            // 18 slots for the 18 texture names generated in carregarTexturas. Each image's index,
            // 0 to 17, is fixed by the load order there.
            textura = new uint[18];

            motorJogo = new motorJogo();
        }

        /*
         * Envia dados de uma determinada tecla para a classe motorJogo.
         */
        public void teclaPressionada(string tecla, string estado)
        {
            motorJogo.teclado(tecla, estado);
        }

        public override void glDraw()
        {
            // Depth is cleared along with colour each frame; under GL_LEQUAL testing, depths left
            // from the last frame would hide the new one.
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT |
                           OpenGL.GL_DEPTH_BUFFER_BIT);
 
            motorJogo.draw(this); //desenha as imagens do jogo

            Time2 = TimerGetTime() / 1000; //Tempo em segundos do timer

            DiffTime = Math.Abs(Time2 - Time1); //calcula o tempo do timer

            // Sleeps in 1 ms steps until at least 15 ms have passed since Time1, so frames come no
            // faster than about 66 per second. If drawing took 6 ms, about 9 sleeps follow, and
            // Thread.Sleep(1) can oversleep by the system timer granularity. Math.Abs keeps the
            // gap a magnitude whichever value is larger.
            while (DiffTime < 0.015f) //se o jogo correr demasiado rápido fica em ciclo            
            {                                        //até chegar a 15 milisegundos
                System.Threading.Thread.Sleep(1);//**para ficar fluido**

                Time2 = TimerGetTime() / 1000;

                DiffTime = Math.Abs(Time2 - Time1);
            }
            // Taken after the wait, so the next frame's 15 ms budget covers everything between two
            // glDraw calls, including drawing.
            Time1 = TimerGetTime() / 1000;
        }

        protected override void InitGLContext()
        {
            // Runs first, so every texture exists before construirFontes and before any frame is
            // drawn.
            carregarTexturas();

            // Initialize the OpenGL context.
            OpenGL.glShadeModel(OpenGL.GL_SMOOTH);
            OpenGL.glClearColor(0, 0, 0, 0.5f);
            OpenGL.glClearDepth(1);
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
            // LEQUAL lets a fragment at the same depth as one already drawn pass, so later quads
            // at equal depth draw over earlier ones.
            OpenGL.glDepthFunc(OpenGL.GL_LEQUAL);
            OpenGL.glHint(OpenGL.GL_PERSPECTIVE_CORRECTION_HINT, OpenGL.GL_NICEST);
            
            OpenGL.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);               // Full Brightness, Full Alpha
            // Adds the source, scaled by its alpha, to the unchanged destination, so overlapping
            // colours add up. This takes effect only while GL_BLEND is enabled, which this method
            // does not do.
            OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE);			// Blending Function For Translucency Based On Source Alpha Value

            timer.Start(); //Arranca o timer
            Time1 = TimerGetTime();

            // Needs a current GL context, and runs after carregarTexturas.
            construirFontes();
        }

        static float TimerGetTime()
        {
            // Ticks since Start, times Resolution, times 1000. glDraw divides the result by 1000
            // and treats it as seconds.
            return (float)(timer.Count - timer.StartCount) * (float)timer.Resolution * 1000.0f;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            Size size = this.Size;
            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
            OpenGL.glLoadIdentity();
            float fovY = 45;
            // The division is done in double, so a zero height gives an infinite or NaN aspect
            // instead of throwing.
            double aspect = (double)size.Width / size.Height;
            float zNear = 0.1f;
            float zFar = 100;
            GLU.gluPerspective(fovY, aspect, zNear, zFar);
            // Leaves the modelview matrix current and reset to identity, so drawing after every
            // resize starts from identity.
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
            OpenGL.glLoadIdentity();
        }

        private void carregarTexturas()
        {
            Bitmap bitmap = null;
            Rectangle rect;
            System.Drawing.Imaging.BitmapData bitmapData = null;

            // Indicamos o número de IDs que queremos
            GL.glGenTextures(18, textura);

            //** backgroundGame **//
            bitmap = Properties.Resources.backgroundGame;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // GDI+ stores 24bpp pixels as blue, green, red, hence GL_BGR below. Rows are padded to
            // a multiple of 4 bytes, which matches OpenGL's default unpack alignment of 4.
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[0]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR_MIPMAP_NEAREST);

            // The MIN filter above samples mipmap levels, which gluBuild2DMipmaps creates below.
            // GLU also rescales images whose sides are not powers of two.
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            // Cria as imagens da textura in diferentes resoluções
            GL.gluBuild2DMipmaps(OpenGL.GL_TEXTURE_2D, 3,
            bitmap.Width, bitmap.Height,
            OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** nave **//
            bitmap = Properties.Resources.nave;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // With no argument, MakeTransparent makes the colour of the bottom-left pixel
            // transparent.
            bitmap.MakeTransparent();
            // GDI+ stores 32bpp ARGB pixels as blue, green, red, alpha, hence GL_BGRA below.
            // Locking after MakeTransparent carries the transparent colour into the alpha channel.
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[1]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_NEAREST);

            // No mipmaps are built for this texture, so the MIN filter must not be a mipmap
            // filter, or the texture would be incomplete.
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_NEAREST);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGBA,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** nave 2 **//
            bitmap = Properties.Resources.nave2;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[2]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_NEAREST);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGBA,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);


            //** tiro **//
            bitmap = Properties.Resources.tiro;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[3]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGB,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** ecrãDeApresentação **//
            bitmap = Properties.Resources.apresentacao;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[4]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR_MIPMAP_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            // Cria as imagens da textura in diferentes resoluções
            GL.gluBuild2DMipmaps(OpenGL.GL_TEXTURE_2D, 3,
            bitmap.Width, bitmap.Height,
            OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** menu **//
            bitmap = Properties.Resources.menu;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[5]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR_MIPMAP_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            // Cria as imagens da textura in diferentes resoluções
            GL.gluBuild2DMipmaps(OpenGL.GL_TEXTURE_2D, 3,
            bitmap.Width, bitmap.Height,
            OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** texturaLua **//
            bitmap = Properties.Resources.texturaLua;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[6]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            // Cria as imagens da textura in diferentes resoluções
            GL.gluBuild2DMipmaps(OpenGL.GL_TEXTURE_2D, 3,
            bitmap.Width, bitmap.Height,
            OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** fogoNave **//
            bitmap = Properties.Resources.fogoNave;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[7]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR_MIPMAP_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            // Cria as imagens da textura in diferentes resoluções
            GL.gluBuild2DMipmaps(OpenGL.GL_TEXTURE_2D, 3,
            bitmap.Width, bitmap.Height,
            OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** naveInimiga1 **//
            bitmap = Properties.Resources.naveInimiga1;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[8]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_NEAREST);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGBA,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** naveInimiga2 **//
            bitmap = Properties.Resources.naveInimiga2;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[9]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_NEAREST);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGBA,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** naveInimiga3 **//
            bitmap = Properties.Resources.naveInimiga3;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[10]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_NEAREST);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGBA,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** naveInimiga4 **//
            bitmap = Properties.Resources.naveInimiga4;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[11]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_NEAREST);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGBA,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** font **//
            bitmap = Properties.Resources.Font;
            // Rotate180FlipX amounts to a vertical flip. GDI+ stores the top row first and OpenGL
            // reads the first row as t = 0, so after the flip the top glyph row sits just under t
            // = 1, where construirFontes reads row 0 through 1 - cy.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[12]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGB,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);


            //** gameOver **//
            bitmap = Properties.Resources.gameover;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[13]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGB,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** naveInimigaChoque **//
            bitmap = Properties.Resources.naveInimigaChoque;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[14]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_NEAREST);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGBA,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** powerUp **//
            bitmap = Properties.Resources.powerUp;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[15]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_NEAREST);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_NEAREST);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGBA,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** congratulations **//
            bitmap = Properties.Resources.parabens;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[16]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGB,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);

            //** help **//
            bitmap = Properties.Resources.help;
            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            bitmap.MakeTransparent();
            bitmapData =
            bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Seleciona a textura corrente
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura[17]);

            // Ajusta os parâmetros da textura corrente
            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER,
            OpenGL.GL_LINEAR);

            GL.glTexParameteri(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER,
            OpenGL.GL_LINEAR);

            // Cria a imagem da textura
            GL.glTexImage2D(OpenGL.GL_TEXTURE_2D, 0, OpenGL.GL_RGB,
            bitmap.Width, bitmap.Height,
            0, OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, bitmapData.Scan0);


            if (bitmap != null)
            {
                bitmap.UnlockBits(bitmapData);

                bitmap.Dispose();
            }
        }

        /// <summary>
        /// Builds our font.
        /// </summary>
        public void construirFontes()
        {
            // Creates 256 display lists.
            baseList = OpenGL.glGenLists(256);
            float cx, cy;   // Holds Our X and Y Coordinates

            // Select Our Font Texture
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, 13);
            
            for (int loop = 0; loop < 256; loop++)			// Loop Through All 256 Lists
            {
                cx = (float)(loop % 16) / 16.0f;				// X Position Of Current Character
                // loop / 16 is integer division, so this is the row of a 16 by 16 glyph grid. For
                // loop 65, cx = 1/16 = 0.0625 and cy = 4/16 = 0.25, so the cell spans t from
                // 0.6875 to 0.75.
                cy = (loop / 16) / 16.0f;				// Y Position Of Current Character

                OpenGL.glNewList((uint)(baseList + loop), OpenGL.GL_COMPILE);				// Start Building A List
                OpenGL.glBegin(OpenGL.GL_QUADS);					// Use A Quad For Each Character

                OpenGL.glTexCoord2f(cx, 1 - cy - 0.0625f);			// Upper Left (Texture Coord)
                OpenGL.glVertex2i(0, 0);					// Upper Left (Vertex Coord)

                OpenGL.glTexCoord2f(cx + 0.0625f, 1 - cy - 0.0625f);	// Upper Right (Texture Coord)
                OpenGL.glVertex2i(10, 0);					// Upper Right (Vertex Coord)

                OpenGL.glTexCoord2f(cx + 0.0625f, 1 - cy);			// Lower Right (Texture Coord)
                OpenGL.glVertex2i(10, 10);					// Lower Right (Vertex Coord)

                OpenGL.glTexCoord2f(cx, 1 - cy);			// Lower Left (Texture Coord)
                OpenGL.glVertex2i(0, 10);					// Lower Left (Vertex Coord)

                OpenGL.glEnd();							// Done Building Our Quad (Character)
                // This translation is compiled into the list, so every call of a character list
                // also moves the modelview matrix 9 units right. Consecutive calls therefore lay
                // text out left to right, and the 10-unit quads overlap by one unit. The shift
                // stays in the matrix after the call.
                OpenGL.glTranslated(9, 0, 0);						// Move To The Right Of The Character

                OpenGL.glEndList();							// Done Building The Display List
            }											// Loop Until All 256 Are Built
        }


    }
}
