/*
 * Runs one match of a space shooter drawn with OpenGL. The constructor places one or two player
 * ships. Each call to draw does one frame: it paints the background, the ships and the current
 * enemy wave, moves the wave along its orbit, resolves every collision between player shots,
 * enemies, enemy shots, ships and the single power-up, and then tests the end conditions. Level
 * progress, the orbit phase and the wave's vertical slide-in live in fields between calls, so the
 * game advances only through repeated draw calls. draw returns true once the match is over, and
 * the engine's gameOverBool tells a loss from a win.
 */
using System;
using CsGL.OpenGL;
using System.Windows.Forms;

namespace spaceBattle
{
    /// <summary>
    /// Holds all per-match state: the ships, the enemy slots, the lone power-up, the level counter
    /// and the formation motion. The class has no reset method, so a fresh match needs a new
    /// instance.
    /// </summary>
    class jogo
    {
        /// <summary>
        /// Copied from the engine once in the constructor. Only the values 1 and 2 create ships,
        /// and draw uses this copy to choose which ships to paint.
        /// </summary>
        public int nrJogadores;
        /// <summary>
        /// Shared engine object that supplies the input flags, the sound switch and the player
        /// count. The constructor clears its key flags.
        /// </summary>
        public motorJogo motorJogo;
        /// <summary>
        /// Player one's ship. Both one-player and two-player matches create it, and the painting
        /// code in draw uses it without a null check.
        /// </summary>
        public nave Nave;
        /// <summary>
        /// Player two's ship. It stays null in a one-player match, which is why every collision
        /// block tests it before use.
        /// </summary>
        public nave Nave2;
        /// <summary>
        /// The only power-up object. A newly dropped one replaces any existing one. It is cleared
        /// when a ship touches it or when its own draw returns true.
        /// </summary>
        powerUp powerup;
        tiro[] tiro = new tiro[20];
        tiro[] tiro2 = new tiro[20];
        /// <summary>
        /// Drawn once per frame after the power-up. This class does no collision handling for it.
        /// </summary>
        meteoritos meteoritos = new meteoritos();
        /// <summary>
        /// These flags are true for a ship slot not in play. The constructor sets the flag false
        /// for each ship it creates, and draw sets it back to true when the match ends.
        /// </summary>
        bool fimJogoNave1 = true;
        bool fimJogoNave2 = true;
        /// <summary>
        /// The music and the pickup sound use separate IrrKlang engines. StopAllSounds is called
        /// only on musica when a match ends.
        /// </summary>
        IrrKlang.ISoundEngine musica = new IrrKlang.ISoundEngine();
        IrrKlang.ISoundEngine somPowerUp = new IrrKlang.ISoundEngine();
        /// <summary>
        /// Twenty enemy slots, of which the waves fill at most indices 0 to 6. Whole-array scans
        /// cover all twenty, while the player-shot test covers only the first ten. A slot becomes
        /// null only after its enemy has died and all its shots are gone.
        /// </summary>
        inimigo[] Inimigo = new inimigo[20];
        /// <summary>
        /// Current level index, starting at 0. Cases 0 to 15 define waves, and the match is won
        /// when the slots are empty while this value is 20.
        /// </summary>
        int niveis = 0;
        /// <summary>
        /// False until the current level's wave has been spawned. It keeps the switch from
        /// rebuilding the wave every frame.
        /// </summary>
        bool nivelCriado = false;
        /// <summary>
        /// Orbit phase shared by all enemies. It advances 0.05 radians per frame, so one full
        /// circle takes about 126 frames (2π / 0.05).
        /// </summary>
        float angulo = 0.0f;
        /// <summary>
        /// Vertical offset added to every enemy's y. It starts at 7 and drops 0.05 per frame while
        /// above zero, so each new wave slides down over about 140 frames and then holds near zero.
        /// </summary>
        float InimigoPosY = 7.0f;
     
