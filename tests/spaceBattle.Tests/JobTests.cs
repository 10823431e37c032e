/*
 * Drives the game through its jobs as a player would. Each test except the first calls
 * GameTest.Start, feeds key presses and releases a frame at a time, and reads the engine's private
 * fields by reflection. Saved rankings and options are checked by building a fresh motorJogo in
 * the same temporary folder, which reads the files back. The first test builds the whole MainForm
 * instead, so it pumps the message loop itself and disposes the form in finally.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace spaceBattle.Tests
{
    /// <summary>One test for each of the game's jobs, through the classes as the program joins them.</summary>
    public class JobTests : GameTest
    {
        [Fact]
        public void Start_OpensTheWindowAndFadesTheIntroIntoTheMenu()
        {
            MainForm form = new MainForm();
            try
            {
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.True(form.view.Height > form.view.Width);
                // construirFontes ran in a current context, after the textures were loaded.
                Assert.Equal(1u, form.view.baseList);
                menu menu = Get<menu>(Get<motorJogo>(form.view, "motorJogo"), "Menu");
                int frames = 0;
                // The && short-circuits, so frames counts only the draws made before mostraMenu
                // turned true; if the cap stops the loop, frames ends at 1001, outside the range
                // checked below.
                while (!Get<bool>(menu, "mostraMenu") && frames++ < 1000)
                {
                    // Each pass draws a frame, repaints and pumps messages, so the intro moves on
                    // once per glDraw.
                    form.view.glDraw();
                    form.Refresh();
                    Application.DoEvents();
                }
                // The fade must take at least 390 draws, and the menu must appear before the cap.
                Assert.InRange(frames, 390, 999);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void Menu_UpAndDownMoveTheCursorAndEnterChooses()
        {
            Start();
            // The cursor starts on row 0, so Down, Down, Up leaves it on row 1. Return opens
            // screen row plus one, as the ranking and help tests also expect for rows 2 and 3.
            Keys("Down", "Down", "Up");
            Assert.Equal(1, Get<int>(Menu, "posicaoMenu"));
            Keys("Return");
            Assert.Equal(2, Get<int>(Menu, "nrMenu"));
        }

        [Fact]
        public void OnePlayerGame_TheShipMovesAndFiresAmongTheFirstWave()
        {
            Start();
            // The first Return opens the play screen from row 0, and the second takes its first
            // row, a one-player game.
            Keys("Return", "Return");
            Assert.NotNull(Jogo.Nave);
            Assert.Null(Jogo.Nave2);
            view.teclaPressionada("Right", "DOWN");
            Frames(10);
            view.teclaPressionada("Right", "UP");
            // Ten frames of Right are expected to move the ship from 0 to 1.0, that is 0.1 a
            // frame.
            Assert.Equal(1.0f, Jogo.Nave.posX, 3);
            Keys("Space");
            Assert.NotNull(Jogo.Nave.tiro[0]);
            // A filled slot 2 shows that the first wave has at least three enemies.
            Assert.NotNull(Get<inimigo[]>(Jogo, "Inimigo")[2]);
        }

        [Fact]
        public void TwoPlayerGame_TheSecondShipTakesItsOwnKeys()
        {
            Start();
            Keys("Return", "Down", "Return");
            view.teclaPressionada("A", "DOWN");
            Frames(10);
            view.teclaPressionada("A", "UP");
            // A and C are player 2's default left and fire keys. Ship 2 goes from 3.0 to 2.0 in
            // ten frames, while ship 1 stays at -3.0 and fires nothing.
            Keys("C");
            Assert.Equal(2.0f, Jogo.Nave2.posX, 3);
            Assert.Equal(-3.0f, Jogo.Nave.posX, 3);
            Assert.NotNull(Jogo.Nave2.tiro[0]);
            Assert.Null(Jogo.Nave.tiro[0]);
        }

        [Fact]
        public void GameOver_AsksForTheNameAndSavesTheRanking()
        {
            Start();
            Keys("Return", "Return");
            Jogo.Nave.pontuacao = 120;
            LoseTheLastLife(Jogo.Nave);
            Assert.True(motor.gameOverBool);
            Assert.True(GameOver.escreverRankingTeclado);
            // The name is typed as keys and ended with Return. The 210 frames after it let the
            // game-over screen finish and drop the game.
            Keys("A", "B", "Return");
            Frames(210);
            Assert.Null(Jogo);
            Assert.True(File.Exists("src/ranking.dat"));
            motorJogo next = new motorJogo();
            // The ranking keeps nine rows with the highest score last, so the only score lands in
            // row 8.
            Assert.Equal(120, next.ranking[8]);
            Assert.Equal("AB", next.nomeRanking[8]);
        }

        [Fact]
        public void Victory_AfterTheLastWaveTheNameIsAskedAndTheMenuReturns()
        {
            Start();
            Keys("Return", "Return");
            Jogo.Nave.pontuacao = 300;
            // With the wave counter at 15 and all 20 enemy slots empty, the game ends in victory:
            // the name is asked while gameOverBool stays false.
            Set(Jogo, "niveis", 15);
            Set(Jogo, "Inimigo", new inimigo[20]);
            Frames(10);
            Assert.False(motor.gameOverBool);
            Assert.True(GameOver.escreverRankingTeclado);
            Keys("Z", "Return");
            // 2700 frames let the victory sequence run out before the game is dropped.
            Frames(2700);
            Assert.Null(Jogo);
            Assert.Equal("Z", new motorJogo().nomeRanking[8]);
        }

        [Fact]
        public void Ranking_ShowsTheSavedScoresHighestFirstAndVoltarReturns()
        {
            Start();
            // The scores are stored out of order, 50 above 20. Disposing the view and starting
            // again makes a new engine load them from the file.
            motor.ranking[7] = 50;
            motor.nomeRanking[7] = "ANA";
            motor.ranking[8] = 20;
            motor.nomeRanking[8] = "RUI";
            motor.gravarRanking();
            view.Dispose();
            Start();
            Keys("Down", "Down", "Return");
            Assert.Equal(3, Get<int>(Menu, "nrMenu"));
            // They come back sorted ascending, so RUI's 20 moves to row 7 and ANA's 50 to row 8.
            Assert.Equal(new[] { "RUI", "ANA" }, new[] { motor.nomeRanking[7], motor.nomeRanking[8] });
            Keys("Return");
            Assert.Equal(0, Get<int>(Menu, "nrMenu"));
        }

        [Fact]
        public void Options_SoundAndRedefinedKeysAreSavedForTheNextStart()
        {
            Start();
            // Down and Return open options with the cursor on sound, and Return turns sound off.
            // Down and Return then start redefining player 1's keys.
            Keys("Down", "Return", "Return", "Down", "Return");
            Assert.False(motor.somLigado);
            Keys("I", "K", "J", "L", "F");
            // K is player 1's down key now.
            Keys("K", "K", "Return");
            // The fresh engine reads back sound off and player 1's new keys, while player 2's
            // defaults are left as they were.
            motorJogo next = new motorJogo();
            Assert.False(next.somLigado);
            Assert.Equal(new[] { "I", "K", "J", "L", "F" }, new[] { next.cima1, next.baixo1, next.esquerda1, next.direita1, next.disparar1 });
            Assert.Equal("W", next.cima2);
        }

        [Fact]
        public void Help_ShowsAndVoltarReturns()
        {
            Start();
            Keys("Down", "Down", "Down", "Return");
            Assert.Equal(4, Get<int>(Menu, "nrMenu"));
            Keys("Return");
            Assert.Equal(0, Get<int>(Menu, "nrMenu"));
            // Voltar puts the cursor back on the row the help screen was opened from.
            Assert.Equal(3, Get<int>(Menu, "posicaoMenu"));
        }

        [Fact]
        public void Quit_SairFinishesTheView()
        {
            Start();
            // Row 4, the last of the five main rows, quits.
            Keys("Down", "Down", "Down", "Down", "Return");
            Assert.True(view.finished);
        }
    }
}
