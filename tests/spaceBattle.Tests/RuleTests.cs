/*
 * Pins single rules of the engine, one per test: defaults, ranking storage, key handling, menu
 * bounds, scoring, lives, power-ups, firing and name entry. Most tests begin with Start and reach
 * play with Return, Return. They then plant objects straight into the game's fields, such as shots
 * at an enemy's or the ship's position, an enemy's life or a power-up flag, and step frames to see
 * the result. Saved files are checked by constructing a fresh motorJogo in the same temporary
 * folder.
 */
using System.IO;
using CsGL.Util;
using Xunit;

namespace spaceBattle.Tests
{
    /// <summary>The rules, branches and error paths that the jobs rest on.</summary>
    public class RuleTests : GameTest
    {
        [Fact]
        public void Options_DefaultsAreWrittenWhenTheFileIsMissing()
        {
            // The first engine starts in an empty src folder, so it must write the defaults; the
            // second shows they read back from that file.
            new motorJogo();
            Assert.True(File.Exists("src/opcoes.xml"));
            motorJogo next = new motorJogo();
            Assert.Equal(new[] { "Up", "Down", "Left", "Right", "Space" }, new[] { next.cima1, next.baixo1, next.esquerda1, next.direita1, next.disparar1 });
            Assert.Equal(new[] { "W", "S", "A", "D", "C" }, new[] { next.cima2, next.baixo2, next.esquerda2, next.direita2, next.disparar2 });
            Assert.True(next.somLigado);
        }

