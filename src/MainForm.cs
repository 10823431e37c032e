/*
 * Builds a borderless, full-screen black window with a white panel in the centre that holds the
 * OpenGL view, then runs the game in a hand-written loop. Main draws the view, repaints the form
 * and pumps Windows messages until the view sets finished or the form is disposed.
 */
using CsGL.OpenGL;
using System.Windows.Forms;
using System.Drawing;
using spaceBattle.Properties;

namespace spaceBattle
{
    public class MainForm : Form
    {
        public OurView view;
        teclado teclado;

        /// <summary>
        /// Initializes a new instance of the MainForm class.
        /// </summary>
        public MainForm()
        {
            int panelWidth = Screen.PrimaryScreen.Bounds.Width; 
            int panelHeight = Screen.PrimaryScreen.Bounds.Height;
            panelHeight -= 40;
            // The panel keeps a 600:800 width-to-height ratio, based on the screen height minus
            // 40. For example, 1080 becomes 1040, and 1040 * 600 / 800 = 780. Multiplying before
            // dividing limits integer truncation.
            panelWidth = panelHeight * 600 / 800;

	    AutoScaleBaseSize = new System.Drawing.Size(5, 13);
	    Name = "Space Battle";
	    MaximizeBox = false;
            KeyPreview = true;		
	    FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
	    ClientSize = new System.Drawing.Size(600, 800);
	    // These lines replace the 600x800 ClientSize with the full screen size.
	    Width = Screen.PrimaryScreen.Bounds.Width;
	    Height = Screen.PrimaryScreen.Bounds.Height;
            Text = "Space Battle";

	    Panel panel = new Panel();
            panel.Location = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Width / 2 - panelWidth / 2,
		    Screen.PrimaryScreen.Bounds.Height / 2 - panelHeight / 2);
		panel.Size = new System.Drawing.Size(panelWidth, panelHeight);
		panel.BackColor = Color.White;

	    view = new OurView();
        view.Parent = panel;
		view.Dock = DockStyle.Fill;

            // Adicionar View à janela
            Controls.Add(panel);

            BackColor = Color.Black;
            Icon = Resources.icon;

            teclado = new teclado(view); //classe que obtém os dados do teclado

            Cursor.Hide();

            Show();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            MainForm view = new MainForm();

            // With no Application.Run, DoEvents is the only place where key and window messages
            // get processed.
            while (view.view.finished == false && view.IsDisposed == false)
            {
                view.view.glDraw();
                view.Refresh();
                Application.DoEvents();
            }
            view.Dispose();
        }
    }
}
