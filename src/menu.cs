/*
 * Runs the game's front end as a state machine that advances one step per call to draw. An intro
 * image fades in and out, and then a main menu with screens for new game, options, ranking and
 * help is drawn over a textured background, with a lit spinning sphere and a gliding cursor. Input
 * arrives as flags on the shared motorJogo (cima1Press, baixo1Press, enter), and latch fields turn
 * each press into a single step. Choices are carried out by writing back to motorJogo (starting a
 * game, the sound flag, key bindings, saving options) or to ourView.finished. While definirTeclas
 * is true, draw shows only the key-binding prompt, and definirTeclasJogador must be called with
 * each pressed key name until five bindings are filled.
 */
using System;

using CsGL.OpenGL;

namespace spaceBattle
{
    /// <summary>
    /// Holds all menu state between calls to draw, so each call both reads the latest input and
    /// renders one frame from that state.
    /// </summary>
    class menu
    {
        /// <summary>
        /// Shared game engine: source of the input flags and the sound setting, and target of game
        /// start, key bindings and option saving.
        /// </summary>
        motorJogo motorJogo;
        /// <summary>
        /// Fade value used as the alpha of the intro and the menu; it moves by 0.005 per draw call,
        /// so a full fade from 0 to 1 takes about 200 calls.
        /// </summary>
        float apresentacao = 0;
        /// <summary>
        /// Phase flags: while mostraApresentacao is true the intro fades in; when both are false it
        /// fades out; once mostraMenu is true the menu is drawn instead.
        /// </summary>
        bool mostraApresentacao = true;
        bool mostraMenu = false;
        /// <summary>
        /// Sound engine owned by the menu, used for the intro sound and the looping menu music; its
        /// volume is what the sound option switches.
        /// </summary>
        IrrKlang.ISoundEngine som = new IrrKlang.ISoundEngine();
        /// <summary>
        /// posicaoMenu is one index shared by every screen: 0-4 main menu, 5-7 new game, 8-11
        /// options, 12 on the ranking screen and 13 on the help screen. nrMenu picks which screen
        /// is drawn and which up/down limits apply, but Enter dispatches on posicaoMenu alone.
        /// </summary>
        int posicaoMenu = 0;
        /// <summary>
        /// Edge latches: each is set when the matching key press is acted on and cleared only on a
        /// call where the key is up, so a held key moves or selects just once.
        /// </summary>
        bool cima = false;
        bool baixo = false;
        bool enter = false;

        /// <summary>
        /// Which screen is shown: 0 main, 1 new game, 2 options, 3 ranking, 4 help.
        /// </summary>
        int nrMenu = 0;
        /// <summary>
        /// Public switch into key-binding mode; options entries 9 and 10 set it, and
        /// definirTeclasJogador clears it after the fifth key.
        /// </summary>
        public bool definirTeclas = false;

        /// <summary>
        /// Current cursor position, eased toward PosXF/PosYF each frame; because the start values
        /// differ from the first target, the cursor glides into place on the first frames.
        /// </summary>
        float posX = -3.8f;
        float posY = -5.8f;
        float PosXF = 0;
        float PosYF = 0;

        /// <summary>
        /// Spin angle of the background sphere in degrees, grown by 0.5 per menu frame.
        /// </summary>
        float rotLua = 0;
        /// <summary>
        /// Quadric reused by every gluSphere call; it is created once in the constructor.
        /// </summary>
        CsGL.OpenGL.GLUquadric q;

        /// <summary>
        /// Ranking lines built on the ranking screen, indexed by the same slot as
        /// motorJogo.nomeRanking.
        /// </summary>
        escrever[] escreveRanking = new escrever[10];

        /// <summary>
        /// Keys collected so far during binding; the first null one is the next key asked for, and
        /// all are reset to null once a player's five keys are done.
        /// </summary>
        string teclaCima = null;
        string teclaBaixo = null;
        string teclaEsquerda = null;
        string teclaDireita = null;
        string teclaDisparar = null;
        /// <summary>
        /// Player being rebound: 1 or 2, or 0 when no binding is in progress.
        /// </summary>
        int jogadorDefinir = 0;

