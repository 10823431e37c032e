/*
 * Holds the per-frame objects of a two-player OpenGL shooter: player ships, falling pickups, a
 * starfield, enemies, the end screen with high-score entry, and a keyboard hook. Each object's
 * draw both advances its state (positions, cooldowns, blink and explosion timers) and issues
 * immediate-mode OpenGL, so every timer and speed here is counted in draw calls. Player ships read
 * per-player key flags from the shared motorJogo and keep shots in fixed 20-slot arrays that
 * others can reach through obterTiros or the public tiro field. Enemies get their position from
 * their caller on each call and fire on random countdowns. The end screen edits motorJogo's
 * ranking arrays and asks motorJogo to save them once its fade completes.
 */
using System;
using System.Windows.Forms;
using System.Timers; //timer

using CsGL.OpenGL;

using IrrKlang; //som do "canhão"

namespace spaceBattle
{
    /// <summary>
    /// Player ship: movement, tilt, firing, the blink after a lost life and the explosion all
    /// advance inside draw, driven by the key flags motorJogo exposes for player number 1 or 2.
    /// </summary>
    class nave
    {
        /// <summary>
        /// Horizontal position in the -30 plane; draw only lets it move left while above -8 and
        /// right while below 8, so it can pass either limit by one 0.1 step.
        /// </summary>
        public float posX;
        /// <summary>
        /// Tilt about the vertical axis in degrees, kept between -30 and 30 by draw and eased back
        /// toward 0 while no side key is moving the ship.
        /// </summary>
        private float rotacaoNave = 0.0f;
        /// <summary>
        /// Vertical position, starting at -10 and held near ±11.3 by draw.
        /// </summary>
        public float posY = -10;
        /// <summary>
        /// 0 while not turning, 1 left, 2 right; recomputed on every live call, and only 0 lets the
        /// tilt ease back.
        /// </summary>
        private int movingSide = 0;
        /// <summary>
        /// Special volleys left; each volley spends one and fires two shots.
        /// </summary>
        private int nrTirosEspeciais = 0;
        /// <summary>
        /// Set when a shot is fired; while it is set the fire key is ignored until the
        /// disparoDisponivel countdown clears it.
        /// </summary>
        private bool disparado = false;
        /// <summary>
        /// Countdown decremented once per draw call; reaching 0 clears disparado and restarts the
        /// count at 50.
        /// </summary>
        private int disparoDisponivel = 200;
        private int nrJogador;
        private motorJogo motorJogo;

        /// <summary>
        /// Shot slots used in pairs (an even index and the one after it) so a special volley can
        /// fill both; a null slot is free.
        /// </summary>
        public tiro[] tiro = new tiro[20]; //num max de tiros
        public int vidas = 3;
        public int pontuacao = 0;
        /// <summary>
        /// Texture id from the last live draw; mostraVidas uses it to pick a side, 2 for the left
        /// HUD and 3 for the right.
        /// </summary>
        private uint textura; //qual textura vai usar consuante jogador1 ou jogador2
        /// <summary>
        /// True while the explosion plays; draw then shows only the explosion and takes a life when
        /// it ends.
        /// </summary>
        public bool explodir = false;
        private IrrKlang.ISoundEngine som = new IrrKlang.ISoundEngine(); //obj som