        [Fact]
        public void Ranking_IsSavedEncryptedAndLoadedBackSortedHighestLast()
        {
            motorJogo motor = new motorJogo();
            // Three scores go into rows 3, 5 and 6 out of order: 30, 50 and 10.
            motor.ranking[3] = 30;
            motor.nomeRanking[3] = "ANA";
            motor.ranking[5] = 50;
            motor.nomeRanking[5] = "RUI";
            motor.ranking[6] = 10;
            motor.nomeRanking[6] = "EVA";
            motor.gravarRanking();
            // Saving writes only ranking.dat, with the name not in plain text, and loading leaves
            // no ranking.xml behind either.
            Assert.False(File.Exists("src/ranking.xml"));
            Assert.DoesNotContain("ANA", File.ReadAllText("src/ranking.dat"));
            motorJogo next = new motorJogo();
            Assert.False(File.Exists("src/ranking.xml"));
            // Loading sorts ascending with the empty rows first: 10, 30 and 50 fill rows 6 to 8,
            // and their names move with them.
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 10, 30, 50 }, next.ranking);
            Assert.Equal(new[] { "EVA", "ANA", "RUI" }, new[] { next.nomeRanking[6], next.nomeRanking[7], next.nomeRanking[8] });
        }

        [Fact]
        public void Keys_PressAndReleaseSetAndClearTheFlags_AndKey13ArrivesAsReturn()
        {
            Start();
            // S is player 2's default down key, so only baixo2Press is set, and its release clears
            // it.
            view.teclaPressionada("S", "DOWN");
            Assert.True(motor.baixo2Press);
            Assert.False(motor.baixo1Press);
            view.teclaPressionada("S", "UP");
            Assert.False(motor.baixo2Press);
            teclado teclado = new teclado(view);
            // Key code 13 goes through teclado's KeyStateChanged as the keyboard hook hands it on,
            // and its press and release must set and clear enter.
            teclado.KeyStateChanged(new Keyboard.Event { key = 13, state = Keyboard.State.DOWN });
            Assert.True(motor.enter);
            teclado.KeyStateChanged(new Keyboard.Event { key = 13, state = Keyboard.State.UP });
            Assert.False(motor.enter);
        }

        [Fact]
        public void Keys_RedefiningTakesFiveReleasesInOrderButNotReturn()
        {
            Start();
            // Main row 1, then options row 10, starts redefining player 2's keys.
            Keys("Down", "Return", "Down", "Down", "Return");
            // A press with no release and a lone Return release must not be taken as the first
            // key, so cima2 keeps its default W.
            view.teclaPressionada("X", "DOWN");
            view.teclaPressionada("Return", "UP");
            Frames(1);
            Assert.Equal("W", motor.cima2);
            // Each release of T, G, F, H and Y sets the next key in the order up, down, left,
            // right, fire. After the fifth, definirTeclas ends, and player 1's keys stay as they
            // were.
            Keys("T", "G", "F", "H", "Y");
            Assert.Equal(new[] { "T", "G", "F", "H", "Y" }, new[] { motor.cima2, motor.baixo2, motor.esquerda2, motor.direita2, motor.disparar2 });
            Assert.Equal("Up", motor.cima1);
            Assert.False(Get<bool>(Menu, "definirTeclas"));
        }

        [Fact]
        public void Menu_TheCursorStaysWithinEachScreenAndVoltarReturnsToItsRow()
        {
            Start();
            // The main rows run from 0 to 4, and the cursor stops at both ends.
            Keys("Up");
            Assert.Equal(0, Get<int>(Menu, "posicaoMenu"));
            Keys("Down", "Down", "Down", "Down", "Down");
            Assert.Equal(4, Get<int>(Menu, "posicaoMenu"));
            // Back on row 0, Return opens the play screen. Its rows run from 5 to 7, and Up at the
            // top stays on 5.
            Keys("Up", "Up", "Up", "Up", "Return", "Up");
            Assert.Equal(5, Get<int>(Menu, "posicaoMenu"));
            Keys("Down", "Down", "Down");
            Assert.Equal(7, Get<int>(Menu, "posicaoMenu"));
            // Row 7 is that screen's Voltar, which returns to main row 0.
            Keys("Return");
            Assert.Equal(0, Get<int>(Menu, "posicaoMenu"));
            Keys("Down", "Return", "Up");
            // The options rows run from 8 to 11, and Voltar on row 11 returns to main row 1.
            Assert.Equal(8, Get<int>(Menu, "posicaoMenu"));
            Keys("Down", "Down", "Down", "Down");
            Assert.Equal(11, Get<int>(Menu, "posicaoMenu"));
            Keys("Return");
            Assert.Equal(new[] { 0, 1 }, new[] { Get<int>(Menu, "nrMenu"), Get<int>(Menu, "posicaoMenu") });
            // The ranking screen has only row 12, so Down stays there, and Voltar returns to main
            // row 2.
            Keys("Down", "Return", "Down");
            Assert.Equal(12, Get<int>(Menu, "posicaoMenu"));
            Keys("Return");
            Assert.Equal(new[] { 0, 2 }, new[] { Get<int>(Menu, "nrMenu"), Get<int>(Menu, "posicaoMenu") });
        }

        [Fact]
        public void Play_EveryHitScoresAndTheKillingHitAddsTwiceMore()
        {
            Start();
            Keys("Return", "Return");
            inimigo enemy = Get<inimigo[]>(Jogo, "Inimigo")[0];
            // A player shot is placed 0.3 below the enemy, so it hits on the next frame.
            Jogo.Nave.tiro[0] = new tiro(4, enemy.posX, enemy.posY - 0.3f, false);
            Frames(1);
            Assert.Equal(10, Jogo.Nave.pontuacao);
            Assert.True(enemy.choque);
            Jogo.Nave.tiro[0] = new tiro(4, enemy.posX, enemy.posY - 0.3f, false);
            Frames(1);
            // The first hit scores 10 and sets choque. The second hit kills, adding 10 plus twice
            // 10 more, so 10 + 30 = 40, and leaves vida at 0.
            Assert.Equal(40, Jogo.Nave.pontuacao);
            Assert.Equal(0f, enemy.vida);
            // 200 frames later, the dead enemy's slot is emptied.
            Frames(200);
            Assert.Null(Get<inimigo[]>(Jogo, "Inimigo")[0]);
        }

        [Fact]
        public void Play_AShotOrARammingExplodesTheShip_ALifeGoesWhenTheExplosionEnds()
        {
            Start();
            Keys("Return", "Return");
            nave ship = Jogo.Nave;
            inimigo enemy = Get<inimigo[]>(Jogo, "Inimigo")[0];
            // An enemy shot placed 1 above the ship hits on the next frame.
            enemy.tiro[0] = new tiroInimigo(4, ship.posX, ship.posY + 1, 0.2f);
            Frames(1);
            Assert.True(ship.explodir);
            // The ship explodes at once but keeps its 3 lives; only once the explosion ends,
            // within 150 frames, is one life gone.
            Assert.Equal(3, ship.vidas);
            Frames(150);
            Assert.Equal(2, ship.vidas);
            Assert.False(ship.explodir);
            enemy.tiro[0] = new tiroInimigo(4, ship.posX, ship.posY + 1, 0.2f);
            Frames(1);
            // A shot right after the explosion does not explode the ship; the test clears piscar
            // before the ramming below.
            Assert.False(ship.explodir);
            ship.piscar = 0;
            ship.posX = enemy.posX;
            ship.posY = enemy.posY;
            Frames(1);
            // Ramming explodes the ship and kills the enemy, but scores nothing.
            Assert.True(ship.explodir);
            Assert.Equal(0f, enemy.vida);
            Assert.Equal(0, ship.pontuacao);
        }

        [Fact]
        public void Play_AMarkedEnemyDropsAPowerUpWorthTenDoubleShots()
        {
            Start();
            Keys("Return", "Return");
            inimigo enemy = Get<inimigo[]>(Jogo, "Inimigo")[0];
            enemy.powerup = true;
            enemy.vida = 0;
            int frames = 0;
            while (Get<powerUp>(Jogo, "powerup") == null && frames++ < 200) Frames(1);
            powerUp powerUp = Get<powerUp>(Jogo, "powerup");
            Jogo.Nave.posX = powerUp.posX;
            Jogo.Nave.posY = powerUp.posY;
            Frames(1);
            // Moving the ship onto the power-up takes it within one frame.
            Assert.Null(Get<powerUp>(Jogo, "powerup"));
            Keys("Space");
            // One Space now fires two secondary shots, in slots 0 and 1, and uses one of ten
            // special shots, which leaves 9.
            Assert.True(Jogo.Nave.tiro[0].tiroSecundario && Jogo.Nave.tiro[1].tiroSecundario);
            Assert.Equal(9, Get<int>(Jogo.Nave, "nrTirosEspeciais"));
        }

        [Fact]
        public void Play_TheShipIsSlowerOnDiagonalsAndFiresAgainAfterItsCooldown()
        {
            Start();
            Keys("Return", "Return");
            view.teclaPressionada("Right", "DOWN");
            view.teclaPressionada("Up", "DOWN");
            Frames(10);
            view.teclaPressionada("Right", "UP");
            view.teclaPressionada("Up", "UP");
            // With both keys held for ten frames, each axis moves 0.6, against 1.0 for one arrow
            // alone in the job tests, so diagonals are slower.
            Assert.Equal(0.6f, Jogo.Nave.posX, 3);
            Assert.Equal(-9.4f, Jogo.Nave.posY, 3);
            Keys("Space", "Space");
            Assert.NotNull(Jogo.Nave.tiro[0]);
            // A second press two frames after the first leaves slot 2 empty. After 20 more frames,
            // a press fills it, so firing waits on a cooldown counted in frames.
            Assert.Null(Jogo.Nave.tiro[2]);
            Frames(20);
            Keys("Space");
            Assert.NotNull(Jogo.Nave.tiro[2]);
        }

        [Fact]
        public void Play_TwoPlayersEndWhenBothShipsAreOut_ThenEachNamesARecord()
        {
            Start();
            Keys("Return", "Down", "Return");
            Jogo.Nave.pontuacao = 70;
            Jogo.Nave2.pontuacao = 90;
            LoseTheLastLife(Jogo.Nave);
            Assert.NotNull(Jogo.Nave2);
            // With ship 1 out, ship 2 plays on, and no name is asked until both ships are out.
            Assert.False(GameOver.escreverRankingTeclado);
            LoseTheLastLife(Jogo.Nave2);
            Assert.True(motor.gameOverBool);
            // Names are asked one after another, player 1 first: UM for 70, then DOIS for 90.
            Keys("U", "M", "Return");
            Frames(1);
            Keys("D", "O", "I", "S", "Return");
            Frames(210);
            Assert.Null(Jogo);
            motorJogo next = new motorJogo();
            // Sorted highest last, 90 takes row 8 and 70 takes row 7.
            Assert.Equal(new[] { "UM", "DOIS" }, new[] { next.nomeRanking[7], next.nomeRanking[8] });
        }

        [Fact]
        public void NameEntry_TakesLettersSpaceAndBackUpToTenCharacters()
        {
            Start();
            Keys("Return", "Return");
            Jogo.Nave.pontuacao = 10;
            LoseTheLastLife(Jogo.Nave);
            Keys("A", "Space", "B", "C", "Back", "D1", "Left");
            // Space adds a space and Back deletes C. The digit key D1 and Left add nothing, and
            // Left does not move ship 1 while a name is typed.
            Assert.Equal("A B", Get<string>(GameOver, "nome"));
            Assert.False(motor.esquerda1Press);
            Keys("Q", "W", "E", "R", "T", "Y", "U", "I", "O");
            Assert.Equal("A BQWERTYU", Get<string>(GameOver, "nome"));
        }

        [Fact]
        public void NameEntry_ABlankNameIsNotRecorded()
        {
            Start();
            Keys("Return", "Return");
            Jogo.Nave.pontuacao = 10;
            LoseTheLastLife(Jogo.Nave);
            // A name of two spaces is blank, so after Return and 210 frames all nine ranking rows
            // are still 0.
            Keys("Space", "Space", "Return");
            Frames(210);
            Assert.Null(Jogo);
            Assert.Equal(new int[9], motor.ranking);
        }
    }
}