        /// <summary>
        /// Light 0 settings for the menu sphere; the position has w = 1, so the light is positional
        /// at (4, 4, -13).
        /// </summary>
        static float[] LightAmbient = { 0.7f, 0.7f, 0.7f, 1.0f };
        static float[] LightDiffuse = { 1.0f, 1.0f, 1.0f, 1.0f };
        static float[] LightPosition = { 4.0f, 4.0f, -13.0f, 1.0f };

        /// <summary>
        /// Sets up the sphere quadric with smooth normals and texture coordinates, so the sphere
        /// drawn in draw can be textured, and selects sphere mapping as the generation mode for S
        /// and T. These GL and GLU calls need a current OpenGL context.
        /// </summary>
        public menu(motorJogo motorJogo)
        {
            q = CsGL.OpenGL.GLU.gluNewQuadric();
            CsGL.OpenGL.GLU.gluQuadricNormals(q, GLU.GLU_SMOOTH);
            CsGL.OpenGL.GLU.gluQuadricTexture(q, (byte)GLU.GLU_TRUE);
            CsGL.OpenGL.OpenGL.glTexGeni(GL.GL_S, GL.GL_TEXTURE_GEN_MODE, (int) GL.GL_SPHERE_MAP);
            CsGL.OpenGL.OpenGL.glTexGeni(GL.GL_T, GL.GL_TEXTURE_GEN_MODE, (int) GL.GL_SPHERE_MAP);

            this.motorJogo = motorJogo;
        }

        /// <summary>
        /// Jumps straight to the menu and skips the intro; apresentacao is reset to 0, so the menu
        /// then fades in from transparent instead of appearing at full strength.
        /// </summary>
        public void mostrarMenu()
        {
            mostraApresentacao = false;
            mostraMenu = true;
            apresentacao = 0;
        }