        /// <summary>
        /// Builds the match from the engine by clearing the input flags and creating the ships. A
        /// player count other than 1 or 2 leaves both ships null and both end flags true.
        /// </summary>
        public jogo(motorJogo motorJogo)
        {
            this.motorJogo = motorJogo;

            // Clearing every movement and fire flag for both players stops a press recorded before
            // the match from moving or firing a ship in the first frame.
            this.motorJogo.baixo1Press = false;
            this.motorJogo.cima1Press = false;
            this.motorJogo.direita1Press = false;
            this.motorJogo.esquerda1Press = false;
            this.motorJogo.disparar1Press = false;

            this.motorJogo.baixo2Press = false;
            this.motorJogo.cima2Press = false;
            this.motorJogo.direita2Press = false;
            this.motorJogo.esquerda2Press = false;
            this.motorJogo.disparar2Press = false;

            // A single player starts centred at x 0. Two players start 3 units either side of the
            // centre, and the second constructor argument is 1 for the first ship and 2 for the
            // second.
            nrJogadores = this.motorJogo.nrJogadores;
            if (nrJogadores == 1)
            {
                Nave = new nave(this.motorJogo, 1, 0.0f);
                fimJogoNave1 = false;
            }
            else if (nrJogadores == 2)
            {
                Nave = new nave(this.motorJogo, 1, -3.0f);
                Nave2 = new nave(this.motorJogo, 2, 3.0f);
                fimJogoNave1 = false;
                fimJogoNave2 = false;
            }
        }