        private explosao Explosao;
        /// <summary>
        /// Blink counter, set to 150 after a lost life; draw uses it to hide the ship on two calls
        /// out of three.
        /// </summary>
        public int piscar = 0;
        /// <summary>
        /// nrJogador picks which set of key flags draw reads; only 1 and 2 have branches.
        /// </summary>
        public nave(motorJogo motorJogo, int nrJogador, float posX)
        {
            this.motorJogo = motorJogo;
            this.nrJogador = nrJogador;
            this.posX = posX;
        }
        /// <summary>
        /// Runs one frame: reads keys, moves, fires, ticks the blink and draws the ship plus a
        /// flickering quad under it, or steps the explosion instead; shots and the fire cooldown
        /// advance on every call, even after the last life.
        /// </summary>
        public void draw(uint textura)
        {
            // Per-call displacement, set to ±0.1 on each axis by held keys and reduced on
            // diagonals below.
            float depX = 0;
            float depY = 0;
            if (!explodir && vidas>0)
            {                
                this.textura = textura;
                if (nrJogador == 1)
                {
                    // Reset from the keys on every call, so releasing both side keys lets the tilt
                    // ease back.
                    movingSide = 0;
                    if (this.motorJogo.esquerda1Press)
                    {
                        movingSide = 1;
                        // Tilt steps 3 degrees while within 5 of level and 2 beyond, so from 0 it
                        // runs 0, -3, -6, -8 … -30 and stops there because -30 is not above -30.
                        if (rotacaoNave > -30f)
                        {
                            if (rotacaoNave >= -5f) rotacaoNave -= 3.0f;
                            else rotacaoNave -= 2.0f;
                        }
                        // At the left limit the ship stops sliding and movingSide is cleared, so
                        // the easing step below runs as well.
                        if (posX > -8) depX = -0.1f;
                        else movingSide = 0;
                    }
                    if (this.motorJogo.direita1Press)
                    {
                        // With both side keys held movingSide ends at 0, near level the two tilt
                        // steps cancel, and depX takes the right-hand value.
                        if (movingSide == 1) movingSide = 0;
                        else movingSide = 2;
                        if (rotacaoNave < 30f)
                        {
                            if (rotacaoNave <= 5f) rotacaoNave += 3.0f;
                            else rotacaoNave += 2.0f;
                        }
                        if (posX < 8) depX = 0.1f;
                        else movingSide = 0;
                    }
                    // Fires only once the cooldown has cleared disparado; holding the key fires
                    // again as soon as that happens.
                    if (this.motorJogo.disparar1Press && !disparado)
                    {
                        // Looks for the first pair, 0-1, 2-3 … 18-19, with both slots free, so at
                        // most 10 volleys fly at once; if no pair is free nothing fires and
                        // disparado stays clear.
                        for (int i = 0; i < 20; i += 2)
                        {
                            if (tiro[i] == null && this.tiro[i + 1] == null)
                            {
                                if (nrTirosEspeciais > 0)
                                {
                                    somDisparar(true);
                                    // A special volley places two shots 0.6 either side of the
                                    // ship, 0.2 above its centre.
                                    tiro[i] = new tiro(4, posX + 0.6f, posY + 0.2f, true);
                                    tiro[i+1] = new tiro(4, posX -0.6f, posY + 0.2f,true);
                                    nrTirosEspeciais--;
                                }
                                else
                                {
                                    somDisparar(false);
                                    // A normal shot fills only the even slot, 1.0 above centre;
                                    // the odd slot of its pair is not reused until this shot
                                    // clears.
                                    tiro[i] = new tiro(4, posX, posY + 1.0f, false);
                                }
                                disparado = true;
                                // The countdown is also decremented at the end of this same call,
                                // so firing on call k leaves 19, reaches 0 on call k+19, and the
                                // next shot is possible on call k+20.
                                disparoDisponivel = 20; //express in ms the time between shots
                                break;
                            }
                        }
                    }
                    // Vertical moves are allowed while inside ±11.3, so the ship can pass the
                    // limit by one 0.1 step.
                    if (this.motorJogo.baixo1Press && posY > -11.3) depY = -0.1f;
                    if (this.motorJogo.cima1Press && posY < 11.3) depY = 0.1f;
                }
                // Player 2 follows the same steps as player 1, reading the flags ending in 2.
                if (nrJogador == 2)
                {
                    movingSide = 0;
                    if (this.motorJogo.esquerda2Press)
                    {
                        movingSide = 1;
                        if (rotacaoNave > -30f)
                        {
                            if (rotacaoNave >= -5f) rotacaoNave -= 3.0f;
                            else rotacaoNave -= 2.0f;
                        }
                        if (posX > -8f) depX = -0.1f;
                        else movingSide = 0;
                    }
                    if (this.motorJogo.direita2Press)
                    {
                        if (movingSide == 1) movingSide = 0;
                        else movingSide = 2;
                        if (rotacaoNave < 30f)
                        {
                            if (rotacaoNave <= 5f) rotacaoNave += 3.0f;
                            else rotacaoNave += 2.0f;
                        }
                        if (posX < 8f) depX = 0.1f;
                        else movingSide = 0;
                    }
                    if (this.motorJogo.disparar2Press && !disparado)
                    {
                        for (int i = 0; i < 20; i += 2)
                        {
                            if (tiro[i] == null && this.tiro[i + 1] == null)
                            {
                                if (nrTirosEspeciais > 0)
                                {
                                    somDisparar(true);
                                    tiro[i] = new tiro(4, posX + 0.6f, posY + 0.2f, true);
                                    tiro[i + 1] = new tiro(4, posX - 0.6f, posY + 0.2f, true);
                                    nrTirosEspeciais--;
                                }
                                else
                                {
                                    somDisparar(false);
                                    tiro[i] = new tiro(4, posX, posY + 1.0f, false);
                                }
                                disparado = true;
                                disparoDisponivel = 20; //express in ms the time between shots
                                break;
                            }
                        }
                    }
                    if (this.motorJogo.baixo2Press && posY > -11.3) depY = -0.1f;
                    if (this.motorJogo.cima2Press && posY < 11.3) depY = 0.1f;
                }
                //velocidade total do diagonal
                if (depY != 0 && depX != 0)
                {
                    // On a diagonal each axis drops from 0.1 to 0.06, so the step is about 0.085
                    // units instead of about 0.141.
                    if (depX > 0) depX = 0.06f;
                    else depX = -0.06f;
                    if (depY > 0) depY = 0.06f;
                    else depY = -0.06f;
                }
                posX += depX;
                posY += depY;
                // While piscar is above 0 and not a multiple of 3 this call only counts down and
                // skips drawing, so from 150 the ship shows at 150, 147, 144 … and on every call
                // from 0; movement and firing above still run while it is hidden.
                if (piscar > 0 && piscar%3 != 0 && vidas > 0)
                {
                    piscar--;
                }
                else
                {
                    if (piscar > 0) piscar--;
                    /* Roda de volta para a posição original*/
                    if ((rotacaoNave > 0 || rotacaoNave < 0) && movingSide == 0)
                    {
                        // Moves the tilt 1/25 of the way back to 0 on each drawn call, e.g. 30
                        // becomes 28.8, then about 27.65.
                        rotacaoNave += (0f - rotacaoNave) / 25.0f;
                    }
                    // Texturing and blending on, depth test off, so the sprite draws over the
                    // scene.
                    OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_MODULATE);
                    OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
                    OpenGL.glEnable(OpenGL.GL_BLEND);
                    OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);

                    //Nave
                    OpenGL.glLoadIdentity(); //reset 
                    OpenGL.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);
                    OpenGL.glTranslatef(posX, posY, -30.0f); // move 30 away
                    OpenGL.glRotatef(rotacaoNave, 0.0f, 1.0f, 0.0f); //rotacao
                    OpenGL.glEnable(OpenGL.GL_BLEND);
                    OpenGL.glEnable(OpenGL.GL_ALPHA_TEST);
                    // Alpha blending with REPLACE shows the texture's own colour and alpha
                    // untinted; both go back to additive blending and MODULATE right after the
                    // quad.
                    OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
                    OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_REPLACE); //decal,replace,modulate
                    OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura);
                    OpenGL.glBegin(OpenGL.GL_QUADS);
                    OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);										// Normal Pointing Up
                    OpenGL.glTexCoord2f(1.0f, 1.0f); OpenGL.glVertex3f(-1.0f, -1.0f, 0.0f);		// Bottom Left Of The Texture and Quad
                    OpenGL.glTexCoord2f(0.0f, 1.0f); OpenGL.glVertex3f(1.0f, -1.0f, 0.0f);		// Bottom Right Of The Texture and Quad
                    OpenGL.glTexCoord2f(0.0f, 0.0f); OpenGL.glVertex3f(1.0f, 1.0f, 0.0f);		// Top Right Of The Texture and Quad
                    OpenGL.glTexCoord2f(1.0f, 0.0f); OpenGL.glVertex3f(-1.0f, 1.0f, 0.0f);       // Top Left Of The Texture and Quad
                    OpenGL.glEnd();
                    OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE);
                    OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_MODULATE);

                    //BOLA
                    OpenGL.glLoadIdentity(); //reset 
                    OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
                    OpenGL.glEnable(OpenGL.GL_BLEND);
                    // Second quad 0.9 below the ship, red with a green share chosen from 0.0 to
                    // 0.9 in steps of 0.1 on each drawn call; MODULATE lets that tint apply to
                    // texture 8, and it uses the additive blend set just above.
                    Random colors = new Random();
                    OpenGL.glColor4f(1f, (float)colors.Next(0, 10) / 10, 0f, 1.0f);
                    OpenGL.glTranslatef(posX, posY - 0.9f, -30.0f); // move 30 away
                    OpenGL.glRotatef(rotacaoNave, 0.0f, 1.0f, 0.0f); //rotacao
                    OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, 8);
                    OpenGL.glBegin(OpenGL.GL_QUADS);
                    OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);										// Normal Pointing Up
                    OpenGL.glTexCoord2f(1.0f, 1.0f); OpenGL.glVertex3f(-1.0f, -1.0f, 0.0f);		// Bottom Left Of The Texture and Quad
                    OpenGL.glTexCoord2f(0.0f, 1.0f); OpenGL.glVertex3f(1.0f, -1.0f, 0.0f);		// Bottom Right Of The Texture and Quad
                    OpenGL.glTexCoord2f(0.0f, 0.0f); OpenGL.glVertex3f(1.0f, 1.0f, 0.0f);		// Top Right Of The Texture and Quad
                    OpenGL.glTexCoord2f(1.0f, 0.0f); OpenGL.glVertex3f(-1.0f, 1.0f, 0.0f);       // Top Left Of The Texture and Quad
                    OpenGL.glEnd();
                }
            }
            else if (explodir)
            {
                // Explosao.draw returning false ends the explosion: one life is lost and the
                // 150-call blink starts. As explode creates an explosion only when none is
                // running, hits during one explosion cost a single life.
                if (!Explosao.draw())
                {
                    explodir = false;
                    vidas--;
                    piscar = 150; //150/25ms =  6s
                }
            }
            // Shots keep moving and are freed at y 15 or above, even while the ship explodes or
            // has no lives; freeing them is what reopens a pair for firing.
            for (int i = 0; i < 20; i++)
            {
                if (this.tiro[i] != null)
                {
                    this.tiro[i].draw();
                    if (this.tiro[i].posY >= 15) this.tiro[i] = null;
                }
            }            
            disparoDisponivel--;
            if (disparoDisponivel == 0)
            {
                disparado = false;
                // With no shot pending the countdown just cycles every 50 calls; clearing
                // disparado then changes nothing because it is already false.
                disparoDisponivel = 50; //50/25ms = 0.5s
            }            
            // Leaves depth test on and texturing, blending and alpha test off for whatever is
            // drawn next.
            OpenGL.glDisable(OpenGL.GL_TEXTURE_2D);
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glDisable(OpenGL.GL_BLEND); //nao devia estar ligado
            OpenGL.glDisable(OpenGL.GL_ALPHA_TEST);
        }
        /// <summary>
        /// Draws this ship's HUD: a short line, the special-volley count and score, and one small
        /// icon per life, on the left for textura 2 and the right for textura 3; with no lives it
        /// shows Game Over on that side. It depends on textura set by a live draw call, and a
        /// texture other than 2 or 3 matches no placement branch.
        /// </summary>
        public void mostraVidas()
        {
            if (vidas > 0)
            {
                //Banda 
                OpenGL.glLoadIdentity(); //reset 
                OpenGL.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);
                if (this.textura == 3)//nave2
                {
                    // Each side gets a GL_LINES segment running from -1 to 1.2 along x around its
                    // translated point.
                    OpenGL.glTranslatef(6.1f, 9.3f, -25.0f); // move 25 away
                }
                else if (this.textura == 2)
                {
                    OpenGL.glTranslatef(-6.3f, 9.3f, -25.0f); // move 25 away;
                }
                OpenGL.glBegin(OpenGL.GL_LINES);
                OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);										// Normal Pointing Up
                OpenGL.glTexCoord2f(1.0f, 1.0f); OpenGL.glVertex3f(-1.0f, 0.0f, 0.0f);		// Bottom Left Of The Texture and Quad
                OpenGL.glTexCoord2f(0.0f, 1.0f); OpenGL.glVertex3f(1.20f, 0.0f, 0.0f);		// Bottom Right Of The Texture and Quad

                OpenGL.glEnd();
                escrever s, p;
                if (textura == 2)/* se for jogador 1*/
                {                    
                    s = new escrever(15, 745, "Tiros: "+nrTirosEspeciais.ToString(), 0, 1);
                    p = new escrever(15, 735, "Pts: " + pontuacao.ToString(), 0, 1);
                }
                else if (textura == 3)
                {
                    s = new escrever(495, 745, "Tiros: " + nrTirosEspeciais.ToString(), 0, 1);
                    p = new escrever(495, 735, "Pts: " + pontuacao.ToString(), 0, 1);                
                }
                OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
                OpenGL.glEnable(OpenGL.GL_BLEND);
                OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);
                OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
                OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_REPLACE); //decal,replace,modulate
                /* Imagens vidas */
                for (int i = 0; i < vidas; i++)
                {
                    // Icons step 0.8 inward from x ±7, so with three lives player 1's sit at -7,
                    // -6.2 and -5.4 and player 2's at 7, 6.2 and 5.4.
                    OpenGL.glLoadIdentity(); //reset 
                    OpenGL.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);
                    if (this.textura == 3)//nave2
                    {
                        OpenGL.glTranslatef(7.0f - 0.8f * i, 9.8f, -25.0f); // move 25 away                        
                    }
                    if (this.textura == 2)
                    {
                        OpenGL.glTranslatef(-7.0f + 0.8f * i, 9.8f, -25.0f); // move 25 away;
                    }
                    OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura);
                    OpenGL.glBegin(OpenGL.GL_QUADS);
                    OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);										// Normal Pointing Up
                    OpenGL.glTexCoord2f(1.0f, 1.0f); OpenGL.glVertex3f(-0.4f, -0.4f, 0.0f);		// Bottom Left Of The Texture and Quad
                    OpenGL.glTexCoord2f(0.0f, 1.0f); OpenGL.glVertex3f(0.4f, -0.4f, 0.0f);		// Bottom Right Of The Texture and Quad
                    OpenGL.glTexCoord2f(0.0f, 0.0f); OpenGL.glVertex3f(0.4f, 0.4f, 0.0f);		// Top Right Of The Texture and Quad
                    OpenGL.glTexCoord2f(1.0f, 0.0f); OpenGL.glVertex3f(-0.4f, 0.4f, 0.0f);       // Top Left Of The Texture and Quad
                    OpenGL.glEnd();
                }
                // Restores the same state draw leaves: depth test on, texturing, blending and
                // alpha test off, MODULATE and additive blending.
                OpenGL.glDisable(OpenGL.GL_TEXTURE_2D);
                OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
                OpenGL.glDisable(OpenGL.GL_BLEND);
                OpenGL.glDisable(OpenGL.GL_ALPHA_TEST);
                OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_MODULATE);
                OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE);
            }
            else
            {
                escrever gameOver;
                if (textura == 2)
                {                    
                    gameOver = new escrever(8, 610, "Game Over", 0, 2);
                }
                else if (textura == 3)
                {
                    gameOver = new escrever(380, 610, "Game Over", 0, 2);
                }
            }
        }
        /*
         * Contolo de tiros
         * Quando sai do ecrã pode-se voltar a disparar
         */

        public tiro[] obterTiros()
        {
            // Returns the live slot array itself, so a caller that nulls a slot frees it for
            // firing.
            return this.tiro;
        }
        /// <summary>
        /// Plays through this ship's own engine only while motorJogo.somLigado is set; volume is
        /// set on the engine before Play2D, half for special shots and full for normal ones. Paths
        /// are relative to the working directory.
        /// </summary>
        public void somDisparar(bool tiroSecundario)
        {
            if (this.motorJogo.somLigado)
            {
                if (tiroSecundario)
                {
                    som.SoundVolume = 0.5f;
                    som.Play2D("src/sons/tiroSecundario.mp3");
                }
                else
                {
                    som.SoundVolume = 1.0f;
                    som.Play2D("src/sons/tiroNormal.mp3");
                }
            }
        }
        /// <summary>
        /// Adds nr special volleys; each later volley spends one and fires two shots.
        /// </summary>
        public void tirosEspeciais(int nr)
        {
            this.nrTirosEspeciais+= nr;
        }
        /// <summary>
        /// Starts one explosion at the current position; calls while explodir is set do nothing,
        /// and draw takes the life when the explosion ends.
        /// </summary>
        public void explode()
        {
            if (!explodir)
            {
                Explosao = new explosao(posX, posY, -30f, 2.0f, this.motorJogo.somLigado);
                explodir = true;
            }
        }
    }
    /// <summary>
    /// Falling pickup drawn as a 1-unit textured quad in the -30 plane.
    /// </summary>
    class powerUp
    {
        public float posX;
        public float posY;

        private motorJogo motorJogo;
        public powerUp(float posX, float posY, motorJogo motorJogo)
        {
            this.posX = posX;
            this.posY = posY;
            this.motorJogo = motorJogo;
        }
        /// <summary>
        /// Moves down 0.1 per call and draws, returning false; once y is below -12 it returns true
        /// without drawing. Dropped from y 12 it lasts about 240 calls.
        /// </summary>
        public bool draw(){
            if (posY >= -12f) posY -= 0.1f;
            else return true;
            OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_MODULATE);
            OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glEnable(OpenGL.GL_BLEND);
            OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);

            OpenGL.glLoadIdentity(); //reset 
            OpenGL.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);
            OpenGL.glTranslatef(posX, posY, -30.0f); // move 30 away
            OpenGL.glEnable(OpenGL.GL_BLEND);
            OpenGL.glEnable(OpenGL.GL_ALPHA_TEST);
            OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
            OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_REPLACE); //decal,replace,modulate
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, 16);
            OpenGL.glBegin(OpenGL.GL_QUADS);
            OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);										// Normal Pointing Up
            OpenGL.glTexCoord2f(1.0f, 1.0f); OpenGL.glVertex3f(-0.5f, -0.5f, 0.0f);		// Bottom Left Of The Texture and Quad
            OpenGL.glTexCoord2f(0.0f, 1.0f); OpenGL.glVertex3f(0.5f, -0.5f, 0.0f);		// Bottom Right Of The Texture and Quad
            OpenGL.glTexCoord2f(0.0f, 0.0f); OpenGL.glVertex3f(0.5f, 0.5f, 0.0f);		// Top Right Of The Texture and Quad
            OpenGL.glTexCoord2f(1.0f, 0.0f); OpenGL.glVertex3f(-0.5f, 0.5f, 0.0f);       // Top Left Of The Texture and Quad
            OpenGL.glEnd();
            // Leaves the same state as nave.draw: additive blending, MODULATE, depth test on,
            // texturing, blending and alpha test off.
            OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE);
            OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_MODULATE);            
            OpenGL.glDisable(OpenGL.GL_TEXTURE_2D);
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glDisable(OpenGL.GL_BLEND);
            OpenGL.glDisable(OpenGL.GL_ALPHA_TEST);

            return false;
        }        
    }
    /// <summary>
    /// End screen for a loss or a win, followed by high-score entry for each ship that qualifies
    /// and then a fade. gravarRanking is the stage: 1 is player 1's entry, 2 player 2's, 0 the
    /// fade.
    /// </summary>
    class gameover
    {        
        private motorJogo motorJogo;
        private jogo jogo;
        /// <summary>
        /// Alpha passed to glColor4f; it starts at 3 and falls 0.02 per call in stage 0, so the
        /// screen ends after 200 such calls when it reaches -1.
        /// </summary>
        private float transparencia = 3;        
        private int gravarRanking = 1;                
        /// <summary>
        /// Name typed so far, shared by both entries, at most 10 characters, and cleared when a
        /// name is stored.
        /// </summary>
        private string nome = "";
        /// <summary>
        /// Set while an entry prompt shows; cleared when the screen ends.
        /// </summary>
        public bool escreverRankingTeclado = false;
        private bool gameOver = true;
        /// <summary>
        /// Limits the jingle to one play per showing; reset when the screen ends.
        /// </summary>
        private bool somGameOverTocar = false;
        private IrrKlang.ISoundEngine somGameOver = new IrrKlang.ISoundEngine(); //obj som
        /// <summary>
        /// Vertical offset of the victory image as it slides up from -20 to 0; the loss image never
        /// moves, which the fade test relies on.
        /// </summary>
        private float posY = -20;
        public gameover(motorJogo motorJogo)
        {            
            this.motorJogo = motorJogo;
        }
        /// <summary>
        /// Runs one frame and returns true once the screen is done, after resetting itself for the
        /// next showing and calling motorJogo.gravarRanking. escreverRankingTeclas reads the jogo
        /// stored here, so this must run before keys are passed in.
        /// </summary>
        public bool draw(jogo jogo, bool gameOver)
        {
            this.gameOver = gameOver;
            this.jogo = jogo;
            // Clears the whole frame, so this screen replaces the game view.
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            OpenGL.glDisable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glEnable(OpenGL.GL_BLEND);
            OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);
            OpenGL.glLoadIdentity(); //reset 
            OpenGL.glColor4f(1.0f, 1.0f, 1.0f, transparencia); //transparencia
            if (this.gameOver)
            {
                OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, 14);
                // Game-over jingle for a loss, victory jingle for a win, each played once while
                // sound is on.
                if (!somGameOver.IsCurrentlyPlaying("src/sons/gameover.mp3") && this.motorJogo.somLigado && !somGameOverTocar)
                {
                    somGameOver.Play2D("src/sons/gameover.mp3");
                    somGameOverTocar = true;
                }
            }
            else
            {
                OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, 17);
                OpenGL.glTranslatef(0, posY, 0f);
                // At 0.008 per call the victory image needs 2500 calls to climb from -20 to 0.
                if (posY < 0) posY += 0.008f; 
                if (!somGameOver.IsCurrentlyPlaying("src/sons/vitoria.mp3") && this.motorJogo.somLigado && !somGameOverTocar)
                {
                    somGameOver.Play2D("src/sons/vitoria.mp3");
                    somGameOverTocar = true;
                }
            }
            // A 10 by 10 quad at depth -35, untranslated for a loss.
            OpenGL.glBegin(OpenGL.GL_QUADS); //39 graus 1,002
            OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);										// Normal Pointing Up
            OpenGL.glTexCoord2f(1.0f, 1.0f); OpenGL.glVertex3f(-5f, -5f, -35f);		// Bottom Left Of The Texture and Quad
            OpenGL.glTexCoord2f(0.0f, 1.0f); OpenGL.glVertex3f(5f, -5f, -35f);		// Bottom Right Of The Texture and Quad
            OpenGL.glTexCoord2f(0.0f, 0.0f); OpenGL.glVertex3f(5f, 5f, -35f);		// Top Right Of The Texture and Quad
            OpenGL.glTexCoord2f(1.0f, 0.0f); OpenGL.glVertex3f(-5f, 5f, -35f);        // Top Left Of The Texture and Quad
            OpenGL.glEnd();
            OpenGL.glDisable(OpenGL.GL_TEXTURE_2D);
            OpenGL.glDisable(OpenGL.GL_BLEND);
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);

            // Fading runs only in stage 0, with the image at rest (never moved, or within 0.1 of
            // the top) and both jingles finished; the exact posY == -20 test holds because the
            // loss path never changes posY.
            if (gravarRanking == 0 && (posY == -20 || posY > -0.1f) &&!somGameOver.IsCurrentlyPlaying("src/sons/gameover.mp3") && !somGameOver.IsCurrentlyPlaying("src/sons/vitoria.mp3")) transparencia -= 0.02f;
            else
            {
                if (gravarRanking == 1)
                {
                    if (jogo.Nave != null)
                    {
                        // Array.Sort(keys, items) sorts scores ascending and moves the names with
                        // them, so index 0 holds the lowest score, the one a record replaces when
                        // the table holds 9.
                        Array.Sort(this.motorJogo.ranking, this.motorJogo.nomeRanking);
                        // A score qualifies if the table has fewer than 9 entries, or has 9 and
                        // beats the lowest: with a lowest of 120, 150 qualifies and 120 does not.
                        // Otherwise the stage moves on without a prompt.
                        if ((this.motorJogo.ranking.Length == 9 && this.motorJogo.ranking[0] < jogo.Nave.pontuacao) || this.motorJogo.ranking.Length < 9)
                        {
                            escreverRankingTeclado = true;
                            escrever txt = new escrever(120, 580, this.jogo.Nave.pontuacao.ToString() + "pts Novo Recorde!!",0,2);
                            escrever txt2 = new escrever(120, 560, "Jogador 1, Insira o Nome: ", 0, 2);
                            escrever txt3 = new escrever(350, 560, nome, 0, 2);                        
                        }
                        else gravarRanking = 2;
                    }
                }
                else if (gravarRanking == 2 && jogo.Nave2 != null)
                {                    
                    // Player 2 gets the same test; with no second ship, or no record, the stage
                    // goes straight to 0.
                    Array.Sort(this.motorJogo.ranking, this.motorJogo.nomeRanking);
                    if ((this.motorJogo.ranking.Length == 9 && this.motorJogo.ranking[0] < jogo.Nave2.pontuacao) || this.motorJogo.ranking.Length < 9)
                    {
                        escreverRankingTeclado = true;
                        escrever txt = new escrever(120, 580, this.jogo.Nave2.pontuacao.ToString() + "pts Novo Recorde!", 0, 2);
                        escrever txt2 = new escrever(120, 560, "Jogador 2, Insira o Nome: ", 0, 2);
                        escrever txt3 = new escrever(350, 560, nome, 0, 2);
                    }
                    else gravarRanking = 0;                    
                }
                else gravarRanking = 0;                
            }
            // After 200 fade calls the stage, alpha, jingle flag and slide are reset, motorJogo
            // saves the ranking, and true is returned.
            if (transparencia <= -1)
            {
                gravarRanking = 1;
                transparencia = 3;
                this.motorJogo.gravarRanking();
                escreverRankingTeclado = false;
                somGameOverTocar = false;
                somGameOver.StopAllSounds();
                posY = -20;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Edits the name from key names sent by the keyboard handler: any one-character name such
        /// as "A" is appended, longer names such as "D1" are ignored, Space adds a space and Back
        /// removes the last character, all within 10 characters. Return stores the name for the
        /// current stage and advances it.
        /// </summary>
        public void escreverRankingTeclas(string tecla)
        {
            if (tecla != "Space" && tecla != "Return" && tecla != "Back" && tecla.Length == 1)
            {
                if (nome.Length < 10) nome += tecla;
            }
            else if (tecla == "Space")
            {
                if (nome.Length < 10) nome += " ";
            }
            else if (tecla == "Back")
            {
                if (nome.Length > 0) nome = nome.Substring(0, nome.Length - 1);
                else nome = "";
            }
            else if (tecla == "Return")
            {
                // Return repeats the qualification test on the current table; the name is stored
                // only if it has a non-space character, but the stage advances either way, so
                // Return on an empty name skips that player.
                if (gravarRanking == 1)
                {
                    if (this.motorJogo.ranking.Length == 9 && this.motorJogo.ranking[0] < this.jogo.Nave.pontuacao)
                    {
                        if (nome.Length > 0 && nome.Replace(" ", "").Length > 0)
                        {
                            // A full table replaces the lowest entry, which draw sorted into index
                            // 0.
                            this.motorJogo.ranking[0] = this.jogo.Nave.pontuacao;
                            this.motorJogo.nomeRanking[0] = nome;
                            nome = "";
                        }
                        gravarRanking = 2; //so pode escrever no jogador 1
                    }
                    else if (this.motorJogo.ranking.Length < 9)
                    {
                        if (nome.Length > 0 && nome.Replace(" ", "").Length > 0)
                        {
                            // Otherwise both arrays grow by one and the new entry goes at the end;
                            // draw re-sorts them on its next call.
                            Array.Resize(ref this.motorJogo.ranking, this.motorJogo.ranking.Length + 1);
                            // Sized from ranking's new length so both arrays stay the same length.
                            Array.Resize(ref this.motorJogo.nomeRanking, this.motorJogo.ranking.Length);
                            this.motorJogo.ranking[this.motorJogo.ranking.Length - 1] = this.jogo.Nave.pontuacao;
                            this.motorJogo.nomeRanking[this.motorJogo.ranking.Length - 1] = nome;
                            nome = "";
                        }
                        gravarRanking = 2; //so pode escrever no jogador 1
                    }
                    else gravarRanking = 2; //so pode escrever no jogador 1
                }
                else if (gravarRanking == 2) //se for nave 2 continua depois fecha
                {
                    // Stage 2 does the same for the second ship, then ends entry with stage 0.
                    if (this.jogo.Nave2 != null)
                    {
                        if (this.motorJogo.ranking.Length == 9 && this.motorJogo.ranking[0] < this.jogo.Nave2.pontuacao)
                        {
                            if (nome.Length > 0 && nome.Replace(" ", "").Length > 0)
                            {
                                this.motorJogo.ranking[0] = this.jogo.Nave2.pontuacao;
                                this.motorJogo.nomeRanking[0] = nome;
                                nome = "";
                            }
                            gravarRanking = 0; //ja nao pode ser mais alterado
                        }                        
                        else if (this.motorJogo.ranking.Length < 9)
                        {
                            if (nome.Length > 0 && nome.Replace(" ", "").Length > 0)
                            {
                                Array.Resize(ref this.motorJogo.ranking, this.motorJogo.ranking.Length + 1);
                                Array.Resize(ref this.motorJogo.nomeRanking, this.motorJogo.ranking.Length);
                                this.motorJogo.ranking[this.motorJogo.ranking.Length - 1] = this.jogo.Nave2.pontuacao;
                                this.motorJogo.nomeRanking[this.motorJogo.ranking.Length - 1] = nome;
                                nome = "";
                            }
                            gravarRanking = 0; //ja nao pode ser mais alterado
                        }
                        else gravarRanking = 0; //ja nao pode ser mais alterado
                    }
                    else gravarRanking = 0;                
                }
                else gravarRanking = 0; //erro
            }
        }
    }
    /// <summary>
    /// Starfield of 20 white points, each falling at its own speed and wrapping from the bottom
    /// back to the top.
    /// </summary>
    class meteoritos
    {
        /*
         20 meteoritos 
        velociadade aleatória
        tamanho aleatório
         */
        private float[] posX = new float[20];
        private float[] posY = new float[20];
        private float[] tamanho = new float[20];
        private float[] velocidade = new float[20];
        private Random generator = new Random();
        public meteoritos()
        {
            for (int i = 0; i < 20; i++)
            {
                // Point size 1 or 2, since Next's upper bound is exclusive.
                tamanho[i] = generator.Next(1,3);
                // Speed per call is 10-24 divided by 10-99, so anywhere from about 0.10 to 2.4
                // units.
                velocidade[i] = (float) generator.Next(10,25) / (float) generator.Next(10,100);
                // x from -8.0 to 7.9 and y from -18.0 to 17.9 in steps of 0.1, so some points
                // start beyond the ±15 wrap line.
                posX[i] = generator.Next(-80,80) / 10f;
                posY[i] = generator.Next(-180, 180) / 10f;
            }
        }
        public void draw()
        {
            OpenGL.glEnable(OpenGL.GL_POINT_SMOOTH);
            OpenGL.glLoadIdentity();
            // One translate puts every point in the same -30 plane as the ships.
            OpenGL.glTranslatef(0.0f, 0.0f, -30.0f);
            for (int i = 0; i < 20; i++)
            {
                posY[i] -= velocidade[i];
                // Below -15 a point reappears at 15 with a fresh x, so the count stays at 20.
                if (posY[i] < -15)
                {
                    posY[i] = 15;
                    posX[i] = generator.Next(-80, 80) / 10f;
                }
                OpenGL.glPointSize(tamanho[i]);                
                OpenGL.glBegin(OpenGL.GL_POINTS);
                OpenGL.glColor3f(1.0f, 1.0f, 1.0f);
                OpenGL.glVertex3f(posX[i], posY[i], 0.0f);
                OpenGL.glEnd();
            }            
            OpenGL.glDisable(OpenGL.GL_POINT_SMOOTH);
        }
    }
    /// <summary>
    /// Enemy ship whose type 1 to 4 sets its health, texture, score value, shot speed and firing
    /// rate; its caller supplies its position on each draw.
    /// </summary>
    class inimigo
    {
        public float posX;
        public float posY;
        /// <summary>
        /// Health by type: 2, 3, 4 or 5; firing only needs it above 0.
        /// </summary>
        public float vida;
        public int tipoInimigo;
        private uint textura;
        /// <summary>
        /// Enemy shot slots; a null slot is free, and shots are dropped once at or below y -15.
        /// </summary>
        public tiroInimigo[] tiro = new tiroInimigo[20];
        public bool explodir = false;
        private motorJogo motorJogo;
        private explosao explosaoInimigo;        
        /// <summary>
        /// Public; while set, draw shows texture 15 for 10 calls and then restores the type's
        /// texture and clears it.
        /// </summary>
        public bool choque = false;
        private int choqueTempo = 10;
        /// <summary>
        /// Type texture saved during the flash; 0 means nothing saved, so a repeated hit during a
        /// flash does not save texture 15 as the original.
        /// </summary>
        private uint texturaTemp = 0;
        private int esperaTiro;
        private Random numero = new Random();
        /// <summary>
        /// Score value by type: 10, 20, 30 or 50.
        /// </summary>
        public int pontuacao;
        public bool powerup = false;
        /// <summary>
        /// esperaTiro is the first countdown; a type outside 1 to 4 sets none of the type fields.
        /// </summary>
        public inimigo(float posX, float posY, int esperaTiro, int tipoInimigo, bool powerup, motorJogo motorJogo)
        {
            this.powerup = powerup;
            this.motorJogo = motorJogo;
            this.posX = posX;
            this.posY = posY;
            this.tipoInimigo = tipoInimigo;
            /* 
             * tipo de inimigos
             * 1: vermelho - maior balas
             * 2: laranja - mais vida que o vermelho maior velocidade de tiro
             * 3: azul - mais vida que o laranja maior velocidade de tiro
             * 4: verde - mais vida que o azul e mais velocidade de tiro
             */
            if (this.tipoInimigo == 1)
            {
                this.vida = 2f;                
                this.esperaTiro = esperaTiro;
                this.textura = 9;
                this.pontuacao = 10;
            }
            if (this.tipoInimigo == 2)
            {
                this.vida = 3f;
                this.esperaTiro = esperaTiro;
                this.textura = 10;
                this.pontuacao = 20;
            }
            if (this.tipoInimigo == 3)
            {
                this.vida = 4f;                
                this.esperaTiro = esperaTiro;
                this.textura = 11;
                this.pontuacao = 30;
            }
            if (this.tipoInimigo == 4)
            {
                this.vida = 5f;                
                this.esperaTiro = esperaTiro;
                this.textura = 12;
                this.pontuacao = 50;
            }
        }
        /// <summary>
        /// Takes the current position from its caller, draws the ship or advances its explosion,
        /// then handles firing and moves every shot; shots keep moving during the explosion.
        /// </summary>
        public void draw(float posX, float posY)
        {
            float dep = 0; //velocidade dos projeteis
            if (!explodir)
            {
                // The first flash call saves the texture, each call counts choqueTempo down, and
                // the 10th restores the texture and resets the counter to 10.
                if (this.choque)
                {
                    if (this.texturaTemp == 0) this.texturaTemp = this.textura;
                    this.textura = 15;
                    this.choqueTempo--;
                    if (this.choqueTempo == 0)
                    {
                        this.textura = this.texturaTemp;
                        this.texturaTemp = 0;
                        this.choqueTempo = 10;
                        this.choque = false;
                    }
                }
                this.posX = posX;
                this.posY = posY;
                
                /* Desenho da Nave */
                OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_MODULATE);
                OpenGL.glDisable(OpenGL.GL_DEPTH_TEST); 
                OpenGL.glEnable(OpenGL.GL_BLEND);
                OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);                

                //Nave
                OpenGL.glLoadIdentity(); //reset 
                OpenGL.glColor4f(1.0f, 1.0f, 1.0f, 1.0f);
                OpenGL.glTranslatef(this.posX, this.posY, -30.0f); // move 30 away
                OpenGL.glEnable(OpenGL.GL_BLEND);
                OpenGL.glEnable(OpenGL.GL_ALPHA_TEST);
                OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
                OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_REPLACE); //decal,replace,modulate
                OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, textura);
                OpenGL.glBegin(OpenGL.GL_QUADS);
                OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);										// Normal Pointing Up
                OpenGL.glTexCoord2f(1.0f, 1.0f); OpenGL.glVertex3f(-0.8f, -0.8f, 0.0f);		// Bottom Left Of The Texture and Quad
                OpenGL.glTexCoord2f(0.0f, 1.0f); OpenGL.glVertex3f(0.8f, -0.8f, 0.0f);		// Bottom Right Of The Texture and Quad
                OpenGL.glTexCoord2f(0.0f, 0.0f); OpenGL.glVertex3f(0.8f, 0.8f, 0.0f);		// Top Right Of The Texture and Quad
                OpenGL.glTexCoord2f(1.0f, 0.0f); OpenGL.glVertex3f(-0.8f, 0.8f, 0.0f);       // Top Left Of The Texture and Quad
                OpenGL.glEnd();
                OpenGL.glBlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE);
                OpenGL.glTexEnvf(OpenGL.GL_TEXTURE_ENV, OpenGL.GL_TEXTURE_ENV_MODE, OpenGL.GL_MODULATE);
                OpenGL.glDisable(OpenGL.GL_TEXTURE_2D);
                OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
                OpenGL.glDisable(OpenGL.GL_BLEND);
                OpenGL.glDisable(OpenGL.GL_ALPHA_TEST);
            }
            else
            {
                // explode's result is not used here; calling explode directly reports when the
                // explosion has ended.
                this.explode();
            }

            // esperaTiro counts calls until the next shot. When it hits 0, the first free slot
            // fires and the count rises by a random gap: type 1 waits 40 to 399 calls, type 4
            // waits 10 to 99. This gives at most one shot per call.
            this.esperaTiro--; //randoms shots
            for (int i = 0; i < 20; i++)
            {
                // Only a ship with health above 0 fires; existing shots keep moving regardless.
                if (this.vida > 0)
                {
                    if (this.tiro[i] == null && esperaTiro == 0)
                    {
                        if (tipoInimigo == 1)
                        {
                            esperaTiro += numero.Next(40,400);                                                        
                            // dep is the shot speed handed to tiroInimigo: 0.2, 0.3, 0.35 or 0.5
                            // for types 1 to 4.
                            dep = 0.2f;
                        }
                        if (tipoInimigo == 2)
                        {                            
                            esperaTiro += numero.Next(30, 300);                            
                            dep = 0.3f;
                        }
                        if (tipoInimigo == 3)
                        {
                            esperaTiro += numero.Next(20, 200);                            
                            dep = 0.35f;
                        }
                        if (tipoInimigo == 4)
                        {
                            esperaTiro += numero.Next(10, 100);         
                            dep = 0.5f;
                        }
                        tiro[i] = new tiroInimigo(4, this.posX, this.posY, dep);
                    }
                }
                // A shot at or below y -15, or an empty slot, is set to null here, which frees the
                // slot.
                if (this.tiro[i] != null && this.tiro[i].posY > -15f)
                {                    
                    this.tiro[i].draw();
                }
                else this.tiro[i] = null;
            }
        }
        /// <summary>
        /// The first call starts the explosion and returns false; later calls draw it and return
        /// true once explosaoInimigo.draw returns false.
        /// </summary>
        public bool explode()
        {
            if (!explodir)
            {
                explodir = true;
                this.explosaoInimigo = new explosao(this.posX, this.posY, -30f, 1.0f, this.motorJogo.somLigado);
            }
            else if (!this.explosaoInimigo.draw())
                return true;
            return false;
        }
    }
    /// <summary>
    /// CsGL keyboard hook that forwards each key state change to the view as text.
    /// </summary>
    public class teclado : CsGL.Util.Keyboard
    {
        
        /// <summary>
        /// Receives every key event through teclaPressionada.
        /// </summary>
        private OurView view;

        public teclado(OurView view)
        {            
            this.view = view;
        }                
        public override void KeyStateChanged(CsGL.Util.Keyboard.Event e)
        {         
            // Passes the Keys name, e.g. "A" or "Return", and the state text to the view, then
            // hands the event on to the base class. Mono names key 13 "Enter", the game "Return".
            view.teclaPressionada((Keys)e.key == Keys.Return ? "Return" : ((Keys)e.key).ToString(), e.state.ToString());
            base.KeyStateChanged(e);
        }        
    }
}
