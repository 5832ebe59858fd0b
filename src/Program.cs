using System;
using Sense.Forms;
using System.Windows.Forms;

namespace DorvoTec
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
			myAppClass myApplication = new myAppClass();
			myApplication.InitApp();
			// The main form created by InitApp runs the message loop. Other forms are shown
			// through SwitchToForm.
			Application.Run((System.Windows.Forms.Form)myApplication.formMain);          
        }
    }
}