        /// <summary>
        /// Does one frame in a fixed order: background, ships, spawn or move the wave, level
        /// advance when all slots are empty, collisions, power-up and meteors, then the loss test.
        /// Returns true when the match has ended, otherwise false. The parameter hides the field of
        /// the same name: gameOverBool is written on the parameter, while the sound switch and
        /// player count are read from the field.
        /// </summary>
        public bool draw(motorJogo motorJogo)
        {
            // Starts the track again whenever it is not playing and sound is on, which loops it.
            // With sound off nothing new starts, but this line does not stop music that is already
            // playing.
            if(!musica.IsCurrentlyPlaying("src/sons/musicaJogo.mp3") && this.motorJogo.somLigado)
                musica.Play2D("src/sons/musicaJogo.mp3");

            // The background is one quad using texture name 1, tinted to 75% grey, at depth -35
            // and spanning 24 by 30 units. glLoadIdentity first resets the current matrix so
            // transforms left by earlier drawing do not shift it.
            OpenGL.glEnable(OpenGL.GL_TEXTURE_2D);
            OpenGL.glLoadIdentity();
            OpenGL.glColor4f(0.75f, 0.75f, 0.75f, 1.0f);
            OpenGL.glBindTexture(OpenGL.GL_TEXTURE_2D, 1);
            OpenGL.glBegin(OpenGL.GL_QUADS);
            OpenGL.glNormal3f(0.0f, 1.0f, 0.0f);
            // Texture u runs from 1 at the left edge to 0 at the right, and v runs from 1 at the
            // bottom to 0 at the top.
            OpenGL.glTexCoord2f(1.0f, 1.0f);		
            OpenGL.glVertex3f(-12.0f, -15.0f, -35.0f);

            OpenGL.glTexCoord2f(0.0f, 1.0f);		
            OpenGL.glVertex3f(12.0f, -15.0f, -35.0f);

            OpenGL.glTexCoord2f(0.0f, 0.0f);		
            OpenGL.glVertex3f(12.0f, 15.0f, -35.0f);

            OpenGL.glTexCoord2f(1.0f, 0.0f);		
            OpenGL.glVertex3f(-12.0f, 15.0f, -35.0f);
            OpenGL.glEnd();

            // Turning texturing off here means all drawing that follows in this frame starts with
            // GL_TEXTURE_2D disabled.
            OpenGL.glDisable(OpenGL.GL_TEXTURE_2D);
            // Each ship draws itself and its remaining lives. The first ship is passed 2 and the
            // second is passed 3.
            if(nrJogadores==2)
            {
                Nave.draw(2);
                Nave2.draw(3);
                Nave.mostraVidas();
                Nave2.mostraVidas();
                tiro = Nave.obterTiros();
                tiro2 = Nave2.obterTiros();
            }
            else
            {
                Nave.draw(2);
                Nave.mostraVidas();
                tiro = Nave.obterTiros();
            }
            // Slide-in step. The offset is reset to 7 at each level change, so every new wave
            // enters from above.
            if (InimigoPosY > 0.0f)
                InimigoPosY -= 0.05f;

            // The sixteen cases use four repeating formations: levels 0, 4, 8 and 12 share one
            // layout, levels 1, 5, 9 and 13 another, levels 2, 6, 10 and 14 a third, and levels 3,
            // 7, 11 and 15 the fourth. Within a formation only the fourth constructor argument
            // changes. It is all 1s at levels 0 to 3, a mix of 1 and 2 at levels 4 to 7, a mix of
            // 2 and 3 at levels 8 to 11, and a mix of 3 and 4 at levels 12 to 15. A value of
            // niveis with no case spawns nothing.
            switch (niveis)
            {
                // Three enemies move on a shared ellipse 10 units wide and 4 tall (cos times 5,
                // sin times 2), centred 6 units above the slide-in offset. The middle one uses sin
                // times -2, so it moves vertically opposite to the outer pair.
                case 0:
                    if (!nivelCriado)
                    {
                        // One Random is made per wave. Next(40, 400) gives each enemy an integer
                        // from 40 to 399 as its third constructor argument.
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-2.0f, 5.0f, ran.Next(40, 400), 1, false, this.motorJogo);
                        Inimigo[1] = new inimigo(0.0f, 5.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[2] = new inimigo(2.0f, 5.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    // Worked example for the first frame of level 0. angulo becomes 0.05 and
                    // InimigoPosY has already dropped to 6.95, so enemy 0 is drawn at x = -2 +
                    // cos(0.05) × 5 ≈ 2.99 and y = 6.95 + 6 + sin(0.05) × 2 ≈ 13.05. Because the
                    // phase advances before drawing, phase 0 itself is never drawn.
                    angulo += 0.05f;
                    // The null checks skip enemies already removed, so the survivors of a partly
                    // destroyed wave keep the same orbit.
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-2.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(0.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(2.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Seven enemies form a V. Their base x runs from -4.5 to 4.5 in steps of 1.5 and
                // their base heights are 6.5, 6, 5.5, 5, 5.5, 6 and 6.5, so the middle one is
                // lowest. All share a 6 by 4 ellipse in step, so the V circles as one shape.
                case 1:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[1] = new inimigo(0.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[2] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        // In every wave of this V formation, index 3 receives true as the fifth
                        // argument. The six-enemy row formation does the same with index 4, and
                        // the other two formations pass false for every enemy.
                        Inimigo[3] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400), 1, true, this.motorJogo);
                        Inimigo[4] = new inimigo(0.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[5] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[6] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    // At angulo π/2, reached after about 31 frames, every enemy of the V sits at
                    // its base x and 2 units above its base height. For example, enemy 3 is at x
                    // 0, y InimigoPosY + 7.
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-4.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(-3.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(-1.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(0.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(1.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(3.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[6] != null)
                        Inimigo[6].draw(4.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.5f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Two groups of three. The left group, at base x -6.3, -4.5 and -2.8, uses cos
                // times -2, and the right group, at 2.8, 4.5 and 6.3, uses cos times 2. The groups
                // therefore mirror each other horizontally while rising and falling together.
                case 2:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-6.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[1] = new inimigo(-4.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[2] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[3] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[4] = new inimigo(4.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[5] = new inimigo(6.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    // Example at angulo π, about 63 frames in: enemy 0 is at -6.3 + (-1)(-2) =
                    // -4.3 and enemy 5 is at 6.3 + (-1)(2) = 4.3, so the groups have swung toward
                    // the centre. At angulo 0 they are furthest apart, at -8.3 and 8.3.
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-6.3f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(-4.5f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(-2.8f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(2.8f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(4.5f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(6.3f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Six enemies in a row from base x 5 down to -5 in steps of 2, on an ellipse 7
                // wide and 4 tall. Indices 1 and 4 use sin times -2, so they move vertically
                // opposite to the other four.
                case 3:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-6.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[1] = new inimigo(-4.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[2] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[3] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[4] = new inimigo(4.0f, 0.0f, ran.Next(40, 400),1, true,this.motorJogo);
                        Inimigo[5] = new inimigo(6.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    // Example: at angulo 0, enemy 0 is at x 8.5 and enemy 5 at -1.5. At angulo π
                    // they are at 1.5 and -8.5, so the row sweeps 7 units across.
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(5.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(3.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(1.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(-1.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(-3.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(-5.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Same layout as level 0, except that the middle enemy's fourth argument is 2
                // instead of 1.
                case 4:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-2.0f, 5.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[1] = new inimigo(0.0f, 5.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[2] = new inimigo(2.0f, 5.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-2.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(0.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(2.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Same V as level 1, with fourth arguments alternating 1 and 2 and index 3 flagged
                // true.
                case 5:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[1] = new inimigo(0.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[2] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[3] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400), 2, true, this.motorJogo);
                        Inimigo[4] = new inimigo(0.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[5] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[6] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-4.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(-3.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(-1.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(0.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(1.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(3.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[6] != null)
                        Inimigo[6].draw(4.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.5f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Same split formation as level 2. Indices 1 and 4 receive 2 and the rest receive
                // 1.
                case 6:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-6.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[1] = new inimigo(-4.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[2] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[3] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[4] = new inimigo(4.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[5] = new inimigo(6.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-6.3f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(-4.5f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(-2.8f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(2.8f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(4.5f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(6.3f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Same row as level 3, with the same 1-and-2 pattern as level 6 and index 4
                // flagged true.
                case 7:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-6.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[1] = new inimigo(-4.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[2] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[3] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        Inimigo[4] = new inimigo(4.0f, 0.0f, ran.Next(40, 400),2, true,this.motorJogo);
                        Inimigo[5] = new inimigo(6.0f, 0.0f, ran.Next(40, 400),1, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(5.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(3.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(1.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(-1.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(-3.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(-5.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Level 0 layout with fourth arguments 2, 3 and 2.
                case 8:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-2.0f, 5.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[1] = new inimigo(0.0f, 5.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[2] = new inimigo(2.0f, 5.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-2.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(0.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(2.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // V formation with fourth arguments alternating 2 and 3.
                case 9:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[1] = new inimigo(0.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[2] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[3] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400), 3, true, this.motorJogo);
                        Inimigo[4] = new inimigo(0.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[5] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[6] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-4.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(-3.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(-1.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(0.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(1.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(3.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[6] != null)
                        Inimigo[6].draw(4.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.5f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Split formation with indices 1 and 4 at 3 and the others at 2.
                case 10:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-6.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[1] = new inimigo(-4.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[2] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[3] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[4] = new inimigo(4.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[5] = new inimigo(6.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-6.3f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(-4.5f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(-2.8f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(2.8f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(4.5f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(6.3f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Row formation with the same fourth arguments as level 10 and index 4 flagged
                // true.
                case 11:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-6.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[1] = new inimigo(-4.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[2] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[3] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        Inimigo[4] = new inimigo(4.0f, 0.0f, ran.Next(40, 400),3, true,this.motorJogo);
                        Inimigo[5] = new inimigo(6.0f, 0.0f, ran.Next(40, 400),2, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(5.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(3.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(1.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(-1.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(-3.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(-5.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Level 0 layout with fourth arguments 3, 4 and 3, opening the last group of four
                // levels.
                case 12:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-2.0f, 5.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[1] = new inimigo(0.0f, 5.0f, ran.Next(40, 400),4, false,this.motorJogo);
                        Inimigo[2] = new inimigo(2.0f, 5.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-2.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(0.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(2.0f + (float)Math.Cos(angulo) * 5.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // V formation with fourth arguments alternating 3 and 4.
                case 13:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[1] = new inimigo(0.0f, 0.0f, ran.Next(40, 400),4, false,this.motorJogo);
                        Inimigo[2] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[3] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400), 4, true, this.motorJogo);
                        Inimigo[4] = new inimigo(0.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[5] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),4, false,this.motorJogo);
                        Inimigo[6] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-4.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(-3.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(-1.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(0.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(1.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 5.5f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(3.0f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[6] != null)
                        Inimigo[6].draw(4.5f + (float)Math.Cos(angulo) * 3.0f, InimigoPosY + 6.5f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Split formation with indices 1 and 4 at 4 and the rest at 3.
                case 14:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-6.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[1] = new inimigo(-4.0f, 0.0f, ran.Next(40, 400),4, false,this.motorJogo);
                        Inimigo[2] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[3] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[4] = new inimigo(4.0f, 0.0f, ran.Next(40, 400),4, false,this.motorJogo);
                        Inimigo[5] = new inimigo(6.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(-6.3f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(-4.5f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(-2.8f + (float)Math.Cos(angulo) * -2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(2.8f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(4.5f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(6.3f + (float)Math.Cos(angulo) * 2.0f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;
                // Last defined wave: the row formation with the same values as level 14 and index
                // 4 flagged true. After it is cleared, niveis moves past 15.
                case 15:
                    if (!nivelCriado)
                    {
                        Random ran = new Random();
                        Inimigo[0] = new inimigo(-6.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[1] = new inimigo(-4.0f, 0.0f, ran.Next(40, 400),4, false,this.motorJogo);
                        Inimigo[2] = new inimigo(-2.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[3] = new inimigo(2.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        Inimigo[4] = new inimigo(4.0f, 0.0f, ran.Next(40, 400),4, true,this.motorJogo);
                        Inimigo[5] = new inimigo(6.0f, 0.0f, ran.Next(40, 400),3, false,this.motorJogo);
                        nivelCriado = true;
                    }
                    angulo += 0.05f;
                    if (Inimigo[0] != null)
                        Inimigo[0].draw(5.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[1] != null)
                        Inimigo[1].draw(3.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[2] != null)
                        Inimigo[2].draw(1.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[3] != null)
                        Inimigo[3].draw(-1.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    if (Inimigo[4] != null)
                        Inimigo[4].draw(-3.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * -2.0f);
                    if (Inimigo[5] != null)
                        Inimigo[5].draw(-5.0f + (float)Math.Cos(angulo) * 3.5f, InimigoPosY + 6.0f + (float)Math.Sin(angulo) * 2.0f);
                    break;

            }
            // haInimigos ends up true while any of the 20 slots still holds an enemy. That
            // includes enemies that are exploding or are waiting for their shots to clear.
            bool haInimigos=false;
            for (int i = 0; i < 20; i++)
            {
                if (Inimigo[i] != null)
                    haInimigos = true;
            }
            if (!haInimigos)
            {
                // Levels 16 to 19 have no case, so at each of those values nothing spawns, the
                // slots stay empty and niveis rises by one per frame. The frame that finds niveis
                // at 20 reports the win, and returning here skips that frame's collision,
                // power-up, meteor and loss checks.
                if (niveis == 20)
                {
                    if (Nave != null)
                        fimJogoNave1 = true;
                    if (Nave2 != null)
                        fimJogoNave2 = true;
                    // A false gameOverBool marks the round as won.
                    motorJogo.gameOverBool = false;
                    musica.StopAllSounds();
                    return true;
                }
                else
                {
                    nivelCriado = false;
                    // Clearing nivelCriado makes the next case spawn its wave once. Resetting
                    // angulo and InimigoPosY starts the new formation at phase 0 above the screen,
                    // so it slides in again.
                    niveis++;
                    angulo = 0.0f;
                    InimigoPosY = 7.0f;
                }
            }

            //colisões tiro-inimigo
            for (int i = 0; i < 20; i++)
            {
                // The outer loop walks the twenty shot slots. For each live shot, the inner loop
                // tests enemy slots 0 to 9 against a box reaching 1 unit either side of the
                // enemy's centre, from 1 below to 0.8 above it. Enemies already exploding are
                // skipped, so they absorb no shots.
                if (Nave != null)
                {
                    if (Nave.tiro[i] != null)
                    {
                        for (int j = 0; j < 10; j++)
                        {

                            // Testing Nave.tiro[i] again inside the condition matters because a
                            // hit nulls the shot. The later values of j then see null, so one shot
                            // cannot strike a second enemy.
                            if (Inimigo[j] != null &&
                                Nave.tiro[i] != null &&
                                !Inimigo[j].explodir &&
                                Nave.tiro[i].posX >= Inimigo[j].posX - 1.0f &&
                                Nave.tiro[i].posX <= Inimigo[j].posX + 1.0f &&
                                Nave.tiro[i].posY >= Inimigo[j].posY - 1.0f &&
                                Nave.tiro[i].posY <= Inimigo[j].posY + 0.8f)
                            {
                                // Each hit costs one vida, sets choque and scores the enemy's
                                // pontuacao. The hit that brings vida to exactly 0 adds twice that
                                // again. With pontuacao 10 and vida 2, the first hit gives 10 and
                                // the second gives 10 + 20, 40 in all.
                                Inimigo[j].vida--;
                                Inimigo[j].choque = true;
                                Nave.tiro[i] = null;
                                Nave.pontuacao += Inimigo[j].pontuacao;
                                if (Inimigo[j].vida == 0.0f)
                                {
                                    Nave.pontuacao += Inimigo[j].pontuacao * 2;
                                }

                            }
                        }
                    }
                }
                // The same test runs for player two, whose box reaches 1 unit above the enemy's
                // centre instead of 0.8. The points go to Nave2.
                if (Nave2 != null)
                {
                    if (Nave2.tiro[i] != null)
                    {
                        for (int j = 0; j < 10; j++)
                        {

                            if (Inimigo[j] != null &&
                                Nave2.tiro[i] != null &&
                                !Inimigo[j].explodir &&
                                Nave2.tiro[i].posX >= Inimigo[j].posX - 1.0f &&
                                Nave2.tiro[i].posX <= Inimigo[j].posX + 1.0f &&
                                Nave2.tiro[i].posY >= Inimigo[j].posY - 1.0f &&
                                Nave2.tiro[i].posY <= Inimigo[j].posY + 1.0f)
                            {
                                Inimigo[j].vida--;
                                Inimigo[j].choque = true;
                                Nave2.tiro[i] = null;
                                Nave2.pontuacao += Inimigo[j].pontuacao;
                                if (Inimigo[j].vida == 0.0f)
                                {
                                    Nave2.pontuacao += Inimigo[j].pontuacao * 2;
                                }
                            }
                        }
                    }
                }

                // This death handling sits inside the shot loop, so it runs twenty times per
                // frame. An enemy at vida 0 calls explode() on each pass. Once explode() returns
                // true, the enemy drops its power-up if it carries one. When none of its twenty
                // shot slots is in use, it is marked -1 and nulled on a following pass.
                for (int j = 0; j < 10; j++)
                {
                    if (Inimigo[j] != null)
                    {
                        if (Inimigo[j].vida == 0.0f)
                        {
                            if (Inimigo[j].explode())
                            {
                                bool temTiros = false;
                                // Clearing the flag after spawning stops later passes from
                                // spawning again while the enemy waits for its shots to clear.
                                if (Inimigo[j].powerup)
                                {
                                    powerup = new powerUp(Inimigo[j].posX, Inimigo[j].posY, motorJogo);
                                    Inimigo[j].powerup = false;
                                }
                                for (int k = 0; k < 20; k++)
                                {
                                    // temTiros becomes true if any of the enemy's twenty shot
                                    // slots is still in use.
                                    if (Inimigo[j].tiro[k] != null)
                                    {
                                        temTiros = true;
                                    }
                                }
                                // Keeping vida at 0 while shots remain leaves the slot filled, so
                                // those shots stay in the enemy-shot scan below. Setting -1 lets
                                // the else-if branch clear the slot.
                                if (!temTiros)
                                    Inimigo[j].vida = -1.0f;
                            }
                        }
                        else if (Inimigo[j].vida <= 0.0f)
                        {
                            // Exactly 0 is caught by the branch above, so only vida below zero
                            // reaches this point. Nulling frees the slot for the emptiness scan at
                            // the start of the next frame.
                            Inimigo[j] = null;
                        }
                    }
                }

            }

            //colisões tiros-naves
            for (int j = 0; j < 20; j++)
            {
                // Every enemy slot's twenty shots are tested against each ship. A ship can be hit
                // only when piscar is 0 and it is not already exploding. The box spans 1 unit
                // either side of the ship's x and runs from its y to 2 above. A hit calls
                // explode() on the ship and removes the shot, so a shot that hits player one is
                // null by the time player two is tested.
                if (Inimigo[j] != null)
                {

                    for (int i = 0; i < 20; i++)
                    {
                        if (Nave != null)
                        {
                            if (Inimigo[j].tiro[i] != null &&
                                Nave.piscar == 0 &&
                                !Nave.explodir &&
                                Inimigo[j].tiro[i].posX >= Nave.posX - 1.0f &&
                                Inimigo[j].tiro[i].posX <= Nave.posX + 1.0f &&
                                Inimigo[j].tiro[i].posY >= Nave.posY &&
                                Inimigo[j].tiro[i].posY <= Nave.posY + 2.0f)
                            {
                                Nave.explode();
                                Inimigo[j].tiro[i] = null;
                            }
                        }
                        if (Nave2 != null)
                        {
                            if (Inimigo[j].tiro[i] != null &&
                                Nave2.piscar == 0 &&
                                !Nave2.explodir &&
                                Inimigo[j].tiro[i].posX >= Nave2.posX - 1.0f &&
                                Inimigo[j].tiro[i].posX <= Nave2.posX + 1.0f &&
                                Inimigo[j].tiro[i].posY >= Nave2.posY &&
                                Inimigo[j].tiro[i].posY <= Nave2.posY + 2.0f)
                            {
                                Nave2.explode();
                                Inimigo[j].tiro[i] = null;
                            }
                        }
                    }
                }
            }

            //Colisao naves-inimigo
            for (int j = 0; j < 20; j++)
            {
                // Ramming test: the ship's edges at x ± 0.5 are checked against 1 unit either side
                // of the enemy, and the ship's y must lie within 1 unit of the enemy's. Enemies
                // with vida at or below 0 are excluded, so a dying enemy cannot ram.
                if (Nave != null)
                {
                    if (Inimigo[j] != null &&
                        Nave.piscar == 0 &&
                        !Nave.explodir &&
                        Inimigo[j].vida > 0.0f &&
                        (((Nave.posX + 0.5) >= Inimigo[j].posX - 1.0f &&
                         (Nave.posX + 0.5) <= Inimigo[j].posX + 1.0f) ||
                         ((Nave.posX - 0.5) >= Inimigo[j].posX - 1.0f &&
                         (Nave.posX - 0.5) <= Inimigo[j].posX + 1.0f)) && (
                         ((Nave.posY >= Inimigo[j].posY - 1.0f) &&
                         (Nave.posY <= Inimigo[j].posY + 1.0f)) ||
                         ((Nave.posY >= Inimigo[j].posY - 1.0f) &&
                         (Nave.posY <= Inimigo[j].posY + 1.0f)))

                          )
                    {
                        // The ship explodes and the enemy's vida drops straight to 0. No points
                        // are scored, and the enemy enters its explode path in the next frame's
                        // death loop, which has already run this frame.
                        Nave.explode();
                        Inimigo[j].vida = 0.0f;
                    }
                }
                // Same ramming test for player two. An enemy already rammed by player one now has
                // vida 0 and is skipped.
                if (Nave2 != null)
                {
                    if (Inimigo[j] != null &&
                        Nave2.piscar == 0 &&
                        !Nave2.explodir &&
                        Inimigo[j].vida > 0.0f &&
                        (((Nave2.posX + 0.5) >= Inimigo[j].posX - 1.0f &&
                         (Nave2.posX + 0.5) <= Inimigo[j].posX + 1.0f) ||
                         ((Nave2.posX - 0.5) >= Inimigo[j].posX - 1.0f &&
                         (Nave2.posX - 0.5) <= Inimigo[j].posX + 1.0f)) && (
                         ((Nave2.posY >= Inimigo[j].posY - 1.0f) &&
                         (Nave2.posY <= Inimigo[j].posY + 1.0f)) ||
                         ((Nave2.posY >= Inimigo[j].posY - 1.0f) &&
                         (Nave2.posY <= Inimigo[j].posY + 1.0f)))
                          )
                    {
                        Nave2.explode();
                        Inimigo[j].vida = 0.0f;
                    }
                }
            }
            //colisao nave-powerup
            if (Nave != null)
            {
                // The pickup uses the same box as ramming but ignores piscar, so a blinking ship
                // can collect it while an exploding one cannot. Player one is tested first and
                // nulls powerup, so if both ships overlap it, player one gets it.
                if (powerup != null &&
                    !Nave.explodir &&
                    (((Nave.posX + 0.5) >= powerup.posX - 1.0f &&
                     (Nave.posX + 0.5) <= powerup.posX + 1.0f) ||
                     ((Nave.posX - 0.5) >= powerup.posX - 1.0f &&
                     (Nave.posX - 0.5) <= powerup.posX + 1.0f)) && (
                     ((Nave.posY >= powerup.posY - 1.0f) &&
                     (Nave.posY <= powerup.posY + 1.0f)) ||
                     ((Nave.posY >= powerup.posY - 1.0f) &&
                     (Nave.posY <= powerup.posY + 1.0f)))
                      )
                {
                    // The pickup grants tirosEspeciais(10). The sound plays at half volume only
                    // when sound is on, and the volume is set again before each Play2D.
                    Nave.tirosEspeciais(10);
                    powerup = null;
                    if(this.motorJogo.somLigado)
                    {
                        somPowerUp.SoundVolume = 0.5f;
                        somPowerUp.Play2D("src/sons/powerUp.mp3");
                    }
                }
            }
            if (Nave2 != null)
            {
                if (powerup != null &&
                    !Nave2.explodir &&
                    (((Nave2.posX + 0.5) >= powerup.posX - 1.0f &&
                     (Nave2.posX + 0.5) <= powerup.posX + 1.0f) ||
                     ((Nave2.posX - 0.5) >= powerup.posX - 1.0f &&
                     (Nave2.posX - 0.5) <= powerup.posX + 1.0f)) && (
                     ((Nave2.posY >= powerup.posY - 1.0f) &&
                     (Nave2.posY <= powerup.posY + 1.0f)) ||
                     ((Nave2.posY >= powerup.posY - 1.0f) &&
                     (Nave2.posY <= powerup.posY + 1.0f)))
                      )
                {
                    Nave2.tirosEspeciais(10);
                    powerup = null;
                    if (this.motorJogo.somLigado)
                    {
                        somPowerUp.SoundVolume = 0.5f;
                        somPowerUp.Play2D("src/sons/powerUp.mp3");
                    }
                }
            }
            // An uncollected power-up is drawn each frame and discarded when its draw returns
            // true.
            if (powerup != null)
                if (powerup.draw())
                    powerup = null;
            meteoritos.draw();


            // Loss test. A single player loses at exactly 0 lives. With two players the match ends
            // only when both are at 0 or below, so one player can keep playing alone. The music
            // stops and gameOverBool is set true to mark the loss.
            if (this.motorJogo.nrJogadores == 1)
            {
                if (Nave.vidas == 0)
                {
                    fimJogoNave1 = true;
                    musica.StopAllSounds();
                    motorJogo.gameOverBool = true;
                    return true;
                }
            }
            else if (this.motorJogo.nrJogadores == 2)
            {
                if (Nave.vidas <= 0 && Nave2.vidas <= 0)
                {
                    fimJogoNave1 = true;
                    fimJogoNave2 = true;
                    musica.StopAllSounds();
                    motorJogo.gameOverBool = true;
                    return true;
                }
            }
            // False means the match continues, with all level, orbit and slide-in progress kept in
            // the fields for the next call.
            return false;
        }
    }
}
