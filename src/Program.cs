using System;
using System.Windows.Forms;

namespace Trace360
{
    static class Program
    {
        // The game's model, shared by the form and its views
        private static Model mModel;

        public static Model MModel
        {
            get { return mModel; }
            set { mModel = value; }
        }

        public static Model getModel()
        {
            return mModel;
        }

        [STAThread]
        static void Main()
        {
            // MainForm reads the world bounds, so the model comes first
            MModel = new Model();
            Application.Run(new MainForm());
        }
    }
}
