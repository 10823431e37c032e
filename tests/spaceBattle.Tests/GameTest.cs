using System;
using System.IO;
using System.Reflection;
using spaceBattle;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace spaceBattle.Tests
{
    /// <summary>
    /// Runs each test in a temporary folder of its own with a src/ folder, where the game reads and
    /// writes its files, around a view and the engine it owns, as MainForm joins them.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        readonly string oldDirectory = Directory.GetCurrentDirectory();
        readonly string directory = Path.Combine(Path.GetTempPath(), "spaceBattle" + Guid.NewGuid().ToString("N"));
        internal OurView view;
        internal motorJogo motor;

        protected GameTest()
        {
            Directory.CreateDirectory(Path.Combine(directory, "src"));
            Directory.SetCurrentDirectory(directory);
        }

        public void Dispose()
        {
            if (view != null) view.Dispose();
            Directory.SetCurrentDirectory(oldDirectory);
            Directory.Delete(directory, true);
        }

        /// <summary>Starts a view with its engine, the menu already shown.</summary>
        internal void Start()
        {
            view = new OurView();
            motor = Get<motorJogo>(view, "motorJogo");
            Menu.mostrarMenu();
        }

        internal menu Menu { get { return Get<menu>(motor, "Menu"); } }
        internal gameover GameOver { get { return Get<gameover>(motor, "gameOver"); } }
        internal jogo Jogo { get { return Get<jogo>(motor, "jogo"); } }

        internal void Frames(int n)
        {
            for (int i = 0; i < n; i++) motor.draw(view);
        }

        /// <summary>Explodes a ship on its last life and plays on until the explosion has ended.</summary>
        internal void LoseTheLastLife(nave ship)
        {
            ship.vidas = 1;
            ship.explode();
            Frames(200);
        }

        /// <summary>Presses and releases keys as the keyboard hands them on, a frame each.</summary>
        internal void Keys(params string[] keys)
        {
            foreach (string key in keys)
            {
                view.teclaPressionada(key, "DOWN");
                Frames(1);
                view.teclaPressionada(key, "UP");
                Frames(1);
            }
        }

        internal static T Get<T>(object o, string name)
        {
            return (T)Field(o, name).GetValue(o);
        }

        internal static void Set(object o, string name, object value)
        {
            Field(o, name).SetValue(o, value);
        }

        static FieldInfo Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }
}
