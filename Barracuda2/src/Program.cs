/*
 * Hosts BarracudaWcfService over HTTP at localhost port 80 while the Main form runs, then shuts
 * the host down and saves settings once the form exits. Exceptions from hosting or from the form
 * go to text files beside the executable.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ServiceModel;
using CytaZo.Barracuda;

namespace Barracuda2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Declared outside the try so the shutdown block below can still reach a host whose
            // Open failed.
            ServiceHost serviceHost = null;

            try
            {
                Uri baseAddress = new Uri("http://localhost:80/BarracudaService");

                serviceHost = new ServiceHost(typeof(BarracudaWcfService), baseAddress);
                serviceHost.Open();
            }
            catch (Exception ex)
            {
                // A hosting failure is only logged, and the form still runs without the service.
                File.WriteAllText(Path.GetDirectoryName(Application.ExecutablePath) + @"\serverdump.txt",
                               ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace);
            }

            try
            {
                Application.Run(new Main());
            }
            catch (Exception ex)
            {
                File.WriteAllText(Path.GetDirectoryName(Application.ExecutablePath) + @"\dump.txt",
                       ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace);
            }

            if (serviceHost != null)
            {
                // A faulted host cannot be closed gracefully, so it is aborted instead.
                if (serviceHost.State == CommunicationState.Faulted)
                    serviceHost.Abort();
                else
                    serviceHost.Close();
            }
            Settings.Default.Save();
        }
    }
}
