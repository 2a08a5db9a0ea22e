/*
 * Extension methods that show a WebBrowser after navigating it to a path, or blank it and hide it
 * again.
 */
using System;
using System.Windows.Forms;
   
namespace System.Windows.Forms
{
    static class WebBrowserExtensions
    {
        public static void loadPdf(this WebBrowser webBrowser, String path)
        {
            webBrowser.Navigate(path);
            webBrowser.Show();
        }

        public static void unloadPdf(this WebBrowser webBrowser)
        {
            // Navigating to about:blank replaces the loaded document before the control is hidden.
            webBrowser.Navigate("about:blank");
            webBrowser.Hide();
        }
    }
}