        /// <summary>
        /// Advances the menu by one step and renders one frame. In a menu frame, input is handled
        /// before anything is drawn, so a screen change made by Enter shows in the same call; then
        /// come the music, fade, background, sphere, labels and cursor.
        /// </summary>
        public void draw(OurView ourView)
        {
            if (definirTeclas == false)
            {
                if (mostraApresentacao)
                {
                    // Fade in. When apresentacao reaches 1, the intro switches to fade-out and the
                    // intro sound starts once, and only if sound is on.
                    if (apresentacao < 1)
                        apresentacao += 0.005f;
                    else
                    {
                        mostraApresentacao = false;
                        if (motorJogo.somLigado) som.Play2D("src/sons/intro.mp3");
                    }                    
                }
                else if (mostraApresentacao == false && mostraMenu == false)
                {
                    // Fade out by the same step; the menu starts on the first call where
                    // apresentacao is no longer above 0.
                    if (apresentacao > 0)
                        apresentacao -= 0.005f;
                    else
                        mostraMenu = true;
                }

                if (mostraMenu == false)
                {
                    // Intro frame: one textured quad (texture 5) whose alpha follows apresentacao,
                    // drawn with depth test off and blending on, then those states are restored.
                    CsGL.OpenGL.OpenGL.glClear(GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT);
                    CsGL.OpenGL.OpenGL.glDisable(GL.GL_DEPTH_TEST);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_BLEND);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_TEXTURE_2D);
                    CsGL.OpenGL.OpenGL.glLoadIdentity();
                    CsGL.OpenGL.OpenGL.glColor4f(1, 1, 1, apresentacao);

                    // Only updates light 0's position once the fade is past 0.8; lighting itself
                    // is not enabled in this branch.
                    if (apresentacao > 0.8)
                        GL.glLightfv(GL.GL_LIGHT0, GL.GL_POSITION, LightPosition);

                    CsGL.OpenGL.OpenGL.glBindTexture(GL.GL_TEXTURE_2D, 5);
                    CsGL.OpenGL.OpenGL.glBegin(GL.GL_QUADS);
                    CsGL.OpenGL.OpenGL.glNormal3f(0, 1, 0);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(1, 1);
                    CsGL.OpenGL.OpenGL.glVertex3f(-12, -15, -30);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(0, 1);
                    CsGL.OpenGL.OpenGL.glVertex3f(12, -15, -35);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(0, 0);
                    CsGL.OpenGL.OpenGL.glVertex3f(12, 15, -35);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(1, 0);
                    CsGL.OpenGL.OpenGL.glVertex3f(-12, 15, -35);
                    CsGL.OpenGL.OpenGL.glEnd();

                    CsGL.OpenGL.OpenGL.glDisable(GL.GL_TEXTURE_2D);
                    CsGL.OpenGL.OpenGL.glDisable(GL.GL_BLEND);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_DEPTH_TEST);
                }
                else if (mostraMenu)
                {
                    // Up moves the cursor one row, bounded by each screen's first index (0, 5 or
                    // 8). The ranking and help screens have no branch here, so their single row
                    // never moves.
                    if (motorJogo.cima1Press)
                    {
                        if (nrMenu == 0)
                        {
                            if (posicaoMenu > 0 && cima == false)
                            {
                                posicaoMenu--;
                                cima = true;
                            }
                        }
                        else if(nrMenu == 1)
                        {
                            if (posicaoMenu > 5 && cima == false)
                            {
                                posicaoMenu--;
                                cima = true;
                            }
                        }
                        else if (nrMenu == 2)
                        {
                            if (posicaoMenu > 8 && cima == false)
                            {
                                posicaoMenu--;
                                cima = true;
                            }
                        }
                    }
                    else
                        cima = false;

                    // Down mirrors up, bounded by each screen's last index (4, 7 or 11).
                    if (motorJogo.baixo1Press)
                    {
                        if (nrMenu == 0)
                        {
                            if (posicaoMenu < 4 && baixo == false)
                            {
                                posicaoMenu++;
                                baixo = true;
                            }
                        }
                        else if (nrMenu == 1)
                        {
                            if (posicaoMenu < 7 && baixo == false)
                            {
                                posicaoMenu++;
                                baixo = true;
                            }
                        }
                        else if (nrMenu == 2)
                        {
                            if (posicaoMenu < 11 && baixo == false)
                            {
                                posicaoMenu++;
                                baixo = true;
                            }
                        }
                    }
                    else
                        baixo = false;

                    // Enter acts once per press. Entering a screen sets nrMenu and puts the cursor
                    // on that screen's first index; leaving one returns to nrMenu 0 with the
                    // cursor on the entry that opened it. For example, Enter on 12 (ranking
                    // Voltar) gives nrMenu 0 and posicaoMenu 2. Index 4 (Sair) sets
                    // ourView.finished.
                    if (motorJogo.enter)
                    {
                        if (enter == false)
                        {
                            enter = true;
                            if (posicaoMenu == 0)
                            {
                                nrMenu = 1;
                                posicaoMenu = 5;
                            }
                            else if (posicaoMenu == 1)
                            {
                                nrMenu = 2;
                                posicaoMenu = 8;
                            }
                            else if (posicaoMenu == 2)
                            {
                                nrMenu = 3;
                                posicaoMenu = 12;
                            }
                            else if (posicaoMenu == 3)
                            {
                                nrMenu = 4;
                                posicaoMenu = 13;
                            }
                            else if (posicaoMenu == 4)
                                ourView.finished = true;
                            else if (posicaoMenu == 5)
                            {
                                // Starting a game resets to the main screen first, so the cursor
                                // is on Novo Jogo when the menu shows again; the argument 1 or 2
                                // matches the 1 Jogador / 2 Jogadores rows.
                                nrMenu = 0;
                                posicaoMenu = 0;
                                motorJogo.iniciarJogo(1);
                            }
                            else if (posicaoMenu == 6)
                            {
                                nrMenu = 0;
                                posicaoMenu = 0;
                                motorJogo.iniciarJogo(2);
                            }
                            else if (posicaoMenu == 7)
                            {
                                posicaoMenu = 0;
                                nrMenu = 0;
                            }
                            else if (posicaoMenu == 8)
                            {
                                // Toggles the shared sound flag and mutes or unmutes this menu's
                                // engine to match; the row label drawn below reads Som Ligado or
                                // Som Desligado from that flag.
                                if (motorJogo.somLigado)
                                {
                                    motorJogo.somLigado = false;
                                    som.SoundVolume = 0;
                                }
                                else
                                {
                                    motorJogo.somLigado = true;
                                    som.SoundVolume = 1;
                                }
                            }
                            else if (posicaoMenu == 9)
                            {
                                // Enters key-binding mode for player 1 (index 9) or player 2
                                // (index 10); from the next draw call on, only the binding prompt
                                // is shown.
                                definirTeclas = true;
                                jogadorDefinir = 1;
                            }
                            else if (posicaoMenu == 10)
                            {
                                definirTeclas = true;
                                jogadorDefinir = 2;
                            }
                            else if (posicaoMenu == 11)
                            {
                                // "Voltar" from the options saves them and puts the cursor back
                                // on "Opcoes" (index 1) on the main menu.
                                motorJogo.escreverOpcoes();
                                posicaoMenu = 1;
                                nrMenu = 0;
                            }
                            else if (posicaoMenu == 12)
                            {
                                nrMenu = 0;
                                posicaoMenu = 2;
                            }
                            else if (posicaoMenu == 13)
                            {
                                nrMenu = 0;
                                posicaoMenu = 3;
                            }
                        }
                    }
                    else
                        enter = false;

                    // Restarts the menu music whenever it is not playing and sound is on, which
                    // makes it loop; with sound off it is not restarted.
                    if (som.IsCurrentlyPlaying("src/sons/introMusica.mp3") == false && motorJogo.somLigado)
                        som.Play2D("src/sons/introMusica.mp3");

                    // Menu fade-in from wherever apresentacao was left, which is about 0 after the
                    // intro or after mostrarMenu.
                    if (apresentacao < 1)
                        apresentacao += 0.005f;

                    // Background: a full-screen quad with texture 6 and alpha from the fade.
                    CsGL.OpenGL.OpenGL.glClear(GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT);
                    CsGL.OpenGL.OpenGL.glDisable(GL.GL_DEPTH_TEST);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_BLEND);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_TEXTURE_2D);
                    CsGL.OpenGL.OpenGL.glLoadIdentity();
                    CsGL.OpenGL.OpenGL.glColor4f(1, 1, 1, apresentacao);

                    CsGL.OpenGL.OpenGL.glBindTexture(GL.GL_TEXTURE_2D, 6);
                    CsGL.OpenGL.OpenGL.glBegin(GL.GL_QUADS);
                    CsGL.OpenGL.OpenGL.glNormal3f(0, 1, 0);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(1, 1);
                    CsGL.OpenGL.OpenGL.glVertex3f(-12, -15, -35);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(0, 1);
                    CsGL.OpenGL.OpenGL.glVertex3f(12, -15, -35);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(0, 0);
                    CsGL.OpenGL.OpenGL.glVertex3f(12, 15, -35);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(1, 0);
                    CsGL.OpenGL.OpenGL.glVertex3f(-12, 15, -35);
                    CsGL.OpenGL.OpenGL.glEnd();

                    CsGL.OpenGL.OpenGL.glDisable(GL.GL_BLEND);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_DEPTH_TEST);

                    // Iluminacao
                    CsGL.OpenGL.GL.glLightfv(GL.GL_LIGHT0, GL.GL_AMBIENT, LightAmbient);
                    // Lighting is switched on only for the sphere and off again right after it, so
                    // the labels and the cursor below are drawn unlit.
                    CsGL.OpenGL.GL.glLightfv(GL.GL_LIGHT0, GL.GL_DIFFUSE, LightDiffuse);
                    CsGL.OpenGL.GL.glLightfv(GL.GL_LIGHT0, GL.GL_POSITION, LightPosition);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_LIGHT0);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_LIGHTING);

                    CsGL.OpenGL.OpenGL.glColor4f(0.6f, 0.6f, 0.6f, apresentacao);
                    // Sphere at (2, 2, -15), tilted -110 degrees about x and then spun by rotLua
                    // about its own z, so it turns about a tilted axis; it uses texture 7, radius
                    // 1 and 32 by 32 segments.
                    CsGL.OpenGL.OpenGL.glTranslatef(2, 2, -15);
                    CsGL.OpenGL.OpenGL.glRotatef(-110, 1, 0, 0);
                    CsGL.OpenGL.OpenGL.glRotatef(rotLua, 0, 0, 1);
                    CsGL.OpenGL.OpenGL.glBindTexture(GL.GL_TEXTURE_2D, 7);
                    CsGL.OpenGL.GLU.gluSphere(q, 1, 32, 32);

                    CsGL.OpenGL.OpenGL.glDisable(GL.GL_TEXTURE_2D);
                    CsGL.OpenGL.OpenGL.glDisable(GL.GL_LIGHT0);
                    CsGL.OpenGL.OpenGL.glDisable(GL.GL_LIGHTING);


                    // Labels for the current screen. Each escrever gets an x, a y and its text,
                    // and is not used again after construction. Rows sit 20 units apart, and their
                    // y values line up with the cursor targets set further down.
                    escrever escreve1, escreve2, escreve3, escreve4, escreve5;

                    if (nrMenu == 0)
                    {
                        escreve1 = new escrever(80, 100, "Novo Jogo");
                        escreve2 = new escrever(80, 80, "Opcoes");
                        escreve3 = new escrever(80, 60, "Ranking");
                        escreve4 = new escrever(80, 40, "Ajuda");
                        escreve5 = new escrever(80, 20, "Sair");
                    }
                    else
                    {
                        escrever escreve6;
                        if (nrMenu == 1)
                        {
                            escreve1 = new escrever(80, 80, "1 Jogador");
                            escreve2 = new escrever(80, 60, "2 Jogadores");
                            escreve6 = new escrever(80, 40, "Voltar");
                        }
                        else if (nrMenu == 2)
                        {
                            // The sound row shows the current state, so its text changes right
                            // after Enter on index 8.
                            if (motorJogo.somLigado)
                                escreve1 = new escrever(80, 80, "Som Ligado");
                            else
                                escreve1 = new escrever(80, 80, "Som Desligado");

                            escreve2 = new escrever(80, 60, "Teclas Jogador 1");
                            escreve5 = new escrever(80, 40, "Teclas Jogador 2");
                            escreve6 = new escrever(80, 20, "Voltar");
                        }
                        else if (nrMenu == 3)
                        {
                            // Array.Sort with a keys array and an items array sorts the scores
                            // ascending and moves the names along with them. Walking slots 8 down
                            // to 0 then lists them from higher to lower score.
                            Array.Sort(motorJogo.ranking, motorJogo.nomeRanking);                         
                           
                            // posicao counts every slot, empty ones included, so the rank number
                            // and the y value follow the slot. Slot 8 is "1." at y 200 and slot 7
                            // is "2." at y 190, and an empty slot skips its number instead of
                            // closing up.
                            int posicao = 0;
                            for (int i = 8; i >= 0; i--)
                            {
                                if (motorJogo.nomeRanking[i] != null)
                                    escreveRanking[i] = new escrever(140, 200 - (posicao * 10), (posicao+1)+". " + motorJogo.nomeRanking[i] + "......." + motorJogo.ranking[i], 0, 2);
                                posicao++;
                            }
                            
                            escreve6 = new escrever(80, 20, "Voltar");
                        }
                        // Ajuda
                        else if (nrMenu == 4)
                        {
                            
                            // Help screen: a picture (texture 18) shifted down by 13.5 and drawn
                            // at full alpha rather than the fade value, with its state changes
                            // undone before the labels.
                            CsGL.OpenGL.OpenGL.glDisable(GL.GL_DEPTH_TEST);
                            CsGL.OpenGL.OpenGL.glEnable(GL.GL_BLEND);
                            CsGL.OpenGL.OpenGL.glEnable(GL.GL_TEXTURE_2D);
                            CsGL.OpenGL.OpenGL.glLoadIdentity();
                            CsGL.OpenGL.OpenGL.glTranslatef(3, -13.5f, 0);
                            CsGL.OpenGL.OpenGL.glColor4f(1, 1, 1, 1);

                            CsGL.OpenGL.OpenGL.glBindTexture(GL.GL_TEXTURE_2D, 18);
                            CsGL.OpenGL.OpenGL.glBegin(GL.GL_QUADS);
                            CsGL.OpenGL.OpenGL.glNormal3f(0, 1, 0);
                            CsGL.OpenGL.OpenGL.glTexCoord2f(1, 1);
                            CsGL.OpenGL.OpenGL.glVertex3f(-9, -9, -35);
                            CsGL.OpenGL.OpenGL.glTexCoord2f(0, 1);
                            CsGL.OpenGL.OpenGL.glVertex3f(9, -9, -35);
                            CsGL.OpenGL.OpenGL.glTexCoord2f(0, 0);
                            CsGL.OpenGL.OpenGL.glVertex3f(9, 9, -35);
                            CsGL.OpenGL.OpenGL.glTexCoord2f(1, 0);
                            CsGL.OpenGL.OpenGL.glVertex3f(-9, 9, -35);
                            CsGL.OpenGL.OpenGL.glEnd();

                            CsGL.OpenGL.OpenGL.glDisable(GL.GL_TEXTURE_2D);
                            CsGL.OpenGL.OpenGL.glDisable(GL.GL_BLEND);
                            CsGL.OpenGL.OpenGL.glEnable(GL.GL_DEPTH_TEST);

                            // The help Voltar sits at y 0, lower than on the other screens, which
                            // matches cursor target -12 for index 13.
                            escreve6 = new escrever(80, 0, "Voltar");
                        }            
                    }

                    // State for the cursor: modulate texturing, no depth test, blending, and a
                    // fresh modelview so the sphere's transforms do not carry over.
                    CsGL.OpenGL.OpenGL.glTexEnvf(GL.GL_TEXTURE_ENV, GL.GL_TEXTURE_ENV_MODE, GL.GL_MODULATE);
                    CsGL.OpenGL.OpenGL.glDisable(GL.GL_DEPTH_TEST);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_BLEND);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_TEXTURE_2D);
                    CsGL.OpenGL.OpenGL.glLoadIdentity();

                    CsGL.OpenGL.OpenGL.glColor4f(1, 1, 1, 1);

                    // Target cursor position per row. Rows at text y 100, 80, 60, 40, 20 and 0 map
                    // to -4.2, -5.8, -7.3, -8.9, -10.4 and -12, so one offset serves rows on every
                    // screen. For example, index 8 (first options row, y 80) uses -5.8, the same
                    // as index 1.
                    PosXF = -4;
                    if (posicaoMenu == 0)
                    {
                        PosYF = -4.2f;
                    }
                    if (posicaoMenu == 1)
                    {
                        PosYF = -5.8f;
                    }
                    else if (posicaoMenu == 2)
                    {
                        PosYF = -7.3f;
                    }
                    else if (posicaoMenu == 3)
                    {
                        PosYF = -8.9f;
                    }
                    else if (posicaoMenu == 4)
                    {
                        PosYF = -10.4f;
                    }
                    else if (posicaoMenu == 5)
                    {
                        PosYF = -5.8f;
                    }
                    else if (posicaoMenu == 6)
                    {
                        PosYF = -7.3f;
                    }
                    else if (posicaoMenu == 7)
                    {
                        PosYF = -8.9f;
                    }
                    else if (posicaoMenu == 8)
                    {
                        PosYF = -5.8f;
                    }
                    else if (posicaoMenu == 9)
                    {
                        PosYF = -7.3f;
                    }
                    else if (posicaoMenu == 10)
                    {
                        PosYF = -8.9f;
                    }
                    else if (posicaoMenu == 11 || posicaoMenu == 12)
                    {
                        PosYF = -10.4f;
                    }
                    else if (posicaoMenu == 13)
                    {
                        PosYF = -12;
                    }

                    // Each frame closes 1/10 of the remaining distance. Going from row 1 (-5.8) to
                    // row 0 (-4.2), posY becomes -5.64 and then -5.496, closing in with no fixed
                    // end frame.
                    if(posX != PosXF)
                        posX += (PosXF - posX) / 10;
                    if (posY != PosYF)
                        posY += (PosYF - posY) / 10;

                    // Cursor: a unit quad at depth -30, turned a quarter turn about the view axis
                    // and drawn with texture 2, alpha blending and alpha test.
                    CsGL.OpenGL.OpenGL.glTranslatef(posX, posY , -30);
                    CsGL.OpenGL.OpenGL.glRotatef(90, 0, 0, -1);

                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_BLEND);
                    CsGL.OpenGL.OpenGL.glEnable(GL.GL_ALPHA_TEST);
                    CsGL.OpenGL.OpenGL.glBlendFunc(GL.GL_SRC_ALPHA, GL.GL_ONE_MINUS_SRC_ALPHA);
                    CsGL.OpenGL.OpenGL.glBindTexture(GL.GL_TEXTURE_2D, 2);
                    CsGL.OpenGL.OpenGL.glBegin(GL.GL_QUADS);
                    CsGL.OpenGL.OpenGL.glNormal3f(0, 1, 0);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(1, 1);
                    CsGL.OpenGL.OpenGL.glVertex3f(-0.5f, -0.5f, 0);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(0, 1);
                    CsGL.OpenGL.OpenGL.glVertex3f(0.5f, -0.5f, 0);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(0, 0);
                    CsGL.OpenGL.OpenGL.glVertex3f(0.5f, 0.5f, 0);
                    CsGL.OpenGL.OpenGL.glTexCoord2f(1, 0);
                    CsGL.OpenGL.OpenGL.glVertex3f(-0.5f, 0.5f, 0);
                    CsGL.OpenGL.OpenGL.glEnd();

                    CsGL.OpenGL.OpenGL.glFlush();

                    // The sphere spin advances only while the menu is shown.
                    rotLua += 0.5f;
                }
            }
            else
            {
                // In key-binding mode the menu is neither drawn nor driven; calling with null only
                // redraws the prompt for the next key.
                definirTeclasJogador(null);
            }
        }

        /// <summary>
        /// Stops everything on this menu's engine, but only while sound is on; with sound off
        /// nothing is stopped.
        /// </summary>
        public void desligarMusica()
        {
            if (motorJogo.somLigado)
                som.StopAllSounds();
        }

        /// <summary>
        /// Collects one binding per non-null tecla, filling the first still-null slot in the fixed
        /// order Cima, Baixo, Esquerda, Direita, Disparar; a null tecla only shows the prompt.
        /// Nothing happens unless jogadorDefinir is above 0.
        /// </summary>
        public void definirTeclasJogador(string tecla)
        {
            if (jogadorDefinir > 0)
            {
                // Prompt header with the player number and an instruction line; the escrever in
                // the branch below names the key being asked for.
                escrever escreve1 = new escrever(80, 200, "Jogador " + jogadorDefinir + ": ");
                escrever escreve2 = new escrever(150, 380, "Carregue na tecla para: ", 0, 2);
                                
                // Each branch is an else-if, so one call fills at most one slot; for example, the
                // third key press after entering the mode sets teclaEsquerda.
                if (teclaCima == null)
                {
                    escrever escreve3 = new escrever(105, 130, "Cima");
                    if (tecla != null)
                    {
                        teclaCima = tecla;
                        tecla = null;                        
                    }                    
                }
                else if (teclaBaixo == null)
                {
                    escrever escreve3 = new escrever(105, 130, "Baixo");
                    if (tecla != null)
                    {
                        teclaBaixo = tecla;
                        tecla = null;                     
                    }
                }
                else if (teclaEsquerda == null)
                {
                    escrever escreve3 = new escrever(105, 130, "Esquerda");
                    if (tecla != null)
                    {
                        teclaEsquerda = tecla;
                        tecla = null;                     
                    }
                }
                else if (teclaDireita == null)
                {
                    escrever escreve3 = new escrever(105, 130, "Direita");
                    if (tecla != null)
                    {
                        teclaDireita = tecla;
                        tecla = null;                     
                    }
                }
                else if (teclaDisparar == null)
                {
                    escrever escreve3 = new escrever(105, 130, "Disparar");
                    if (tecla != null)
                    {
                        teclaDisparar = tecla;
                        tecla = null;

                        // The five keys are handed to motorJogo only after all of them are
                        // collected, so the player's old bindings stay in effect until the last
                        // key.
                        if (jogadorDefinir == 1)
                        {
                            motorJogo.cima1 = teclaCima;
                            motorJogo.baixo1 = teclaBaixo;
                            motorJogo.esquerda1 = teclaEsquerda;
                            motorJogo.direita1 = teclaDireita;
                            motorJogo.disparar1 = teclaDisparar;
                        }
                        else if (jogadorDefinir == 2)
                        {
                            motorJogo.cima2 = teclaCima;
                            motorJogo.baixo2 = teclaBaixo;
                            motorJogo.esquerda2 = teclaEsquerda;
                            motorJogo.direita2 = teclaDireita;
                            motorJogo.disparar2 = teclaDisparar;
                        }
                        // Clearing the slots, jogadorDefinir and definirTeclas ends the mode; the
                        // next draw shows the menu again with the cursor still on row 9 or 10.
                        teclaCima = teclaBaixo = teclaEsquerda = teclaDireita = teclaDisparar = null;
                        jogadorDefinir = 0;
                        definirTeclas = false;
                    }
                }
            }
        }
    }
}
